/*
 * Plays Poker tables end to end through HostSession with scripted server frames, then checks the
 * client's own poker classes in process. The host tests click entries under gamePlayButtons and
 * read the screen back with Block. Each move the client sends is checked as the n-th received
 * frame of class 8388610 through Move, so moves are counted in send order. Notif builds pushed
 * turn notifications, letting a test choose when it is Asha's turn and what she owes.
 * PokerRuleTests runs in the shared in-process collection, building GameObjects and components
 * directly and destroying them afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PokerGame;
using UnityEngine;
using Xunit;
using static HostSession;

// Part C, Poker (scene 9): a hand, pre-selected moves, auto-refill and the rules help, from the host
// against the stand-in server (table 5001, Asha 1001 against Ravi 1002).
public class PokerTests
{
    /// <summary>
    /// Builds a click on a child of gamePlayButtons, where the move buttons and pre-selection boxes
    /// sit.
    /// </summary>
    static string Button(string name) => Click("gamePlayButtons/" + name);

    // Waits for the table to show Asha's seat.
    static HostSession AtTable(string script) => HostSession.AtTable(script, "POKER", "Poker:PLAY NOW", "playername : \"Asha\"");

    // The buttons shown: the objects right under gamePlayButtons.
    static string[] Buttons(string screen)
    {
        var lines = Block(screen, "gamePlayButtons").Split('\n');
        // The first line of the block is the gamePlayButtons header; its indent plus two is the
        // depth of its direct children. Only lines at exactly that depth are kept, so nested
        // labels drop out. Example: a header indented 4 gives depth 6; a button at 6 is kept, and
        // its label at 8 is not.
        int depth = lines[0].Length - lines[0].TrimStart().Length + 2;
        return lines.Where(l => l.Length - l.TrimStart().Length == depth).Select(l => l.Trim()).ToArray();
    }

    /// <summary>
    /// Counts lines naming a pokerCards element inside the community card block; the hand test
    /// expects 3 at the flop, 4 at the turn and 5 at the river.
    /// </summary>
    static int Cards(string screen) => Block(screen, "CommunityCards(Clone)").Split('\n').Count(l => l.Contains("pokerCards["));

    // The n-th GamePlayMessage the client sent, waiting for it up to 20 engine seconds.
    static string Move(HostSession s, int n)
    {
        // Stops as soon as n frames have arrived; if the wait runs out short, the indexing below
        // fails the test.
        for (int i = 0; i < 40 && s.Received(8388610).Count < n; i++) s.Screen(0.5f);
        // n is counted from 1, hence n - 1.
        return s.Received(8388610)[n - 1];
    }

    [Fact]
    public void AHandFromTheBlindsToTheWinnersBanner()
    {
        using var s = AtTable("poker-hand.json");
        // The trailing comma keeps a gameId such as 30 from matching 3.
        Assert.Contains("\"gameId\":3,", s.Received(3145729)[0]);
        string turn = s.Until("raiseButton");
        Assert.Equal(9, HostSession.SceneOf(turn));
        Assert.Contains("smallBlindValue : \"5\"", turn);
        Assert.Contains("bigBlindValue : \"10\"", turn);
        Assert.Contains("pokerHand", Block(turn, "PokerPlayerView2"));       // Asha's hole cards
        Assert.Contains("dealerIcon", Block(turn, "PokerPlayerView1"));
        Assert.Contains("betType : \"Call\"", Block(turn, "betViews[1]"));     // Ravi called the big blind
        Assert.Contains("text : \"10\"", Block(turn, "betViews[2]"));
        // The order must match too: with the big blind already matched, Asha is offered check
        // rather than call.
        Assert.Equal(new[] { "foldButton", "checkButton", "raiseButton" }, Buttons(turn));

        s.Type(Button("checkButton"));
        // Check goes out as actionType 8 with no amount; the later moves are read as frames 2 to
        // 5.
        Assert.Contains("\"actionType\":8,\"betAmount\":0", Move(s, 1));
        string flop = s.Until("betButton");
        // Both bets stood at 10 after Ravi's call, so the pot reads 20 once the flop is dealt.
        Assert.Contains("text : \"20\"", Block(flop, "PotHolder(Clone)"));
        Assert.Equal(3, Cards(flop));

        s.Type(Button("betButton"));
        string slider = s.Screen(0.5f);
        Assert.Contains("minBetText : \"20\"", slider);
        Assert.Contains("maxBetText : \"200\"", slider);
        Assert.Contains("betActiveButton", Block(slider, "gamePlayButtons"));
        // Bet opens the slider between 20 and 200; confirming at once sends its starting value,
        // 20, as actionType 13.
        s.Type(Button("betActiveButton"));
        Assert.Contains("\"actionType\":13,\"betAmount\":20", Move(s, 2));

        // The same confirm button sent 13 after Bet, yet sends actionType 6 after Raise, so the
        // sent action follows the button that opened the slider.
        Assert.Equal(new[] { "foldButton", "callButton", "raiseButton" }, Buttons(s.Until("callValue : \"20\"")));
        s.Type(Button("raiseButton"));
        s.Screen(0.5f);
        s.Type(Button("betActiveButton"));
        Assert.Contains("\"actionType\":6,\"betAmount\":60", Move(s, 3));
        s.Until("callValue : \"10\"");
        s.Type(Button("callButton"));
        // Once 10 is owed, Call sends actionType 5 with just that 10.
        Assert.Contains("\"actionType\":5,\"betAmount\":10", Move(s, 4));

        string turnCard = s.Until("allInValue : \"930\"");
        Assert.Equal(4, Cards(turnCard));
        Assert.Equal(new[] { "foldButton", "checkButton", "allInButton" }, Buttons(turnCard));
        s.Type(Button("allInButton"));
        // All-in sends actionType 7 with the exact figure its allInValue label showed.
        Assert.Contains("\"actionType\":7,\"betAmount\":930", Move(s, 5));

        string pots = s.Until("\"800\"");                                   // the main pot and the side pot
        // Balances are shown with thousands separators, so the matches are on formatted text.
        Assert.Contains("text : \"1,500\"", Block(pots, "PokerPlayerView1"));
        Assert.Contains("text : \"1,000\"", Block(pots, "PokerPlayerView2"));
        string win = s.Until("Types[2]");                                   // Asha's banner, hand type 3, after Ravi's side pot
        Assert.Equal(5, Cards(win));
        // Waiting for 2,200 makes sure both payouts have landed before each seat's balance is
        // read.
        string paid = s.Until("\"2,200\"");
        Assert.Contains("text : \"2,300\"", Block(paid, "PokerPlayerView1")); // Ravi's side pot
        Assert.Contains("text : \"2,200\"", Block(paid, "PokerPlayerView2")); // Asha's main pot
        // Two seconds after the payouts, the pot holder has no potItems left.
        Assert.DoesNotContain("potItems", Block(s.Screen(2), "PotHolder(Clone)"));
        // A balance update for Asha's player ID must replace her seat's figure with 2,950, so her
        // own view, PokerPlayerView2, is re-read.
        s.ServerSend("{\"classID\":8388624,\"receiverID\":5001,\"json\":{\"classID\":8388624,\"receiverID\":5001,\"playerID\":1001," +
            "\"gplayerID\":1001,\"updateBal\":2950,\"seatId\":3,\"refill\":false}}");
        Assert.Contains("text : \"2,950\"", Block(s.Until("\"2,950\""), "PokerPlayerView2"));
    }

    /// <summary>
    /// Builds a turn notification for Asha with the given notifType and owed betAmount, an empty
    /// pot list, a 15000 timeout and totalBetAmount 0.
    /// </summary>
    static string Notif(int type, long bet) => "{\"classID\":8388611,\"receiverID\":5001,\"json\":{\"classID\":8388611,\"receiverID\":5001," +
        "\"playerID\":1001,\"notifType\":" + type + ",\"playingUser\":1001,\"betAmount\":" + bet + ",\"potSize\":" +
        "{\"entityType\":3,\"elementType\":7,\"messageType\":0,\"jsonObj\":[]},\"playTimeout\":15000,\"totalBetAmount\":0}}";

    [Fact]
    public void BetsAreRestoredAndAPreSelectedCheckIsSentOnlyWhenNothingIsOwed()
    {
        using var s = AtTable("poker-preselect.json");
        string others = s.Until("callAny");                                  // Ravi's turn: pre-selection boxes
        Assert.Equal(new[] { "checkChkButton", "checkOrFold", "callAny" }, Buttons(others));
        Assert.Contains("text : \"40\"", Block(others, "betViews[1]"));       // PlayerBetList (Ravi's label goes on his turn)
        Assert.Contains("text : \"20\"", Block(others, "betViews[2]"));
        Assert.Contains("betType : \"Call\"", Block(others, "betViews[2]"));
        // The check box is ticked during Ravi's turn, before any turn of Asha's arrives.
        s.Type(Button("checkChkButton"));
        s.ServerSend(Notif(1, 20));                                          // her turn, 20 owed: not sent
        s.Screen(2);
        Assert.Empty(s.Received(8388610));
        s.ServerSend(Notif(1, 0));                                           // nothing owed: the check goes
        Assert.Contains("\"actionType\":8,\"betAmount\":0", Move(s, 1));
        // After the pre-selected check, a later turn with 20 owed shows the normal buttons, and
        // Fold sends actionType 4 with no amount.
        Assert.Equal(new[] { "foldButton", "callButton", "raiseButton" }, Buttons(s.Until("callValue : \"20\"")));
        s.Type(Button("foldButton"));
        Assert.Contains("\"actionType\":4,\"betAmount\":0", Move(s, 2));
    }

    [Fact]
    public void APreSelectedCallAnyCallsWhatIsOwed()
    {
        using var s = AtTable("poker-preselect.json");
        s.Until("callAny");
        s.Type(Button("callAny"));
        s.ServerSend(Notif(1, 20));                                          // her turn, 20 owed: the call goes at once
        // The call carries the owed amount taken from the notification.
        Assert.Contains("\"actionType\":5,\"betAmount\":20", Move(s, 1));
    }

    [Fact]
    public void AutoRefillButtonAndSettingsToggleStoreAndSendTheChoice()
    {
        using var s = AtTable("poker-preselect.json");
        Assert.Contains("\"autoRefill\":true", s.Received(2097294)[0]);      // sent as the table starts
        Assert.Contains("autoRefillCheck", s.Screen());
        s.Type(Click("AutoRefillButton(Clone)"));
        string off = s.Screen(3);
        // The second frame carries the new choice with the table's receiverID 5001; the fields
        // must appear in exactly this order.
        Assert.Contains("\"autoRefill\":false,\"isRebuy\":false,\"classID\":2097294,\"receiverID\":5001", s.Received(2097294)[1]);
        Assert.DoesNotContain("AutoRefillButton(Clone)", off);              // the button slides away
        s.Type(Click("GameHeader(Clone)/settingsButton"));
        Assert.Contains("autoRefillOffImg", Block(s.Until("SettingsPopup(Clone)"), "popupView")); // stored off
        s.Type(Click("AutoRefillOffButton"));
        // Switching it back on from settings swaps the image and sends a third frame with
        // autoRefill true, so both the button and the settings send the choice.
        Assert.Contains("autoRefillOnImg", Block(s.Screen(1), "popupView"));
        Assert.Contains("\"autoRefill\":true", s.Received(2097294)[2]);
    }

    [Fact]
    public void InfoButtonOpensThePokerHelp()
    {
        using var s = AtTable("poker-preselect.json");
        s.Type(Click("GameHeader(Clone)/infoButton"));                      // its bundle comes from the asset-server stand-in
        string help = s.Until("PokerInfoPopup(Clone)");                      // buy-ins 2K / 200, jackpot 5 and twice it
        // The four displayText entries must be adjacent and in order, with only whitespace between
        // them.
        Assert.Matches("displayText\\[0\\] : \"2K\"\\s+displayText\\[1\\] : \"200\"\\s+displayText\\[2\\] : \"5\"\\s+displayText\\[3\\] : \"10\"", help);
        Assert.Equal(9, HostSession.SceneOf(help));
    }
}

// The rules the Poker hand rests on, on the client's own classes.
[Collection("client in process")]
public class PokerRuleTests
{
    /// <summary>
    /// Only the player ID and pot type matter to the grouping, so nothing else is set.
    /// </summary>
    static PokerMessage.PotWinners Winner(long player, int pot) => new PokerMessage.PotWinners { playerID = player, potType = pot };

    [Fact]
    public void WinnersAreGroupedPerPotLargestPotTypeFirst()
    {
        var game = new PokerGameController();
        var winners = new List<PokerMessage.PotWinners> { Winner(1, 0), Winner(2, 2), Winner(3, 1), Winner(4, 2) };
        // The duplicate pot type 2 appears once, and types come highest first.
        Assert.Equal(new[] { 2, 1, 0 }, game.GetUniquePotTypes(winners));
        var pots = game.GetWinnersEachPotWise(winners);
        // Winners are grouped in that same pot order and keep their input order within a pot, so 2
        // comes before 4; an empty list gives no groups.
        Assert.Equal(new[] { "2,4", "3", "1" }, pots.Select(p => string.Join(",", p.Select(w => w.playerID))));
        Assert.Empty(game.GetWinnersEachPotWise(new List<PokerMessage.PotWinners>()));
    }

    [Fact]
    public void CommunityCardsDealOnlyTheStreetsNotYetShown()
    {
        var sprites = new GameObject("sprites").AddComponent<TeenPattiSprites>();
        var table = new GameObject("cards").AddComponent<CommunityCards>();
        // pokerCards is private, so reflection reads the array to check each card object's active
        // state.
        var cards = (PokerCard[])typeof(CommunityCards).GetField("pokerCards", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(table);
        // Sets the deal, shows it, and counts the card objects that end up active.
        int Shown(params string[] deal)
        {
            table.setData(deal.ToList());
            table.showCards(false);
            return cards.Count(c => c.gameObject.activeSelf);
        }
        // All cards start inactive, so the count reflects only what showCards turns on.
        foreach (var c in cards) c.gameObject.SetActive(false);
        Assert.Equal(3, Shown("2c", "7d", "9s"));                          // flop
        Assert.Equal(4, Shown("2c", "7d", "9s", "13d"));                   // turn
        Assert.Equal(5, Shown("2c", "7d", "9s", "13d", "14s"));            // river
        // The fifth slot holds the river card exactly as dealt.
        Assert.Equal("14s", cards[4].getCarddata());
        // Hiding all cards again stands for a player who joins at the river, so all five must
        // appear from one call.
        foreach (var c in cards) c.gameObject.SetActive(false);
        Assert.Equal(5, Shown("2c", "7d", "9s", "13d", "14s"));            // joined at the river: all five
        Object.DestroyImmediate(table.gameObject);
        Object.DestroyImmediate(sprites.gameObject);
    }

    [Theory]
    [InlineData(100, 1000, 50, 3, 200)]    // 18 steps are stretched to 20 and snapped down to the 50 grid
    [InlineData(100, 1000, 50, 19, 950)]   // 100 + 19 * 45 = 955
    [InlineData(20, 1000, 10, 5, 70)]      // 98 steps: one increment each
    [InlineData(20, 1000, 10, 98, 1000)]   // the last position is the maximum
    public void RaiseSliderStepsOnTheIncrementGrid(long min, long max, long inc, float position, long bet)
    {
        var slider = new GameObject("slider").AddComponent<RaiseSliderScript>();
        // betAmounts is read as minimum, maximum and increment in that order, and the minimum is
        // shown as the starting text.
        slider.updateBetValues(new PokerMessage.GamePlayTurn { betAmounts = new List<long> { min, max, inc } });
        Assert.Equal(min.ToString(), slider.betAmount.text);
        slider.mainSlider.value = position;
        slider.ValueChangeCheck();
        // Example: 100 to 1000 by 50 is 18 steps, stretched to 20 of 45 each. Position 3 gives 100
        // + 135 = 235, which snaps down to 200.
        Assert.Equal(bet, slider.getCurrentBetAmount());
        Object.DestroyImmediate(slider.gameObject);
    }

    [Fact]
    public void EachButtonSendsItsAction()
    {
        var map = new[] { "fold", "call", "raise", "allIn", "check", "bet", "betActive", "checkChk", "checkFold", "checkCall", "callAny", "checkOrFold" }
            .Select(PokerGameData.Instance.getActionTypeFromButton);
        // The pre-selection boxes reuse the fold, call and check codes 4, 5 and 8, and betActive
        // maps to 6 as raise does.
        Assert.Equal(new[] { 4, 5, 6, 7, 8, 13, 6, 8, 4, 5, 5, 8 }, map);
    }
}
