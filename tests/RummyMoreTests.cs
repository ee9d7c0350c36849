using System.Text.RegularExpressions;
using Xunit;
using static HostSession;

// Part C/D, Rummy beside the hand (jobs 33, 34, 39, 42, 43): bets and deals rummy, help and table aids.
public class RummyMoreTests
{
    const string Table = "RummyGameController/", Buttons = Table + "layer2/RummyGamePlayButtons(Clone)/", Deck = Table + "bgLayer/RummyDeckView(Clone)/",
        Bets = Table + "layer1/BetRummy(Clone)/";
    static string Tap(string card) => "{\"action\":3,\"path\":\"" + card + "\"}";

    static HostSession InLobby(string script) => HostSession.InLobby(script, "RUMMY", "Rummy:PLAY NOW");

    // Runs the loop a second at a time until the server has sent that many frames of the class.
    static void UntilSent(HostSession s, int classID, int count)
    {
        for (int t = 0; t < 30 && s.Sent(classID).Count < count; t++) s.Screen(1);
        s.Screen(1);
    }

    // From the lobby's BET RUMMY through the bets info popup's Play to the player's first turn.
    static HostSession AtBetsTable()
    {
        var s = InLobby("rummy-bets.json");
        s.Type(Click("BET RUMMY/buttonBG"));
        s.Until("betsRummyInfoPopup(Clone)");
        s.Type(Click("betsRummyInfoPopup(Clone)/PopupPrefab(Clone)/popupView/playButton"));
        s.Until("hsNewScorePointsLabel : \"39\"");            // the dealt hand, sorted
        return s;
    }

    static string Stake(string screen) => Regex.Match(screen, "hsChipsLabel\\s+text : \"(\\d+)\"").Groups[1].Value;

    // Job 34: the stake arrows walk the ladder (10 20 40: three raises allowed) and the Discard carries
    // the stake chosen; the next turn at 40, the ladder's top, shows 40.
    [Fact]
    public void BetsStakeArrowsSetTheStakeOfTheNextDiscard()
    {
        using var s = AtBetsTable();
        s.Type(Click(Deck + "closedDeck"));
        Assert.Equal("10", Stake(s.Screen(2)));
        for (int i = 0; i < 3; i++) s.Type(Click(Bets + "btnRaise"));
        string raised = s.Screen(1);
        Assert.Equal("40", Stake(raised));
        Assert.Contains("hsNewDropChipsLabel : \"1.6K\"", raised);   // a drop would cost 40 points at 40
        s.Type(Click(Bets + "btnDecrease"));
        Assert.Equal("20", Stake(s.Screen(1)));
        s.Type(Tap("12s"));
        s.Type(Click(Buttons + "discardButton"));
        UntilSent(s, 6291485, 5);
        Assert.Contains("\"stakeUpdateReq\":{\"stakeVal\":20,", Assert.Single(s.Received(6291460)));
        Assert.Equal("40", Stake(s.Screen(1)));
    }

    // Job 33: the tournament list, joining its row, "Deal 2/3", the scoreboard, and after a drop ends the
    // tournament the score window, then the lost popup with Asha's rank.
    [Fact]
    public void DealsRummyIsJoinedScoredAndLost()
    {
        using var s = InLobby("rummy-deals.json");
        s.Type(Click("DEALS RUMMY/buttonBG"));
        string list = s.Until("joiningAmount");
        Assert.Matches("firstPrizeCount : \"1,500\"\\s+secondPrizeCount : \"500\"\\s+playersCount : \"2\"\\s+dealsCount : \"3 Deals\"\\s+joiningAmount : \"800\"", list);
        s.Type(Click("tournamentRow/joinButton"));
        Assert.Contains("txtDealNum : \"Deal 2/3\"", s.Until("txtStakeValue : \"10/pt\""));
        Assert.Contains("\"templateID\":21,", Assert.Single(s.Received(3145729)));
        s.Type(Click("GameHeader(Clone)/resultButton"));
        Assert.Matches("playerName : \"Asha\"\\s+resultType : \"Lost\"\\s+score : \"20\"", s.Until("Next deal starts shortly"));
        s.Type(Click("RummyScoreWindow(Clone)/PopupPrefab(Clone)/closeButton"));
        s.Type(Click(Buttons + "dropButton"));
        s.Until("score : \"40\"");
        s.Type(Click("RummyScoreWindow(Clone)/PopupPrefab(Clone)/closeButton"));
        Assert.Contains("rankTxt : \"2\"", s.Until("DealsRummyTournamentLostPopup"));
    }

    // Job 42: Ravi's raise is announced, the up arrow off turn says why, the hint bubble, a tap on Ravi's stake.
    [Fact]
    public void BetsPanelAnnouncesRaisesAndShowsAPlayersStake()
    {
        using var s = AtBetsTable();
        s.Type(Click(Deck + "closedDeck"));
        s.Screen(2);
        s.Type(Tap("12s"));
        s.Type(Click(Buttons + "discardButton"));
        UntilSent(s, 6291501, 2);
        s.Type(Click(Bets + "btnRaise"));
        string raise = s.Screen(1);
        Assert.Matches("gameAnnouncementPopup\\s+txtPlayerName : \"Ravi\"\\s+txtRaiseAmt\\s+text : \"20\"", raise);
        Assert.Contains("announceMsg : \"You can raise only on your turn.\"", raise);
        Assert.Contains("nujTextTwo", raise);
        s.Type(Click("RummyPlayerView1/staticBet"));
        Assert.Matches("playerExtreamStakeInfo\\s+txtPlayerName : \"Ravi\"\\s+currentBet\\s+text : \"20\"\\s+latestBet\\s+text : \"20\"", s.Screen(1));
    }

    // Job 31 at a max-bets table: Ravi declares, Asha's lost chips stay before her, and Ravi's win collects them to his balance.
    [Fact]
    public void BetsWinnerCollectsTheChipsOnTheTable()
    {
        using var s = AtBetsTable();
        s.ServerSend("{\"classID\":6291485,\"receiverID\":5001,\"json\":{\"classID\":6291485,\"receiverID\":5001,\"playerID\":1001,\"notifType\":6,\"playingUser\":1002,\"playerScore\":0,\"chipValue\":0,\"cardId\":\"\",\"closedDeckSize\":0.0,\"openDeck\":{\"entityType\":3,\"elementType\":11,\"messageType\":0,\"jsonObj\":[]},\"playTimeout\":0,\"timeLeft\":0,\"recon\":false,\"jackpotValue\":0,\"roundCount\":0,\"currentStake\":0,\"playerName\":\"\"}}");
        s.ServerSend("{\"classID\":6291495,\"receiverID\":5001,\"json\":{\"classID\":6291495,\"receiverID\":5001,\"playerID\":1001,\"winnerId\":1002,\"playerDetails\":{\"entityType\":3,\"elementType\":12,\"messageType\":0,\"jsonObj\":[{\"classID\":6291496,\"receiverID\":0,\"playerID\":0,\"gPlayerId\":1002,\"status\":1,\"points\":0,\"chipValue\":480},{\"classID\":6291496,\"receiverID\":0,\"playerID\":0,\"gPlayerId\":1001,\"status\":0,\"points\":60,\"chipValue\":-480}]}}}");
        Assert.Contains("txtChipCalculation : \"60x-8\"", s.Screen(2));
        s.ServerSend("{\"classID\":6291497,\"receiverID\":5001,\"json\":{\"classID\":6291497,\"receiverID\":5001,\"playerID\":1001,\"gplayerID\":1002,\"chipsWon\":480}}");
        s.Until("text : \"8,480\"", 15);
        Assert.Matches("playerChips\\s+text : \"8,480\"", Block(s.Screen(), "RummyPlayerView1"));
    }

    // Job 39: the lobby's HOW TO PLAY and the table's info button open the help, its bundle from the asset-server stand-in.
    [Fact]
    public void RummyHelpOpensFromLobbyAndTable()
    {
        using var s = InLobby("rummy-bets.json");
        s.Type(Click("Rummy:HOW TO PLAY/buttonBG"));
        string help = s.Until("RummyHelpPopup(Clone)");
        Assert.Equal(6, HostSession.SceneOf(help));
        Assert.DoesNotContain("URtoUCNuj", help);                            // an Ultimate Rummy popup only
        s.Type(Click("RummyHelpPopup(Clone)/PopupPrefab(Clone)/closeButton"));
        s.Type(Click("BET RUMMY/buttonBG"));
        Assert.DoesNotContain("Loading Help Assets", s.Until("betsRummyInfoPopup(Clone)")); // the loading cover went with the load
        s.Type(Click("betsRummyInfoPopup(Clone)/PopupPrefab(Clone)/popupView/playButton"));
        Assert.DoesNotContain("RummyHelpPopup(Clone)", s.Until("== scene 7"));
        s.Type(Click("GameHeader(Clone)/infoButton"));
        Assert.Equal(7, HostSession.SceneOf(s.Until("RummyHelpPopup(Clone)")));
    }

    // With nothing at the asset address the help's download fails and the client says so.
    [Fact]
    public void RummyHelpReportsAFailedDownload()
    {
        using var s = HostSession.InLobby("rummy-bets.json", "RUMMY", "Rummy:PLAY NOW", "--assets http://127.0.0.1:1");
        s.Type(Click("Rummy:HOW TO PLAY/buttonBG"));
        Assert.Contains("txtInfo : \"Help download failed this time.", s.Until("Download Failed."));
        s.Type(Click("btnOkay"));
        Assert.DoesNotContain("Download Failed.", s.Screen(1));
    }

    // Job 43: the objective panel ticks both sequences of the dealt hand, the pick-a-card hint; the discard-pile viewer lists
    // the cards thrown so far by suit.
    [Fact]
    public void ObjectivePanelAndDiscardPileViewer()
    {
        using var s = InLobby("rummy-hand.json");
        s.Type(Click("Rummy:PLAY NOW/buttonBG"));
        s.Until("It's your turn, pick a card");
        string dealt = s.Screen(3);                               // the dealt cards are sorted and scored
        Assert.Matches("firstSequenceTick\\s+secondSequenceTick\\s+PickACardNuj\\(Clone\\)\\s+txtpickACard : \"It's your turn, pick a card\"", dealt); // no zero-score tick
        s.Type(Click(Deck + "closedDeck"));
        s.Screen(2);
        s.Type(Tap("12s"));
        s.Type(Click(Buttons + "discardButton"));
        UntilSent(s, 6291485, 7);
        s.Type(Click(Deck + "discardCardsButton"));
        Assert.Matches("spade1 : \"9  Q  \"[\\s\\S]*clubs1 : \"6  \"", s.Until("RummyDiscardedCardsPopup"));
    }

    // Job 43: after the toss the seat-shuffle needle shows, spins and goes; ResetCards redeals the hand, which the
    // client groups and sends back; Ravi's declare starts the declare countdown, which hides when its 8 s run out.
    [Fact]
    public void SeatShuffleRedealAndDeclareCountdown()
    {
        using var s = InLobby("rummy-aids.json");
        s.Type(Click("Rummy:PLAY NOW/buttonBG"));
        s.Until("SeatShuffle(Clone)\n      needleImg");
        Assert.DoesNotContain("needleImg", s.Until("It's your turn, pick a card"));
        s.Type(Click(Deck + "closedDeck"));
        UntilSent(s, 6291508, 1);
        Assert.Contains("[\"2s\",\"3s\",\"4s\",\"5s\",\"6s\",\"7s\",\"8s\",\"9s\",\"10s\",\"11s\",\"12s\",\"13s\",\"1s\"]", s.Received(6291465)[^1]);
        s.Type(Tap("12s"));
        s.Type(Click(Buttons + "discardButton"));
        Assert.Contains("RummyDeclareTimer(Clone)\n      declareTimerGreen", s.Until("Waiting for other players to declare"));
        Assert.DoesNotContain("RummyDeclareTimer", s.Screen(9));
    }

    // Job 43: auto-drop ticked on Ravi's turn; Asha's turn arrives while the app is paused and the Drop goes out at once,
    // the drop itself shows on resume.
    [Fact]
    public void AutoDropIsSentWhilePaused()
    {
        using var s = InLobby("rummy-aids.json");
        s.Type(Click("Rummy:PLAY NOW/buttonBG"));
        s.Until("dropCheckBoxView\n      txtDropPoint : \"20 Points\"");    // Ravi's turn
        s.Type(Click(Buttons + "dropCheckBoxView"));
        Assert.Contains("imgDropCheckBoxEnabled", s.Screen(0.5f));
        s.Type("pause");
        for (int t = 0; t < 30 && s.Received(6291459).Count == 0; t++) s.Screen(1);
        Assert.DoesNotContain("DROP 20", s.Screen(1));
        s.Type("resume");
        s.Until("playerBannerText : \"DROP 20\"");
        Assert.Single(s.Received(6291459));
    }

    // Job 43: in a started deals tournament the back menu's switch and exit ask first: No keeps the table, Yes on the exit
    // alert leaves it (LeaveTable) for the Rummy lobby.
    [Fact]
    public void DealsRummyExitAlertAsksBeforeLeaving()
    {
        using var s = InLobby("rummy-deals.json");
        s.Type(Click("DEALS RUMMY/buttonBG"));
        s.Until("joiningAmount");
        s.Type(Click("tournamentRow/joinButton"));
        s.Until("txtStakeValue : \"10/pt\"");
        s.Type(Click("GameHeader(Clone)/backMenuButton"));
        s.Until("txtSwitchTable");
        s.Type(Click("switchTableButton"));
        s.Until("DealsRummyExitAlertPopup(Clone)");
        s.Type(Click("noButton"));
        Assert.DoesNotContain("DealsRummyExitAlertPopup", s.Screen(2));
        s.Type(Click("GameHeader(Clone)/backMenuButton"));
        s.Until("txtSwitchTable");
        s.Type(Click("exitToLobbyButton"));
        s.Until("DealsRummyExitAlertPopup(Clone)");
        Assert.Empty(s.Received(6291466));
        s.Type(Click("yesButton"));
        s.Until("== scene 6");
        Assert.Single(s.Received(6291466));
        Assert.Empty(s.Received(3145735));   // no switch was asked
    }
}
