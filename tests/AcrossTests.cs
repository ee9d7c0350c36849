using System;
using System.IO;
using System.Linq;
using Xunit;
using static HostSession;

// Part D, the paths across the games: background and back, the device-only paths (Android back key,
// native callbacks, push code), switching game from a table, the mega bonus at a table. Script
// across.json seats Asha (1001) at Teen Patti table 5001 with Ravi (2002) and Meena (3003).
public class AcrossTests
{
    static string Notif(int type, long user, int pot) => "{\"classID\":4194307,\"receiverID\":5001,\"json\":{\"classID\":4194307,\"receiverID\":5001,\"playerID\":1001,\"notifType\":" + type +
        ",\"playingUser\":" + user + ",\"opponentUser\":0,\"betAmount\":10,\"potSize\":" + pot + ",\"playTimeout\":20000,\"sideShowTimeout\":10000,\"recon\":false,\"jackpotValue\":0}}";

    // From the main lobby: the Teen Patti lobby, PLAY NOW, the table with its players.
    static string ToTable(HostSession s)
    {
        s.Type(Click("TEEN PATTI/buttonBG"));
        s.Until("PLAY NOW\n");
        s.Type(Click("PLAY NOW/buttonBG"));
        return s.Until("playername : \"Meena\"");
    }

    [Fact] // job 41
    public void FramesArrivingInTheBackgroundWaitAndPlayOnReturn()
    {
        using var s = AtTable("across.json", "TEEN PATTI", "PLAY NOW", "playername : \"Meena\"");
        s.Type("pause");
        s.Screen();
        s.ServerSend(Notif(4, 3003, 30));                                     // Meena packs
        s.ServerSend(Notif(2, 2002, 40));                                     // Ravi plays blind
        string paused = s.Screen(2);
        Assert.DoesNotContain("pack", Block(paused, "PlayerView3"));
        Assert.DoesNotContain("Blind", Block(paused, "PlayerView1"));
        s.Type("resume");
        string back = s.Until("staticbettext : \"Blind\"");
        Assert.Contains("pack", Block(back, "PlayerView3"));
        Assert.Contains("text : \"40\"", Block(back, "tablepot(Clone)"));   // the pot kept while paused
    }

    [Fact] // job 46
    public void OnAndroidTheNativeSideAndTheBackKeyLeadTheWay()
    {
        using var s = new HostSession("across.json", 4, "--platform Android --notif gpredirect_1");
        s.Until("Device info permission needed!");                           // no device id yet
        s.Type("key escape");                                                 // closes it; the phone grants the id
        s.GuestLogin();                                                       // launch URL and testing device came by callback
        Assert.NotEmpty(s.Printed("OpenURL market://details?id=cardgames.host"));
        s.Type("key escape");
        s.Until("Are you sure you want to exit");
        s.Type("key escape");
        s.Type(Click("TEEN PATTI/buttonBG"));
        s.Until("ZaprPermissionPopup(Clone)");                               // the phone asked for the Zapr consent
        s.Type("key escape");                                                 // the top popup closes first
        string lobby = s.Screen(1);
        Assert.Equal(4, SceneOf(lobby));
        Assert.DoesNotContain("ZaprPermissionPopup(Clone)", lobby);
        s.Type("key escape");
        s.Until("== scene 3");
        Assert.DoesNotContain("BackMenu(Clone)", ToTable(s));
        s.Type("key escape");
        s.Until("BackMenu(Clone)");
    }

    [Fact] // job 40
    public void ATableOffersAnotherGameAndTheSwitchLandsAtItsTableWithTheBonus()
    {
        using var s = AtTable("across.json", "TEEN PATTI", "PLAY NOW", "playername : \"Meena\"");
        s.ServerSend(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scripts", "across.json")).Split("\"4194356\":[[")[1].Split("]]")[0]);      // the script's offer, pushed
        string offer = s.Until("tableType : \"Poker\"");
        s.Type(Click("switchGameBtn"));                                       // the minimised button asks again
        s.Screen(1);
        Assert.Contains("\"templateId\":7,", s.Received(4194356)[0]);
        Assert.Contains("bonusTxt : \" 500\"", offer);
        Assert.Contains("gameChips : \"1,000\"", offer);
        s.Type(Click("switchGameObj[0]/buttonBgImg"));
        s.Until("== scene 9");
        Assert.Contains("\"bonusId\":31,\"newGid\":3,\"newTemplateId\":101,", s.Received(4194360)[0]);
        Assert.Contains("bonusChipAmountTxt : \"500\"", s.Until("SwitchGameBonusPopup(Clone)"));
        Assert.Contains("\"templateID\":101,", s.Received(3145729)[1]);
        s.ServerSend("{\"classID\":8388645,\"json\":{\"classID\":8388645,\"receiverID\":0,\"playerID\":1001,\"gid\":3,\"text\":\"Switch bonus\",\"reward\":500}}");
        Assert.Contains("_headerText : \"Poker Bonus\"", s.Until("chipAmount : \"500\""));
    }

    [Fact] // job 40 at Rummy: after an offer a drop asks for it again; the drop bar's switch takes another table, the offer's row Poker
    public void ARummyDropAsksForTheOfferAndItsBarSwitchesTable()
    {
        using var s = AtTable("rummy-switch.json", "RUMMY", "Rummy:PLAY NOW", "It's your turn, pick a card");
        string offer = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "scripts", "rummy-switch.json")).Split("\"6291514\": [[")[1].Split("]]")[0];
        s.ServerSend(offer);
        s.Until("tableType : \"Poker\"");
        s.Type(Click("dropButton"));
        Assert.Contains("switchButton", Block(s.Until("DROP 20"), "handCardsDrop"));
        Assert.Contains("\"templateId\":11,", Assert.Single(s.Received(6291514)));
        s.Type(Click("handCardsDrop/switchButton"));
        Assert.DoesNotContain("SwitchGameGrp(Clone)", s.Screen(3));
        Assert.Contains("\"templateId\":11,\"nlType\":0,\"classID\":3145735,\"receiverID\":5001,", Assert.Single(s.Received(3145735)));
        s.ServerSend(offer);
        s.Until("tableType : \"Poker\"");
        s.Type(Click("switchGameObj[0]/buttonBgImg"));
        s.Until("== scene 9");
        Assert.Contains("bonusChipAmountTxt : \"500\"", s.Until("SwitchGameBonusPopup(Clone)"));
        Assert.Contains("\"bonusId\":31,\"newGid\":3,\"newTemplateId\":101,", Assert.Single(s.Received(6291518)));
    }

    [Fact] // job 16, the table's part
    public void TheTablesMegaBonusWidgetCountsDownAndClaims()
    {
        using var s = AtTable("across.json", "TEEN PATTI", "PLAY NOW", "playername : \"Meena\"");
        Assert.Contains("txtGameLeftCount : \"1\"", s.Until("txtTargetGameCount : \"left\""));  // 2 of 3 games played
        s.ServerSend("{\"classID\":2097397,\"json\":{\"classID\":2097397,\"receiverID\":0,\"playerID\":1001,\"gid\":1,\"bootAmount\":10,\"targetedGCount\":3,\"currentGCount\":3," +
            "\"timeLeft\":999999999999999,\"bonusAmount\":5000,\"gameType\":\"Classic\",\"lobbyId\":1,\"isNew\":false,\"animationTimer\":0}}");
        s.Until("txtCollect : \"Collect\"");
        s.Type(Click("MegaBonusView(Clone)/tapArea"));
        Assert.Contains("chipAmount : \"5,000\"", s.Until("MegaBonusGotBonusPopup(Clone)"));
        Assert.Single(s.Received(2097398));
        Assert.DoesNotContain("MegaBonusView(Clone)", s.Screen());           // claimed: the widget is gone
    }

    // While the table is in the background: a declare (GameStatus NEAR_COMPLETION) keeps only the
    // table's seats and info before it, a move to the lobby empties what was held.
    [Fact]
    public void TheHeldTeenPattiQueueIsTrimmedByWhatArrives()
    {
        var held = new System.Collections.Generic.List<CommonLibrary.Frame>();
        void Arrive(int id, string json = "{}") =>
            TeenpattiMessageHandler.handleGamePause(new CommonLibrary.Frame(id, 5001, System.Text.Encoding.UTF8.GetBytes(json)), held);
        foreach (int id in new[] { 4194318, 4194319, 4194317, 4194319 }) Arrive(id);              // seats, state, info, state
        Arrive(4194323, "{\"classID\":4194323,\"status\":4,\"time\":0}");
        Assert.Equal(new[] { 4194318, 4194317, 4194323 }, held.Select(f => f.classID));
        Arrive(4194329);
        Assert.Equal(new[] { 4194329 }, held.Select(f => f.classID));
    }
}
