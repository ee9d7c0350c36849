using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static HostSession;

// Part C, Rummy (jobs 31-34): from the Rummy lobby's Play Now to table 5001, played against a script.
public class RummyTests
{
    const string Table = "RummyGameController/", Buttons = Table + "layer2/RummyGamePlayButtons(Clone)/", Deck = Table + "bgLayer/RummyDeckView(Clone)/";
    static string Tap(string card) => "{\"action\":3,\"path\":\"" + card + "\"}";

    // Waits for the player's first turn and the sorting of the dealt cards.
    static HostSession AtTable(string script)
    {
        var s = HostSession.AtTable(script, "RUMMY", "Rummy:PLAY NOW", "It's your turn, pick a card");
        s.Screen(3);
        return s;
    }

    // Runs the loop a second at a time until the server has sent that many frames of the class.
    static void UntilSent(HostSession s, int classID, int count)
    {
        for (int t = 0; t < 30 && s.Sent(classID).Count < count; t++) s.Screen(1);
        s.Screen(1);
    }

    // The groups a frame the client sent carries, e.g. "7s 8s 9s|1h 2h".
    static string Groups(string json, string list = "groupCards") =>
        string.Join("|", Newtonsoft.Json.Linq.JObject.Parse(json)[list]["jsonObj"].Select(g => string.Join(" ", g["jsonObj"])));

    // Job 31: pick from both decks, discard, group, finish, declare and the result window.
    [Fact]
    public void AHandIsPickedGroupedDiscardedFinishedAndDeclared()
    {
        using var s = AtTable("rummy-hand.json");
        s.Type(Click(Deck + "closedDeck"));
        UntilSent(s, 6291485, 2);
        s.Type(Tap("12s"));
        s.Type(Click(Buttons + "discardButton"));
        UntilSent(s, 6291485, 7);                                 // Ravi's turn, then Asha's again
        s.Type(Click(Deck + "openDeck"));
        UntilSent(s, 6291485, 8);
        foreach (string group in new[] { "5d 13d j", "7s 8s 9s", "1h 2h 3h 4h" })
        {
            foreach (string card in group.Split(' ')) s.Type(Tap(card));
            s.Type(Click(Buttons + "groupButton"));
        }
        Assert.Contains("handScore\n            text : \"4\"", s.Screen(2)); // only 4d is left out
        s.Type(Tap("4d"));
        s.Type(Click(Buttons + "finishButton"));
        s.Type(Click("PopupLayer/_layer2/ConfirmationPopup(Clone)/PopupPrefab(Clone)/popupView/btnYes"));
        s.Type(Click(Deck + "discardCardsButton"));
        string declaring = s.Until("sets/sequences and declare");
        Assert.Contains("diamonds1 : \"4  \"", declaring);        // 4d is on the open deck once
        Assert.Contains("diamonds2\n", declaring);
        s.Type(Click(Buttons + "declareButton"));
        string result = s.Until("Next game starts shortly");
        Assert.Matches("playerName : \"Asha\"\\s+resultType : \"Won\"[\\s\\S]*playerName : \"Ravi\"\\s+resultType : \"Lost\"", result);
        Assert.Contains("playerBannerText : \"LOST 60\"", result);

        Assert.All(new[] { 6291464, 6291460, 6291463, 6291465, 6291462, 6291461 }, id => Assert.Contains("\"receiverID\":5001,", s.Received(id)[0]));
        Assert.Equal("7s 8s 12s|1h 2h 3h|9c 10c 11c|4d 5d 13d|j", Groups(s.Received(6291464)[0]));   // dealt hand, sorted by suit
        Assert.Equal("7s 8s|1h 2h 3h|9c 10c 11c|4d 5d 13d|j 4h", Groups(s.Received(6291460)[0]));     // Discard without 12s
        Assert.Contains("\"discardCard\":\"4d\"", s.Received(6291462)[0]);
        Assert.Equal("1h 2h 3h 4h|7s 8s 9s|5d 13d j|9c 10c 11c", Groups(s.Received(6291461)[0]));
        Assert.Contains("1h 2h 3h 4h|7s 8s 9s|5d 13d j|9c 10c 11c|4d", s.Received(6291465).Select(j => Groups(j, "cards"))); // SetCards after grouping
    }

    // Job 32: Drop on the player's turn: the drop banner with the points and the chips lost.
    [Fact]
    public void DropShowsTheBannerAndTheChips()
    {
        using var s = AtTable("rummy-hand.json");
        s.Type(Click(Buttons + "dropButton"));
        string dropped = s.Until("DROP 20");
        Assert.Contains("txtChipCount\n          text : \"160\"", dropped);
        Assert.Contains("txtChipCalculation : \"20x8\"", dropped);
        Assert.Contains("\"receiverID\":5001,", Assert.Single(s.Received(6291459)));
    }
}

// The hand rules the client computes itself (RummyHandCardsModel), on cards made directly.
[Collection("client in process")]
public class RummyHandRuleTests
{
    static readonly RummyHandCardsModel Model = RummyHandCardsModel.Instance;

    // Groups like "1h 2h 3h|5s 6s *j"; a leading * marks a joker.
    static List<List<RummySingleCard>> Hand(string groups) => groups.Split('|').Select(g => g.Split(' ').Select(c =>
    {
        var card = new GameObject(c).AddComponent<RummySingleCard>();
        card.changeCard(new CardData(c.TrimStart('*'), c.StartsWith("*")));
        return card;
    }).ToList()).ToList();

    static string Validate(string groups)
    {
        Model.setNewCards(Hand(groups), 1);
        Model.prepareValidSets();
        return string.Concat(groups.Split('|').Select((g, i) => Model.isValidSet(i) ? "V" : "-")) + " " + Model.currentHandScore;
    }

    [Fact]
    public void APureSequenceComesFirstThenASecondSequenceThenSets()
    {
        Assert.Equal("VVV- 9", Validate("1h 2h 3h|5s 6s *j|9c 9d 9s|2d 7c"));
        Assert.Equal("--- 57", Validate("5s 6s *j|9c 9d 9s|2d 7c 13h"));         // no pure sequence: nothing counts
        Assert.Equal("V-- 39", Validate("1h 2h 3h|9c 9d 9s|4d 8c"));            // no second sequence: no sets
        Assert.Equal("VV 0", Validate("4h *5h 6h|12s 13s 1s"));                 // a joker in its own place; Q K A
        Assert.Equal("V- 80", Validate("1h 2h 3h|13s 13d 12c 12h 11s 11d 10c 10h 1c")); // the score stops at 80
    }

    [Fact]
    public void SequencesFillGapsWithJokersAndSetsNeedDistinctSuits()
    {
        Assert.Equal("VV", Validate("1h 2h 3h|4c *9d 6c 7c").Split(' ')[0]);   // a joker fills the 5
        Assert.Equal("V-", Validate("1h 2h 3h|13c 1c 2c").Split(' ')[0]);        // K A 2 does not wrap
        Assert.Equal("V-", Validate("1h 2h 3h|4c 4c 5c").Split(' ')[0]);         // a repeated number
        Assert.Equal("VVV", Validate("1h 2h 3h|7d 8d 9d|5c 5d 5h 5s").Split(' ')[0]);
        Assert.Equal("VV-", Validate("1h 2h 3h|7d 8d 9d|5c 5c 5h").Split(' ')[0]); // one suit twice
        Assert.Equal("VV-", Validate("1h 2h 3h|7d 8d 9d|5c 5d 5h 5s *j").Split(' ')[0]); // five cards
    }

    [Fact]
    public void SortingGroupsBySuitAndPlacesTheAce()
    {
        Model.setNewCards(Hand("1c 5c 13d 1s 12d|j 12s 13s 3h 1h 2h"), 1);
        Model.sortCards();
        Assert.Equal("12s 13s 1s|1h 2h 3h|5c 1c|12d 13d|j",
            string.Join("|", Model.getHandCards().Select(g => string.Join(" ", g.Select(c => c.getCardData())))));
    }
}
