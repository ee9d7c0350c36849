/*
 * Shows a bonus reward popup with chip and hammer amounts and one of three title images chosen by
 * bonus kind, and plays collection particles and sounds. The caller fills the popup with setData
 * before it opens. The BasePopup lifecycle then calls startPopupOpen and onOpenComplete, and
 * particles start only when the open began through startPopupOpen. Closing by OK or any other way
 * stops the particles, and for NUMBER_BONUS it sends a tracking event. After a DAILY_BONUS
 * finishes closing, the lobby is asked to request a rate-us popup. The instance that woke last is
 * exposed as a static singleton.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CommonLibrary;
using CommonMessage;

public class BonusWindow : BasePopup
{
    [SerializeField]
    Image NormalBonusTitle;
    [SerializeField]
    Image NLBonusTitle;
    [SerializeField]
    Image WelcomeBonusTitle;

    [SerializeField]
    Image chip;
    [SerializeField]
    Text chipstext;

    [SerializeField]
    Image hammer;
    [SerializeField]
    Text hammertext;

    [SerializeField]
    Text text1;
    [SerializeField]
    Text text2;

    [SerializeField]
    Text text3;
    [SerializeField]
    ParticleSystem[] particlesystem;
	[SerializeField]
	ParticleSystem hammerParticle;
    [SerializeField]
    Text plus;
    public enum WindowType
    {
        DAILY_BONUS = 4,
        WELCOME_BONUS = 2,
        FACEBOOK_BONUS = 3,
        SPECIAL_BONUS = 1,
        NUMBER_BONUS = 5,
        NL_BONUS_TITLE_NAME = 0
    }

    private readonly string CLASSNAME = "BonusWindow";
    static BonusWindow instance;
    WindowType bonusType;
    long bonusChips;
    /// <summary>
    /// Set by startPopupOpen and cleared by onOpenComplete, so particles play only for an open that
    /// went through startPopupOpen.
    /// </summary>
    bool isStartCalled = false;

    public static BonusWindow Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Clears the static reference only if it still points here, so destroying an older copy after
    /// a newer one has woken does not null the newer instance.
    /// </summary>
    void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    /// <summary>
    /// Hides all three titles and then turns on one of them by bonusType. Every type except
    /// SPECIAL_BONUS overwrites the caller's H1 and H2 with fixed text, so only SPECIAL_BONUS shows
    /// the caller's headings. An amount of zero or less hides its icon and label.
    /// </summary>
    public void setData(WindowType bonusType, string infoMessageH1, string infoMessageH2, string infoMessageH3, long bonusChips, long hammerChips)
    {
        WelcomeBonusTitle.gameObject.SetActive(false);
        NormalBonusTitle.gameObject.SetActive(false);
        NLBonusTitle.gameObject.SetActive(false);

        this.bonusType = bonusType;
        this.bonusChips = bonusChips;

        // Default heading position. FACEBOOK_BONUS moves the heading to y 90 for its longer line,
        // and this reset keeps that offset from carrying into the next call.
        text2.transform.localPosition = new Vector3(0, 75);

        switch (bonusType)
        {
            case WindowType.DAILY_BONUS:
                WelcomeBonusTitle.gameObject.SetActive(true);
                infoMessageH1 = "CONGRATS !";
                infoMessageH2 = "You've got";
                break;
            case WindowType.WELCOME_BONUS:
            case WindowType.NUMBER_BONUS:
                NormalBonusTitle.gameObject.SetActive(true);
                infoMessageH1 = "CONGRATS !";
                infoMessageH2 = "You've got";
                break;
            case WindowType.FACEBOOK_BONUS:
                NormalBonusTitle.gameObject.SetActive(true);
                infoMessageH1 = "CONGRATS !";
                infoMessageH2 = "You've got a reward for signing in with facebook";
                text2.transform.localPosition = new Vector3(0, 90);
                break;
            case WindowType.SPECIAL_BONUS:
                NormalBonusTitle.gameObject.SetActive(true);
                break;
            case WindowType.NL_BONUS_TITLE_NAME:
                NLBonusTitle.gameObject.SetActive(true);
                infoMessageH1 = "CONGRATS !";
                infoMessageH2 = "You've got";
                break;
        }

        // Concatenating with an empty string turns a null heading into empty text instead of
        // passing null.
        text1.text = string.Empty + infoMessageH1;
        text2.text = string.Empty + infoMessageH2;
        text3.text = string.Empty + infoMessageH3;
        chipstext.text = ConversionUtility.getLocalizedNumber(bonusChips);
        hammertext.text = ConversionUtility.getLocalizedNumber(hammerChips);

        // The chip sprite depends on the current game id.
        chip.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
        bool displayChip = true;
        chip.gameObject.SetActive(true);
        chipstext.gameObject.SetActive(true);
        hammertext.gameObject.SetActive(true);
        hammer.gameObject.SetActive(true);


        // Example: bonusChips 0 with hammerChips 50 in game 1 hides the chip pair and clears
        // displayChip, so the plus sign is hidden while the hammer still shows.
        if (bonusChips <= 0)
        {
            chip.gameObject.SetActive(false);
            chipstext.gameObject.SetActive(false);
            displayChip = false;
        }

        // The hammer shows only with a positive amount and either game id 1 or scene index 3. For
        // example, game 2 in scene 1 hides it whatever hammerChips is.
        if (hammerChips <= 0 || (GameData.Instance.gameId != 1 && BaseController.Instance.currentSceneIndex != 3))
        {
            hammertext.gameObject.SetActive(false);
            hammer.gameObject.SetActive(false);

            displayChip = false;
        }

        // The plus sign appears only when both the chip and the hammer are visible.
        if (displayChip)
            plus.gameObject.SetActive(true);
        else
            plus.gameObject.SetActive(false);
    }

    public void onOkClicked()
    {
        hidePopup();
        AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK, 0);
        stopParticles();

        if (bonusType == WindowType.NUMBER_BONUS)
        {
            // st1 to st3 carry the popup location, the chip amount and the verification type as
            // its integer value, and the event name tells the OK tap apart from the close.
            TrackingData tr = TrackingData.Instance;
            tr.setSt1("" + NumberData.popupLocation);
            tr.setSt2("" + bonusChips);
            tr.setSt3("" + (int)NumberData.mobileVerificationType);
            tr.setName("BonusCtaTapped");
            tr.setValue("");

            TrackingUtility.getInstance().trackAction(tr);
        }
    }

    protected override void popupClosed(CloseType closeType)
    {
        base.popupClosed(closeType);
        stopParticles();
        if (bonusType == WindowType.NUMBER_BONUS)
        {
            TrackingData tr = TrackingData.Instance;
            tr.setSt1("" + NumberData.popupLocation);
            tr.setSt2("" + bonusChips);
            tr.setSt3("" + (int)NumberData.mobileVerificationType);
            tr.setName("BonusPopupClosed");
            tr.setValue("");

            TrackingUtility.getInstance().trackAction(tr);
        }
    }

    /// <summary>
    /// Once the close animation has finished, the chip collection sound replaces what was playing.
    /// A closed DAILY_BONUS then triggers the lobby's rate-us request.
    /// </summary>
    protected override void onCloseComplete()
    {
        base.onCloseComplete();

        AudioPlayer.instance.stopSound(0);
        AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_COLLECTION, 0);

        showLog("AutoRateUs onCloseComplete : this.bonusType = " + bonusType + " : WindowType.DAILY_BONUS = " + WindowType.DAILY_BONUS);
        if (bonusType == WindowType.DAILY_BONUS)
        {
            LobbyParentController.Instance.requestForRateUsPopup(true);
        }
    }

    /// <summary>
    /// Does nothing when another popup sits above this one. Each effect is placed 20 units right of
    /// its visible icon, so a chip at x -100 gets its burst at x -80. The chip effect is indexed by
    /// game id, so particlesystem needs an entry for every game id in use.
    /// </summary>
    void startParticles()
    {
        if (GamePlayUtils.Instance.isAnyoneTop(this))
            return;

        if (chip.gameObject.activeSelf)
        {
            Vector3 pos = chip.transform.localPosition;
            pos.x = pos.x  + 20f ;
            particlesystem[GameData.Instance.gameId].transform.localPosition = pos;
            particlesystem[GameData.Instance.gameId].gameObject.SetActive(true);
        }

        if (hammer.gameObject.activeSelf)
        {
            Vector3 pos = hammer.transform.localPosition;
            pos.x = pos.x + 20f ;
            hammerParticle.transform.localPosition = pos;
            hammerParticle.gameObject.SetActive(true);
        }

        AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPCOLLECTIONLONG, 0);
    }

    /// <summary>
    /// Deactivates every chip effect, not just the current game's, plus the hammer effect. It runs
    /// on open, close, OK and when a popup is stacked on top.
    /// </summary>
    void stopParticles()
    {
        for (int i = 0; i < particlesystem.Length; i++)
        {
            particlesystem[i].gameObject.SetActive(false);
        }
        hammerParticle.gameObject.SetActive(false);
    }

    protected override void startPopupOpen()
    {
        base.startPopupOpen();
        stopParticles();
        isStartCalled = true;
    }

    protected override void onOpenComplete()
    {
        base.onOpenComplete();

        // Stopping before starting means effects left active from an earlier open are reset rather
        // than doubled.
        if (isStartCalled)
        {
            stopParticles();
            startParticles();
        }
        isStartCalled = false;
    }

    /// <summary>
    /// A popup opened over this one turns the effects off so they do not keep playing beneath it.
    /// </summary>
    public override void newPopupAdded(BasePopup popup)
    {
        base.newPopupAdded(popup);

        stopParticles();
    }

    void showLog(string msg)
    {
        // The timestamp uses a 12-hour clock with milliseconds and AM/PM.
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
    
}
