using Xunit;

// Part A of the jobs: start-up, connection and login, from the host against the stand-in server.
public class LoginTests
{
    [Fact]
    public void LaunchShowsSplashThenTheSignInScreen()
    {
        using var s = new HostSession("login.json");
        string splash = s.Screen(0.5f);
        Assert.Equal(1, HostSession.SceneOf(splash));
        Assert.Contains("SplashController", splash);
        string signin = s.Screen(8);
        Assert.Equal(2, HostSession.SceneOf(signin));
        Assert.Contains("guestLoginBtn", signin);
        Assert.Empty(s.Received(2097178)); // nothing is sent before a login is asked for
    }

    [Fact]
    public void GuestLoginReachesTheMainLobbyWithNameAndTokens()
    {
        using var s = new HostSession("login.json");
        s.Screen(8);
        s.Type("{\"action\":0,\"path\":\"SigninController/guestLoginBtn\"}");
        string lobby = s.Screen(8);
        Assert.Equal(3, HostSession.SceneOf(lobby));
        Assert.Contains("playerName : \"Asha\"", lobby);
        Assert.Contains("\"250\"", lobby);
        Assert.Single(s.Received(2097178));          // GetUserIDRequest
        Assert.Single(s.Received(1048580));          // HandShake after UserIDResponse
        Assert.Contains("\"playerID\":1001", s.Received(2097380)[0]); // UCMainLobbyRequest after the heartbeat
    }
}
