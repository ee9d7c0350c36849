/*
 * Drives the stake HUD of a bets-rummy table: it shows the current stake, lights or dims the raise
 * and lower arrows, and alternates two info panels about the next drop and the new score. Start
 * colours and places the HUD, wires the raise button, reads the bubble cap from the AB feature
 * message and loads the BetRummy prefab under layer 3, keeping its stake-info popup, announcement
 * popup and bubble objects for later calls. Callers push stake, score and chip values in, and
 * these feed the label text. Invoke timers, named by method string, swap the panels every 3
 * seconds and close bubbles after 15. Update steps a four-frame sprite loop while the raise
 * animation flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using CommonLibrary;

public class ExtreamHighStakes : MonoBehaviour
{

	/// <summary>
	/// The drop chips label gets chipValue times 40 in showHSNextInfo; the score chips label gets
	/// the stored score times a stake.
	/// </summary>
	public Text hsNewDropChipsLabel, hsNewDropPointsLabel;
	public Text hsNewScoreChipsLabel, hsNewScorePointsLabel;
	public GameObject hsNewScoreGroup, hsNewDropGroup;
	public CanvasGroup hsNewScoreBg, hsNewDropBg;
	public GameObject highStakeInfoGroup;
	public GameObject hsHeaderGroup;
    public LabelTick hsChipsLabel;

	public Image imgUpArrow;
	public Button btnUpArrow;

	public Image imgDownArrow;
	public Button btnDownArrow;

    public Image upArrowGlow;

    /// <summary>
    /// Last score given to updateNewScore; multiplied by a stake whenever the new-score chip label
    /// is refreshed.
    /// </summary>
    private long currentScore;
    private float newScoreSwapTime;
    private float nujCloseTime;
    /// <summary>
    /// Panel that swapNextInfo treats as visible: 1 for the new-drop group, 2 for the new-score
    /// group; reset to 1 when a cycle restarts.
    /// </summary>
    private int currentShownNextInfo;
    private int openNujPopup;
    /// <summary>
    /// True while the info groups are slid in; onResume uses it to snap them to the shown or hidden
    /// x.
    /// </summary>
    private bool isShowNextInfo;
    /// <summary>
    /// Stops showHSNextInfo from starting a second slide-in; cleared when animateHSInfo's slide-out
    /// completes or by hideHSNextButton.
    /// </summary>
    private bool isHsInfoAnimating;

    private bool isAnimateUpArrow;
    /// <summary>
    /// Lets animateDownArrow run its tween once until enableDownArrow(false) clears it.
    /// </summary>
    private bool isAnimationShow;
    /// <summary>
    /// Set when the down-arrow tween starts; onResume snaps the arrow to its end state and clears
    /// it.
    /// </summary>
    private bool animationShowOnMinMax;
    /// <summary>
    /// True once the type-2 bubble shows; it blocks the type-1 bubble and makes hide tracking send
    /// St3 2 instead of 1.
    /// </summary>
    private bool isNewDropNujShow;
    

    /// <summary>
    /// newDropXPOS is the shown x of the new-drop group, captured in Start; the hidden x is 160 to
    /// its left. animateTo is the down arrow's resting y.
    /// </summary>
    private float newDropXPOS, animateTo;

    /// <summary>
    /// White at alpha 1, 0 and 0.5. The enable checks read only alpha, so original counts as on and
    /// dimmed or transparent as off.
    /// </summary>
    private Color colorOriginal;
    private Color colorTransparent;
    private Color colorDimmed;

    private float timeElapsed;
    public Sprite[] raiseAnimSprites;
    public Image imgRaiseAnim;
    int nextFrameIndex;
    /// <summary>
    /// Seconds each raise-animation sprite stays up.
    /// </summary>
    private float frameDuration = 0.25f;

    /// <summary>
    /// Cap from the AB feature message on how often each bubble type may appear, compared with
    /// counts kept in local storage.
    /// </summary>
    int _maxNujShowCount;

    [SerializeField]
    private Sprite bgDisabled;

    [SerializeField]
    private Sprite bgEnabled;
    [SerializeField]
    private Image imgMainBg;

    [SerializeField]
    private GameObject txtRaiseBet;

    private PlayerExtreamStakeInfo playerExtreamStakeInfo;
    private GameAnnouncementPopup gameAnnouncementPopup;
    private GameObject nujTextOne;
    private GameObject nujTextTwo;
    private GameObject nujBubbleGroup;

    void Start()
    {
        initColors();
        initPositions();

        // The click handler reads the arrow's alpha when the click happens, so a dimmed arrow
        // still reaches buttonClicked, with buttonEnabled false.
        btnUpArrow.onClick.AddListener(() => buttonClicked(btnUpArrow.gameObject.name, isButtonEnabled(imgUpArrow)));
        CommonMessage.ABFeatures aBFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
            _maxNujShowCount = aBFeatures.rummyNUJPopup;
        // Must run before any bubble or popup method, since those reach the prefab's children
        // through the fields it fills.
        initNujs();
    }

    /// <summary>
    /// Loads the BetRummy prefab under layer 3 at the same left-edge-plus-100 x as this HUD, and
    /// makes it the first sibling so later siblings draw over it. It then keeps references to its
    /// popups and bubble parts.
    /// </summary>
    void initNujs()
    {
        BetRummyNuj betRummyNuj = PrefabInstantiator.Instance.getLoadedPrefab<BetRummyNuj>(RummyGameController.Instance.getLayer3().transform, true);
        betRummyNuj.transform.localPosition = new Vector2(GameData.LEFT_END + 100, 0);
        betRummyNuj.transform.SetSiblingIndex(0);
        playerExtreamStakeInfo = betRummyNuj.playerExtreamStakeInfo;
        gameAnnouncementPopup = betRummyNuj.gameAnnouncementPopup;
        nujTextOne = betRummyNuj.nujTextOne;
        nujTextTwo = betRummyNuj.nujTextTwo;
        nujBubbleGroup = betRummyNuj.nujBubbleGroup;

    }

    /// <summary>
    /// While isAnimateUpArrow is set, changes imgRaiseAnim's sprite every 0.25 s, cycling through
    /// indices 0 to 3 with nextFrameIndex % 4. After six frames the index is 6 and sprite 2 shows.
    /// raiseAnimSprites needs at least four entries.
    /// </summary>
    void Update()
    {
        if (isAnimateUpArrow)
        {
            timeElapsed += Time.deltaTime;
            if (timeElapsed > frameDuration)
            {
                //increment nextFrame, however we like but keep looping through
                // within Array bounds
                imgRaiseAnim.sprite = raiseAnimSprites[nextFrameIndex % 4];
                timeElapsed = 0;
                nextFrameIndex++;
            }
        }
    }
    /// <summary>
    /// Places this HUD at the left edge plus 100, y -19, and records the new-drop group's start x
    /// as the shown position that slides and resumes go back to.
    /// </summary>
    void initPositions()
    {
        gameObject.transform.localPosition = new Vector2(GameData.LEFT_END + 100, -19);
        newDropXPOS = hsNewDropGroup.transform.localPosition.x;
    }

    void initColors()
    {
        colorOriginal = new Color();
        colorOriginal.r = 1;
        colorOriginal.g = 1;
        colorOriginal.b = 1;
        colorOriginal.a = 1; //opaque

        colorTransparent = new Color();
        colorTransparent.r = 1;
        colorTransparent.g = 1;
        colorTransparent.b = 1;
        colorTransparent.a = 0; //transparent


        colorDimmed = new Color();
        colorDimmed.r = 1;
        colorDimmed.g = 1;
        colorDimmed.b = 1;
        colorDimmed.a = 0.5f;
    }

    /// <summary>
    /// Handles both arrows by GameObject name, "btnRaise" or "btnDecrease". Any other name only
    /// refreshes the score label. Exceptions are printed and not rethrown.
    /// </summary>
    public void buttonClicked(string buttonName, bool buttonEnabled)
    {
        try
        {
          
            if (buttonName.Equals("btnRaise"))
            {
                if (buttonEnabled)
                {
                    AudioPlayer.instance.playSound(AudioPlayer.instance.HS_UP_BUTTON);
                }
                // A raise click hides the glow; the decrease branch leaves it as it is.
                playArrowGlowAnim(false);

                if (isUpArrowEnabled())
                {
                    // Exact float compare: the panel reset runs only once the slide-in has landed
                    // exactly on newDropXPOS. It restarts the cycle on the drop panel and counts 3
                    // s from this click.
                    if (hsNewDropGroup.transform.localPosition.x == newDropXPOS)
                    {
                        // Cancelling first keeps a single pending swap.
                        CancelInvoke("swapNextInfo");
                        currentShownNextInfo = 1;
                        hsNewScoreGroup.SetActive(false);
                        hsNewScoreBg.alpha = 0;
                        hsNewDropBg.alpha = 1f;
                        hsNewDropGroup.SetActive(true);
                        startScoreInfoSwapTimer(3);
                    }
                }

                
                RummyGameController.Instance.onBetsRummyUpArrowClicked();
                
            }
            else if (buttonName.Equals("btnDecrease"))
            {
                if (buttonEnabled)
                {
                    AudioPlayer.instance.playSound(AudioPlayer.instance.HS_UP_BUTTON);
                }

                if (isUpArrowEnabled())
                {
                    if (hsNewDropGroup.transform.localPosition.x == newDropXPOS)
                    {
                        CancelInvoke("swapNextInfo");
                        currentShownNextInfo = 1;
                        hsNewScoreGroup.SetActive(false);
                        hsNewScoreBg.alpha = 0;
                        hsNewDropBg.alpha = 1f;
                        hsNewDropGroup.SetActive(true);
                        startScoreInfoSwapTimer(3);
                    }
                }

                RummyGameController.Instance.onBetsRummyDownArrowClicked();
            }


            // Reads the stake as it stands after the controller call. For example, score 12 and
            // stake 50 give 600 before formatting.
            long finalNewScore = currentScore * RummyGameData.Instance.myCurrentStake;

            hsNewScoreChipsLabel.text = ConversionUtility.getNormalizedNumber(finalNewScore, 2, 4);

        }
        catch (Exception e)
        {
            print(e.ToString());
        }
    }

    /// <summary>
    /// Schedules swapNextInfo by name. Invoke adds a call and does not replace one that is already
    /// pending.
    /// </summary>
    void startScoreInfoSwapTimer(int closeTimeInSeconds)
    {
        Invoke("swapNextInfo", closeTimeInSeconds);
    }

    /// <summary>
    /// Alpha above 0.9 counts as enabled: colorOriginal (1) passes, while colorDimmed (0.5) and
    /// colorTransparent (0) fail.
    /// </summary>
    private bool isButtonEnabled(Image image)
    {
        return (image.color.a > 0.9f);
    }

    /// <summary>
    /// Shows the info and header groups only in bets rummy; otherwise leaves them unchanged.
    /// </summary>
    public void showStakeView()
    {
        if(RummyGameData.Instance.isBetsRummy())
        {
            highStakeInfoGroup.SetActive(true);
            hsHeaderGroup.SetActive(true);
        }
        

    }

    public void hideStakeView()
    {
        highStakeInfoGroup.SetActive(false);
        hsHeaderGroup.SetActive(false);
    }

    /// <summary>
    /// Stores the score, shows it as plain text, and shows its chip value at the current stake.
    /// Score 30 at stake 10 shows "30" and a formatted 300.
    /// </summary>
    public void updateNewScore(int score)
    {
        currentScore = score;

        hsNewScorePointsLabel.text = currentScore + string.Empty;

        long finalNewScore = currentScore * RummyGameData.Instance.myCurrentStake;

        hsNewScoreChipsLabel.text = ConversionUtility.getNormalizedNumber(finalNewScore, 2, 4);
    }

    /// <summary>
    /// Writes the stake into shared game data, sets the chips label straight to the value through
    /// setInitialValue, and stops the raise sprite loop.
    /// </summary>
    public void updateHSChips(long chips, bool tick)
    {
        if(RummyPlayerProfiles.Instance.isMyTurn)
        {
            RummyGameData.Instance.myCurrentStake = chips;
        }
        else
        {
            RummyGameData.Instance.myCurrentStake = chips;
        }
        
        tick = false;
        if (!tick)
        {
            hsChipsLabel.setInitialValue(chips, true);
        }
        else
        {
            hsChipsLabel.setTick(chips, true, false);
        }

        // After this, only enableUpArrow(true) starts the sprite loop again.
        stopUpArrowAnim();
    }

    /// <summary>
    /// Enabled sets alpha 1, restarts the sprite loop from frame 0 and uses the enabled background.
    /// Disabled sets alpha 0.5, hides the glow and uses the disabled background. This alpha is what
    /// isUpArrowEnabled and the click handler read back.
    /// </summary>
    public void enableUpArrow(bool enable)
    {
        stopUpArrowAnim();
        if (!enable)
        {
            imgUpArrow.color = colorDimmed;
            playArrowGlowAnim(false);
            imgMainBg.sprite = bgDisabled;
        }
        else
        {
            imgUpArrow.color = colorOriginal;
            startUpArrowAnim();
            imgMainBg.sprite = bgEnabled;
        }
    }

    /// <summary>
    /// Resets the timer and index so the loop begins at sprite 0.
    /// </summary>
    void startUpArrowAnim()
    {
        timeElapsed = 0;
        nextFrameIndex = 0;
        isAnimateUpArrow = true;
        imgRaiseAnim.gameObject.SetActive(true);
    }

    void stopUpArrowAnim()
    {
        timeElapsed = 0;
        nextFrameIndex = 0;
        isAnimateUpArrow = false;
        imgRaiseAnim.gameObject.SetActive(false);

    }

    /// <summary>
    /// Pulses only when asked and when the up arrow is fully opaque (exactly 1) and active. The
    /// glow fades from opaque to clear in 1 s with 20 yoyo loops, about 10 round trips over 20 s.
    /// Otherwise the glow is hidden.
    /// </summary>
    public void playArrowGlowAnim(bool isAnimate)
    {
        if (imgUpArrow.color.a == 1f && isAnimate && imgUpArrow.gameObject.activeSelf)
        {
            upArrowGlow.color = colorOriginal;
            DOTween.To(() => upArrowGlow.color, x => upArrowGlow.color = x, colorTransparent, 1f).SetLoops(20, LoopType.Yoyo);
            upArrowGlow.gameObject.SetActive(true);
        }
        else
        {
            upArrowGlow.gameObject.SetActive(false);
        }
       
    }

    /// <summary>
    /// Same 0.9 alpha rule, fixed to the up arrow; buttonClicked uses it to decide whether to reset
    /// the info panels.
    /// </summary>
    public bool isUpArrowEnabled()
    {
        return (imgUpArrow.color.a > 0.9f);
    }

    /// <summary>
    /// Disabled hides the arrow with alpha 0, removes its click listeners, clears both animation
    /// flags so the next enable replays the drop-in, and shows the raise-bet text. Enabled makes it
    /// opaque, runs the drop-in and hides the text.
    /// </summary>
    public void enableDownArrow(bool enable)
    {
        
        if (!enable)
        {
            imgDownArrow.color = colorTransparent;
            btnDownArrow.onClick.RemoveAllListeners();
            isAnimationShow = false;
            animationShowOnMinMax = false;
            txtRaiseBet.SetActive(true);
        }
        else
        {
            imgDownArrow.color = colorOriginal;
            animateDownArrow();
            txtRaiseBet.SetActive(false);
        }
    }

    /// <summary>
    /// Runs once per enable cycle. It stores the arrow's current y as animateTo and tweens colour
    /// and position over 0.8 s. The click listener is added only when the move completes, so clicks
    /// during the tween do nothing.
    /// </summary>
    private void animateDownArrow()
    {
        if (!isAnimationShow)
        {
            isAnimationShow = true;
            animationShowOnMinMax = true;
            Vector3 pos = imgDownArrow.gameObject.transform.localPosition;
            animateTo = pos.y;
            pos = new Vector3(pos.x, animateTo + 75f, 0);
            DOTween.To(() => imgDownArrow.color, x => imgDownArrow.color = x, colorOriginal, 0.8f);
            imgDownArrow.gameObject.transform.DOLocalMove(new Vector3(pos.x, animateTo, 0), 0.8f).OnComplete(() => btnDownArrow.onClick.AddListener(() => buttonClicked(btnDownArrow.gameObject.name, isButtonEnabled(imgDownArrow))));
        }
    }

    /// <summary>
    /// Hides the bubble group, drops any pending timed hide and clears the new-drop flag. Does
    /// nothing until initNujs has set nujBubbleGroup.
    /// </summary>
    public void hideHSNUJBubble()
    {
        if(nujBubbleGroup!=null)
        {
            nujBubbleGroup.SetActive(false);
            CancelInvoke("hideHSNUJBubble");
            isNewDropNujShow = false;
        }
        
    }

    /// <summary>
    /// Stops the swap cycle and closes the bubble, then slides the drop group 160 left of its
    /// current x over 0.8 s. Because the move is relative, a second call moves it another 160.
    /// Completion clears isHsInfoAnimating so showHSNextInfo can slide it back.
    /// </summary>
    public void animateHSInfo()
    {
        hsNewScoreGroup.SetActive(false);
        CancelInvoke("swapNextInfo");
        isShowNextInfo = false;
        hideHSNUJBubble();
        hsNewDropGroup.transform.DOLocalMoveX(hsNewDropGroup.transform.localPosition.x - 160, 0.8f).OnComplete(() => { isHsInfoAnimating = false; });
    }
    /// <summary>
    /// Runs only for a playing player in bets rummy. A positive chipValue sets the drop label to
    /// chipValue times 40; 5 gives 200. Zero or a negative value hides the drop group.
    /// </summary>
    public void showHSNextInfo(long chipValue)
    {
        if (!RummyGameData.Instance.isBetsRummy())
        {
            return;
        }
        if (!RummyPlayerProfiles.Instance.amIPlayingPlayer)
        {
            return;
        }
        if (chipValue > 0)
        {
            long finalChipValue = chipValue * 40;
            hsNewDropChipsLabel.text = ConversionUtility.getNormalizedNumber(finalChipValue, 2, 4);
            // The slide-in needs a negative x and no running slide; the hidden x, newDropXPOS
            // minus 160, is negative when newDropXPOS is under 160. Both groups then move to
            // newDropXPOS, start on the drop panel and schedule the first swap.
            if (hsNewDropGroup.transform.localPosition.x < 0 && !isHsInfoAnimating)
            {
                isHsInfoAnimating = true;
                hsNewDropGroup.transform.DOLocalMove(new Vector3(newDropXPOS, hsNewDropGroup.transform.localPosition.y, 0), 0.8f);
                hsNewScoreGroup.transform.DOLocalMove(new Vector3(newDropXPOS, hsNewScoreGroup.transform.localPosition.y, 0), 0.8f);
                hsNewDropGroup.SetActive(true);
                hsNewDropBg.alpha = 1;
                hsNewScoreGroup.SetActive(false);
                hsNewScoreBg.alpha = 0;
                startScoreInfoSwapTimer(3);
                isShowNextInfo = true;


                // Uses chipValue here, not the stored stake: score 12 and chipValue 5 give 60.
                long finalNewScore = currentScore * chipValue;

                hsNewScoreChipsLabel.text = ConversionUtility.getNormalizedNumber(finalNewScore, 2, 4);
            }
            
        }
        else
        {
            hsNewDropGroup.SetActive(false);
        }
    }

    /// <summary>
    /// Forces the type-2 bubble through isShowNextNUJ, skipping the cap. Two events go out: the
    /// bubble's show event (value 0) and this click event (St3 2, value 1).
    /// </summary>
    public void hsNewDropClicked()
    {
        hideNujTexts();
        showHSNUJBubble(2, true);
        TrackingData trackingDataInstance = TrackingData.Instance;
        trackingDataInstance.setSt1("BetRummy");
        trackingDataInstance.setSt2("Click");
        trackingDataInstance.setSt3(2 + string.Empty);
        trackingDataInstance.setName("BubbleNUJShow");
        trackingDataInstance.setValue(1 + string.Empty);
        TrackingUtility.getInstance().trackAction(trackingDataInstance);
    }

    /// <summary>
    /// Same as hsNewDropClicked, except the bubble's own show event is turned off, so only this
    /// click event is sent.
    /// </summary>
    public void hsNewScoreClicked()
    {
        hideNujTexts();
        showHSNUJBubble(2, true, false);
        TrackingData trackingDataInstance = TrackingData.Instance;
        trackingDataInstance.setSt1("BetRummy");
        trackingDataInstance.setSt2("Click");
        trackingDataInstance.setSt3(2 + string.Empty);
        trackingDataInstance.setName("BubbleNUJShow");
        trackingDataInstance.setValue(1 + string.Empty);
        TrackingUtility.getInstance().trackAction(trackingDataInstance);
    }

    /// <summary>
    /// Called 5 s after a bubble appears; hides both texts but leaves the bubble group for
    /// hideHSNUJBubble.
    /// </summary>
    public void hideNujTexts()
    {
        nujTextOne.SetActive(false);
        nujTextTwo.SetActive(false);
    }


    /// <summary>
    /// Non-players go through the full hide path; players get the drop group shown and the cycle
    /// index reset to 1.
    /// </summary>
    public void showHSNextButton()
    {
        if (!RummyPlayerProfiles.Instance.amIPlayingPlayer)
        {
            hideHSNextButton();
            return;
        }
        hsNewDropGroup.SetActive(true);
        currentShownNextInfo = 1;
    }

    /// <summary>
    /// Cancels the swap, parks the drop group at the hidden x, clears both flags so showHSNextInfo
    /// can slide in again, and closes the bubble.
    /// </summary>
    public void hideHSNextButton()
    {
        hsNewDropGroup.SetActive(false);
        hsNewScoreGroup.SetActive(false);
        CancelInvoke("swapNextInfo");
        hsNewDropGroup.transform.localPosition = new Vector3(newDropXPOS - 160, hsNewDropGroup.transform.localPosition.y, 0); 
        CancelInvoke("swapNextInfo");
        isShowNextInfo = false;
        isHsInfoAnimating = false;
        hideHSNUJBubble();
    }
    
    /// <summary>
    /// Type 1 shows text one. It needs the count under the cap, the stored "HsHudNujShown" flag
    /// unset and no type-2 bubble up. Any other type shows text two when it is under its cap with
    /// its own flag unset, or when isShowNextNUJ forces it. A non-forced type 2 also needs either
    /// the player's turn to be over or the type-1 flag to be unset. Each show adds one to its
    /// stored count, sets its flag and hides the text after 5 s.
    /// </summary>
    public void showHSNUJBubble(int bubbleType, bool isShowNextNUJ, bool isSendAutoTracking = true)
    {
        if (!RummyGameData.Instance.isBetsRummy())
        {
            return;
        }
        if (!RummyPlayerProfiles.Instance.amIPlayingPlayer)
        {
            return;
        }
        if (bubbleType == 1)
        {
            int shownCount = LocalStorageUtility.getIntValue("HsHUDNujShownCount");
            
            // Because "HsHudNujShown" is stored true on the first show and this class never clears
            // it, a later type-1 call fails here even when the count is under the cap.
            if (_maxNujShowCount > shownCount && !LocalStorageUtility.getBooleanValue("HsHudNujShown") && !isNewDropNujShow)
            {
                LocalStorageUtility.storeLocally("HsHUDNujShownCount", shownCount + 1);
                LocalStorageUtility.storeLocally("HsHudNujShown", true);
                nujBubbleGroup.SetActive(true);
                nujTextTwo.SetActive(false);
                nujTextOne.SetActive(true);
                Invoke("hideNujTexts", 5f);
                openNujPopup = 1;
                if(isSendAutoTracking)
                {
                    TrackingData trackingDataInstance = TrackingData.Instance;
                    trackingDataInstance.setSt1("BetRummy");
                    trackingDataInstance.setSt3(1 + string.Empty);
                    trackingDataInstance.setName("BubbleNUJShow");
                    trackingDataInstance.setValue(0 + string.Empty);
                    TrackingUtility.getInstance().trackAction(trackingDataInstance);
                }
                
            }

        }
        else
        {
            int shownCount = LocalStorageUtility.getIntValue("HsNextNujShownCount");
            if ((_maxNujShowCount > shownCount && !LocalStorageUtility.getBooleanValue("HsNextNujShown")) || isShowNextNUJ)
            {
                if (!RummyPlayerProfiles.Instance.isMyTurn || !LocalStorageUtility.getBooleanValue("HsHudNujShown") || isShowNextNUJ)
                {
                    LocalStorageUtility.storeLocally("HsNextNujShownCount", shownCount + 1);
                    nujBubbleGroup.SetActive(true);
                    LocalStorageUtility.storeLocally("HsNextNujShown", true);
                    nujTextOne.SetActive(false);
                    nujTextTwo.SetActive(true);
                    
                    openNujPopup = 2;
                    isNewDropNujShow = true;
                    Invoke("hideNujTexts", 5f);
                    if (isSendAutoTracking)
                    {
                        TrackingData trackingDataInstance = TrackingData.Instance;
                        trackingDataInstance.setSt1("BetRummy");
                        trackingDataInstance.setSt3(2 + string.Empty);
                        trackingDataInstance.setName("BubbleNUJShow");
                        trackingDataInstance.setValue(0 + string.Empty);
                        TrackingUtility.getInstance().trackAction(trackingDataInstance);
                    }

                    
                }
            }
        }
        // Runs even when neither branch showed a bubble. After 15 s the bubble group is hidden and
        // a hide event is sent.
        startHSNUJShowTimer(15);

    }

    void startHSNUJShowTimer(int closeTimeInSeconds)
    {
        Invoke("hideHSNUJBubble", closeTimeInSeconds);
        Invoke("sendHideNUJBubbleTracking", closeTimeInSeconds);
    }

    /// <summary>
    /// Timed hide event with value 0. St3 is 2 if the type-2 flag is set when this fires, else 1.
    /// </summary>
    void sendHideNUJBubbleTracking()
    {
        TrackingData trackingDataInstance = TrackingData.Instance;
        trackingDataInstance.setSt1("BetRummy");
        trackingDataInstance.setSt2("Click");
        if (isNewDropNujShow)
        {
            trackingDataInstance.setSt3(2 + string.Empty);
        }
        else
        {
            trackingDataInstance.setSt3(1 + string.Empty);
        }
        trackingDataInstance.setName("BubbleNUJHide");
        trackingDataInstance.setValue(0 + string.Empty);
        TrackingUtility.getInstance().trackAction(trackingDataInstance);
    }

    /// <summary>
    /// Same event as the timed hide but with value 1 for a click. It only tracks and does not hide
    /// the bubble.
    /// </summary>
    public void onNujBubbleClicked()
    {
        TrackingData trackingDataInstance = TrackingData.Instance;
        trackingDataInstance.setSt1("BetRummy");
        trackingDataInstance.setSt2("Click");
        if (isNewDropNujShow)
        {
            trackingDataInstance.setSt3(2 + string.Empty);
        }
        else
        {
            trackingDataInstance.setSt3(1 + string.Empty);
        }
        trackingDataInstance.setName("BubbleNUJHide");
        trackingDataInstance.setValue(1 + string.Empty);
        TrackingUtility.getInstance().trackAction(trackingDataInstance);
    }

    /// <summary>
    /// From 1, it shows the score group, fades the drop background to 0 over 0.5 s and fades the
    /// score background in after 0.2 s. From 2, it shows the drop group, fades its background in
    /// after 0.2 s and fades the score background out. Groups switch by alpha only. Errors go to
    /// CommonUtility.warningLog instead of propagating.
    /// </summary>
    void swapNextInfo()
    {
        try
        {
            if (currentShownNextInfo == 1)
            {
                currentShownNextInfo = 2;
                if (hsNewScoreGroup != null)
                {

                    hsNewScoreBg.alpha = 0f;
                    hsNewScoreGroup.SetActive(true);
                    DOTween.To(() => hsNewDropBg.alpha, x => hsNewDropBg.alpha = x, 0f, 0.5f);
                }
                DOTween.To(() => hsNewScoreBg.alpha, x => hsNewScoreBg.alpha = x, 1f, 0.5f).SetDelay(0.2f);
                
            }
            else
            {
                currentShownNextInfo = 1;
                if (hsNewScoreGroup != null)
                {
                    hsNewDropGroup.SetActive(true);
                    DOTween.To(() => hsNewDropBg.alpha, x => hsNewDropBg.alpha = x, 1f, 0.5f).SetDelay(0.2f);
                }

                DOTween.To(() => hsNewScoreBg.alpha, x => hsNewScoreBg.alpha = x, 0f, 0.5f);

            }
            // Rescheduling itself keeps the cycle going until a cancel path runs. The cancel
            // leaves just one pending swap, even if another path also scheduled one.
            CancelInvoke("swapNextInfo");
            startScoreInfoSwapTimer(3);
        }
        catch (Exception e)
        {
            CommonUtility.warningLog = "ExtreamHighStakes : swapNextInfo()\n" + e.Message + "\n" + e.StackTrace;
        }
    }

    /// <summary>
    /// Snaps visuals to their end states. Both info groups go to the shown or hidden x depending on
    /// isShowNextInfo. A lit up arrow restarts its loop and glow. If the down-arrow drop-in had
    /// started, the arrow is set to its target y at full alpha.
    /// </summary>
    public void onResume()
    {
        if (hsNewDropGroup != null)
        {
            if(isShowNextInfo)
            {
                hsNewDropGroup.transform.localPosition = new Vector3(newDropXPOS, hsNewDropGroup.transform.localPosition.y, 0);
                hsNewScoreGroup.transform.localPosition = new Vector3(newDropXPOS, hsNewScoreGroup.transform.localPosition.y, 0);
            }
            else
            {
                hsNewDropGroup.transform.localPosition = new Vector3(newDropXPOS - 160, hsNewDropGroup.transform.localPosition.y, 0);
                hsNewScoreGroup.transform.localPosition = new Vector3(newDropXPOS - 160, hsNewScoreGroup.transform.localPosition.y, 0);

            }

        }
        if (imgRaiseAnim != null)
        {
            if (imgUpArrow.color.a > 0.9f)
            {
                enableUpArrow(true);
                if (upArrowGlow.gameObject.activeSelf)
                {
                    playArrowGlowAnim(true);
                }
            }
        }


        if(animationShowOnMinMax)
        {
            imgDownArrow.gameObject.transform.localPosition = new Vector3(imgDownArrow.gameObject.transform.localPosition.x, animateTo, 0);
            GamePlayUtils.Instance.setAlpha(imgDownArrow, 1f);
            animationShowOnMinMax = false;
        }

    }

    public void onChipsPerPointClick()
    {

    }

  

    /// <summary>
    /// Passes through to the stake-info popup from the BetRummy prefab; initNujs must have run
    /// first.
    /// </summary>
    public void showPlayerExtreamStakeInfo(long playerId, int closeTimeInSeconds, long currentBet, long latestBet )
    {
        playerExtreamStakeInfo.showMessage(playerId, closeTimeInSeconds, currentBet, latestBet);

    }

    /// <summary>
    /// Passes through to the announcement popup from the BetRummy prefab.
    /// </summary>
    public void showStakeIncreaseAnnouncement(long playerId, int closeTimeInSeconds, long raisedAmt)
    {
        gameAnnouncementPopup.showMessage(playerId, closeTimeInSeconds, raisedAmt);
    }

    public void hideStakeIncreaseAnnouncement()
    {
        gameAnnouncementPopup.ClosePopup();
    }

}
