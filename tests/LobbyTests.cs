// HOW TO REACH EACH TABLE (script tests/scripts/lobby.json answers login, AccountDetail 2097153 with
// ABFeatures + AccountDetailResponse 5000 chips + LobbyItemList [1,2,9], GetAllTemplate 3145731 with
// templates 101/102, NLBootRequest 3145743 with boots; copy its answers into your own script):
//   using var s = new HostSession("lobby.json", 4); s.GuestLogin();
// (after each lobby scene, wait for its button, e.g. s.Until("PLAY NOW\n"), before clicking it)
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
        s.Type(Click(game + "/buttonBG"));
        s.Until("== scene " + scene);
        s.Until(button + "\n");
        return s;
    }

    [Theory]
    [InlineData("TEEN PATTI", 4, "PLAY NOW", 5, 1)]
    [InlineData("RUMMY", 6, "Rummy:PLAY NOW", 7, 2)]
    [InlineData("POKER", 8, "Poker:PLAY NOW", 9, 3)]
    [InlineData("TWENTY NINE", 10, "PLAY NOW", 11, 5)]
    public void PlayNowOpensTheTableAndAsksForAGame(string game, int lobby, string play, int table, int gameId)
    {
        using var s = InLobby(game, lobby, play);
        s.Type(Click(play + "/buttonBG"));
        s.Until("== scene " + table);
        Assert.Contains("\"gameId\":" + gameId + ",", s.Received(3145729)[0]);
    }
}
