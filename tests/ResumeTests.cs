using Xunit;

// Job 41's long background: the client measures the pause on the wall clock, so the test hands
// the resume its length the way BaseController.OnApplicationPause does.
[Collection("client in process")]
public class ResumeTests
{
    readonly InProcessClient client;
    public ResumeTests(InProcessClient client) { this.client = client; }

    [Fact]
    public void APauseOverThirtyMinutesLogsInAgain()
    {
        client.Until(HostSession.SignIn);
        AutomationInput.perfromJsonActions(HostSession.Click("SigninController/guestLoginBtn"));
        client.Until("== scene 3");
        int logins = client.Received(2097178);
        try
        {
            ParentController.Instance.onAppResume(29 * 60 * 1000L);
            client.Run(3);
            Assert.Equal(logins, client.Received(2097178));
            ParentController.Instance.onAppResume(31 * 60 * 1000L);
            for (int i = 0; i < 30 && client.Received(2097178) == logins; i++) client.Run(0.5f);
            Assert.Equal(logins + 1, client.Received(2097178));
            client.Until("== scene 3");
        }
        finally
        {
            LoginHandler.Instance.logoutUser();                             // the collection's other tests start at sign-in
            client.Until(HostSession.SignIn);
        }
    }
}
