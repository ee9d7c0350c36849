/*
 * Drives the client as a host process through HostSession, opened on a named script. Each test
 * types JSON automation actions and reads screen text back. It then checks scene numbers, screen
 * contents, and the frames received from the client, counted per class ID. Each session sits in a
 * using block, so it is disposed when its test ends. Most steps wait on a screen with Until before
 * typing the next action, so each click lands on the screen the following asserts expect.
 */
using Xunit;

// Part A of the jobs: start-up, connection and login, from the host against the stand-in server.
public class LoginTests
{
    /// <summary>
    /// Action 0 is a click, here on the guest button; tests that sign in step by step type this
    /// instead of calling GuestLogin.
    /// </summary>
    const string Guest = "{\"action\":0,\"path\":\"SigninController/guestLoginBtn\"}";

    [Fact]
    public void LaunchShowsSplashThenTheSignInScreen()
    {
        using var s = new HostSession("login.json");
        // Half an engine second in, the splash is still up as scene 1; the wait that follows must
        // then end on the sign-in screen in scene 2.
        string splash = s.Screen(0.5f);
        Assert.Equal(1, HostSession.SceneOf(splash));
        Assert.Contains("SplashController", splash);
        Assert.Equal(2, HostSession.SceneOf(s.Until(HostSession.SignIn)));
        Assert.Empty(s.Received(2097178)); // nothing is sent before a login is asked for
    }

    [Fact]
    public void GuestLoginReachesTheMainLobbyWithNameAndTokens()
    {
        using var s = new HostSession("login.json");
        string lobby = s.GuestLogin();
        Assert.Contains("playerName : \"Asha\"", lobby);
        // The token balance is only matched as the quoted text 250 anywhere on the lobby screen,
        // not tied to one object.
        Assert.Contains("\"250\"", lobby);
        Assert.Single(s.Received(2097178));          // GetUserIDRequest
        Assert.Single(s.Received(1048580));          // HandShake after UserIDResponse
        // Indexing [0] also makes the test fail if no frame of that class has arrived.
        Assert.Contains("\"playerID\":1001", s.Received(2097380)[0]); // UCMainLobbyRequest after the heartbeat
    }

    [Fact]
    public void ChangeLobbyMessageAtLoginOpensThatGamesLobby()
    {
        // This script's replies make the login end in scene 8 rather than the scene 3 that
        // GuestLogin reaches.
        using var s = new HostSession("login-changelobby.json");
        s.Until(HostSession.SignIn);
        s.Type(Guest);
        s.Until("== scene 8");
        Assert.Contains("\"acqGame\":3", s.Received(2097153)[0]); // AccountDetail for Poker
    }

    [Fact]
    public void FacebookButtonOnADesktopTakesTheGuestPath()
    {
        using var s = new HostSession("login.json");
        s.Until(HostSession.SignIn);
        s.Type("{\"action\":0,\"path\":\"SigninController/facebookLoginBtn\"}");
        s.Until("== scene 3");
        // Even from the Facebook button, the first frame of class 2097178 carries loginChannel 1,
        // the value this test treats as the guest path.
        Assert.Contains("\"loginChannel\":1", s.Received(2097178)[0]);
        // From the lobby: settings offers a guest the Facebook sign-in, which takes the same path.
        s.Type("{\"action\":0,\"path\":\"LobbyHeader(Clone)/settingsButton\"}");
        Assert.Contains("fbLoginText : \"SIGN IN\"", s.Until("fbLoginText"));
        s.Type("{\"action\":0,\"path\":\"fbButton\"}");
        s.Until("btnYes");
        s.Type("{\"action\":0,\"path\":\"btnYes\"}");
        string after = s.Screen(3); // a guest already logged in stays where it is
        Assert.Equal(3, HostSession.SceneOf(after));
        Assert.DoesNotContain("btnYes", after);
    }

    [Fact]
    public void DroppedConnectionLogsInAgainAndReturnsToTheLobby()
    {
        using var s = new HostSession("login.json");
        s.GuestLogin();
        s.Server("drop");
        // Polls a second at a time for at most 60 rounds and stops once a second frame of class
        // 2097380 has arrived, since the reconnect takes an unknown number of seconds.
        for (int i = 0; i < 60 && s.Received(2097380).Count < 2; i++) s.Screen(1);
        Assert.Equal(2, s.Received(2097178).Count); // a full login again on the new connection
        Assert.Equal(3, HostSession.SceneOf(s.Until("playerName : \"Asha\"")));
    }

    [Fact]
    public void MaintenancePageAtLoginShowsItsPopup()
    {
        using var s = new HostSession("notice-downtime.json");
        s.Until(HostSession.SignIn);
        s.Type(Guest);
        Assert.Equal(2, HostSession.SceneOf(s.Until("MaintenancePopup")));
        s.Type(HostSession.Click("okayButton"));                         // Okay quits the app
        // Half an engine second lets the click take effect before the printed output is searched.
        s.Screen(0.5f);
        Assert.Single(s.Printed("[engine] Application.Quit"));
    }

    [Fact]
    public void MandatoryUpdateAtLoginShowsItsPopup()
    {
        using var s = new HostSession("notice-update.json");
        s.Until(HostSession.SignIn);
        s.Type(Guest);
        s.Until("MandatoryupdatePopup");
        s.Type(HostSession.Click("btnText"));                            // "UPDATE" opens the store's address
        string update = s.Screen(0.5f);
        Assert.Single(s.Printed("[engine] OpenURL http://127.0.0.1:1/store"));
        Assert.DoesNotContain("closeButton", HostSession.Block(update, "MandatoryupdatePopup")); // forced: the server hid its close
    }

    [Fact]
    public void MultipleLoginAndErrorCodeOneSendThePlayerToSignIn()
    {
        using var s = new HostSession("login.json");
        s.GuestLogin();
        s.ServerSend("{\"classID\":1048582,\"json\":{\"classID\":1048582,\"receiverID\":0,\"playerID\":1001}}");
        // A frame of class 1048582 pushed from the server while in the lobby must bring back the
        // sign-in screen in scene 2 within the 10-second wait.
        Assert.Equal(2, HostSession.SceneOf(s.Until(HostSession.SignIn, 10)));
        s.Type(Guest);
        s.Until("== scene 3");
        // The second login puts the player back in scene 3, so both error frames are judged from
        // the lobby; code 2 goes first, then code 1.
        s.ServerSend("{\"classID\":2097379,\"json\":{\"classID\":2097379,\"receiverID\":0,\"playerID\":1001,\"errorCode\":2,\"errorInfo\":\"other\"}}");
        Assert.Equal(3, HostSession.SceneOf(s.Screen(2))); // only code 1 logs out
        s.ServerSend("{\"classID\":2097379,\"json\":{\"classID\":2097379,\"receiverID\":0,\"playerID\":1001,\"errorCode\":1,\"errorInfo\":\"limited\"}}");
        s.Until(HostSession.SignIn, 10);
    }

    [Fact]
    public void AutomationReadsTextAndVisibility()
    {
        using var s = new HostSession("login.json");
        s.GuestLogin();
        // Action 1 reads an object's text and action 2 its visibility; Replies must hold them in
        // the order typed, name first.
        s.Type("{\"action\":1,\"path\":\"LobbyPlayerProfile(Clone)/playerName\"}");
        s.Type("{\"action\":2,\"path\":\"MainLobbyController/layer2\"}");
        s.Screen(0.5f);
        Assert.Equal(new[] { "Asha", "True" }, s.Replies);
    }

    [Fact]
    public void SignalStrengthAtATableFollowsTheConnectionChecker()
    {
        using var s = HostSession.AtTable("lobby.json", "TEEN PATTI", "PLAY NOW", "SignalStrengthIndicator");
        Assert.DoesNotContain("signalStrengthTooltip", s.Screen());
        s.Server("drop"); // heartbeats go unanswered: moderate, then poor, which shows the tooltip
        // The wait allows 40 seconds because the strength only falls as unanswered heartbeats
        // build up, and the tooltip must show while still in table scene 5.
        Assert.Equal(5, HostSession.SceneOf(s.Until("signalStrengthTooltip", 40)));
    }
}
