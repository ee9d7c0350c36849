// HOW TO REACH EACH TABLE (script tests/scripts/lobby.json answers login, AccountDetail 2097153 with
// ABFeatures + AccountDetailResponse 5000 chips + LobbyItemList [1,2,9], GetAllTemplate 3145731 with
// templates 101/102, NLBootRequest 3145743 with boots; copy its answers into your own script):
//   using var s = new HostSession("lobby.json", 4); s.GuestLogin();
// (wait for each button, e.g. s.Until("TEEN PATTI\n") or s.Until("PLAY NOW\n"), before clicking it)
//   s.Type(Click("TEEN PATTI/buttonBG"));  s.Until("== scene 4"); s.Type(Click("PLAY NOW/buttonBG"));       → scene 5
//   s.Type(Click("RUMMY/buttonBG"));       s.Until("== scene 6"); s.Type(Click("Rummy:PLAY NOW/buttonBG")); → scene 7
//   s.Type(Click("POKER/buttonBG"));       s.Until("== scene 8"); s.Type(Click("Poker:PLAY NOW/buttonBG")); → scene 9
//   s.Type(Click("TWENTY NINE/buttonBG")); s.Until("== scene 10"); s.Type(Click("PLAY NOW/buttonBG"));     → scene 11
// with Click(p) = {"action":0,"path":"<p>"}. The client then sends FindMeAGame 3145729 (gameId 1, 2, 3, 5);
// push the table frames with s.ServerSend (receiverID = your table id) or answer 3145729 in your script.
using Xunit;

// Part B of the jobs: the main lobby, the game lobbies and their way to the tables and back.
public class LobbyTests
{
    static string Click(string path) => "{\"action\":0,\"path\":\"" + path + "\"}";

    // Logs in, picks the game and waits for the game lobby to show the button.
    static HostSession InLobby(string game, int scene, string button)
    {
        var s = new HostSession("lobby.json", 4);
        s.GuestLogin();
        s.Until(game + "\n");
        s.Type(Click(game + "/buttonBG"));
        s.Until("== scene " + scene);
        s.Until(button + "\n");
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
