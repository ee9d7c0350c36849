/*
 * Drives the rummy table's side action buttons (drop, group, finish, discard, declare). It slides
 * them on and off a column at the right screen edge with DOTween, sends the matching game action
 * when one is tapped, and logs taps through the shared TrackingData instance. Start parks every
 * button off screen relative to GameData.RIGHT_END, and game code then calls selectedCards,
 * showDeclareButton, updateDropButtonStates and the hide methods to choose what is visible. The
 * isDeclareButtonShown flag keeps finish, discard and drop from sliding in while declare is up.
 * Drop, confirmed finish, discard and declare each arm a one-second delayed spinner, which
 * removeBusyLoader or the next loader cancels.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;


using DG.Tweening;

using CommonLibrary;

public class RummyGamePlayButtons : MonoBehaviour
{
    /// <summary>
    /// Seconds used for every slide tween passed to animateButton.
    /// </summary>
    private float timeDuration = 0.5f;		//slide in and slide out duration
    /// <summary>
    /// When false, animateButton snaps buttons to their target x instead of tweening; onResume
    /// clears it for one refresh pass.
    /// </summary>
    private bool isAnimate = true;

    [SerializeField]
    private GameObject finishButton;
    [SerializeField]
    private GameObject declareButton;

    [SerializeField]
    private GameObject groupButton;

    [SerializeField]
    private GameObject discardButton;
    [SerializeField]
    private GameObject dropView;

    [SerializeField]
    private Button dropButton;

    [SerializeField]
    private GameObject dropPointView;

    [SerializeField]
    private Button dropCheckBoxView;

    [SerializeField]
    private Image imgDropCheckBoxEnabled;

    [SerializeField]
    private Text txtDropPoint;

    [SerializeField]
    private LabelTick txtDropPrice;

    [SerializeField]
    private GameObject dropDisableImage;

    /// <summary>
    /// Holds the last chip amount given to addDropPoints, not the point count;
    /// updateDropPointsLabel compares against it to skip redundant label refreshes.
    /// </summary>
    private long dropPoints = 0;

    [SerializeField]
    private Image chip;
    [SerializeField]
    private Image greenChip;

    private long dropPrice = 0;

    /// <summary>
    /// True only while the drop view is shown in checkbox mode, which is the not-my-turn branch of
    /// updateDropButtonStates.
    /// </summary>
    private bool isCheckBoxVisible = false;

    /// <summary>
    /// Drop pre-selection flag toggled by tapping drop in checkbox mode; read through
    /// isCheckBoxSelected.
    /// </summary>
    private bool _isCheckBoxSelected = false;
    private bool isDeclaring;
    /// <summary>
    /// Set only by updateDropButtonState, which returns early outside deals rummy, so it stays
    /// false in other game types.
    /// </summary>
    private bool isDropBtnDisableState;

    /// <summary>
    /// Right-edge anchor 8 units inside GameData.RIGHT_END; a shown button's right edge sits here.
    /// </summary>
    private float IN_X_POS;
    /// <summary>
    /// Anchor 8 units beyond GameData.RIGHT_END; a hidden button's left edge sits here, so it is
    /// fully off screen.
    /// </summary>
    private float OUT_X_POS;
    private ConfirmationPopup finishPopup;

    [SerializeField]
    private GameObject finishBtnLoader;
    [SerializeField]
    private GameObject declareBtnLoader;
    [SerializeField]
    private GameObject discardBtnLoader;
    [SerializeField]
    private GameObject dropBtnLoader;
    [SerializeField]
    private GameObject finishToolTip;

    /// <summary>
    /// The one spinner that is pending or visible; addLoader replaces it and removeBusyLoader hides
    /// and clears it.
    /// </summary>
    private GameObject busyLoader;
    private bool isDeclareButtonShown = false;
    /// <summary>
    /// Places every button off stage before first use: its center goes to OUT_X_POS plus half its
    /// width. With RIGHT_END 600 and a 200-wide button, OUT_X_POS is 608 and the center is 708.
    /// updateDropButtonStates(false) then decides whether the drop view slides back in.
    /// </summary>
    private void Start()
    {
        IN_X_POS = GameData.RIGHT_END - 8;
        OUT_X_POS = GameData.RIGHT_END + 8;

        dropView.transform.localPosition = new Vector3(OUT_X_POS + dropView.transform.GetComponent<RectTransform>().rect.width / 2, dropView.transform.localPosition.y, 0);
        groupButton.transform.localPosition = new Vector3(OUT_X_POS + groupButton.transform.GetComponent<RectTransform>().rect.width / 2, groupButton.transform.localPosition.y, 0);
        finishButton.transform.localPosition = new Vector3(OUT_X_POS + finishButton.transform.GetComponent<RectTransform>().rect.width / 2, finishButton.transform.localPosition.y, 0);
        declareButton.transform.localPosition = new Vector3(OUT_X_POS + declareButton.transform.GetComponent<RectTransform>().rect.width / 2, declareButton.transform.localPosition.y, 0);
        discardButton.transform.localPosition = new Vector3(OUT_X_POS + discardButton.transform.GetComponent<RectTransform>().rect.width / 2, discardButton.transform.localPosition.y, 0);
        updateDropButtonStates(false);
    }

    /// <summary>
    /// Computes a target center x from the button's width and the anchors. With RIGHT_END 600 and
    /// width 120, slide in targets 592 - 60 = 532 and slide out targets 608 + 60 = 668. A null
    /// button is ignored.
    /// </summary>
    private void animateButton(GameObject button, bool isSlideIn, float timeDuration, bool animate, bool isShowGlow)
    {
        if (button == null) return;

        float xPos;

        float width = button.transform.GetComponent<RectTransform>().rect.width;
        if (isSlideIn)
            xPos = IN_X_POS - width / 2;
        else
            xPos = OUT_X_POS + width / 2;

        var isGlow = isShowGlow;
        if (animate)
        {
            // If creating the tween throws, the button is snapped to the target so it never stays
            // in a half-shown position.
            try
            {
                button.transform.DOLocalMoveX(xPos, timeDuration)
                               .OnComplete(() => {
                                   if (isGlow)
                                   {
                                   }
                               });
            }
            catch (Exception)
            {
                button.transform.localPosition = new Vector3(xPos, button.transform.localPosition.y, 0);
            }
        }
        else
        {
            button.transform.localPosition = new Vector3(xPos, button.transform.localPosition.y, 0);
        }
    }
    public void setIsAnimate(bool isAnimate)
    {
        this.isAnimate = isAnimate;
    }
    /// <summary>
    /// Logs the click, then opens a Yes/No confirmation. Only Yes shows the finish spinner and
    /// hands off to RummyHandCards.onFinishClick; No and cancel only log.
    /// </summary>
    public void onFinishClick()
    {
        GamePlayUtils.playButtonClickSound();

        

        var dataModel = TrackingData.Instance;
        dataModel.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
        dataModel.setSt2("Click");
        dataModel.setName("BtnFinish");
        dataModel.setValue(RummyGameUtils.Instance.getElapsedTurnTime() + string.Empty);
        TrackingUtility.getInstance().trackAction(dataModel);

        // Kept in a field so removeFinishPopup can close this popup later from outside.
        finishPopup = PrefabInstantiator.Instance.getLoadedPrefab<ConfirmationPopup>(PopupLayer.Instance.layer2, false);
        finishPopup.setPadding(0, 0, 0, 100);
        finishPopup.setHeaderText = "Finish?";

        finishPopup.initNormalPopup("Are you sure you want to finish?",
              () =>
              {
                  addLoaderOnFinish();

                  RummyHandCards.Instance.onFinishClick();

                  var dataModel1 = TrackingData.Instance;
                  dataModel1.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
            
                  dataModel1.setName("ClickFinYes");
                  dataModel1.setValue(RummyGameUtils.Instance.getElapsedTurnTime() + string.Empty);
                  TrackingUtility.getInstance().trackAction(dataModel1);

              },
              () =>
              {
                  //For tracking
                  var dataModel2 = TrackingData.Instance;
                  dataModel2.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
                  
                  dataModel2.setName("ClickFinNo");
                  dataModel2.setValue(RummyGameUtils.Instance.getElapsedTurnTime() + string.Empty);
                  TrackingUtility.getInstance().trackAction(dataModel2);
              },
              () =>
              {
                  //For tracking
                  var dataModel3 = TrackingData.Instance;
                  dataModel3.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
                 
                  dataModel3.setName("BtnCancel");
                  TrackingUtility.getInstance().trackAction(dataModel3);
              }, "Yes", "No");

        // Captured before closeFinishToolTip hides it, so the extra FinishNUJAction log fires only
        // when the tip was actually on screen.
        bool wasToolTipShown = finishToolTip.activeSelf;
        closeFinishToolTip();

        if (wasToolTipShown)
        {
            var dataModel2 = TrackingData.Instance;
            // The game number here comes from the stored TableInfo socket message, while the click
            // logs above use GameData.gameId.
            RummyMessage.TableInfo info = GameData.Instance.getSocketMessage<RummyMessage.TableInfo>();
            dataModel2.setSt1(string.Empty + GameData.Instance.currTableID + "_" + info.gameNo);     
            dataModel2.setSt3("Finish");

            dataModel2.setName("FinishNUJAction");

            TrackingUtility.getInstance().trackAction(dataModel2);
        }
    }

    public void removeFinishPopup()
    {
        if (finishPopup != null)
        {
            finishPopup.hidePopup();
         
        }
    }
    /// <summary>
    /// Works in two modes. In checkbox mode it flips the drop pre-selection and logs tick or
    /// untick. On the player's own turn it sends the drop request with a spinner, or shows the
    /// disabled notice when drop is disabled.
    /// </summary>
    public void onDropClick()
    {
        GamePlayUtils.playButtonClickSound();

        // The checkbox is active only after the not-my-turn branch of updateDropButtonStates, so
        // this tells the two modes apart.
        if (dropCheckBoxView.gameObject.activeSelf)
        {
            updateCheckBoxUI();
            var dataModel2 = TrackingData.Instance;
            dataModel2.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
            dataModel2.setSt2(string.Empty + RummyGameUtils.Instance.roundCount);
           
            dataModel2.setName(isCheckBoxSelected ? "FinishDropTick" : "FinishDropUntick");
            TrackingUtility.getInstance().trackAction(dataModel2);
        }
        else
        {
            if (isDropBtnDisableState)
                showDropBtnDisabledMsg();
            else
            {
                addLoaderOnDrop();
                RummyGameController.Instance.sendDropRequest();
            }
        }
    }
    /// <summary>
    /// The spinner is armed before the message is sent. The Declare message carries the current
    /// hand as groups of card strings taken straight from RummyHandCards.
    /// </summary>
    public void onDeclareClick()
    {
        addLoaderOnDeclare();
        GamePlayUtils.playButtonClickSound();
        List<List<string>> data = RummyHandCards.Instance.handCardsData;
        RummyMessage.Declare declareMsg = new RummyMessage.Declare();
        declareMsg.groupCards = data;
        MessageHandler.Instance.sendMessage(declareMsg);

        var dataModel2 = TrackingData.Instance;
        dataModel2.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
        dataModel2.setSt2(string.Empty + RummyGameUtils.Instance.roundCount);

        dataModel2.setName("BtnDeclare");
        dataModel2.setValue(RummyGameUtils.Instance.getElapsedFinishTime() + string.Empty);
        TrackingUtility.getInstance().trackAction(dataModel2);

        RummyPlayerProfiles.Instance.myProfile.hideNUJSpeachBubble();

    }
    /// <summary>
    /// No spinner is armed here, unlike the other action buttons.
    /// </summary>
    public void onGroupClick()
    {
        GamePlayUtils.playButtonClickSound();
        RummyGameController.Instance.onGroupButtonClick();
    }
    /// <summary>
    /// Same tooltip handling as onFinishClick, but discarding goes to the controller without a
    /// confirmation popup.
    /// </summary>
    public void onDiscardClick()
    {
        bool wasToolTipShown = finishToolTip.activeSelf;
        closeFinishToolTip();

        addLoaderOnDiscard();
        GamePlayUtils.playButtonClickSound();
        RummyGameController.Instance.onDiscardButtonClick();

        if (wasToolTipShown)
        {
            var dataModel2 = TrackingData.Instance;
            RummyMessage.TableInfo info = GameData.Instance.getSocketMessage<RummyMessage.TableInfo>();
            dataModel2.setSt1(string.Empty + GameData.Instance.currTableID + "_" + info.gameNo);
            dataModel2.setSt3("Discard");

            dataModel2.setName("FinishNUJAction");
            TrackingUtility.getInstance().trackAction(dataModel2);
        }

    }
    public void showDropBtnDisabledMsg()
    {
        RummyGameController.Instance.showTableAnnouncementView("Drop has been disabled for this game", 4);
    }
    /// <summary>
    /// Does nothing unless the game is deals rummy. When disabled, it shows the overlay image,
    /// blocks both the drop button and the checkbox, and hides the points view.
    /// </summary>
    public void updateDropButtonState(bool isDisabled)
    {
        if (!RummyGameData.Instance.isDealsRummy()) return;
        isDropBtnDisableState = isDisabled;
        if (isDisabled)
        {
            dropDisableImage.SetActive(true);
            dropButton.interactable = false;
            dropCheckBoxView.interactable = false;
            dropPointView.SetActive(false);
        }
        else
        {
            dropDisableImage.SetActive(false);
            dropButton.interactable = true;
            dropPointView.SetActive(true);
            dropCheckBoxView.interactable = true;
        }
    }
    /// <summary>
    /// Also clears both the deck's and this panel's spinners. Drop and declare stay where they are;
    /// hideEverything covers those.
    /// </summary>
    public void hideAllButtons()
    {
        RummyDeckLoader.instance.removeBusyLoader();
        removeBusyLoader();
        animateButton(groupButton, false, timeDuration, isAnimate, false);
        animateButton(finishButton, false, timeDuration, isAnimate, false);

        animateButton(discardButton, false, timeDuration, isAnimate, false);
    }


    public void hideEverything()
    {
        hideDeclareButton();
        animateButton(dropView, false, timeDuration, isAnimate, false);
        hideAllButtons();
    }
    /// <summary>
    /// Skipped while declare is shown. DOKill stops any running slide-out first so it cannot fight
    /// the slide-in tween.
    /// </summary>
    void showFinishButtons()
    {
        if (isDeclareButtonShown) return;
        finishButton.transform.DOKill();
        animateButton(finishButton, true, timeDuration, isAnimate, false);

        discardButton.transform.DOKill();
        animateButton(discardButton, true, timeDuration, isAnimate, false);
    }

    /// <summary>
    /// The tick image is set from the current flag before the flag flips, so the image ends up
    /// matching the new value. While drop is disabled only the notice is shown and the flag is left
    /// unchanged.
    /// </summary>
    void updateCheckBoxUI()
    {
        if (isDropBtnDisableState)
        {
            showDropBtnDisabledMsg();
            return;
        }
        if (isCheckBoxSelected)
        {
            imgDropCheckBoxEnabled.gameObject.SetActive(false);
        }
        else
        {
            imgDropCheckBoxEnabled.gameObject.SetActive(true);
        }
        setIsCheckBoxSelected(!isCheckBoxSelected, false);
    }

    /// <summary>
    /// Always hides group, finish and discard first. Showing also slides the drop view out and
    /// marks RummyGameData as declaring; hiding through this path leaves that flag as is, and only
    /// hideDeclareButton clears it.
    /// </summary>
    public void showDeclareButton(bool isVisible)
    {
        hideAllButtons();
        isDeclareButtonShown = isVisible;
        if (isVisible)
        {
            animateButton(dropView, false, timeDuration, isAnimate, false);
            animateButton(declareButton, true, timeDuration, isAnimate, false);
            RummyGameData.Instance.isDeclaring = true; 
        }         
        else
           animateButton(declareButton, false, timeDuration, isAnimate, false);
    }

    public void hideDeclareButton()
    {
        isDeclareButtonShown = false;
        animateButton(declareButton, false, timeDuration, isAnimate, false);
        RummyGameData.Instance.isDeclaring = false;
      
    }

    /// <summary>
    /// Applies a selection to the tick image only while checkbox mode is visible.
    /// </summary>
    void setCurrentCheckBoxUI(bool checkBoxSelected)
    {
        if (getIsCheckBoxVisible())
        {
            if (checkBoxSelected)
            {
                imgDropCheckBoxEnabled.gameObject.SetActive(true);
            }
            else
            {
                imgDropCheckBoxEnabled.gameObject.SetActive(false);
            }
        }
    }


    public bool getIsCheckBoxVisible()
    {
        return isCheckBoxVisible;
    }

    public void setIsCheckBoxSelected(bool selected, bool isReset)
    {
        _isCheckBoxSelected = selected;
    }

    public bool isCheckBoxSelected
    {
        get
        {
            return _isCheckBoxSelected;
        }
    }

    /// <summary>
    /// Decides the drop view in this order. A non-playing player, or one who has already picked a
    /// card, gets it hidden. While declare is shown or everyone is declaring, it is left untouched.
    /// Otherwise the label is refreshed and the view is shown in turn mode or checkbox mode. If
    /// someone else is declaring, it is hidden.
    /// </summary>
    public void updateDropButtonStates(bool forceUpdate)
    {
        

        bool amIPicked = RummyGameData.Instance.cardPicked;
        bool amIPlayingPlayer = RummyPlayerProfiles.Instance.amIPlayingPlayer;

        if (!amIPlayingPlayer || amIPicked)
        {
            hideDropButton();
            return;
        }

        bool amIDeclaring = RummyGameData.Instance.everyOneDeclaring;

        if (isDeclareButtonShown || amIDeclaring)
        {

            return;
        }

        updateDropPointsLabel(forceUpdate);

      
        bool isMyTurn = RummyPlayerProfiles.Instance.isMyTurn;
        // On the player's own turn the drop acts immediately, so the checkbox is hidden and the
        // label is left-aligned.
        if (isMyTurn)
        {
            dropView.SetActive(true);
            dropCheckBoxView.gameObject.SetActive(false);
            Text btnTxt = dropButton.transform.GetChild(0).gameObject.GetComponent<Text>();
            btnTxt.alignment = TextAnchor.MiddleLeft;
            isCheckBoxVisible = false;

            animateButton(dropView, true, timeDuration, isAnimate, false);
        }
        else if (!RummyGameData.Instance.AnyOneDeclaring)
        {
            dropView.SetActive(true);
            dropCheckBoxView.gameObject.SetActive(true);
            Text btnTxt = dropButton.transform.GetChild(0).gameObject.GetComponent<Text>();
            btnTxt.alignment = TextAnchor.MiddleCenter;
            isCheckBoxVisible = true;

            animateButton(dropView, true, timeDuration, isAnimate, false);
        }
        else
        {
            hideDropButton();
        }

    }

    public void hideDropButton()
    {
        isCheckBoxVisible = false;
        animateButton(dropView, false, timeDuration, isAnimate, false);
    }


    /// <summary>
    /// Clears the flag. The tick image is left as it is while drop is disabled.
    /// </summary>
    public void unCheckCheckBox()
    {
        setIsCheckBoxSelected(false, true);
        if (isDropBtnDisableState)
        { }
        else
            imgDropCheckBoxEnabled.gameObject.SetActive(false);
    }
    public void addLoaderOnDrop()
    {
        addLoader(dropBtnLoader);
    }
    public void addLoaderOnFinish()
    {
        addLoader(finishBtnLoader);
    }
    public void addLoaderOnDiscard()
    {
        addLoader(discardBtnLoader);
    }
    public void addLoaderOnDeclare()
    {
        addLoader(declareBtnLoader);
    }
    /// <summary>
    /// Any earlier spinner is cancelled first. The new one appears only if removeBusyLoader has not
    /// run within one second.
    /// </summary>
    void addLoader(GameObject loaderToShow)
    {
        removeBusyLoader();
        busyLoader = loaderToShow;
        Invoke("DelayShowLoader", 1);

    }
    void DelayShowLoader()
    {
        if (busyLoader != null)
            busyLoader.SetActive(true);
    }
    void removeBusyLoader()
    {
        CancelInvoke("DelayShowLoader");
        if (busyLoader != null)
        {
            busyLoader.SetActive(false);
            busyLoader = null;
        }
    }

    /// <summary>
    /// Deactivates every direct child GameObject rather than moving it.
    /// </summary>
    public void setAllButtonPosOutOfStage()
    {
        int numOfChilds = transform.childCount;
        for (int i = 0; i < numOfChilds; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            child.SetActive(false);
        }
    }

    /// <summary>
    /// Chooses the green chip icon for deals rummy and the normal chip otherwise. It records
    /// chipCount for change detection and writes the point label. In disabled state the whole drop
    /// view is deactivated.
    /// </summary>
    void addDropPoints(long chipCount, int points)
    {
        if (RummyGameData.Instance.isDealsRummy())
        {
            greenChip.gameObject.SetActive(true);
            chip.gameObject.SetActive(false);
        }
        else
        {
            chip.gameObject.SetActive(true);
            greenChip.gameObject.SetActive(false);
        }

        dropPoints = chipCount;
        txtDropPrice.setInitialValue(chipCount, true);

        txtDropPoint.text = string.Empty + points + " Points";

        if (isDropBtnDisableState)
        {
            dropView.SetActive(false);
        }
    }
    /// <summary>
    /// Drop cost is 40 points once the local "hasPlayedMyTurn" flag is set, and 20 before that.
    /// Chips are stake times points: a stake of 5 gives 100 or 200. The label is rebuilt when the
    /// chip value changed. The local dropPoints shadows the field, hence this.dropPoints.
    /// </summary>
    void updateDropPointsLabel(bool forceUpdate)
    {
        long tableStake = RummyPlayerProfiles.Instance.myProfile.playerStake;

        long dropChips;
        int dropPoints;
        if (LocalStorageUtility.getBooleanValue("hasPlayedMyTurn"))
        {
            dropChips = tableStake * 40;
            dropPoints = 40;
        }
        else
        {
            dropChips = tableStake * 20;
            dropPoints = 20;
        }

        if (dropChips != this.dropPoints)
        {
            addDropPoints(dropChips, dropPoints);
        }
        // forceUpdate rebuilds the label even when the amount is unchanged, for example after
        // resume. This can call addDropPoints a second time in the same pass.
        if (forceUpdate)
        {

            if (LocalStorageUtility.getBooleanValue("hasPlayedMyTurn"))
            {
                dropChips = tableStake * 40;
                dropPoints = 40;
            }
            else
            {
                dropChips = tableStake * 20;
                dropPoints = 20;
            }

            addDropPoints(dropChips, dropPoints);
        }
    }

    /// <summary>
    /// Starts from all buttons hidden. Exactly one selected card after picking shows finish and
    /// discard. Two or more show group. Zero, or one card before picking, leaves them hidden.
    /// </summary>
    public void selectedCards(int count)
    {
        hideAllButtons();
        if (count == 1 && RummyGameData.Instance.cardPicked)
        {
            showFinishButtons();
        }
        else if (count > 1)
        {
            groupButton.transform.DOKill();
            animateButton(groupButton, true, timeDuration, isAnimate, false);
        }
    }

    /// <summary>
    /// Replays the drop and declare state with snapping instead of tweens, then turns animation
    /// back on for later calls.
    /// </summary>
    public void onResume()
    {
        isAnimate = false;

        updateDropButtonStates(true);
        showDeclareButton(isDeclareButtonShown);
        isAnimate = true;

    }

    /// <summary>
    /// Shows the finish tip and logs its display with an empty event name. The game number comes
    /// from TableInfo.
    /// </summary>
    public void showFinishToolTip()
    {
        finishToolTip.SetActive(true);

        var dataModel2 = TrackingData.Instance;
        RummyMessage.TableInfo info = GameData.Instance.getSocketMessage<RummyMessage.TableInfo>();
        dataModel2.setSt1(string.Empty + GameData.Instance.currTableID + "_" + info.gameNo);
        dataModel2.setName(string.Empty);

        TrackingUtility.getInstance().trackAction(dataModel2);

    }


    /// <summary>
    /// Safe to call repeatedly; onFinishClick and onDiscardClick call it on every tap.
    /// </summary>
    public void closeFinishToolTip()
    {
        if (finishToolTip.activeSelf)
            finishToolTip.SetActive(false);
    }
}
