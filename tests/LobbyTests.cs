// HOW TO REACH EACH TABLE. Script tests/scripts/lobby.json: the login answers, then AccountDetail
// 2097153 → ABFeatures (Rummy needs its defaultOption 5 = players, nlVariableBoot, isMergeStake) +
// AccountDetailResponse (5000 chips) + LobbyItemList [1,2,9]; GetAllTemplate 3145731 → templates 101
// (fixedLimit 1) / 102; NLBootRequest 3145743 → boots (Rummy's 211/212 fixedLimit 2). Copy what you need.
//   using var s = new HostSession("lobby.json", 4); s.GuestLogin();
// then wait for each button before clicking it (s.Until("TEEN PATTI\n"), s.Until("PLAY NOW\n")):
//   Click("TEEN PATTI/buttonBG")  → scene 4, Click("PLAY NOW/buttonBG")       → scene 5, FindMeAGame gameId 1
//   Click("RUMMY/buttonBG")       → scene 6, Click("Rummy:PLAY NOW/buttonBG") → scene 7, gameId 2, templateID 211
//   Click("POKER/buttonBG")       → scene 8, Click("Poker:PLAY NOW/buttonBG") → scene 9, gameId 3
//   Click("TWENTY NINE/buttonBG") → scene 10, Click("PLAY NOW/buttonBG")      → scene 11, gameId 5
// with Click(p) = {"action":0,"path":"<p>"} typed into the host (s.Type). FindMeAGame 3145729 goes out on the
// way to the table: answer it in your script or push the table frames with s.ServerSend (receiverID = table id).
using Xunit;
using static HostSession;

// Part B of the jobs: the main lobby, the game lobbies and their way to the tables and back.
public class LobbyTests
{

    // Picks the game and waits for its lobby's scene and button.
    static HostSession InLobby(string game, int scene, string button)
    {
        var s = HostSession.InLobby("lobby.json", game, button);
        s.Until("== scene " + scene);
        return s;
    }

    // Job 9 and 10: the main lobby lists the game, its lobby asks for the account and shows its
    // chips, and Play Now opens the table and asks for a game.
    [Theory]
    [InlineData("TEEN PATTI", 4, "PLAY NOW", 5, "\"gameId\":1,")]
    [InlineData("RUMMY", 6, "Rummy:PLAY NOW", 7, "\"templateID\":211,")]
    [InlineData("POKER", 8, "Poker:PLAY NOW", 9, "\"gameId\":3,")]
    [InlineData("TWENTY NINE", 10, "PLAY NOW", 11, "\"gameId\":5,")]
    public void PlayNowOpensTheTableAndAsksForAGame(string game, int lobby, string play, int table, string findMeAGame)
    {
        using var s = InLobby(game, lobby, play);
        Assert.Contains("text : \"5,000\"", s.Screen());
        Assert.Single(s.Received(2097153)); // AccountDetail
        s.Type(Click(play + "/buttonBG"));
        s.Until("== scene " + table);
        Assert.Contains(findMeAGame, s.Received(3145729)[0]);
    }

    // Job 10: Teen Patti NO LIMIT and VARIATIONS and Poker HIGH STAKES ask for the boots and open the
    // table at the chosen one.
    [Theory]
    [InlineData("TEEN PATTI", 4, "NO LIMIT", "stakeButtons[0]/unlockedState", false, 5)]
    [InlineData("TEEN PATTI", 4, "VARIATIONS", "noLimit_Btn[0]", true, 5)]
    [InlineData("POKER", 8, "Poker:HIGH STAKES", "stakeButtons[0]/unlockedState", false, 9)]
    public void BootChooserOpensTheTableAtTheChosenBoot(string game, int lobby, string button, string boot, bool variation, int table)
    {
        using var s = InLobby(game, lobby, button);
        s.Type(Click(button + "/buttonBG"));
        s.Until(boot.Split('/')[0]);
        Assert.Contains("\"variation\":" + (variation ? "true" : "false"), s.Received(3145743)[0]);
        s.Type(Click(boot));
        s.Until("== scene " + table);
        Assert.Contains("\"templateID\":201,", s.Received(3145729)[0]);
    }

    // Job 10: a locked boot shows the not-enough-chips popup; PLAY NOW short of the buy-in opens the store.
    [Fact]
    public void TooFewChipsShowNotEnoughChipsOrTheStore()
    {
        using var s = InLobby("TEEN PATTI", 4, "NO LIMIT");
        s.Type(Click("NO LIMIT/buttonBG"));
        s.Until("stakeButtons[4]");
        s.Type(Click("stakeButtons[4]/lockedState"));
        Assert.Contains("text : \"50,000\"", s.Until("notEnoughChipsPrefab"));
        s.ServerSend("{\"classID\":2097156,\"json\":{\"classID\":2097156,\"receiverID\":0,\"playerID\":1001,\"chipsStck\":50}}");
        s.Screen(1);
        s.Type(Click("PLAY NOW/buttonBG"));
        Assert.Equal(4, HostSession.SceneOf(s.Screen(3)));
        Assert.Single(s.Received(2097232)); // PaymentShopRequest: the store
        Assert.Empty(s.Received(3145729));
    }

    // Job 10: the Rummy stake arrow raises the stake the table is asked for.
    [Fact]
    public void RummyStakeArrowChangesTheStake()
    {
        using var s = InLobby("RUMMY", 6, "Rummy:PLAY NOW");
        s.Until("text : \"10\"");
        s.Type(Click("Rummy:PLAY NOW/rightArrow"));
        s.Until("text : \"50\"");
        s.Type(Click("Rummy:PLAY NOW/buttonBG"));
        s.Until("== scene 7");
        Assert.Contains("\"templateID\":212,", s.Received(3145729)[0]);
    }

    // Job 13: back from a game lobby to the main lobby.
    [Fact]
    public void BackToTheMainLobby()
    {
        using var s = InLobby("TWENTY NINE", 10, "PLAY NOW");
        s.Type(Click("LobbyPlayerProfile(Clone)/backToLobby"));
        Assert.Contains("TWENTY NINE", s.Until("== scene 3"));
        Assert.Equal(2, s.Received(2097380).Count); // UCMainLobbyRequest at login and on the way back
        Assert.Single(s.Received(2097387));          // the account UX request goes once per player id
    }

    // Job 13: the switch-lobby offer opens the other game, which goes on to its table.
    [Fact]
    public void SwitchLobbyOfferOpensTheOtherGame()
    {
        using var s = InLobby("TEEN PATTI", 4, "PLAY NOW");
        s.ServerSend("{\"classID\":4194357,\"json\":{\"classID\":4194357,\"receiverID\":0,\"playerID\":1001,\"showPopUp\":1," +
            "\"header\":\"Switch\",\"content\":\"Try Rummy\",\"autoclosure\":30000,\"availableSwitchOPtion\":{\"entityType\":3," +
            "\"elementType\":12,\"messageType\":0,\"jsonObj\":[{\"id\":1,\"text\":\"\",\"target\":\"RUMMY\",\"reward\":500," +
            "\"targetGid\":2,\"targetTemplateId\":0,\"targetGameLimit\":0,\"isFixedLimit\":true}]}}}");
        Assert.Contains("batchText : \"RUMMY\"", s.Until("popupTitle : \"Try Rummy\""));
        s.Type(Click("switchLobbyObj[0]/bgBtn"));
        s.Until("== scene 7");
        Assert.Contains("\"acqGame\":2,", s.Received(2097153)[1]);
    }
}

// The stake rule the Rummy lobby's Play Now rests on (RummyGameUtils.getTemplate), on templates set
// directly in the client's message store.
[Collection("client in process")]
public class LobbyRuleTests
{
    static CommonMessage.TemplateDetailResponse T(int id, int ante, int fixedLimit, int players) =>
        new CommonMessage.TemplateDetailResponse { templateID = id, ante = ante, fixedLimit = fixedLimit, maxPlayer = players };

    [Fact]
    public void RummyTemplateMatchesTableTypePlayersAndTheLastPlayedStake()
    {
        var low = RummyGameData.RummyGameTableType.LOW_STAKES_TABLE;
        var high = RummyGameData.RummyGameTableType.HIGH_STAKES_TABLE;
        var data = GameData.Instance;
        data.setSocketMessage(new CommonMessage.GetAllTemplateResponse { getAllTemplate = new() { T(1, 10, 2, 5), T(2, 10, 1, 2), T(3, 20, 1, 5) } });
        data.setSocketMessage(new CommonMessage.NLBootResponse { getAllTemplate = new() { T(4, 10, 2, 5), T(5, 50, 2, 5) } });
        try
        {
            CommonLibrary.LocalStorageUtility.storeLocally("numberOfPlayers", 5);
            Assert.Equal(3, RummyGameUtils.Instance.getTemplate(low).templateID);  // fixedLimit 1 for 5 players
            CommonLibrary.LocalStorageUtility.storeLocally("HIGH STAKESlastPlayedAnte", 50);
            Assert.Equal(5, RummyGameUtils.Instance.getTemplate(high).templateID); // the boots, at the last ante
            CommonLibrary.LocalStorageUtility.storeLocally("numberOfPlayers", 2);
            Assert.Equal(2, RummyGameUtils.Instance.getTemplate(low).templateID);
            Assert.Null(RummyGameUtils.Instance.getTemplate(high));                 // no 2-player boot
            CommonLibrary.LocalStorageUtility.storeLocally("numberOfPlayers", 3);
            Assert.Null(RummyGameUtils.Instance.getTemplate(low));                  // only 2 or 5 players
        }
        finally
        {
            data.removeSocketMessage<CommonMessage.GetAllTemplateResponse>();
            data.removeSocketMessage<CommonMessage.NLBootResponse>();
            CommonLibrary.LocalStorageUtility.clearData("numberOfPlayers");
            CommonLibrary.LocalStorageUtility.clearData("HIGH STAKESlastPlayedAnte");
        }
    }
}
