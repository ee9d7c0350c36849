/*
 * Video-ad reward popup. setGameSpecificChip swaps every chip image for the current game's chip in
 * the lobby scenes, and closing or pressing Okay sends a tracking action whose st1 names the lobby
 * by scene index. Static counters shared by all instances report 0 for the first close or Okay in
 * the process and 1 after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwesomeVideoAdsPopup : BasePopup
{
    public GameObject okayButton;
    public GameObject videoAdButton;
    public Text chipAmount;
    /// <summary>
    /// Traced: the first OkayBtn reports 0 and leaves 1; each later call resets the positive value
    /// to 1, reports 1 and leaves 2.
    /// </summary>
    private static int okayClickedFirstTime = 0;    //0:true, !0:false
    private static int topCloseClickedFirstTime = 0;    //0:true, !0:false
    public Image[] chipArray;

    public AwesomeVideoAdsPopup()
    {}
    public void setGameSpecificChip()
    {

        // Scene indices 3, 4, 6 and 8 are the lobbies named in the tracking labels below; in other
        // scenes the chips are left as they are.
        if(BaseController.Instance.currentSceneIndex == 3 || BaseController.Instance.currentSceneIndex == 4 || BaseController.Instance.currentSceneIndex == 6 || BaseController.Instance.currentSceneIndex == 8)
        {
            for (int i = 0; i < chipArray.Length; ++i)
            {
                chipArray[i].sprite= UtilLayer.Instance.getChip(GameData.Instance.gameId);
            }
        }



    }
    protected override void popupClosed(CloseType closeType)
    {
        if (topCloseClickedFirstTime > 0)
        {
            topCloseClickedFirstTime = 1;
        }

        TrackingData trackingData = TrackingData.Instance;
        // Only those four indices set st1; in any other scene no st1 is set here.
        if (BaseController.Instance.currentSceneIndex == 3)
        {
            trackingData.setSt1("MainLobby");
        }
        else if (BaseController.Instance.currentSceneIndex == 4)
        {
            trackingData.setSt1("UTPLobby");
        }
        else if (BaseController.Instance.currentSceneIndex == 6)
        {
            trackingData.setSt1("URLobby");
        }
        else if (BaseController.Instance.currentSceneIndex == 8)
        {
            trackingData.setSt1("PokerLobby");
        }

        // An inactive Okay button, including one under an inactive parent, is reported as
        // AnotherAd.
        if (!okayButton.activeInHierarchy)
        {
            trackingData.setSt2("AnotherAd");
        }
        else
        {
            trackingData.setSt2("Okay");
        }
        trackingData.setSt3("Lobby");
        trackingData.setName("VideoAdClose");
        trackingData.setValue(string.Empty + topCloseClickedFirstTime);
        TrackingUtility.getInstance().trackAction(trackingData);

        topCloseClickedFirstTime++;
    }

    public void OkayBtn()
    {
        if (okayClickedFirstTime > 0)
        {
            okayClickedFirstTime = 1;
        }

        TrackingData trackingData = TrackingData.Instance;
        if (BaseController.Instance.currentSceneIndex == 3)
        {
            trackingData.setSt1("MainLobby");
        }
        else if (BaseController.Instance.currentSceneIndex == 4)
        {
            trackingData.setSt1("UTPLobby");
        }
        else if (BaseController.Instance.currentSceneIndex == 6)
        {
            trackingData.setSt1("URLobby");
        }
        else if (BaseController.Instance.currentSceneIndex == 8)
        {
            trackingData.setSt1("PokerLobby");
        }
        trackingData.setSt3("Lobby");
        trackingData.setName("VideoAdOkay");
        trackingData.setValue(string.Empty + okayClickedFirstTime);
        TrackingUtility.getInstance().trackAction(trackingData);

        okayClickedFirstTime++;
        GamePlayUtils.playButtonClickSound();
        hidePopup();
    }
}
