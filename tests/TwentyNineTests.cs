/*
 * Plays a Twenty-Nine hand through a host session and checks both the text dump of the screen and
 * the messages the session recorded for each class ID. Each table test reaches the table through
 * Table, which logs in as a guest and taps from the lobby to PLAY NOW. Tap sends a tap action for
 * a path, When re-reads the screen until a check passes, and Seat cuts one player view's block out
 * of the dump. Trump and card tests call BidAndChooseTrump after Table, because the trump chooser
 * only comes up once the bid is sent. The rule tests build real Unity objects, drive the client's
 * seat rotation and its private highest-card lookup directly, and then destroy those objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommonLibrary;
using UnityEngine;
using Xunit;
using static HostSession;

// Part C, job 35: a Twenty-Nine hand (scene 11) from the host against the stand-in server, reached
// from the main lobby through the Twenty-Nine lobby's PLAY NOW (twentynine-hand.json).
public class TwentyNineTests
{
    /// <summary>
    /// Builds a tap action (action 0) from the path without escaping it, so the path must contain
    /// no quote or backslash.
    /// </summary>
    static void Tap(HostSession s, string path) => s.Type("{\"action\":0,\"path\":\"" + path + "\"}");

    /// <summary>Runs the loop a second at a time until the screen passes the check (at most 20 s); returns that screen.</summary>
    static string When(HostSession s, System.Func<string, bool> check)
    {
        // The first check uses the current screen with no wait, so a screen that already passes
        // costs nothing.
        string screen = s.Screen();
        // At most 20 more one-second reads; the last screen is returned even if the check never
        // passed, so the caller's assertions report the failure.
        for (int t = 0; t < 20 && !check(screen); t++) screen = s.Screen(1);
        return screen;
    }

    /// <summary>
    /// Returns the first screen that shows Dev's player name, which the callers treat as the newly
    /// joined table.
    /// </summary>
    static string Table(HostSession s)
    {
        s.GuestLogin();
        s.Until("TWENTY NINE");
        // Each tap comes after Until has seen its button's label, so the tap lands on a screen
        // that has the button.
        Tap(s, "TWENTY NINE/buttonBG");
        s.Until("PLAY NOW");
        Tap(s, "PLAY NOW/buttonBG");
        return s.Until("playername : \"Dev\"");
    }

    /// <summary>
    /// Index i is the player view's position on screen, not the server's seat id, since rotation
    /// moves the player's own seat onto view 0.
    /// </summary>
    static string Seat(string screen, int i) => Block(screen, "playerViewList[" + i + "]");

    static void BidAndChooseTrump(HostSession s)
    {
        // Button 3 is a bid of 19, as the bid test shows; the chooser's trump2 option is the one
        // later sent as trumpSymbol 2.
        Tap(s, "bidButton[3]");
        s.Until("trump2");
        Tap(s, "chooseTrumpScript/trump2");
    }

    [Fact]
    public void PlayNowJoinsATableShowingSeatsDealerStateAndHand()
    {
        using var s = new HostSession("twentynine-hand.json", 4);
        string table = Table(s);
        Assert.Equal(11, HostSession.SceneOf(table));
        // The first message recorded with this class ID has to ask for game 5.
        Assert.Contains("\"gameId\":5", s.Received(3145729)[0]);              // FindMeAGame
        Assert.Contains("playername : \"Asha\"", Seat(table, 0));            // the player's seat first
        Assert.Contains("dealerIcon", Seat(table, 3));
        Assert.DoesNotContain("dealerIcon", Seat(table, 1));
        Assert.Contains("staticbettext : \"100\"", Seat(table, 2));          // boot amount
        Assert.Contains("MessageContent : \"Please wait for other players to join!\"", table);
        // Each hand card starts its own line in the dump, so 8 such lines mean a full hand of
        // eight cards.
        Assert.Equal(8, table.Split('\n').Count(l => l.Trim().StartsWith("handCardsView[")));
    }

    // Job 10: with fewer chips (1,500) than the table's minimum (5,000), PLAY NOW stays in the lobby and asks for no table.
    [Fact]
    public void PlayNowBelowTheMinimumStaysInTheLobby()
    {
        // The script gets a template list appended after the 1,500-chip line, and its one table
        // needs a minBuyin of 5000.
        using var s = new HostSession(Variant("twentynine-hand.json", "\"chipsStck\": 1500}},", "\"chipsStck\": 1500}}, {\"classID\": 3145732, \"receiverID\": 0, \"json\": {\"classID\": 3145732, \"receiverID\": 0, \"playerID\": 1001, \"getAllTemplate\": {\"entityType\": 3, \"elementType\": 12, \"messageType\": 0, \"jsonObj\": [{\"templateID\": 101, \"ante\": 100, \"minBuyin\": 5000, \"maxBuyin\": 20000, \"fixedLimit\": 1, \"permium\": false, \"maxPlayer\": 4, \"smallBlind\": 50, \"variationList\": {\"entityType\": 3, \"elementType\": 6, \"messageType\": 0, \"jsonObj\": []}}]}}},"), 4);
        s.GuestLogin();
        s.Until("TWENTY NINE");
        Tap(s, "TWENTY NINE/buttonBG");
        s.Until("PLAY NOW");
        Tap(s, "PLAY NOW/buttonBG");
        // After about five more seconds the screen is still scene 10, and no find-game message was
        // ever sent.
        Assert.Equal(10, HostSession.SceneOf(s.Screen(5)));
        Assert.Empty(s.Received(3145729));
    }

    [Fact]
    public void BidPopupOffersBidsFromTheMinimumAndSendsTheChosenBid()
    {
        using var s = new HostSession("twentynine-hand.json", 4);
        string table = Table(s);
        // Bo's 17 sets the floor: button i stands for a bid of 16 + i, so button 1 (17) is hidden
        // and button 2 (18) is the lowest offered.
        Assert.Contains("bitPoints[1] : \"17\"", Seat(table, 1));            // Bo's bid
        Assert.Contains("bidButton[2]", table);                              // 18
        Assert.DoesNotContain("bidButton[1]", table);                        // 17 is below the minimum
        Assert.Contains("passBtn", table);
        Tap(s, "bidButton[3]");
        // Waits until the player's own view shows 19, and only then checks what was sent and what
        // was cleared.
        table = When(s, t => Seat(t, 0).Contains("\"19\""));
        Assert.Contains("\"bidAmount\":19", s.Received(10485770)[0]);
        Assert.DoesNotContain("bidButton[", table);
        Assert.Contains("bitPoints[1] : \"19\"", Seat(table, 0));
        // Placing a higher bid also clears Bo's earlier 17 from his view.
        Assert.DoesNotContain("\"17\"", Seat(table, 1));
    }

    [Fact]
    public void TrumpChooserSendsTheSuitAndShowTrumpRevealsIt()
    {
        using var s = new HostSession("twentynine-hand.json", 4);
        Table(s);
        BidAndChooseTrump(s);
        // The Show Trump button appearing is the sign that the chooser has finished.
        string table = s.Until("ShowTrumpButton");
        Assert.Contains("\"trumpSymbol\":2", s.Received(10485772)[0]);
        Assert.DoesNotContain("chooseTrumpScript", table);
        Assert.Contains("TrumpCardSymbols[2]", table);
        Tap(s, "ShowTrumpButton");
        table = When(s, t => !t.Contains("ShowTrumpButton"));
        // A single tap has to send exactly one reveal message.
        Assert.Single(s.Received(10485775));
        Assert.DoesNotContain("ShowTrumpButton", table);
        Assert.Contains("TrumpCardFront", table);
    }

    [Fact]
    public void OnlyPlayableCardsPlayAndTheTrickWinnerCollectsTheTable()
    {
        using var s = new HostSession("twentynine-hand.json", 4);
        Table(s);
        BidAndChooseTrump(s);
        string table = s.Until("ShowTrumpButton");
        // Card 1 can be played and card 2 is greyed out.
        Assert.DoesNotContain("GreyoutImage", Block(table, "handCardsView[1]"));
        Assert.Contains("GreyoutImage", Block(table, "handCardsView[2]"));
        // Tapping a greyed card must send nothing, which the Single below confirms.
        Tap(s, "handCardsView[2]");                                          // greyed: nothing happens
        Tap(s, "handCardsView[0]");
        // deckView[3] appears once all four cards of the trick are on the table.
        table = When(s, t => t.Contains("deckView[3]"));
        // The first 12 characters, {"card":"7h", are just the played card's field, so the rest of
        // the message does not matter.
        Assert.Equal("{\"card\":\"7h\"", s.Received(10485774).Single().Substring(0, 12));
        Assert.DoesNotContain("handCardsView[0]", table);
        for (int i = 0; i < 4; i++) Assert.Contains("deckView[" + i + "]", table);
        // The table is cleared again once the winner collects the trick.
        Assert.DoesNotContain("deckView[", When(s, t => !t.Contains("deckView[")));
    }

    [Fact]
    public void ScoreWindowFillsTheBoardAndTheWinnersShowTheirWin()
    {
        using var s = new HostSession("twentynine-hand.json", 4);
        Table(s);
        // Blue team: target 19, score 3. Red team: target 11, score 0. Player 1003 scored 3.
        s.ServerSend("{\"classID\":10485780,\"receiverID\":77,\"json\":{\"classID\":10485780,\"receiverID\":77,\"playerScore\":{\"entityType\":3," +
            "\"elementType\":12,\"messageType\":0,\"jsonObj\":[{\"classID\":10485779,\"player\":1003,\"score\":3}]},\"blueTeamTargetScore\":19," +
            "\"redTeamTargetScore\":11,\"blueTeamScore\":3,\"redTeamScore\":0}}");
        s.ServerSend("{\"classID\":10485787,\"receiverID\":77,\"json\":{\"classID\":10485787,\"receiverID\":77,\"winners\":{\"entityType\":3," +
            "\"elementType\":7,\"messageType\":0,\"jsonObj\":[1001,1003]}}}");
        // Waits until both messages have taken effect, so the checks do not depend on which one
        // shows first.
        string table = When(s, t => t.Contains("individualBidPoints : \"3\"") && Seat(t, 0).Contains("rayeffect"));
        // The four board fields read blue target, blue score, red target, red score, so "19", "3",
        // "11", "0"; Split('"')[1] takes the first quoted value in each block.
        Assert.Equal(new[] { "19", "3", "11", "0" }, Enumerable.Range(0, 4).Select(i => Block(table, "bidPoints[" + i + "]").Split('"')[1]));
        // Player 1003 sits on view 2, across from the player on view 0, so the two winners are
        // views 0 and 2.
        Assert.Contains("individualBidPoints : \"3\"", Seat(table, 2));
        Assert.Contains("rayeffect", Seat(table, 0));
        Assert.DoesNotContain("rayeffect", Seat(table, 1));
        Assert.DoesNotContain("rayeffect", Seat(table, 3));
    }
}

// The rules the hand rests on, on the client's own classes.
[Collection("client in process")]
public class TwentyNineRuleTests
{
    /// <summary>
    /// Sets only the seat id and the user id, which is all the rotation reads.
    /// </summary>
    static TwentyNineMessage.TableSeat Seat(int id, long user) =>
        new TwentyNineMessage.TableSeat { id = id, player = new TwentyNineMessage.Player { userID = user } };

    [Fact]
    public void SeatRotationPutsThePlayersSeatOnTheFirstViewAndKeepsItOnRepeats()
    {
        long me = UserData.Instance.playerID;
        var root = new GameObject("profiles");
        var profiles = root.AddComponent<TwintyNinePlayerProfiles>();
        profiles.playerViewList = Enumerable.Range(0, 4).Select(i => new GameObject("v" + i).AddComponent<TwentyNinePlayerView>()).ToList();
        for (int i = 0; i < 4; i++) profiles.playerViewList[i].seatID = i;
        // The player's own user sits in seat 2.
        var seats = new List<TwentyNineMessage.TableSeat> { Seat(0, me + 1), Seat(1, me + 2), Seat(2, me), Seat(3, me + 3) };
        TwentyNineGamePlayUtils.Instance.rotateTableSeats(seats);
        // View 0 gets seat 2 and the rest follow in order with wraparound: 2, 3, 0, 1.
        Assert.Equal(new[] { 2, 3, 0, 1 }, profiles.playerViewList.Select(v => v.seatID));
        TwentyNineGamePlayUtils.Instance.rotateTableSeats(seats);
        // A second call with the same seats gives the same order, so the rotation is worked out
        // from the seat list and not from the views' current ids.
        Assert.Equal(new[] { 2, 3, 0, 1 }, profiles.playerViewList.Select(v => v.seatID));
        seats[2] = Seat(2, me + 4);                                          // not seated: seat 0 goes first
        TwentyNineGamePlayUtils.Instance.rotateTableSeats(seats);
        Assert.Equal(new[] { 0, 1, 2, 3 }, profiles.playerViewList.Select(v => v.seatID));
        // The objects are destroyed because tests in this collection share one client process.
        foreach (var v in profiles.playerViewList) Object.DestroyImmediate(v.gameObject);
        Object.DestroyImmediate(root);
    }

    [Fact]
    public void HighestCardIsFoundByValueAmongThePlayedCards()
    {
        var root = new GameObject("deck");
        var deck = root.AddComponent<DeckView>();
        deck.deckView = new[] { "7h", "10h", "9h", "10h" }.Select(v =>
        {
            var card = new GameObject(v).AddComponent<RummySingleCard>();
            card.changeCard(new CardData(v, false));
            return card;
        }).ToArray();
        // GetHighestCard is private, so it is reached through reflection.
        MethodInfo highest = typeof(DeckView).GetMethod("GetHighestCard", BindingFlags.Instance | BindingFlags.NonPublic);
        // From these asserts it returns the index of the first card whose value matches: "10h"
        // gives 1, not 3.
        Assert.Equal(1, highest.Invoke(deck, new object[] { "10h" }));      // the first that matches
        Assert.Equal(2, highest.Invoke(deck, new object[] { "9h" }));
        // No card matches, so it returns -1.
        Assert.Equal(-1, highest.Invoke(deck, new object[] { "1s" }));
        foreach (var c in deck.deckView) Object.DestroyImmediate(c.gameObject);
        Object.DestroyImmediate(root);
    }
}
