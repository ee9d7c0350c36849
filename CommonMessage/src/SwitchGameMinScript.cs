/*
 * Drives the minimized switch button. onMinBtnClick sends the current game's SwitchPopUpRequest
 * with player and template id, and logs a maximize event only for real taps. showTryOtherBtn
 * either slides the button in to x 0 and allows taps, or hides the open switch popup, slides out
 * to x 200 and blocks taps. ResetPosition and hideBtn make the same moves instantly.
 */
using CommonMessage;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class SwitchGameMinScript : MonoBehaviour
{
    public GameObject switchGameBtn;
    /// <summary>
    /// Set in Start; PlayAnim does nothing before that or when no Animator is attached.
    /// </summary>
    Animator anim;
    bool mIsClicked;
    bool mIsClickable = true;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();

        

    }

    public void PlayAnim(bool val)
    {
        if (anim != null)
        {
            if (val == true)
            {
                // Starting the animation also slides the button in over one second and re-enables
                // taps.
                transform.DOLocalMoveX(0, 1);
                IsClickable = true;
            }
            anim.SetBool("Playanim", val);
        }

    }

    public bool IsClicked
    {
        get { return mIsClicked; }
        set { mIsClicked = value; }
    }

    public bool IsClickable
    {
        get { return mIsClickable; }
        set { mIsClickable = value; }
    }

    /// <summary>
    /// isNotFromBtn lets code calls bypass the clickable gate and skip tracking. A tap while not
    /// clickable returns before IsClicked is set.
    /// </summary>
    public void onMinBtnClick(bool isNotFromBtn = false)
    {
        if (!IsClickable && !isNotFromBtn)
        {
            return;
        }

        IsClicked = true;
        GamePlayUtils.playButtonClickSound();
        // Only game ids 1 to 3 send a request; any other id still sets IsClicked and plays the
        // sound.
        switch (GameData.Instance.gameId)
        {
            case 1:
                TeenpattiMessage.SwitchPopUpRequest msgT = new TeenpattiMessage.SwitchPopUpRequest();
                msgT.playerId = CommonLibrary.UserData.Instance.playerID;
                msgT.templateId = GameData.Instance.currTemplateID;
                MessageHandler.Instance.sendMessage(msgT);
                break;
            case 2:
                RummyMessage.SwitchPopUpRequest msgR = new RummyMessage.SwitchPopUpRequest();
                msgR.playerId = CommonLibrary.UserData.Instance.playerID;
                msgR.templateId = GameData.Instance.currTemplateID;
                MessageHandler.Instance.sendMessage(msgR);
                break;
            case 3:
                PokerMessage.SwitchPopUpRequest msgP = new PokerMessage.SwitchPopUpRequest();
                msgP.playerId = CommonLibrary.UserData.Instance.playerID;
                msgP.templateId = GameData.Instance.currTemplateID;
                MessageHandler.Instance.sendMessage(msgP);
                break;
        }
        
        if (!isNotFromBtn)
        {
	        TrackingData data = TrackingData.Instance;
	        data.setSt1("SwitchPopUp");
	        data.setSt2(""+GameData.Instance.currTemplateID);
	        data.setSt3(""+GamePlayUtils.Instance.getTrackGameID());
	        data.setName("MaximizeSwitchPopUp");
	        TrackingUtility.getInstance().trackAction(data);
        }
    }

    public void showTryOtherBtn(bool isShow)
    {
        if (isShow)
        {
            IsClickable = true;
            transform.DOLocalMoveX(0, 1);
            PlayAnim(false);
        }
        else
        {
            // Expects the switch popup to be loaded on layer1.
            SwitchPopupScript _switchGameScript = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1);
            PlayAnim(false);
            _switchGameScript.hidePopup();
				_switchGameScript.HidepopupExternal_tracking();

            // Slides 200 units right over one second. Taps are blocked at once, before the move
            // ends.
            transform.DOLocalMoveX(200, 1);
            IsClickable = false;
        }
    }

    public void ResetPosition()
    {
        IsClickable = true;
        // Only x changes; y and z are kept.
        transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
    }

    public void hideBtn()
    {
        transform.localPosition = new Vector3(200, transform.localPosition.y, transform.localPosition.z);
    }
}
