using CommonLibrary;
using Xunit;

// Job 3's own Facebook path: no button reaches it on a desktop platform, so the test calls it.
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

    [Fact]
    public void FacebookUserLogsOutFromSettingsToTheSignInScreen()
    {
        client.Until(HostSession.SignIn);
        // What the sign-in service answers for a Facebook user; its stand-in never logs anyone in.
        LoginHandler.Instance.fbLoginComplete(new System.Collections.Generic.Dictionary<string, object> {
            { "id", 5551234L }, { "first_name", "Ravi" }, { "email", "ravi@mail.example" } });
        client.Until("== scene 3");
        AutomationInput.perfromJsonActions("{\"action\":0,\"path\":\"LobbyHeader(Clone)/settingsButton\"}");
        Assert.Contains("fbLoginText : \"Logout\"", client.Until("fbLoginText"));
        AutomationInput.perfromJsonActions("{\"action\":0,\"path\":\"fbButton\"}");
        client.Until("btnYes");
        AutomationInput.perfromJsonActions("{\"action\":0,\"path\":\"btnYes\"}");
        client.Until(HostSession.SignIn);
        Assert.False(UserData.Instance.isLoggedIn);
    }
}
