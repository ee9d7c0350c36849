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
        client.Until("guestLoginBtn");
        FacebookConnection.Instance.login(LoginHandler.Instance, "public_profile,email");
        // The popup opens as the cancelled answer arrives; the sign-in screen then loads again.
        string screen = client.Until("CustomMessagePopup", 3);
        Assert.Equal(2, HostSession.SceneOf(screen));
    }
}
