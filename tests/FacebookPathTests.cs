using CommonLibrary;
using Xunit;

// Job 3's cancelled login: the login-failure popup shows for a frame before the sign-in screen
// loads again, too short for the host's screen, so the test calls the login on the in-process client.
[Collection("client in process")]
public class FacebookPathTests
{
    readonly InProcessClient client;
    public FacebookPathTests(InProcessClient client) { this.client = client; }

    [Fact]
    public void CancelledFacebookLoginShowsTheLoginFailurePopup()
    {
        client.Until(HostSession.SignIn);
        FacebookConnection.Instance.login(LoginHandler.Instance, "public_profile,email");
        // The popup opens as the cancelled answer arrives; the sign-in screen then loads again.
        string screen = client.Until("CustomMessagePopup", 3);
        Assert.Equal(2, HostSession.SceneOf(screen));
    }
}

// Jobs 3 and 4 on a phone, from the host: the Facebook stand-in logs in as the user --facebook names.
public class FacebookUserTests
{
    static HostSession OnAPhone()
    {
        var s = new HostSession("login.json", 4, "--platform Android --facebook 5551234:Asha");
        s.Until("Device info permission needed!");
        s.Type("key escape"); // closes it; the phone grants the id
        return s;
    }

    [Fact]
    public void LobbySignInGroupLogsAGuestInAsTheFacebookUser()
    {
        using var s = OnAPhone();
        s.GuestLogin();
        s.Type(HostSession.Click("fSignGrp/fbButton"));
        s.Until("btnYes");
        s.Type(HostSession.Click("btnYes"));
        string lobby = s.Screen(1); // the lobby loads again for the Facebook user, without the guests' group
        for (int i = 0; i < 30 && (lobby.Contains("fSignGrp") || !lobby.Contains("playerName")); i++) lobby = s.Screen(1);
        Assert.DoesNotContain("fSignGrp", lobby);
        Assert.Contains("playerName : \"Asha\"", lobby);
        Assert.Contains("\"name\":\"Asha\",\"fbUid\":5551234,\"loginChannel\":2,", s.Received(2097178)[1]);
    }

    [Fact]
    public void FacebookUserLogsOutFromSettingsToTheSignInScreen()
    {
        using var s = OnAPhone();
        s.Until(HostSession.SignIn);
        s.Type(HostSession.Click("SigninController/facebookLoginBtn"));
        s.Until("== scene 3");
        Assert.Contains("\"fbUid\":5551234,\"loginChannel\":2,", s.Received(2097178)[0]);
        s.Type(HostSession.Click("LobbyHeader(Clone)/settingsButton"));
        Assert.Contains("fbLoginText : \"Logout\"", s.Until("fbLoginText"));
        s.Type(HostSession.Click("fbButton"));
        s.Until("btnNo");
        s.Type(HostSession.Click("btnNo"));            // No keeps the user
        string kept = s.Screen(2);
        Assert.Equal(3, HostSession.SceneOf(kept));
        Assert.Contains("fbLoginText : \"Logout\"", kept);
        s.Type(HostSession.Click("fbButton"));
        s.Until("btnYes");
        s.Type(HostSession.Click("btnYes"));
        s.Until(HostSession.SignIn);
    }
}
