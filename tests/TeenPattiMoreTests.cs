/*
 * Drives the Teen Patti table by injecting server frames and simulated taps, then checks the
 * rendered screen text and the requests the client sent. Each session test starts through AtTable.
 * Frame and List build the JSON envelopes that ServerSend injects. MyTurn and AshaWins are shared
 * frames for a turn that offers the force side show and for a pot win by Asha. Screen dumps are
 * often narrowed with Block to one view, and outgoing requests are read back with Received by
 * class ID. The last theory calls Variation.getJokerCardsArray directly, with no session.
 */
using System.Linq;
using Xunit;
using static HostSession;

// Part C/D, Teen Patti table features beside the hand (scene 5, table 5001; Asha 1001 is the player, Ravi 2002
// sits in chair 1): chat, variations, jackpot, force side show, the no-limit bonus button.
public class TeenPattiMoreTests
{

    /// <summary>
    /// Waiting for "TableID = 5001" means every test begins with the table already joined, before
    /// any frame is injected.
    /// </summary>
    static HostSession AtTable(string script) => HostSession.AtTable(script, "TEEN PATTI", "PLAY NOW", "TableID = 5001");

    // A frame of table 5001 for HostSession.ServerSend, and a list envelope of element type e.
    static string Frame(int id, string body, int player = 1001) =>
        $"{{\"classID\":{id},\"receiverID\":5001,\"json\":{{\"classID\":{id},\"receiverID\":5001,\"playerID\":{player},{body}}}}}";
    /// <summary>
    /// Items are pasted in raw, so string items must carry their own quotes. For example, List(7,
    /// "20,40") gives a jsonObj of [20,40], while List(11) gives an empty array.
    /// </summary>
    static string List(int e, string items = "") => "{\"entityType\":3,\"elementType\":" + e + ",\"messageType\":0,\"jsonObj\":[" + items + "]}";
    // Asha's turn, offering the force side show; Asha's trio wins the 60 pot, 10 of it to the jackpot.
    static void MyTurn(HostSession s)
    {
        // The notification names 1001 as the playing user. The options frame then offers bets of
        // 20 and 40 with forceSideShow true, which is what shows forceSideShowBut. A confirmed
        // force side show goes out with the first amount, 20.
        s.ServerSend(Frame(4194307, "\"notifType\":10,\"playingUser\":1001,\"opponentUser\":0,\"betAmount\":0,\"potSize\":0,\"playTimeout\":20000,\"sideShowTimeout\":10000,\"recon\":false,\"jackpotValue\":5000"));
        s.ServerSend(Frame(4194305, "\"blind\":false,\"show\":false,\"sideShow\":true,\"betAmounts\":" + List(7, "20,40") + ",\"time\":20000,\"playerHandCard\":" + List(11) +
            ",\"betAmountMultiplier\":2,\"forceCardSee\":false,\"lowBal\":false,\"forceSideShow\":true,\"jokerCard\":" + List(11) + ",\"jokerInHandCard\":" + List(11) + ",\"forceShowBtn\":false,\"forceShowHammers\":0"));
    }
    /// <summary>
    /// Asha's winning list holds three 14s against an empty opponent list. The pot is 60, with
    /// chipsToJackpot 10, so the jackpot counter in the jackpot test goes from 5000 to 5010.
    /// </summary>
    static readonly string AshaWins = Frame(4194328, "\"winnerCardList\":" + List(12, "{\"classID\":4194325,\"playerID\":1001,\"playerHandCard\":" +
        List(11, "\"14S\",\"14H\",\"14D\"") + ",\"jokersInModifiedCards\":" + List(11) + "}") + ",\"opponentCardList\":" + List(12) +
        ",\"potType\":0,\"potAmount\":60,\"totalPotAmount\":60,\"sideShow\":false,\"isForceSideShow\":false,\"winnerCardType\":1,\"chipsToJackpot\":10,\"chipsToSystem\":0");

    [Fact]
    public void ChatOffersThePredefinedLinesSendsOneAndShowsBubbles()
    {
        using var s = AtTable("teenpatti-table.json");
        Assert.Single(s.Received(2097222));                                   // PredefinedMsgRequest
        s.Type(Click("ChatButton/chatButton"));
        string open = s.Until("customChatMsgBut_1");
        Assert.Contains("chatButLabel : \"Well Played!\"", Block(open, "customChatMsgBut_1"));
        s.Type(Click("customChatMsgBut_1"));                                   // the second line: msgId 2
        string mine = s.Until("chatText : \"Well Played!\"");                  // the server's ChatResponse
        // Single fails if the tap sent the request twice. The body must carry message id 2 for the
        // second predefined line.
        Assert.Contains("\"messageId\":2,\"gameId\":1,\"messageName\":\"well_played\"", s.Received(2097225).Single());
        Assert.Contains("chatText : \"Well Played!\"", Block(mine, "PlayerView2"));
        Assert.DoesNotContain("customChatMsgBut_1", mine);                     // the window closed
        // The frame is sent as player 2002, so the bubble must land in PlayerView1, Ravi's chair,
        // and not in Asha's PlayerView2.
        s.ServerSend(Frame(2097226, "\"chatPalyer\":2002,\"chatText\":\"hello\",\"messageId\":0,\"messageName\":\"\"", 2002)); // Ravi types
        Assert.Contains("chatText : \"hello\"", Block(s.Until("chatText : \"hello\""), "PlayerView1"));
    }

    [Fact]
    public void TheDealerPicksTheVariationAndTheTableShowsIt()
    {
        using var s = AtTable("teenpatti-table.json");                        // GameSetup: Asha deals; notif 19
        string popup = s.Until("5 : \"HUKUM\"");                              // template 7 offers types 1, 3, 5
        Assert.Contains("1 : \"MUFLISS\"", Block(popup, "showVariationPopup"));
        // The tap targets the button named after variation type 3, and the response then shows
        // AK47 as the variation text.
        s.Type(Click("3"));
        string chosen = s.Until("vartionTxt : \"AK47\"");                     // VariationSelectResponse
        Assert.Contains("\"variationType\":3", s.Received(4194345).Single());
        Assert.DoesNotContain("HUKUM", chosen);
        Assert.DoesNotContain("selectingVariationText", chosen);            // it shows only inside its anim
    }

    [Fact]
    public void TheJackpotCountsShowsItsWinnersAndExplainsItself()
    {
        using var s = AtTable("teenpatti-table.json");                        // TableInfo: jackpot 5000
        Assert.Contains("text : \"5,000\"", Block(s.Until("HUKUM"), "totalJackpot"));
        // The broadcast params are a name and an amount. The screen shortens the name to
        // "Kirank.." and shows 25000 as 25K.
        s.ServerSend(Frame(1048586, "\"message\":\"\",\"params\":" + List(11, "\"Kirankumar\",\"25000\"") +
            ",\"broadcastCriteria\":{\"classID\":1048587,\"messageType\":1,\"fbUid\":0,\"premium\":false,\"fixedLimit\":true,\"playerImageUrl\":\"na\",\"templateId\":7}"));
        Assert.Contains("Jackpottext2 : \"25K\"", s.Until("Jackpottext1 : \"Kirank.. has won Jackpot\""));
        s.ServerSend(Frame(4194342, "\"potAmount\":2500", 2002));                 // JackpotWinner: Ravi
        Assert.Contains("winningtext : \"2,500\"", Block(s.Until("winningtext : \"2,500\""), "PlayerView1"));
        s.ServerSend(Frame(4194344, "\"potAmount\":1500"));                       // JackpotSideshowWinner
        Assert.Contains("valueText : \"1,500\"", Block(s.Until("JP_Winnerpopup(Clone)"), "JP_Winnerpopup(Clone)"));
        s.Type(Click("knowMoreButton"));
        Assert.Contains("Trio or better hand", Block(s.Until("JP_InsurancePopup(Clone)"), "JP_InsurancePopup(Clone)"));
        s.ServerSend(AshaWins);
        // The wait is for the 60 win text, but the assertion looks only inside NJackpot(Clone),
        // where the 10 jackpot share is shown.
        Assert.Contains("winningtext : \"10\"", Block(s.Until("winningtext : \"60\""), "NJackpot(Clone)")); // Asha's share flies off
        Assert.Contains("text : \"5,010\"", Block(s.Until("text : \"5,010\""), "totalJackpot"));   // into the counter
        Assert.Contains("hintparent", Block(s.Until("hintparent"), "jackpothint(Clone)"));            // then the hint opens
    }

    [Fact]
    public void AForceSideShowIsConfirmedSentAndItsHammerFlies()
    {
        using var s = AtTable("teenpatti-table.json");                        // 5 tokens held, 2 a use here
        s.Until("HUKUM");
        MyTurn(s);
        string turn = s.Until("forceSideShowBut");                             // the turn offers the force side show
        // The display pairs the 5 tokens held with the 2 tokens one use costs here.
        Assert.Contains("totalFCountLabel : \"5\"\n      requiredForceTokensVal : \"2\"", Block(turn, "forceSideShowDisplay(Clone)"));
        s.Type(Click("forceSideShowBut"));
        Assert.Contains("count : \"2\"", s.Until("yesButton"));                   // the first use is confirmed
        s.Type(Click("yesButton"));
        Assert.DoesNotContain("yesButton", s.Screen(1));
        // actionType 6 is the force side show, sent with the first bet amount that MyTurn offered.
        Assert.Contains("\"actionType\":6,\"betAmount\":20", s.Received(4194306).Single());
        s.ServerSend(Frame(4194307, "\"notifType\":18,\"playingUser\":1001,\"opponentUser\":2002,\"betAmount\":20,\"potSize\":50,\"playTimeout\":20000,\"sideShowTimeout\":10000,\"recon\":false,\"jackpotValue\":5000"));
        string hammer = "hammerYellowGlow";
        // The string starts out containing the yellow glow, so the loop reads at least once. It
        // then rereads the hammer block each second, for up to 20 seconds, until the glow is gone.
        for (int t = 0; t < 20 && hammer.Contains("hammerYellowGlow"); t++) hammer = Block(s.Screen(1), "hammer").Trim(); // the hammer hits and rests
        // Carriage returns are stripped so the comparison with newline-joined names holds on
        // either line ending.
        Assert.Equal("hammer\n        hammerBlueGlow\n        hammerImage", hammer.Replace("\r", ""));
    }

    [Fact]
    public void TheNoLimitBonusButtonCountsGamesAndClaims()
    {
        using var s = AtTable("teenpatti-table.json");                        // a no-limit table
        // gcount 6 is the number of games left before the bonus. The claim below lowers the count
        // to 5, and the second tap reports 4.
        s.ServerSend(Frame(2097280, "\"nolimitBonusEnabled\":true,\"bonusEnable\":false,\"gcount\":6,\"chips\":0,\"showpopup\":false"));
        Assert.Contains("text : \"6\"", Block(s.Until("text : \"6\""), "nolimitbonusBtn(Clone)")); // games left to the bonus
        s.Type(Click("nolimitbonusBtn(Clone)/button"));                         // ClaimNoLimitBonus → 1000 chips
        Assert.Contains("text3 : \"Next bonus is available after 5 games\"", Block(s.Until("BonusPopup(Clone)"), "BonusPopup(Clone)"));
        // The claim request must name game 1 and chips type 1, and it must be sent exactly once.
        Assert.Contains("\"gid\":1,\"chipstype\":1", s.Received(2097279).Single());
        Assert.Contains("text : \"5\"", Block(s.Screen(), "nolimitbonusBtn(Clone)"));
        s.Type(Click("BonusPopup(Clone)/PopupPrefab(Clone)/popupView/okButton"));
        Assert.DoesNotContain("BonusPopup(Clone)", s.Screen(1));
        s.Type(Click("nolimitbonusBtn(Clone)/button"));                         // nothing to claim yet
        Assert.Contains("Next bonus available after 4 games", Block(s.Until("NolimitbonusCountpopup(Clone)"), "NolimitbonusCountpopup(Clone)"));
    }

    [Fact]
    public void AtTheDailyCapTheForceSideShowOnlyToastsAndTheTokenCountExplainsIt()
    {
        using var s = AtTable("teenpatti-table.json");                        // 3 uses a day
        s.Until("HUKUM");
        // forceTokenUsed equals maxTimesTokenUsed, so confirming must send no actionType 6
        // request, as checked below.
        s.ServerSend(Frame(2097309, "\"maxTimesTokenUsed\":3,\"forceTokenUsed\":3,\"forceCardpopupcount\":1")); // all 3 used today
        s.ServerSend(Frame(2097156, "\"chipsStck\":5000,\"forceToken\":5,\"title\":\"\",\"nextTitle\":\"\""));   // AccountDetailResponse reads it
        MyTurn(s);
        s.Until("forceSideShowBut");
        s.Type(Click("forceSideShowBut"));
        s.Until("yesButton");
        s.Type(Click("yesButton"));                                             // the toast is a no-op on desktop
        Assert.DoesNotContain("forceSideShowBut", Block(s.Screen(2), "forceSideShowDisplay(Clone)"));
        Assert.Empty(s.Received(4194306));                                      // no GamePlayMessage actionType 6
        s.Type(Click("totalFCountDisplay"));
        s.Until("forceShowPopup(Clone)");
        s.Type(Click("forceShowPopup(Clone)/PopupPrefab(Clone)/popupView/okButton"));
        // Here Ravi is the one who forces the side show on Asha. Her force-show popup must not
        // open by itself; it opens only when she taps the hammer.
        s.ServerSend(Frame(4194307, "\"notifType\":18,\"playingUser\":2002,\"opponentUser\":1001,\"betAmount\":20,\"potSize\":50,\"playTimeout\":20000,\"sideShowTimeout\":10000,\"recon\":false,\"jackpotValue\":5000", 2002));
        s.Until("hammerImage");
        Assert.DoesNotContain("forceShowPopup(Clone)", s.Screen());
        s.Type(Click("hammer/hammerImage"));
        s.Until("forceShowPopup(Clone)");
    }

    [Fact]
    public void TheJackpotHintOpensOnlyOnTheFirstFourWins()
    {
        using var s = AtTable("teenpatti-table.json");
        s.Until("HUKUM");
        // Each of the first four wins opens the hint. Screen(16) runs past its 15 s so it has
        // closed before the next win, and the fifth win must show no hint within 4 s.
        for (int i = 0; i < 4; i++)
        {
            s.ServerSend(AshaWins);
            s.Until("hintparent");
            Assert.DoesNotContain("hintparent", s.Screen(16));                    // it closes itself after 15 s
        }
        s.ServerSend(AshaWins);                                                  // the fifth win: no hint
        Assert.DoesNotContain("hintparent", s.Screen(4));
    }

    // Joker variations: Variation.getJokerCardsArray keeps an open card that is a joker in its own slot and fills the
    // others from the jokers left, in order, taking them out of the caller's list.
    [Theory]
    [InlineData("2S,5H,9D", "5H,3C,4C", "3C,5H,4C")]
    [InlineData("4C,3C,2S", "3C,4C,7D", "4C,3C,7D")]
    public void OpenJokersKeepTheirSlotsAndTheRestFillInOrder(string open, string jokers, string expected)
    {
        // left is the caller's joker list that getJokerCardsArray takes from, and Assert.Empty
        // below checks that every joker was used. Tracing the first case: 5H is already in open
        // slot 1 and keeps that slot. Slots 0 and 2 then take 3C and 4C in order, giving 3C,5H,4C.
        var left = jokers.Split(',').ToList();
        var variation = new UnityEngine.GameObject("v").AddComponent<Variation>();
        Assert.Equal(expected, string.Join(",", variation.getJokerCardsArray(open.Split(',').ToList(), left)));
        Assert.Empty(left);
    }
}
