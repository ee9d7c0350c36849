/*
 * Drives one seat's player panel at a four-chair card table. It positions the panel, plays the
 * join, leave and win animations, shows the result banner, animates the bet into the pot, and
 * keeps the chip count, turn timer and profile picture up to date. Start places the panel from the
 * static position tables by chairNumber and then enters JOINED. setPlayerData replaces the seat's
 * player record, and a null record is what marks the seat as empty. The banner state is kept as a
 * string and replayed through resetPlayerProfile, which showPlayerBanner also calls, so those two
 * methods call each other.
 */
using UnityEngine;
using System.Collections;
using CommonLibrary;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine.Networking;

public class TwentyNinePlayerView : MonoBehaviour {
    /// <summary>
    /// Chair index of the local player. addProfileBG gives this chair the full score block and the
    /// star and particle effects, and shrinks the effects on every other chair.
    /// </summary>
    public static readonly int myChairNo = 2;
    public int chairNumber;

    /// <summary>
    /// Indexed by chairNumber in addProfileBG. With four entries here and in BETPOINT_POS,
    /// chairNumber must be 0 to 3, or the lookup throws IndexOutOfRangeException.
    /// </summary>
    public static readonly Vector2[] CHAIR_POS = {
            new Vector2(-30f, -25f), new Vector2(-257f, 309f),
            new Vector2(292f, 309f), new Vector2(473f, 47f)
        };

    public static readonly Vector2[] STATICBETPOS = {
            new Vector2(-111f, -71f),new Vector2(-115f, 57f),new Vector2(140f, 69f),new Vector2(113f, 48f),new Vector2(116f, -77f)
        };

    public static readonly Vector2[] PACKPOS = {
            new Vector2(-111f, 4f),new Vector2(-115f, 7f),new Vector2(140f, 4f),new Vector2(113f, -2f),new Vector2(116f, -2f)
        };
    public static readonly Vector2[] CHIPS_POS = {
            new Vector2(205f, 220f), new Vector2(285f, -50f),
            new Vector2(50f, -60f), new Vector2(-300f, -50f), new Vector2(-210f, 220f),
        };

    /// <summary>
    /// Offset of the bet-point view from its chair. Chairs 0 and 1 place it 90 units to the right,
    /// and chairs 2 and 3 place it 90 units to the left.
    /// </summary>
    public static readonly Vector2[] BETPOINT_POS = {
            new Vector2(90f, 0f), new Vector2(90f, 0f),
            new Vector2(-90f, 0f), new Vector2(-90f, 0f)
        };

    /// <summary>
    /// setState only changes visuals for JOINED. Any other value is simply stored in currentState.
    /// </summary>
    public enum PlayerStates {
        JOINED,SEAT_OPEN, PLAYING_PLAYER, DROPPED_PLAYER, LOST_PLAYER,
        WON_PLAYER, OBSERVER
    }

    public Image staticbetbg;
    public Image dynamicbetbg;
    public Image scorebg;
    public LabelTick playerChips;
    private CanvasGroup canvasGroup;
    private GameObject dummyGameObject;
    private PlayerStates currentState;
    public GameObject scoreBlock;
    public GameObject chipsBlock;
    public Text stateText;
    public Animator starAnimation;
    public Animator particleAnimation;
    public Image profilebg;
    public Image rayeffect;
    public GameObject winningtextGroup;
    public Text winningtext;
    public Text playername;
    private Vector2 chipPos;
    public GameObject betPointView;
    public TurnTimer turnTimer;
    private TwentyNineMessage.Player playerData;
    private int _seatID;
    
    private int score = 0,bannerScore = 0, bannerState;
    public GameObject bannerGroup;
    public GameObject QuestionMarkAnim;
    public GameObject Trumpfiguring;
    public TrumpCardHandler trumphandler;
    public Transform BidScore;
    public Text[] bitPoints;
    public Text individualBidPoints;
    public Transform bidCardPos;
    public RectTransform TrumpOriginPos;
    public Transform dealerIcon;
    public tablepotscript tablepot;
    public tablepotscript servicePot;
    public GameObject winnerPotDisplay;
    public Text winnerTxt;
    
    public Text staticbettext;
    public Animator scoreBoardAnim;

    private const string SEAT_OPEN = "Seat\nOpen";
    private const string PLAYING_PLAYER = "Playing Player";
    private const string DROPPED_PLAYER = "Dropped Player";
    private const string LOST_PLAYER = "Lost Player";
    private const string WON_PLAYER = "Won Player";
    private const string OBSERVER = "Observer";
    /// <summary>
    /// Banner state, kept apart from currentState. resetPlayerProfile switches on it against the
    /// string constants above, so it must hold exactly one of them.
    /// </summary>
    private string currentPlayerState = "Seat\nOpen";
    /// <summary>
    /// Names longer than this are cut, e.g. "PlayerOne" is shown as "Player".
    /// </summary>
    private readonly int nameLength = 6;

    public Text playerbannerScore;
    public Text playerBannerText;

    private string profilePicURL;
    public Image profilePic;
    private List<Tween> tweenColorList = new List<Tween>();

    /// <summary>
    /// LOST is 0, so an unset GameResultTypes is LOST. PLAYER_DECLARING has no case in
    /// showPlayerBanner, so it only activates the banner group after the reset.
    /// </summary>
    public enum GameResultTypes
    {
        PLAYER_DROP = 2,
        LOST = 0,
        WON = 1,
        PLAYER_DECLARING = 3
    }
    private const string RESULT_TYPE_DROP = "Drop";
    private const string RESULT_TYPE_LOST = "Lost";
    private const string RESULT_TYPE_WON = "Won";

    public void QuestMarkAnimActDeact(bool Status)
    {
        QuestionMarkAnim.SetActive(Status);
    }
    public void TrumpFiguringAnim(bool Status)
    {
        Trumpfiguring.SetActive(Status);
    }
    public void DispSeventhcardText()
    {
    }

    public void TrumpMovementAnim()
    {
        trumphandler.ViewTrumpCard(false,TrumpOriginPos.position,0);
    }

    void Awake()
    {
        init();
    }

    /// <summary>
    /// Amount that setWinChips adds to the displayed chips. It stays 3000 until setTempWinChips
    /// replaces it.
    /// </summary>
    private long winTempChips = 3000;

    /// <summary>
    /// Runs from Awake, so canvasGroup is fetched before Start calls setState and joinAnimation,
    /// which fade through it. The panel's GameObject therefore needs a CanvasGroup.
    /// </summary>
    private void init()
    {
        dummyGameObject = new GameObject();
        canvasGroup = this.gameObject.GetComponent<CanvasGroup>();
    }

    public int seatID
    {
        get
        {
            return _seatID;
        }
        set
        {
            _seatID = value;
        }
    }

    /// <summary>
    /// A seat counts as empty exactly when no player record is stored. resetPlayer uses this to
    /// decide between hiding and showing the panel.
    /// </summary>
    public bool isSeatEmpty()
    {
        return playerData == null;
    }

    /// <summary>
    /// Returns 0 for an empty seat. startPlayerTurnAnimation publishes this value as the playing
    /// player.
    /// </summary>
    public long playerID
    {
        get
        {
            long playerId = 0;
            if (playerData != null)
            {
                playerId = playerData.userID;
            }
            return playerId;
        }
    }

    /// <summary>
    /// Lays the panel out for its chair. Other chairs hide the score block, get a lost banner
    /// showing 30, and have their effect images shrunk. The local chair gets a won banner and
    /// starts the star animation. showPlayerInfo near the end sets the state to OBSERVER, which
    /// removes the banner again.
    /// </summary>
    private void addProfileBG(int chairNumber)
    {
        RectTransform chipsRectTransform = (RectTransform)chipsBlock.transform;

        if (chairNumber != myChairNo)
        {
            scoreBlock.SetActive(false);
            float width = chipsRectTransform.rect.width * 0.8f;
            float height = chipsRectTransform.rect.height * 0.8f;
            showPlayerBanner(30, GameResultTypes.LOST, false);
        }
        else
        {
            Vector3 chipsBlockPos = chipsBlock.transform.localPosition;
            chipsBlockPos.x = 130f;
            chipsBlockPos.y = -43f;

            showPlayerBanner(0, GameResultTypes.WON, false);
            playStars();
            playParticles();
        }

        // chipPos is kept for getChipPos.
        Vector2 chairPos = CHAIR_POS[chairNumber];
        chipPos = CHIPS_POS[chairNumber];

        Vector3 chairTransform;
        chairTransform = gameObject.GetComponent<RectTransform>().localPosition;
        // Moves the whole panel to its chair position relative to its parent.
        gameObject.GetComponent<RectTransform>().localPosition = chairPos;

        Vector2 packpos = BETPOINT_POS[chairNumber];
        chairTransform = betPointView.GetComponent<RectTransform>().localPosition;
        // Places the bet-point view beside the panel, on the side given by BETPOINT_POS.
        betPointView.GetComponent<RectTransform>().localPosition = packpos;



        showPlayerInfo("Guest", "https://docs.unity3d.com/uploads/Main/ShadowIntro.png");
        if (chairNumber != myChairNo)
        {
            // Shrinks the star, particle and ray images to 90%, e.g. 200 by 200 becomes 180 by
            // 180. The scaling multiplies the current size, so each extra call would shrink them
            // again.
            Vector2 starimgSizeDelta = starAnimation.GetComponent<Image>().rectTransform.sizeDelta;
            starimgSizeDelta.x = starimgSizeDelta.x * 0.9f;
            starimgSizeDelta.y = starimgSizeDelta.y * 0.9f;
            starAnimation.GetComponent<Image>().rectTransform.sizeDelta = starimgSizeDelta;

            starimgSizeDelta = particleAnimation.GetComponent<Image>().rectTransform.sizeDelta;
            starimgSizeDelta.x = starimgSizeDelta.x * 0.9f;
            starimgSizeDelta.y = starimgSizeDelta.y * 0.9f;
            particleAnimation.GetComponent<Image>().rectTransform.sizeDelta = starimgSizeDelta;

            starimgSizeDelta = rayeffect.rectTransform.sizeDelta;
            starimgSizeDelta.x = starimgSizeDelta.x * 0.9f;
            starimgSizeDelta.y = starimgSizeDelta.y * 0.9f;
            rayeffect.rectTransform.sizeDelta = starimgSizeDelta;
        }

    }
    //---------------------------Chips ------------------------------------
    public void setChips(long chips)
    {
        playerChips.setTick(chips, true);
    }


    
    //------------rayeffect-------------------
    private void showRayEffect(bool value)
    {
        rayeffect.gameObject.SetActive(value);
        if (value)
        {
            Color startColor = new Color();
            startColor.r = 1.0f;
            startColor.g = 1.0f;
            startColor.b = 1.0f;
            startColor.a = 0.3f;

            Color endColor = new Color();
            endColor.r = 1.0f;
            endColor.g = 1.0f;
            endColor.b = 1.0f;
            endColor.a = 0f;

            // Resets the rotation and makes the rays transparent so that every run starts from the
            // same pose.
            rayeffect.rectTransform.localRotation = Quaternion.identity;
            rayeffect.color = new Color(1f, 1f, 1f, 0f);

            Sequence animationSequence = DOTween.Sequence();

            animationSequence.Append(DOTween.To(() => rayeffect.color, x => rayeffect.color = x, startColor, 0.3f));
            // FastBeyond360 keeps the -1440 degree target as four real turns instead of reducing
            // it to an equivalent angle.
            animationSequence.Insert(0f, rayeffect.transform.DOLocalRotate(new Vector3(0, 0, -1440), 4f, RotateMode.FastBeyond360));
            animationSequence.Insert(0.4f, DOTween.To(() => rayeffect.color, x => rayeffect.color = x, endColor, 2f));
            animationSequence.OnComplete(onWinComplete);

        }
    }

    private void onWinComplete()
    {
        rayeffect.gameObject.SetActive(false);
    }



    private void showScore(bool value)
    {
        scorebg.gameObject.SetActive(value);
    }

    private void Start()
    {
        addProfileBG(chairNumber);
        seatID = chairNumber;
        if (chairNumber == 2)
        {
            setState(TwentyNinePlayerView.PlayerStates.JOINED);
        }
        else
        {
            setState(TwentyNinePlayerView.PlayerStates.JOINED);
        }
        // The turn timer starts at zero scale. startPlayerTurnAnimation later shows and animates
        // it.
        turnTimer.setScale(0);
    }
    private void Update()
    {
    }

    public PlayerStates getState()
    {
        return currentState;
    }



    /// <summary>
    /// Clears the win text and ray effect before any state is applied, so effects from an earlier
    /// win never carry into the new state.
    /// </summary>
    private void preStateChange(PlayerStates oldState, PlayerStates newState)
    {
        setWinType("", false);
        showRayEffect(false);
        showWinningText(false);

    }

    private void postStateChange()
    {
    }
    public void setState(PlayerStates state)
    {
        preStateChange(currentState, state);

        switch (state)
        {
            case PlayerStates.JOINED:
                staticbetbg.gameObject.SetActive(false);
                showScore(true);
                setNormalColor();
                joinAnimation();
                stateText.text = "JOINED";
                break;
        }

        // currentState is assigned after the switch, so preStateChange still receives the previous
        // state.
        currentState = state;
        postStateChange();
    }

    private void playStars()
    {
        starAnimation.SetTrigger("staranimationtrigger");
        // After 0.5 s the OnComplete callback chains to playParticles, which after another 1 s
        // shows the win text.
        starAnimation.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.Linear).OnComplete(playParticles);
    }

    private void playParticles()
    {
        particleAnimation.SetTrigger("winningparticletrigger");
        showRayEffect(true);
        starAnimation.transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.Linear).OnComplete(showWintextAnimation);
    }


    /// <summary>
    /// Fades every child Image to gray over 0.5 s. The tweens are stored so that killPackAnimation
    /// can stop them.
    /// </summary>
    public void packAnimation()
    {
        tweenColorList.Clear();
        Component[] childRenderers = gameObject.GetComponentsInChildren(typeof(Image));
        foreach (Image childRenderer in childRenderers)
        {
            tweenColorList.Add(DOTween.To(() => childRenderer.color, x => childRenderer.color = x, Color.gray, 0.5f));
        }
    }

    public void killPackAnimation()
    {
        Component[] childRenderers = gameObject.GetComponentsInChildren(typeof(Image));
        foreach (Tween _tweenAnim in tweenColorList)
        {
            // Kill(false) stops a tween without jumping to its end, so the images keep whatever
            // shade they have reached. setNormalColor restores white.
            _tweenAnim.Kill(false);
        }
    }

    public void setNormalColor()
    {
        // profilebg's color is the only thing checked. If it is already white, no child is
        // recolored, even if other children are gray.
        if (profilebg.color != Color.white)
        {
            Component[] childRenderers = gameObject.GetComponentsInChildren(typeof(Image));
            foreach (Image childRenderer in childRenderers)
            {
                childRenderer.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Shrinks the profile background to half size and fades the panel out over 0.5 s, then
    /// disables profilebg. This allows the next joinAnimation to run past its guard.
    /// </summary>
    private void leaveAnimation()
    {
        if (profilebg.enabled)
        {
            Sequence animationSequence = DOTween.Sequence();

            animationSequence.Append(profilebg.transform.DOScale(new Vector3(0.5f, 0.5f, 1f), 0.5f).SetEase(Ease.Linear));
            animationSequence.Insert(0f, DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 0f, 0.5f).OnComplete(() => { profilebg.enabled = false; }).SetEase(Ease.Linear));
        }
    }


    private void clearCardThrowLayer()
    {
    }




    public void joinAnimation()
    {
        // The enabled profile background is the guard, so a panel that has already joined does not
        // replay the pop-in.
        if (profilebg.enabled)
        {
            return;
        }
        showScore(false);
        profilebg.enabled = true;
        // The panel starts invisible at zero scale and pops to full size and opacity over 0.3 s.
        // Only then does the score background pop in over 0.2 s. That step requires a CanvasGroup
        // on scorebg.
        canvasGroup.alpha = 0f;
        profilebg.transform.localScale = new Vector3(0f, 0f, 1f);

        Sequence animationSequence = DOTween.Sequence();

        animationSequence.Append(profilebg.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.Linear));
        animationSequence.Insert(0f, DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1f, 0.3f).OnComplete(() =>
        {
            showScore(true);
            CanvasGroup scorebgCanvasGroup = scorebg.GetComponent<CanvasGroup>();
            scorebg.transform.localScale = new Vector3(0f, 0f, 1f);
            scorebgCanvasGroup.alpha = 0f;

            Sequence animationSequenceScore = DOTween.Sequence();

            animationSequenceScore.Append(scorebg.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetEase(Ease.Linear));
            animationSequenceScore.Insert(0f, DOTween.To(() => scorebgCanvasGroup.alpha, x => scorebgCanvasGroup.alpha = x, 1f, 0.2f)).SetEase(Ease.Linear);
        }).SetEase(Ease.Linear));
    }

    /// <summary>
    /// Shows the bet amount, scales the bet badge from 0.5 to 1 over 0.5 s, and then moves it onto
    /// the table pot over 0.7 s. At about 1.2 s, betComplete receives the same amounts.
    /// </summary>
    public void playBet(long betAmount,long servicPerAmt,bool anim)
    {
        staticbetbg.gameObject.SetActive(true);
        staticbettext.text = ""+betAmount;

        Sequence animationSequence = DOTween.Sequence();
        CanvasGroup scorebgCanvasGroup = staticbetbg.GetComponent<CanvasGroup>();
        staticbetbg.transform.localScale = new Vector3(0.5f, 0.5f, 1f);

        animationSequence.Append(staticbetbg.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.Linear));
        Vector3 tbpos = tablepot.transform.position;
        animationSequence.Append(staticbetbg.transform.DOMove(tbpos ,0.7f).SetEase(Ease.Linear));
        animationSequence.OnComplete(() => {

            betComplete(betAmount,servicPerAmt);

        });
    }


    /// <summary>
    /// Hides the bet badge and fills the pot with four times the bet. The service amount then rises
    /// off the service pot while the remainder is added to the table pot. Next, the service pot
    /// shrinks and hands over to the winner display, and the table pot flies to that display. For
    /// example, a bet of 100 and a service of 20 give a pot of 400 and a winner text of 380.
    /// </summary>
    public void betComplete(long betAmount,long serverPerAmt)
    {
        staticbetbg.gameObject.SetActive(false);
        long betAmt = betAmount * 4;
        
        tablepot.gameObject.SetActive(true);
        tablepot.setPotAmount(betAmt);
        tablepot.addBetToPot(betAmt);

        servicePot.gameObject.SetActive(true);
        servicePot.addBetToPot(serverPerAmt);

        Sequence animationSequence = DOTween.Sequence();
        Vector2 spotPos =  servicePot.transform.position;
        // This rise runs alone and is not part of the sequence. It overlaps the service pot's 1.5
        // s shrink.
        servicePot.transform.DOMoveY(spotPos.y + 70f, 1.5f).SetEase(Ease.Linear);
        long winPotAmt = betAmt - serverPerAmt;
        // The 0.7 s scale tween is used for its completion callback, which adds the amount left
        // after service to the table pot.
        servicePot.transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f).SetEase(Ease.Linear).OnComplete(() => {
            tablepot.addBetToPot(winPotAmt);
            
        });
        // The sequence waits 1.5 s for the shrink and then calls potDisplayHandle. The table pot's
        // 0.7 s move to the winner display is appended after it.
        animationSequence.Append(servicePot.transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1.5f).SetEase(Ease.Linear).OnComplete(() => {
            potDisplayHandle();
        }));
        Vector3 winnerpot = winnerPotDisplay.transform.position;
        animationSequence.Append(tablepot.transform.DOMove(winnerpot , 0.7f).SetEase(Ease.Linear).OnComplete(() => {
            winnerTxt.text = "" + winPotAmt;

        }));


    }


    /// <summary>
    /// Swaps the service pot for the winner display and plays the "Lighting29" state on the score
    /// board animator.
    /// </summary>
    private void potDisplayHandle()
    {
        servicePot.gameObject.SetActive(false);
        winnerPotDisplay.gameObject.SetActive(true);
        scoreBoardAnim.Play("Lighting29");

    }

    private float setWinType(string text, bool show, float delay = 0)
    {
        return 0.0f;
    }

    private void showWintextAnimation()
    {
        showWinningText(true);
    }

    /// <summary>
    /// Adds the stored winTempChips to the current chip count, e.g. 5000 plus the default 3000
    /// gives 8000.
    /// </summary>
    public void setWinChips()
    {
        playerChips.setTick(playerChips.getCurrentChipCount() + winTempChips);
    }


    public void setTempWinChips(long winTempChips)
    {
        this.winTempChips = winTempChips;
    }

    private void showWinningText(bool value)
    {
    }

    public void setOpenCardsData(List<string> openCardsData, List<string> jokerCards, List<string> jokersInHandCards)
    {
    }

    /// <summary>
    /// Stores the score and sets the state to PLAYING_PLAYER before calling resetPlayerProfile, so
    /// that call reaches its default branch and only hides the banner. Without that assignment, a
    /// stored LOST or WON state would make resetPlayerProfile call back into this method. The group
    /// is then reactivated and the matching child banner is shown.
    /// </summary>
    public void showPlayerBanner(int score, GameResultTypes state, bool animate)
    {
        this.score = score;
        currentPlayerState = PLAYING_PLAYER;
        resetPlayerProfile(true);
        bannerGroup.gameObject.SetActive(true);
        switch (state)
        {
            case GameResultTypes.PLAYER_DROP:
                // Child 0 is the lost/drop banner and child 1 the won banner. Each case switches
                // the other one off, so only one of them is active at a time.
                bannerGroup.transform.GetChild(0).gameObject.SetActive(true);
                bannerGroup.transform.GetChild(1).gameObject.SetActive(false);
                playerbannerScore.gameObject.SetActive(true);
                playerbannerScore.text = score.ToString();
                playerBannerText.text = RESULT_TYPE_DROP;
                break;
            case GameResultTypes.LOST:
                bannerGroup.transform.GetChild(0).gameObject.SetActive(true);
                bannerGroup.transform.GetChild(1).gameObject.SetActive(false);
                playerbannerScore.gameObject.SetActive(true);
                playerbannerScore.text = score.ToString();
                currentPlayerState = (LOST_PLAYER);
                playerBannerText.text = RESULT_TYPE_LOST;
                break;
            case GameResultTypes.WON:
                bannerGroup.transform.GetChild(1).gameObject.SetActive(true);
                bannerGroup.transform.GetChild(0).gameObject.SetActive(false);
                playerBannerText.text = RESULT_TYPE_WON;
                // Only the WON branch tolerates a missing score label. The other branches use it
                // unchecked.
                if (playerbannerScore != null)
                {
                    playerbannerScore.gameObject.SetActive(false);
                }
                currentPlayerState = (WON_PLAYER);
                break;
        }
    }

    private void resetPlayerProfile(bool resetBanner)
    {
        resetPlayerProfile(true, resetBanner);
    }

    /// <summary>
    /// Redraws the banner that matches the stored string state without animation. Any other state,
    /// such as PLAYING_PLAYER or OBSERVER, hides the banner.
    /// </summary>
    private void resetPlayerProfile(bool clearToss, bool resetBanner)
    {
        if (resetBanner)
        {
            switch (currentPlayerState)
            {
                case DROPPED_PLAYER:
                    showPlayerBanner(score, GameResultTypes.PLAYER_DROP, false);
                    break;
                case LOST_PLAYER:
                    showPlayerBanner(score, GameResultTypes.LOST, false);
                    break;
                case WON_PLAYER:
                    showPlayerBanner(score, GameResultTypes.WON, false);
                    break;
                default:
                    removeBanner();
                    break;

            }
        }
    }


    public void removeBanner()
    {
        if (bannerGroup != null)
        {
            bannerGroup.SetActive(false);
        }
    }

    /// <summary>
    /// Parses the chips label text. It throws FormatException if the label holds anything other
    /// than a plain integer, for example digit separators.
    /// </summary>
    public long getPlayerBalance()
    {
        return long.Parse(playerChips.text.ToString());
    }

    public void setPlayerName(string playerName)
    {
        this.playername.text = playerName;
    }

    private void addSeatOpenText()
    {
    }

    public void startPlayerTurnAnimation(int timeLeft, int totalTime, bool isMe)
    {
   
    }

    private void playerTurnIndicationAnimation()
    {
    }

    private void startPlayerTimer()
    {
    }

    /// <summary>
    /// Sets the state to OBSERVER, truncates the name, and starts a picture download only when the
    /// URL is non-empty. The final resetPlayerProfile call therefore always hides the banner. A
    /// null name throws when its length is read.
    /// </summary>
    public void showPlayerInfo(string name, string profileURL)
    {
        currentPlayerState = (OBSERVER);
        profilePicURL = profileURL;
        if (name.Length > nameLength)
        {
            name = name.Substring(0, nameLength);
        }
        this.playername.text = name.ToString();
        if (profileURL != null && profileURL.Length > 0)
        {
            StartCoroutine(makeFBPicDownload());
        }
        resetPlayerProfile(true);
    }

    /// <summary>
    /// Waits for the request to finish, then builds a sprite from the whole downloaded texture with
    /// its pivot at the bottom-left corner.
    /// </summary>
    private IEnumerator makeFBPicDownload()
    {
        WWW www = new WWW(profilePicURL);
        yield return www;
        byte[] imgBytes = www.bytes;

        Texture2D tex = www.texture;
        profilePic.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));

    }

    public string getPlayerState()
    {
        return currentPlayerState;
    }

    public Vector2 getChipPos()
    {
        return chipPos;
    }

    /// <summary>
    /// Clears the turn indicators of all seats through the shared profiles instance, then records
    /// this seat's player as the one playing. The timer is stopped and hidden, then shown again and
    /// run with the given time left and total time.
    /// </summary>
    public void startPlayerTurnAnimation(int timeLeft, int totalTime)
    {
        TwintyNinePlayerProfiles.Instance.clearAllPlayersTurn();
        TwintyNinePlayerProfiles.Instance.playingPlayer = playerID;
        clearAnimations();
        turnTimer.gameObject.SetActive(true);
        turnTimer.animateTurn(timeLeft, totalTime, false);
    }

    /// <summary>
    /// Any exception thrown while stopping the timer is swallowed, so callers such as resetPlayer
    /// and showWinner continue regardless.
    /// </summary>
    public void clearAnimations()
    {
        try
        {
            clearTurnAnimation();
        }
        catch (Exception)
        {
        }
    }

    public void clearTurnAnimation()
    {
        turnTimer.killAnim();
        turnTimer.gameObject.SetActive(false);
    }
    

    /// <summary>
    /// Clears the previous player first. That sets playerData to null and resets the panel, which
    /// hides it because the seat is now empty. The new record is stored only after that reset.
    /// </summary>
    public void setPlayerData(TwentyNineMessage.Player data, bool animate)
    {
        clearPlayerData(false, false);
        playerData = data;
        string imageURL = "";

        // Ids above 1000 get a Facebook profile picture URL at size 72, passing the access token
        // when one exists. Otherwise a non-empty imageURL is turned into a bot picture URL. If
        // neither applies, the URL stays empty and no download starts.
        if (data.fbuid > 1000)
        {
            if(AccessToken.CurrentAccessToken != null){
                imageURL = CommonLibrary.ImageURLGenerator.getFbProfilePicUrl(data.fbuid, AccessToken.CurrentAccessToken.TokenString, 72);
            }else{
                imageURL = CommonLibrary.ImageURLGenerator.getFbProfilePicUrl(data.fbuid, null, 72);
            }
            
        }
        else if (data.imageURL.Length > 0)
        {
            imageURL = CommonLibrary.ImageURLGenerator.getBotURL(data.imageURL);
        }
        
        showPlayerInfo(data.loginID + "", imageURL);

       
        // Fades in from alpha 0 while growing from 0.2 to 1.1 over 0.4 s. It then bounces to 0.95,
        // 1.03 and 1.0, each step taking 0.12 s (0.4 × 0.3), for 0.76 s in total.
        if (animate)
        {
            canvasGroup.alpha = 0;
            transform.localScale = new Vector3(0.2f, 0.2f, 1);
            float totalAnimationLength = 0.4f;
            float bounceAnimationLength = totalAnimationLength * 0.3f;
            Sequence animationSequence = DOTween.Sequence();
            animationSequence.Append(DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1, totalAnimationLength));
            animationSequence.Join(canvasGroup.transform.DOScale(new Vector3(1.1f, 1.1f, 1), totalAnimationLength));
            animationSequence.Append(canvasGroup.transform.DOScale(new Vector3(0.95f, 0.95f, 1), bounceAnimationLength));
            animationSequence.Append(canvasGroup.transform.DOScale(new Vector3(1.03f, 1.03f, 1), bounceAnimationLength));
            animationSequence.Append(canvasGroup.transform.DOScale(new Vector3(1f, 1f, 1), bounceAnimationLength));
            
        }
        else
        {
            // Without animation, resetPlayer makes the panel fully visible at once, because
            // playerData is already set.
            resetPlayer(true);
        }
    }

    public void clearPlayerData(bool animate, bool animateChips)
    {
        removePlayerCompletely(animate);
    }

    /// <summary>
    /// playerData is cleared first, so the closing resetPlayer sees an empty seat and hides the
    /// panel. The animated path shrinks the panel to 0.2 over 0.5 s before resetPlayer sets alpha
    /// to 0 and restores the scale to 1.
    /// </summary>
    private void removePlayerCompletely(bool animate)
    {
        playerData = null;

        if (animate)
        {
            float animateDuration = 0.5f;
            Sequence animationSequence = DOTween.Sequence();
            animationSequence.Append(canvasGroup.transform.DOScale(new Vector3(0.2f, 0.2f, 1), animateDuration));
            animationSequence.Join(DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1, 0f));
            animationSequence.OnComplete(() => { 
                resetPlayer(true);
                });


        }
        else
        {
           resetPlayer(true);
        }
    }

    /// <summary>
    /// Stops the turn timer and removes the banner. Alpha is set to 0 for an empty seat and 1 for a
    /// seated player, and the scale returns to 1, which undoes any half-finished join or leave
    /// scaling.
    /// </summary>
    public void resetPlayer(bool clearDealer)
    {
        clearAnimations();
        removeBanner();
        if (isSeatEmpty())
        {
            canvasGroup.alpha = 0;
        }
        else
        {
            canvasGroup.alpha = 1;
        }
        
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Stops the turn timer, then runs the star, particle, ray and win-text chain.
    /// </summary>
    public void showWinner(bool isRecon)
    {
        clearAnimations();
        startWinAnimation();
    }
    private void startWinAnimation()
    {
        // The star object is activated first, because the animator trigger has no effect on an
        // inactive object.
        starAnimation.gameObject.SetActive(true);
        starAnimation.SetTrigger("staranimationtrigger");
        starAnimation.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.Linear).OnComplete(playParticles);
    }
    /// <summary>
    /// The balance is also written into the stored record, so a player must be seated: an empty
    /// seat throws NullReferenceException here.
    /// </summary>
    public void updatePlayerChipBalance(long playerChipBalance, bool isFirstCall)
    {
        if (isFirstCall)
        {
            playerChips.setThresholdValue(99999);
            playerChips.setTick(playerChipBalance);
        }
        else
        {
            playerChips.setThresholdValue(99999);
            playerChips.setTick(playerChipBalance);
        }

        playerData.balance = playerChipBalance;

    }

    public void showDealearIcon(bool visiblity)
    {
        dealerIcon.gameObject.SetActive(visiblity);
    }
}
