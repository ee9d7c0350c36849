// Stands in for the rewarded-video ads plugin (admob): a video is always ready, and showing it at
// once reports opened, rewarded and closed.
namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public static class AdmobEvent
    {
        public const string onAdOpened = "onAdOpened", onRewarded = "onRewarded", onAdClosed = "onAdClosed";
    }

    public static class AdmobGender { public const int MALE = 1; }

    public class Admob
    {
        static Admob instance;
        public static Admob Instance() => instance ??= new Admob();

        public event AdmobEventHandler rewardedVideoEventHandler;

        public void loadRewardedVideo(string id) { }
        public void setGender(int gender) { }
        public bool isRewardedVideoReady() => true;

        public void showRewardedVideo()
        {
            rewardedVideoEventHandler?.Invoke(AdmobEvent.onAdOpened, "");
            rewardedVideoEventHandler?.Invoke(AdmobEvent.onRewarded, "");
            rewardedVideoEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
        }
    }
}
