/*
 * Presents one seat at a five-seat card table: avatar, chip count, bet bubbles, hand cards,
 * pack/see/seen badges, win effects, chat bubble and turn timer. Start lays the seat out once from
 * chairNumber and the static position tables, then hides it in the LEFT state. Other code then
 * drives the seat through setState. setState first clears leftover effects in preStateChange, then
 * shows widgets and starts DOTween sequences for the new state, and only afterwards records that
 * state. Win effects run as a callback chain from the win-type badge to stars, particles and the
 * ray effect, then to floating winnings text that updates the chip label.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayerView : MonoBehaviour
{
    /// <summary>
    /// Seat index that gets the larger layout, the See button and the ray/pointer handling below.
    /// Several checks in this class compare with the literal 2 instead, so both must stay equal for
    /// the layout to agree.
    /// </summary>
    public static readonly int myChairNo = 2;
    /// <summary>
    /// Anchored position of the whole seat, indexed by chairNumber, so chairNumber must stay within
    /// 0 to 4. addProfileBG applies it once at start.
    /// </summary>
    public static readonly Vector2[] CHAIR_POS = new Vector2[5]{
        new Vector2(300, 180),
        new Vector2(450, 10),
        new Vector2(-105, -170),
        new Vector2(-430, 20),
        new Vector2(-250, 180),
    };

    /// <summary>
    /// Position of the static bet bubble for each chair, applied in addProfileBG. Like the other
    /// tables, it is indexed by chairNumber.
    /// </summary>
    public static readonly Vector2[] STATICBETPOS = new Vector2[5]{
        new Vector2(-100, -160),
        new Vector2(-105, -160),
        new Vector2(140, 29),
        new Vector2(110, -165),
        new Vector2(110, -165),
    };

    /// <summary>
    /// Pack badge position per chair. The seen badge and the win-type badge also start from these
    /// entries, and showPack shifts the pack badge further depending on whether the hand is closed.
    /// </summary>
    public static readonly Vector2[] PACKPOS = new Vector2[5]{
        new Vector2(5, -148),
        new Vector2(5, -148),
        new Vector2(150, -50),
        new Vector2(5, -148),
        new Vector2(5, -148),
    };

    public static readonly float PLAYERBETSPEED = 1f;
    /// <summary>
    /// States accepted by setState. Entering DEALME is the only case that leaves the card-throw
    /// layer uncleared in preStateChange. Only the two winner states keep the stored win and pot
    /// amounts.
    /// </summary>
    public enum PlayerStates
    {
        JOINED,
        LEFT,
        PACKED,
        DEALME,
        SEEN,
        BLIND,
        WINNERWITHOPEN,
        WINNERWITHCLOSE,
        OPENCARDS,
        SIDESHOWWIN,
        SIDESHOWLOSE,
        LOSERWITHOPEN,
        JACKPOTWIN,
    }
    public TeenpattiPlayerViews teenpattiPlayerViews;
    public int chairNumber;
    public HandCards handCards;
    public Image staticbetbg;
    public Image dynamicbetbg;
    public Text staticbettext;
    public Text staticbetamount;
    public Text dynamicbetamount;
    public Image scorebg;
    public Image pack;
    public Image see;
    public Image seen;
    public LabelTick playerChips;
    /// <summary>
    /// Fetched from this object in init. Its alpha is faded by the join and leave animations, and
    /// it blocks raycasts only on chair 2.
    /// </summary>
    private CanvasGroup canvasGroup;
    /// <summary>
    /// Created in init. Its position tweens serve as timers in closeOpenCards.
    /// </summary>
    private GameObject dummyGameObject;
    /// <summary>
    /// Holds the previous state while setState runs, because it is written only after the switch.
    /// Cases that read it, such as PACKED and OPENCARDS, therefore see the state being left.
    /// </summary>
    private PlayerStates currentState;
    public Image profileMask;
    public Text stateText;
    public Text wintypetext;
    public Image wintypebg;
    public Animator starAnimation;
    public Animator particleAnimation;
    public Image profilebg;
    public Image rayeffect;
    public GameObject winningtextGroup;
    public Text winningtext;
    public Text playername;
    public Image handcardGlow;
    private long playerID;

    public GameObject chatgrp;
    public Image chatImg;
    public Text chatText;

    public GameObject selectingVariationAnim;
    public Text selectingVariationText;

    public Image dealerIcon;
    public Image playerprofile;

    public Image jackpotText;
    public Image chip;
    public Image handCardStarEffect;
    public Image roundloader;
    public TurnTimer turnTimer;

    /// <summary>
    /// Widgets greyed by packAnimation and observerColor and restored by setNormalColor. Both lists
    /// are filled once by initToBeDimmed. The text list's order matters because entry 0 gets the
    /// chip colour.
    /// </summary>
    private List<Image> itemsTobeDimmedImages = new List<Image>();
    private List<Text> itemsTobeDimmedText = new List<Text>();

    AnimatorStateInfo animatorStateInfo;

    float scalingFactor = 0.9f;

    /// <summary>
    /// State for the dot animation driven by Update. A dot is appended every animInterval seconds,
    /// and the string resets to the base after three dots.
    /// </summary>
    private string selectingVariationBaseStr = "Selecting a Variation";
    private string selectingVariationUpdateStr = string.Empty;
    int selectingVariationAnimCount = 0;
    private float animInterval = 0.125f;
    private float animCounter = 0;

    /// <summary>
    /// Win amount held until setWinChips writes it to the chip label partway through the win
    /// animation. preStateChange zeroes it on any state other than the two winner states.
    /// </summary>
    private long storeWinAmountTemp;
    private long refundTemp;

    /// <summary>
    /// Hand-rank labels indexed by winTypeIndex in setWinType. Entry 0 has no characters, which
    /// hides the badge. An index outside 0 to 6 throws.
    /// </summary>
    private string[] WINTEXTS = new string[]{
        string.Empty,
        "Trio",
        "Pure Run",
        "Normal Run",
        "Color",
        "Pair",
        "High Card",
    };

    private int winTypeIndex;

    /// <summary>
    /// Pot figure shown in the winnings text. preStateChange zeroes it along with the win amount.
    /// showWintextAnimation overwrites it from a PotWinners message when one is stored.
    /// </summary>
    private long potamount;

    readonly string CLASSNAME = "PlayerView";

    /// <summary>
    /// Remembered by setTurn so that fixTurn can restart the timer with the time left.
    /// </summary>
    private bool isTurn;
    private float configTurnTime;
    /// <summary>
    /// Polled every frame by Update. It is set only when the variation overlay exists, and cleared
    /// by showSelectingVariationAnim(false) or reset.
    /// </summary>
    private bool selectingVariationAnimating;
    /// <summary>
    /// Current hide timer of the chat bubble. It is killed before a new message so that the five
    /// seconds restart.
    /// </summary>
    Tween chatTween;
    private long jackPotValue;

    public long getPlayerID()
    {
        return playerID;
    }

    public void setPlayerId(long playerID)
    {
        this.playerID = playerID;
    }

    /// <summary>
    /// One-time layout from chairNumber, run by Start before addProfileBG. Sizes are multiplied in
    /// place, so running it again would scale them a second time. It ends by building the
    /// dimmed-widget lists.
    /// </summary>
    private void init()
    {
        if (turnTimer != null)
        {
            // The timer scales itself by chair before any turn starts.
            turnTimer.setScale(chairNumber);
        }

        if (!GameData.Instance.isProductionServer)
        {
            stateText.gameObject.SetActive(false);
        }
        dummyGameObject = new GameObject();
        handCards.setChairNumber(this.chairNumber);
        // Hand-card position shifted left, by 45 on chair 2 and by 30 elsewhere. It is then reused
        // to place the glow, star effect and loader over the cards.
        var pos = handCards.transform.localPosition;
        // The chair 2 glow grows to 1.3 times its size, so 100x60 becomes 130x78. Other chairs
        // shrink both the glow and the star effect to 0.9.
        if (chairNumber == myChairNo)
        {
            var size = handcardGlow.rectTransform.sizeDelta;
            size.x *= 1.3f;
            size.y *= 1.3f;
            handcardGlow.rectTransform.sizeDelta = size;
            pos.x -= 45;

            var sol = new Vector3();
            sol.x = 63f; sol.y = 75; dealerIcon.rectTransform.localPosition = sol;
        }
        else
        {
            var size = handcardGlow.rectTransform.sizeDelta;
            size.x *= 0.9f;
            size.y *= 0.9f;

            handcardGlow.rectTransform.sizeDelta = size;
            size = handCardStarEffect.rectTransform.sizeDelta;
            size.x *= 0.9f;
            size.y *= 0.9f;
            handCardStarEffect.rectTransform.sizeDelta = size;
            pos.x -= 30;

            var newSize = dealerIcon.rectTransform.sizeDelta;
            newSize.x *= scalingFactor;
            newSize.y *= scalingFactor;

            Vector3 sol = new Vector3();
            sol.x = 63f; sol.y = 75; dealerIcon.rectTransform.localPosition = sol;
        }
        handcardGlow.rectTransform.localPosition = pos;

        handCardStarEffect.rectTransform.localPosition = pos;
        roundloader.rectTransform.localPosition = pos;
        canvasGroup = this.gameObject.GetComponent<CanvasGroup>();
        // Only chair 2 receives pointer input. Other seats let raycasts pass through their
        // CanvasGroup.
        if (chairNumber != 2)
        {
            canvasGroup.blocksRaycasts = false;
        }
        Vector3 pos1 = new Vector3();
        // The chat bubble sits at y 105 above other seats, with x chosen per chair: 0 gives 0, 1
        // gives -15, 3 gives -30 and 4 gives 10. It sits at (-15, 115) above chair 2. The write at
        // the end applies the final value.
        if (chairNumber != myChairNo)
        {
            pos1.x = 10f; pos1.y = 105f; chatgrp.transform.localPosition = pos1;
            if (chairNumber == 3)
            {
                pos1.x = -30;
            }
            if (chairNumber == 1)
            {
                pos1.x = -15;
            }
            if (chairNumber == 0)
            {
                pos1.x = 0f;
            }
            if (chairNumber == 4)
            {
                pos1.x = 10;
            }
        }
        else
        {
            pos1.x = -15; pos1.y = 115;
        }
        chatgrp.transform.localPosition = pos1;

        // Sets the chip label threshold to 99,999. The winnings text in showWintextAnimation
        // switches format above the same figure.
        playerChips.setThresholdValue(100000 - 1);

        if (chairNumber != 2)
        {
            jackpotText.transform.localPosition = new Vector3(0f, 93f, 0f);
        }
        else
        {
            jackpotText.transform.localPosition = new Vector3(0f, 93f, 0f);
        }

        // Hides the variation overlay and stops its Update animation before the seat is first
        // shown.
        showSelectingVariationAnim(false);
        playername.GetComponent<RectTransform>().sizeDelta = new Vector2(110f, 30f);

        if (chairNumber == 2)
        {
            profileMask.rectTransform.localPosition = new Vector3(4f, -13f);
            scorebg.transform.localPosition = new Vector3(1f, -89f);

            var pos2 = chip.transform.localPosition;
            chip.transform.localPosition = new Vector3(pos2.x - 10f, pos2.y + 25f);

            var chipsPos = playerChips.text.transform.localPosition;
            playerChips.text.transform.localPosition = new Vector3(chipsPos.x, chipsPos.y + 1f);

            var playerNamePos = playername.transform.localPosition;
            playername.transform.localPosition = new Vector3(playerNamePos.x + 3, playerNamePos.y - 12);
        }
        else
        {
            var size1 = profileMask.rectTransform.sizeDelta;
            profileMask.rectTransform.localPosition = new Vector3(4f, -13f);
            scorebg.transform.localPosition = new Vector3(1f, -89f);

            var chipSize = chip.rectTransform.sizeDelta;
            var pos2 = chip.transform.localPosition;
            chip.transform.localPosition = new Vector3(pos2.x - 10f, pos2.y + 25f);

            var playerNamePos = playername.transform.localPosition;
            playername.transform.localPosition = new Vector3(playerNamePos.x + 3, playerNamePos.y - 12);

            var chipsPos = playerChips.text.transform.localPosition;
            playerChips.text.transform.localPosition = new Vector3(chipsPos.x, chipsPos.y + 1f);
        }

        // The profile picture is sized to match the mask after the mask is placed.
        playerprofile.rectTransform.sizeDelta = profileMask.rectTransform.sizeDelta;
        // Must run after the widgets above are set up. packAnimation, observerColor and
        // setNormalColor loop over these lists.
        initToBeDimmed();
    }

    /// <summary>
    /// The order of the text list matters: setNormalColor colours index 0, the chip text, yellow
    /// and every later entry white.
    /// </summary>
    private void initToBeDimmed()
    {
        itemsTobeDimmedImages.Add(playerprofile);
        itemsTobeDimmedImages.Add(profilebg);
        itemsTobeDimmedImages.Add(scorebg);
        itemsTobeDimmedImages.Add(dealerIcon);
        itemsTobeDimmedImages.Add(chip);

        itemsTobeDimmedText.Add(playerChips.text);
        itemsTobeDimmedText.Add(playername);
    }

    /// <summary>
    /// Places the seat and its badges from the per-chair tables. Start calls it once after init
    /// with the seat's own chairNumber. Sizes here also scale in place, so repeated calls would
    /// compound them.
    /// </summary>
    private void addProfileBG(int chairNumber)
    {
        if (chairNumber != 2)
        {
            var size = profilebg.rectTransform.sizeDelta;
            size.x *= 0.9f;
            size.y *= 0.9f;

            size = pack.rectTransform.sizeDelta;
            size.x *= 0.9f;
            size.y *= 0.9f;
            pack.rectTransform.sizeDelta = size;
        }

        // The seat root moves to its CHAIR_POS entry; for example, chair 3 lands at (-430, 20) in
        // its parent.
        Vector2 pos = CHAIR_POS[chairNumber];
        var pos1 = this.gameObject.GetComponent<RectTransform>().localPosition;
        this.gameObject.GetComponent<RectTransform>().localPosition = pos;

        var pos2 = STATICBETPOS[chairNumber];
        pos1 = staticbetbg.GetComponent<RectTransform>().localPosition;
        staticbetbg.GetComponent<RectTransform>().localPosition = pos2;

        var packpos = PACKPOS[chairNumber];
        this.pack.GetComponent<RectTransform>().localPosition = packpos;

        // The See button has one fixed spot, since showSee only ever shows it on chair 2.
        Vector2 seepos = new Vector3(154f, -55);
        this.see.GetComponent<RectTransform>().localPosition = seepos;

        // The seen badge shares the pack position and is scaled to 0.9 for every chair.
        var seenpos = PACKPOS[chairNumber];
        var size1 = seen.rectTransform.sizeDelta;
        size1.x *= 0.9f;
        size1.y *= 0.9f;
        seen.rectTransform.sizeDelta = size1;
        this.seen.GetComponent<RectTransform>().localPosition = seenpos;

        // The win-type badge shrinks to 0.6 wide and 0.7 high. It sits 50 below the pack spot, or
        // 72 above it on chair 2. Chair 0 ends at (5, -198) and chair 2 at (150, 22).
        if (chairNumber != 2)
        {
            var size = wintypebg.rectTransform.sizeDelta;
            size.x *= 0.6f;
            size.y *= 0.7f;
            wintypebg.rectTransform.sizeDelta = size;
            wintypebg.transform.localPosition = seenpos;
            var pos3 = wintypebg.transform.localPosition;
            pos3.y -= 50;
            wintypebg.transform.localPosition = pos3;
        }
        else
        {
            var size = wintypebg.rectTransform.sizeDelta;
            size.x *= 0.6f;
            size.y *= 0.7f;
            wintypebg.rectTransform.sizeDelta = size;
            wintypebg.transform.localPosition = seenpos;
            var pos3 = wintypebg.transform.localPosition;
            pos3.y += 72;
            wintypebg.transform.localPosition = pos3;
        }

        if (chairNumber != 2)
        {
            var sizeOfSTar = starAnimation.GetComponent<RectTransform>().sizeDelta;

            sizeOfSTar = rayeffect.rectTransform.sizeDelta;
            sizeOfSTar.x *= 0.9f;
            sizeOfSTar.y *= 0.9f;
            rayeffect.rectTransform.sizeDelta = sizeOfSTar;
        }

        // Badges start hidden; showSee and showSeen still apply their chair filters.
        showPack(false);
        showSee(false);
        showSeen(false);
    }
    public void setChips(long chips)
    {
        // setTick drives the LabelTick; setChip below makes the identical call.
        playerChips.setTick(chips, true, false);
    }

    /// <summary>
    /// Handler for the See button. It asks the server to show cards, hides the button and spins the
    /// loader. The next setState removes the loader through preStateChange.
    /// </summary>
    public void seeClicked()
    {
        sendShowCardRequest();
        showSee(false);
        showCardLoader(true);
    }

    /// <summary>
    /// The badge position depends on the hand state. With closed cards it drops 23 units, so chair
    /// 0 goes to (5, -171). Otherwise only chair 2 shifts 5 units left, to (145, -50). Hiding
    /// leaves the position unchanged.
    /// </summary>
    private void showPack(bool value)
    {
        if (value)
        {
            if (handCards.getState() == HandCards.HandCardStates.CLOSED)
            {
                var packpos = PACKPOS[chairNumber];
                packpos.x = packpos.x;
                packpos.y = packpos.y - 23;
                this.pack.GetComponent<RectTransform>().localPosition = packpos;
            }
            else
            {
                var temp = -5f;

                if (chairNumber == 0 || chairNumber == 1)
                {
                    temp = 0;
                }
                else if (chairNumber == 2)
                {
                    temp = -5;
                }
                else if (chairNumber == 3 || chairNumber == 4)
                {
                    temp = 0;
                }

                var packpos = PACKPOS[chairNumber];
                packpos.x = packpos.x + temp;

                this.pack.GetComponent<RectTransform>().localPosition = packpos;
            }
        }
        pack.gameObject.SetActive(value);
    }

    private void showJackpotText(bool value)
    {
        // The jackpot sound plays each time the text is shown, so callers hide it first when
        // resetting.
        jackpotText.gameObject.SetActive(value);
        if (value)
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.JACKPOTSOUND, 0);
        }
    }

    /// <summary>
    /// Only chair myChairNo can show the See button; any other chair forces the flag off.
    /// </summary>
    private void showSee(bool value)
    {
        if (chairNumber != myChairNo)
        {
            value = false;
        }
        see.gameObject.SetActive(value);
    }

    /// <summary>
    /// Fades the ray to 30% alpha over 0.3s and spins it four full turns (-1440 degrees) over 4s.
    /// From 0.4s it fades out over 2s, and onWinComplete then hides it. The whole sequence waits
    /// delay seconds first.
    /// </summary>
    private void showRayEffect(bool value, float delay)
    {
        rayeffect.gameObject.SetActive(value);
        if (value)
        {
            Color endColor = new Color();
            endColor.r = 1;
            endColor.g = 1;
            endColor.b = 1;
            endColor.a = 0.3f;

            Color endColor2 = new Color();
            endColor2.r = 1;
            endColor2.g = 1;
            endColor2.b = 1;
            endColor2.a = 0;
            rayeffect.rectTransform.localRotation = Quaternion.identity;
            rayeffect.color = new Color(1, 1, 1, 0);

            var sequence = DOTween.Sequence();
            sequence.SetDelay(delay);
            sequence.Append(DOTween.To(() => rayeffect.color, x => rayeffect.color = x, endColor, 0.3f));
            sequence.Insert(0, rayeffect.transform.DOLocalRotate(new Vector3(0, 0, -1440), 4f, RotateMode.FastBeyond360));
            sequence.Insert(0.4f, DOTween.To(() => rayeffect.color, x => rayeffect.color = x, endColor2, 2f));
            sequence.OnComplete(onWinComplete);
            // Only a delayed call, as made by JACKPOTWIN, starts the jackpot winnings text and
            // jackpot label. playParticles passes 0 and starts the normal winnings text itself.
            sequence.OnStart(() => {
                if(delay != 0f)
                {
                    showWintextAnimation(true);
                    showJackpotText(true);
                }
            });
        }
    }

    private void onWinComplete()
    {
        rayeffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Once setNoLimitRelated has set the flag, the chip label stays hidden whatever value is
    /// passed.
    /// </summary>
    private void showScore(bool value)
    {
        if (noLimitPlayerChanges)
        {
            value = false;
        }
        playerChips.gameObject.SetActive(value);
    }

    /// <summary>
    /// Spins the seen badge once while growing it to 1.3 over 0.2s. After a 0.5s pause it shrinks
    /// back to 1 over 0.2s.
    /// </summary>
    private void seenAnimation()
    {
        Quaternion rot;
        Quaternion rot1 = Quaternion.identity;
        seen.rectTransform.localRotation = rot1;
        rot = rot1;
        var sequence = DOTween.Sequence();

        sequence.Append(seen.transform.DOLocalRotate(new Vector3(0f, 0f, 360f), .2f, RotateMode.FastBeyond360));
        sequence.Insert(0f, seen.transform.DOScale(new Vector3(1.3f, 1.3f, 1), .2f));
        sequence.Append(seen.transform.DOScale(new Vector3(1f, 1f, 1), .2f).SetDelay(0.5f));
    }

    /// <summary>
    /// The seen badge is for other seats only; chair myChairNo never shows it.
    /// </summary>
    private void showSeen(bool value)
    {
        if (chairNumber == myChairNo)
        {
            value = false;
        }
        seen.gameObject.SetActive(value);
    }

    /// <summary>
    /// Order matters: init does the layout, addProfileBG places the seat, then initLeftState hides
    /// it and sets LEFT.
    /// </summary>
    void Start()
    {
        stateText.gameObject.SetActive(false);
        init();
        addProfileBG(chairNumber);
        initLeftState();
    }

    /// <summary>
    /// Deactivating first means leaveAnimation in the LEFT case finds the object inactive and skips
    /// its fade.
    /// </summary>
    public void initLeftState()
    {
        this.gameObject.SetActive(false);
        setState(PlayerStates.LEFT);
    }
    void Update()
    {
        if (selectingVariationAnimating)
        {
            animateSelectingVariation();
        }
    }

    /// <summary>
    /// One dot is appended each time 0.125s of frame time accumulates. The text shows one dot, then
    /// two, then three. Once the count reaches 3, the string resets to the base, and the next tick
    /// shows one dot again.
    /// </summary>
    private void animateSelectingVariation()
    {
        showLog("Update : selectingVariationAnimating = " + selectingVariationAnimating + " : selectingVariationText = " + selectingVariationText + " : selectingVariationUpdateStr = " + selectingVariationUpdateStr + " : Time.deltaTime = " + Time.deltaTime);

        if (selectingVariationAnimCount >= 3)
        {
            selectingVariationAnimCount = 0;
            selectingVariationUpdateStr = selectingVariationBaseStr;
        }

        animCounter += Time.deltaTime;
        if (animCounter >= animInterval)
        {
            if (selectingVariationText != null)
            {
                if (selectingVariationUpdateStr == string.Empty)
                {
                    selectingVariationUpdateStr = selectingVariationBaseStr;
                }

                selectingVariationUpdateStr += ".";
                selectingVariationText.text = selectingVariationUpdateStr;
                selectingVariationAnimCount++;
            }
            animCounter = 0;
        }
    }

    public PlayerStates getState()
    {
        return currentState;
    }

    /// <summary>
    /// Runs only on chair myChairNo. It enters BLIND, then pops the See button from 0.5 to 1.1 over
    /// 0.3s and settles it to 1 over 0.1s.
    /// </summary>
    public void setBlindAfterDealing()
    {
        if (chairNumber == myChairNo)
        {
            setState(PlayerStates.BLIND);
            showSee(true);
            see.transform.localScale = new Vector3(.5f, .5f, 1f);
            var sequence = DOTween.Sequence();
            sequence.Append(see.transform.DOScale(new Vector3(1.1f, 1.1f, 1f), .3f).SetEase(Ease.Linear));
            sequence.Append(see.transform.DOScale(new Vector3(1f, 1f, 1f), .1f).SetEase(Ease.Linear));
        }
    }

    /// <summary>
    /// Clears what the previous state left before setState's switch runs. It clears the throw layer
    /// unless entering DEALME and the pack animation when leaving PACKED. It hides See unless
    /// entering BLIND and clears stored amounts unless entering a winner state. It stops the glow
    /// unless entering SIDESHOWWIN. Badges, rays, win text, stars, particles and the card loader
    /// are hidden on every change.
    /// </summary>
    private void preStateChange(PlayerStates oldState, PlayerStates newState)
    {
        if (newState != PlayerStates.DEALME)
        {
            clearCardThrowLayer();
        }

        if (oldState == PlayerStates.PACKED)
        {
            killPackAnimation();
        }

        if (newState != PlayerStates.BLIND)
        {
            showSee(false);
        }

        if (newState != PlayerStates.WINNERWITHOPEN && newState != PlayerStates.WINNERWITHCLOSE)
        {
            setStoreWinAmountTemp(0);
            setPotAmount(0);
        }

        if (newState != PlayerStates.SIDESHOWWIN)
        {
            cardGlowAnimation(0, false, 0);
        }

        showJackpotText(false);
        setWinType(false, 0, false);
        showRayEffect(false, 0);
        showWinningText(false);
        starAnimation.gameObject.SetActive(false);
        particleAnimation.gameObject.SetActive(false);

        showCardLoader(false);
    }

    private void postStateChange()
    {
    }

    /// <summary>
    /// Runs preStateChange with the old state and configures widgets for the new one. Only then
    /// does it store the new state, so currentState inside the switch still holds the previous
    /// state.
    /// </summary>
    public void setState(PlayerStates state)
    {
        preStateChange(currentState, state);
        switch (state)
        {
            case PlayerStates.DEALME:
                handCards.gameObject.SetActive(false);
                staticbetbg.gameObject.SetActive(false);
                showSee(false);
                showPack(false);
                showSeen(false);
                showScore(true);
                setNormalColor();
                handCards.setCardPosition();
                stateText.text = "DEALME";
                break;
            case PlayerStates.BLIND:
                // Restores full scale and alpha in case a leave fade had run.
                profilebg.transform.localScale = new Vector3(1f, 1f, 1f);
                canvasGroup.alpha = 1f;
                this.gameObject.SetActive(true);
                handCards.gameObject.SetActive(true);
                handCards.setState(HandCards.HandCardStates.CLOSED);
                showSee(true);
                showPack(false);
                showScore(true);
                showSeen(false);
                setNormalColor();
                handCards.setCardPosition();
                stateText.text = "BLIND";
                // Clearing the flag lets the next OPENCARDS on chair 2 play its highlight again.
                setIsCardsAreOpen(false);
                break;
            case PlayerStates.OPENCARDS:
                profilebg.transform.localScale = new Vector3(1f, 1f, 1f);
                canvasGroup.alpha = 1f;
                setNormalColor();
                handCards.setCardPosition();
                this.gameObject.SetActive(true);
                handCards.gameObject.SetActive(true);
                handCards.gameObject.SetActive(true);
                handCards.setState(HandCards.HandCardStates.OPEN, true, true);

                // The highlight runs once per hand, on chair 2 only, and only when coming from a
                // state other than OPENCARDS or SEEN.
                if (getIsCardsAreOpen() == false && chairNumber == 2 && currentState != PlayerStates.OPENCARDS && currentState != PlayerStates.SEEN)
                {
                    handCards.cardHighLightAnimation(.4f);
                    setIsCardsAreOpen(true);
                }

                showSee(false);
                showPack(false);
                showScore(true);
                showSeen(false);
                stateText.text = "OPENCARDS";
                break;
            case PlayerStates.PACKED:
                // Guards against packing twice. Other seats close their cards, and playBet with an
                // empty type hides both bet bubbles. packAnimation then greys the seat and shows
                // the pack badge.
                if (currentState != PlayerStates.PACKED)
                {
                    if (chairNumber != myChairNo)
                    {
                        handCards.setState(HandCards.HandCardStates.CLOSED);
                    }
                    playBet(0, string.Empty, false);

                    profilebg.transform.localScale = new Vector3(1f, 1f, 1f);
                    canvasGroup.alpha = 1f;
                    this.gameObject.SetActive(true);
                    handCards.gameObject.SetActive(true);
                    showSee(true);
                    showSee(false);
                    showPack(false);
                    showScore(true);
                    showSeen(false);
                    handCards.setCardPosition();
                    packAnimation();

                    stateText.text = "PACKED";
                }
                break;
            case PlayerStates.SEEN:
                handCards.gameObject.SetActive(true);
                stateText.text = "SEEN";
                // For the seat at GamePlayConstants.MY_SEAT_POS, only the cards and label are
                // updated. Other seats close their cards and show the spinning seen badge.
                if (GamePlayConstants.MY_SEAT_POS == chairNumber)
                {
                    break;
                }
                handCards.setState(HandCards.HandCardStates.CLOSED);
                showScore(true);
                showSee(false);
                showPack(false);
                showSeen(true);
                setNormalColor();
                handCards.setCardPosition();
                seenAnimation();
                break;
            case PlayerStates.JOINED:
                // Greys the seat as an observer and plays the pop-in if the seat was hidden. It
                // resets the dealer icon, chat and card data, and drops any hammer.
                observerColor();
                handCards.gameObject.SetActive(false);
                staticbetbg.gameObject.SetActive(false);
                showSee(false);
                showPack(false);
                showSeen(false);
                showScore(true);
                handCards.setCardPosition();
                joinAnimation();
                reset(true);
                stateText.text = "JOINED";

                if (hammer != null)
                {
                    hammer.removeHammer(true);
                    hammer = null;
                }
                break;
            case PlayerStates.LEFT:
                // Fades out and deactivates the seat when it is active. The reset and hammer
                // removal match JOINED.
                handCards.gameObject.SetActive(false);
                staticbetbg.gameObject.SetActive(false);
                showSee(false);
                showPack(false);
                showSeen(false);
                showScore(false);
                setNormalColor();
                handCards.setCardPosition();
                leaveAnimation();
                reset(true);
                stateText.text = "LEFT";
                if (hammer != null)
                {
                    hammer.removeHammer(true);
                    hammer = null;
                }
                break;
            case PlayerStates.WINNERWITHOPEN:
                handCards.killAnimations();
                handCards.gameObject.SetActive(true);
                staticbetbg.gameObject.SetActive(false);
                showSee(false);
                showPack(false);
                showSeen(false);
                showScore(true);
                setNormalColor();
                handCards.setCardPosition();
                // Closed cards flip first. The badge waits totalOpentime + 0.2s and returns 0.8,
                // so the stars start after 0.8 + totalOpentime + 0.2s; with totalOpentime 0.5,
                // that is 1.5s. Already open cards start the badge at once and the stars after
                // 0.8s. The scale tween serves as the timer.
                if (handCards.getState() == HandCards.HandCardStates.CLOSED)
                {
                    handCards.setState(HandCards.HandCardStates.OPEN, true);
                    handCards.cardHighLightAnimation(CardView.totalOpentime + 0.2f);
                    float waitTime = setWinType(true, CardView.totalOpentime + 0.2f, true);
                    starAnimation.transform.DOScale(new Vector3(1, 1, 1), waitTime + CardView.totalOpentime + 0.2f).SetEase(Ease.Linear).OnComplete(playStars);
                }
                else
                {
                    handCards.cardHighLightAnimation(0);
                    float waitTime = setWinType(true, 0, true);
                    starAnimation.transform.DOScale(new Vector3(1, 1, 1), waitTime).SetEase(Ease.Linear).OnComplete(playStars);
                }

                stateText.text = "WINNERWITHOPEN";
                break;
            case PlayerStates.JACKPOTWIN:
                setNormalColor();
                this.gameObject.SetActive(true);
                stateText.text = "JACKPOTWIN";
                handCards.setCardPosition();
                showPack(false);
                showSeen(false);
                showSee(false);
                showPack(false);
                // With cards closed or open, the ray effect waits totalOpentime + 0.2s plus the
                // highlight time. That non-zero delay makes showRayEffect start the jackpot
                // winnings text.
                if (handCards.getState() == HandCards.HandCardStates.CLOSED)
                {
                    float waitTime = handCards.cardHighLightAnimation(0);
                    setWinType(false, 0, false);
                    showRayEffect(true, CardView.totalOpentime + 0.2f + waitTime);
                }
                else
                {
                    float waitTime = handCards.cardHighLightAnimation(0);
                    setWinType(false, 0, false);
                    showRayEffect(true, CardView.totalOpentime + 0.2f + waitTime);
                }
                break;
            case PlayerStates.WINNERWITHCLOSE:
                setNormalColor();
                this.gameObject.SetActive(true);
                handCards.gameObject.SetActive(true);
                stateText.text = "WINNERWITHCLOSE";
                showPack(false);
                showSeen(false);
                showSee(false);
                // A zero-length scale tween calls playStars on completion, so the stars follow
                // without waiting on a card flip. The cards stay closed.
                starAnimation.transform.DOScale(new Vector3(1, 1, 1), 0).SetEase(Ease.Linear).OnComplete(playStars);
                handCards.setCardPosition();
                handCards.setState(HandCards.HandCardStates.CLOSED);
                showPack(false);
                break;
            case PlayerStates.LOSERWITHOPEN:
                // Stops running card tweens before flipping the loser's cards open.
                handCards.killAnimations();
                handCards.gameObject.SetActive(true);
                setNormalColor();
                showSee(false);
                showPack(false);
                showSeen(false);
                this.gameObject.SetActive(true);
                stateText.text = "LOSERWITHOPEN";
                handCards.setCardPosition();
                handCards.setState(HandCards.HandCardStates.OPEN, true);
                break;
            case PlayerStates.SIDESHOWWIN:
                setNormalColor();
                this.gameObject.SetActive(true);
                handCards.gameObject.SetActive(true);
                showSee(false);
                stateText.text = "SIDESHOWWIN";
                if (AudioPlayer.instance != null)
                {
                    AudioPlayer.instance.playSound(AudioPlayer.instance.CARDS_REVEALING, 0);
                }
                // The seat at MY_SEAT_POS opens without the flip flag, highlights after 0.3s and
                // glows for four yoyo loops from waitTime + 0.3s. Other seats flip, show the badge
                // after totalOpentime and glow. They close again after totalOpentime + 3s through
                // closeOpenCards.
                if (GamePlayConstants.MY_SEAT_POS == chairNumber)
                {
                    handCards.setCardPosition();
                    handCards.setState(HandCards.HandCardStates.OPEN, false);

                    float waitTime = handCards.cardHighLightAnimation(.3f);
                    float wfwaitTime = setWinType(true, waitTime, false);

                    showPack(false);
                    cardGlowAnimation(waitTime+0.3f, true, 4);
                }
                else
                {
                    handCards.setState(HandCards.HandCardStates.OPEN, true);
                    showSeen(false);
                    handCards.cardHighLightAnimation(CardView.totalOpentime);
                    setWinType(true, CardView.totalOpentime, false);

                    cardGlowAnimation(CardView.totalOpentime, true, 4);
                    closeOpenCards(CardView.totalOpentime + 3f);
                }
                break;
            case PlayerStates.SIDESHOWLOSE:
                setNormalColor();
                this.gameObject.SetActive(true);
                handCards.gameObject.SetActive(true);
                showSee(false);
                stateText.text = "SIDESHOWLOSE";
                // Same split as SIDESHOWWIN without the badge or glow. Other seats close after
                // totalOpentime + 2s.
                if (GamePlayConstants.MY_SEAT_POS == chairNumber)
                {
                    handCards.setCardPosition();
                    handCards.setState(HandCards.HandCardStates.OPEN, false);
                    showPack(false);
                }
                else
                {
                    handCards.setCardPosition();
                    handCards.setState(HandCards.HandCardStates.OPEN, true);
                    showSeen(false);
                    closeOpenCards(CardView.totalOpentime + 2f);
                    showPack(false);
                }
                break;
        }

        currentState = state;
        postStateChange();
    }

    public void killPlayerViewCardAnimations()
    {
        if (handCards != null)
        {
            handCards.killAnimations();
        }
    }

    /// <summary>
    /// Fills the hand with a fixed three-card list chosen by chairNumber. Chairs 0 and 4 get the
    /// same list, and any other number passes an empty list.
    /// </summary>
    public void setCardDummyData()
    {
        var list = new List<string>();
        if (chairNumber == 0)
        {
            list.Add("1c");
            list.Add("2c");
            list.Add("3s");
        }
        else if (chairNumber == 1)
        {
            list.Add("4c");
            list.Add("5c");
            list.Add("6s");
        }
        else if (chairNumber == 2)
        {
            list.Add("7c");
            list.Add("8c");
            list.Add("9s");
        }
        else if (chairNumber == 3)
        {
            list.Add("10c");
            list.Add("11c");
            list.Add("12s");
        }
        else if (chairNumber == 4)
        {
            list.Add("1c");
            list.Add("2c");
            list.Add("3s");
        }

        handCards.setOpenCardsData(list, null, null);
    }

    /// <summary>
    /// Two dummyGameObject moves act as timers. After delay, the first hides the badge and closes
    /// the cards. After another 0.4s, the second shows the seen badge unless the seat has packed in
    /// the meantime.
    /// </summary>
    private void closeOpenCards(float delay)
    {
        dummyGameObject.transform.DOMoveX(10, delay).OnComplete(() =>
        {
            setWinType(false, 0, false);
            handCards.setState(HandCards.HandCardStates.CLOSED, true);
            var closeAnimTime = 0.4f;
            dummyGameObject.transform.DOMoveX(10, closeAnimTime).OnComplete(() =>
                {
                    if (getState() != PlayerStates.PACKED)
                    {
                        showSeen(true);
                    }
                });
        });
    }

    /// <summary>
    /// Second link of the win chain. It plays the own-win or opponent-win sound, triggers the star
    /// animator, and starts playParticles 0.5s later.
    /// </summary>
    private void playStars()
    {
        if (chairNumber != myChairNo)
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.OPPONENT_WIN, 0);
        }
        else
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.GAME_WIN, 0);
        }
        starAnimation.gameObject.SetActive(true);
        starAnimation.SetTrigger("Mine");
        starAnimation.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.Linear).OnComplete(playParticles);
    }

    /// <summary>
    /// Shows particles at full alpha and starts the undelayed ray effect. After 1s it starts the
    /// normal winnings text.
    /// </summary>
    private void playParticles()
    {
        if (particleAnimation != null)
        {
            particleAnimation.gameObject.SetActive(true);
            var bubbleCanvasGroup = getBubbleParticlesCg();
            bubbleCanvasGroup.alpha = 1f;
            particleAnimation.SetTrigger("startAnim");
        }
        showRayEffect(true, 0);
        starAnimation.transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            showWintextAnimation(false);
        });
    }

    /// <summary>
    /// Returns null when there is no particle animator or it carries no CanvasGroup.
    /// </summary>
    private CanvasGroup getBubbleParticlesCg()
    {
        CanvasGroup bubbleCanvasGroup = null;
        if (particleAnimation != null)
        {
            if (particleAnimation.gameObject != null)
            {
                bubbleCanvasGroup = particleAnimation.gameObject.GetComponent<CanvasGroup>();
            }
        }
        return bubbleCanvasGroup;
    }


    /// <summary>
    /// Fades the particle group to 0 over 0.5s. stopParticles then puts alpha back to 1 and
    /// deactivates the group, so the next win starts visible.
    /// </summary>
    private void fadeOutParticles()
    {
        CanvasGroup particleAnimationCgo = getBubbleParticlesCg();


        DOTween.To(() => particleAnimationCgo.alpha, x => particleAnimationCgo.alpha = x, 0f, 0.5f).OnComplete(() => {
            stopParticles();
        }).SetEase(Ease.Linear);
    }

    private void stopParticles()
    {
        if (particleAnimation != null)
        {
            particleAnimation.SetTrigger("stopAnim");
            var bubbleCanvasGroup = getBubbleParticlesCg();
            bubbleCanvasGroup.alpha = 1f;
            particleAnimation.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Greys every listed widget, runs the hand's own pack animation and shows the pack badge at
    /// the position for the current card state.
    /// </summary>
    public void packAnimation()
    {
        for (var i = 0; i < itemsTobeDimmedImages.Count; i++)
        {
            itemsTobeDimmedImages[i].color = Color.gray;
        }
        for (var i = 0; i < itemsTobeDimmedText.Count; i++)
        {
            itemsTobeDimmedText[i].color = Color.gray;
        }
        handCards.packAnimation();
        showPack(true);
    }

    /// <summary>
    /// Called by preStateChange whenever the seat leaves PACKED.
    /// </summary>
    public void killPackAnimation()
    {
        handCards.killPackAnimation();
    }

    public void observerColor()
    {
        for (var i = 0; i < itemsTobeDimmedImages.Count; i++)
        {
            itemsTobeDimmedImages[i].color = Color.gray;
        }

        for (var i = 0; i < itemsTobeDimmedText.Count; i++)
        {
            itemsTobeDimmedText[i].color = Color.gray;
        }
    }

    /// <summary>
    /// Chip text, entry 0, becomes yellow (1, 0.909, 0.243), and every other listed widget becomes
    /// white. The hand cards then restore their own colour.
    /// </summary>
    public void setNormalColor()
    {
        for (var i = 0; i < itemsTobeDimmedImages.Count; i++)
        {
            itemsTobeDimmedImages[i].color = Color.white;
        }

        for (var i = 0; i < itemsTobeDimmedText.Count; i++)
        {
            if (i == 0)
            {
                itemsTobeDimmedText[i].color = new Color(1.0f, 0.909f, 0.243f);
            }
            else
            {
                itemsTobeDimmedText[i].color = Color.white;
            }
        }

        handCards.setNormalColor();
    }

    /// <summary>
    /// Shrinks the profile to half size and fades the group to 0 over 0.5s, then deactivates the
    /// object. An inactive seat is left as it is.
    /// </summary>
    private void leaveAnimation()
    {
        if (this.gameObject.activeSelf)
        {
            var sequence = DOTween.Sequence();
            sequence.Append(profilebg.transform.DOScale(new Vector3(0.5f, 0.5f, 1f), .5f).SetEase(Ease.Linear));

            sequence.Insert(0f, DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 0f, .5f).OnComplete(() =>
            {
                this.gameObject.SetActive(false);
            })
            .SetEase(Ease.Linear));
        }
    }

    /// <summary>
    /// Destroys every child under this chair's entry in the dealer's throw layers. It returns when
    /// the views, the dealer or the layer array is missing. The array must still have an entry at
    /// chairNumber.
    /// </summary>
    private void clearCardThrowLayer()
    {
        if (teenpattiPlayerViews == null || teenpattiPlayerViews.cardDealing == null || teenpattiPlayerViews.cardDealing.layers == null)
        {
            return;
        }
        foreach (Transform child in teenpattiPlayerViews.cardDealing.layers[chairNumber].transform)
        {
            GameObject.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Runs only for a hidden seat. It activates the seat at alpha 0 with profile scale 0, then
    /// grows and fades both to 1 over 0.3s. It then shows the score and pops scorebg in over 0.2s;
    /// scorebg needs a CanvasGroup.
    /// </summary>
    public void joinAnimation()
    {
        if (this.gameObject.activeSelf)
        {
            return;
        }
        showScore(false);
        this.gameObject.SetActive(true);
        canvasGroup.alpha = 0;

        profilebg.transform.localScale = new Vector3(0f, 0f, 1f);
        var sequence = DOTween.Sequence();

        sequence.Append(profilebg.transform.DOScale(new Vector3(1f, 1f, 1f), .3f).SetEase(Ease.Linear));
        sequence.Insert(0f, DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 1f, .3f).OnComplete(() =>
        {
            showScore(true);
            var scorebgCanvasGroup = scorebg.GetComponent<CanvasGroup>();
            scorebg.transform.localScale = new Vector3(0f, 0f, 1f);
            scorebgCanvasGroup.alpha = 0;
            var sequence2 = DOTween.Sequence();
            sequence2.Append(scorebg.transform.DOScale(new Vector3(1f, 1f, 1f), .2f).SetEase(Ease.Linear));
            sequence2.Insert(0f, DOTween.To(() => scorebgCanvasGroup.alpha, x => scorebgCanvasGroup.alpha = x, 1f, .2f)).SetEase(Ease.Linear);
        })
        .SetEase(Ease.Linear));
    }

    public long getStoreWinAmountTemp()
    {
        return storeWinAmountTemp;
    }

    /// <summary>
    /// The value survives a change into either winner state only; entering any other state zeroes
    /// it.
    /// </summary>
    public void setStoreWinAmountTemp(long storeWinAmountTemp)
    {
        this.storeWinAmountTemp = storeWinAmountTemp;
    }

    public void setStoreRefundTemp(long refundTemp)
    {
        this.refundTemp = refundTemp;
    }

    public long getStoreRefundTemp()
    {
        return refundTemp;
    }

    public void setChip(long chips)
    {
        playerChips.setTick(chips, true, false);
    }

    /// <summary>
    /// An empty bettype hides both bubbles and stops. With animate set, a copy of the amount flies
    /// to the table pot in 1s, and betComplete then updates the pot. Any type other than "boot"
    /// also updates the static bubble, fading it in when animate is set.
    /// </summary>
    public void playBet(long betAmount, string bettype, bool animate)
    {
        if (bettype.Length == 0)
        {
            staticbetbg.gameObject.SetActive(false);
            dynamicbetbg.gameObject.SetActive(false);
            return;
        }

        if (animate)
        {
            // Format of the flying label: 25000 has five digits, so it is normalised. 1500 has
            // four and is localised. 500 stays as is.
            string amt = "" + betAmount;
            if (amt.Length > 4)
            {
                amt = ConversionUtility.getNormalizedNumber(betAmount, 2, 4);
            }
            else if (amt.Length > 3)
            {
                amt = ConversionUtility.getLocalizedNumber(betAmount);
            }
            else
            {
                amt = ("" + betAmount);
            }

            dynamicbetamount.text = amt;
            dynamicbetbg.gameObject.SetActive(true);
            dynamicbetbg.rectTransform.localPosition = new Vector3(-10f, -97f, 1f);

            // The target is the pot's world position converted with InverseTransformPoint and
            // shifted by (-10, -97), the same offset as the start position.
            var localPos = dynamicbetbg.transform.InverseTransformPoint(teenpattiPlayerViews.tablepot.transform.position);

            localPos.x -= 10;
            localPos.y -= 97;

            var dynamicbetbgCanvasGroup = dynamicbetbg.GetComponent<CanvasGroup>();
            dynamicbetbgCanvasGroup.alpha = 1;
            var sequence = DOTween.Sequence();
            sequence.Append(dynamicbetbg.transform.DOLocalMove(localPos, 1f));
            sequence.OnComplete(() =>
            {
                dynamicbetbg.gameObject.SetActive(false);
                betComplete();
            });
        }

        if (!bettype.Equals("boot"))
        {
            staticbettext.text = bettype;
            // The static bubble uses a shorter rule: anything over three digits, such as 1500, is
            // normalised, while 500 is shown as is.
            string amt = "" + betAmount;
            if (amt.Length > 3)
            {
                amt = ConversionUtility.getNormalizedNumber(betAmount, 2, 4);
            }
            else
            {
                amt = ("" + betAmount);
            }
            setBetAmount(amt);
            // The fade-in plays only when the bubble was hidden; an already visible bubble just
            // updates its text.
            if (!staticbetbg.gameObject.activeSelf && animate)
            {
                staticbetbg.gameObject.SetActive(true);
                var sequence = DOTween.Sequence();

                var staticbetbgCanvasGroup = staticbetbg.GetComponent<CanvasGroup>();
                staticbetbgCanvasGroup.alpha = 0;


                staticbetbg.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                sequence.Append(staticbetbg.transform.DOScale(new Vector3(1f, 1f, 1f), .5f).SetEase(Ease.Linear));
                sequence.Insert(0f, DOTween.To(() => staticbetbgCanvasGroup.alpha, x => staticbetbgCanvasGroup.alpha = x, 1f, .5f)).SetEase(Ease.Linear);
            }
            else if (!staticbetbg.gameObject.activeSelf && !animate)
            {
                staticbetbg.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Texts longer than six characters switch to left alignment at x 60 so they extend rightwards.
    /// Shorter ones are centred at x 10.
    /// </summary>
    private void setBetAmount(string value)
    {
        showLog("setBetAmount : value = " + value);
        var pos = staticbetamount.transform.localPosition;
        int limit = value.Length;
        if (limit > 6)
        {
            staticbetamount.alignment = TextAnchor.MiddleLeft;
            pos.x = 60;
        }
        else
        {
            staticbetamount.alignment = TextAnchor.MiddleCenter;
            pos.x = 10f;
        }

        staticbetamount.transform.localPosition = pos;
        staticbetamount.text = value;
    }

    /// <summary>
    /// Runs when the flying bet lands, passing the pot's own current amount back to addBetToPot
    /// with the animate flag.
    /// </summary>
    public void betComplete()
    {
        teenpattiPlayerViews.tablepot.addBetToPot(teenpattiPlayerViews.tablepot.getPotAmount(), true);
    }

    /// <summary>
    /// Builds a ShowCardsRequest from the receiverID of the stored TableInfo message and the
    /// logged-in player's ID from UserData, not this seat's playerID. A TableInfo message must
    /// already be stored.
    /// </summary>
    private void sendShowCardRequest()
    {
        var tableInfoResponse = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
        long receiverID = tableInfoResponse.receiverID;
        long playerID = CommonLibrary.UserData.Instance.playerID;
        var request = new TeenpattiMessage.ShowCardsRequest();
        request.playerID = playerID;
        request.receiverID = receiverID;
        MessageHandler.Instance.sendMessage(request);
    }

    /// <summary>
    /// Shows the hand-rank badge for winTypeIndex and returns how long its animation runs.
    /// Animated, it takes 0.8s after delay: 0.4s growing to 1.2 with a fade-in, then 0.4s back to
    /// 1. Otherwise it returns 0. An empty label forces the badge hidden.
    /// </summary>
    private float setWinType(bool show, float delay, bool animate)
    {
        string selectedText = WINTEXTS[winTypeIndex];
        if (selectedText == null || selectedText.Length == 0)
        {
            show = false;
        }
        wintypebg.gameObject.SetActive(show);
        if (show)
        {
            wintypetext.text = WINTEXTS[winTypeIndex];
            if (animate)
            {
                var wintypebgCanvasGroup = wintypebg.GetComponent<CanvasGroup>();
                wintypebgCanvasGroup.alpha = 0;
                wintypebg.transform.localScale = new Vector3(0f, 0f, 1f);
                var sequence = DOTween.Sequence();
                sequence.SetDelay(delay);
                sequence.Append(wintypebg.transform.DOScale(new Vector3(1.2f, 1.2f, 1), .4f).SetEase(Ease.Linear));
                sequence.Insert(0f, DOTween.To(() => wintypebgCanvasGroup.alpha, x => wintypebgCanvasGroup.alpha = x, 1f, .4f));
                sequence.Append(wintypebg.transform.DOScale(new Vector3(1, 1, 1), .4f).SetEase(Ease.Linear));

                return 0.8f;
            }
            else
            {
                var wintypebgCanvasGroup = wintypebg.GetComponent<CanvasGroup>();
                wintypebgCanvasGroup.alpha = 1;
                wintypebg.transform.localScale = new Vector3(1f, 1f, 1f);
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Final link of the win chain. It hides the table pot, picks the jackpot value or the pot
    /// amount and formats it. The text flies from the pot, or the jackpot total, to just below the
    /// seat over 1.5s. At 2s it slides down and fades over 0.5s, crediting chips through
    /// setWinChips and then fading the particles.
    /// </summary>
    private void showWintextAnimation(bool isJackpot)
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_COLLECTION, 0);
        teenpattiPlayerViews.tablepot.gameObject.SetActive(false);
        string amountToShow = string.Empty;
        long amt = 0;

        if (isJackpot)
        {
            amt = getJackPotValue();
            amountToShow = "" + amt;
        }
        else
        {
            // A stored PotWinners message takes precedence over the locally set pot amount and
            // also overwrites it.
            var potWinners = GameData.Instance.getSocketMessage<TeenpattiMessage.PotWinners>();
            if (potWinners != null)
            {
                setPotAmount(potWinners.potAmount);
                amt = potWinners.potAmount;
            }
            else
            {
                amt = getPotAmount();
            }
            amountToShow = ("" + amt);
        }

        showLog("KKK showWintextAnimation : amt 1 = " + amountToShow);
        // Amounts above 99,999, such as 250000, are normalised; smaller ones, such as 5000, are
        // localised.
        amountToShow = amt > 99999 ? ConversionUtility.getNormalizedNumber(amt, 2, 4) : ConversionUtility.getLocalizedNumber(amt, true);
        showLog("KKK showWintextAnimation : amt 2 = " + amountToShow);
        if (isJackpot)
        {
            winningtext.text = amountToShow;
        }
        else
        {
            winningtext.text = amountToShow;
            // On a normal win, a jackpot split other than -1 also starts the jackpot script's own
            // win text.
            if (teenpattiPlayerViews.jackpotscript.getJackPotSplit() != -1)
            {
                teenpattiPlayerViews.jackpotscript.showWintextAnimation();
            }
        }
        showWinningText(true);

        // The rest point is y -53 (y -60 on chair 2), and the exit point is y -87, both in the
        // group's parent space.
        Vector3 go_ut = new Vector3(0f, -53f, 0f);
        if (chairNumber == 2)
            go_ut = new Vector3(0, -60, 0);

        Vector3 go_in = new Vector3(0f, -87f, 0f);

        winningtextGroup.transform.localPosition = new Vector3(0f, 0f, 0f);
        Vector3 localPos = winningtextGroup.transform.InverseTransformPoint(teenpattiPlayerViews.tablepot.transform.position);
        if (isJackpot)
        {
            localPos = winningtextGroup.transform.InverseTransformPoint(teenpattiPlayerViews.jackpotscript.jackpotTotalPosition());
        }
        winningtextGroup.transform.localPosition = localPos;
        var winningtextCanvasGroup = winningtextGroup.GetComponent<CanvasGroup>();
        winningtextCanvasGroup.alpha = 1;
        var sequence = DOTween.Sequence();
        sequence.Append(winningtextGroup.transform.DOLocalMove(go_ut, 1.5f, true));
        sequence.Insert(2f, winningtextGroup.transform.DOLocalMove(go_in, 0.5f).OnStart(setWinChips));
        sequence.Insert(2f, DOTween.To(() => winningtextCanvasGroup.alpha, x => winningtextCanvasGroup.alpha = x, 0f, .5f).OnComplete(() =>
        {
            fadeOutParticles();
        }).SetEase(Ease.Linear));
    }

    public void setWinChips()
    {
        // Zero means no stored win, so the chip label is left alone.
        if (getStoreWinAmountTemp() != 0)
        {
            setChip(getStoreWinAmountTemp());
        }
    }

    private void showWinningText(bool value)
    {
        winningtextGroup.gameObject.SetActive(value);
    }

    public void setOpenCardsData(List<string> openCardsData, List<string> jokerCards, List<string> jokersInHandCards)
    {
        showLog("setOpenCardsData : openCardsData = " + ConversionUtility.stringListToString(openCardsData) +
        " : jokerCards = " + ConversionUtility.stringListToString(jokerCards) + " : jokersInHandCards = " + ConversionUtility.stringListToString(jokersInHandCards));
        handCards.setOpenCardsData(openCardsData, jokerCards, jokersInHandCards);
    }

    public void setPlayerName(string playerName)
    {
        playername.text = (playerName);
    }

    public int getWinTypeIndex()
    {
        return winTypeIndex;
    }

    public void setWinTypeIndex(int winTypeIndex)
    {
        this.winTypeIndex = winTypeIndex;
    }

    public long getPotAmount()
    {
        return potamount;
    }

    public void setPotAmount(long potamount)
    {
        showLog("KKK setPotAmount : potamount = " + potamount);
        this.potamount = potamount;
    }

    /// <summary>
    /// Fades the glow from clear to opaque in 0.2s steps, yoyoing count times after delay, then
    /// hides it. With count 4 it goes in, out, in, out over 0.8s and ends transparent.
    /// </summary>
    public void cardGlowAnimation(float delay, bool value, int count)
    {
        if (value)
        {
            Color endColor = new Color();
            endColor.r = 1;
            endColor.g = 1;
            endColor.b = 1;
            endColor.a = 1;

            Color endColor2 = new Color();
            endColor2.r = 1;
            endColor2.g = 1;
            endColor2.b = 1;
            endColor2.a = 0;

            handcardGlow.gameObject.SetActive(true);
            handcardGlow.color = endColor2;

            DOTween.To(() => handcardGlow.color, x => handcardGlow.color = x, endColor, 0.2f)
            .SetDelay(delay)
            .SetLoops(count, LoopType.Yoyo)
            .OnComplete(() =>
            {
                handcardGlow.gameObject.SetActive(false);
            });
        }
        else
        {
            handcardGlow.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each call restarts the timer: the old animation is killed, and a new one starts only when
    /// isTurn is set. The last argument is true when this chair is GamePlayConstants.MY_SEAT_POS.
    /// </summary>
    public void setTurn(bool isTurn, float configTurnTime)
    {
        this.isTurn = isTurn;
        this.configTurnTime = configTurnTime;
        if (turnTimer != null)
        {
            turnTimer.killAnim();
            if (isTurn)
            {
                var secondPlayer = GamePlayConstants.MY_SEAT_POS == chairNumber;
                turnTimer.animateTurn(configTurnTime, 0, secondPlayer);
            }
        }
    }

    /// <summary>
    /// Restarts the turn with the time left: the configured time minus time done minus the pause.
    /// pausetime/1000 is integer division, so 2500 ms counts as 2; with 15 configured and 4 done,
    /// that gives 9. setTurn stores the result as the new configured time.
    /// </summary>
    public void fixTurn(long pausetime)
    {
        showLog("MINMAXTURN : fixTurn : isTurn = " + isTurn + " : configTurnTime = " + configTurnTime + " : turnTimer.getTimeDone() = " + turnTimer.getTimeDone() + " : pausetime/1000 = " + (pausetime / 1000));
        setTurn(isTurn, configTurnTime - (turnTimer.getTimeDone() + (pausetime / 1000)));
    }

    /// <summary>
    /// Empty or whitespace messages hide the bubble at once. Otherwise any running timer is killed,
    /// and a 5s move to the bubble's current x acts as the hide timer, so each new message gets the
    /// full five seconds.
    /// </summary>
    public void showChatText(string message)
    {
        if (message == null || message.Trim().Length == 0)
        {
            chatgrp.gameObject.SetActive(false);
        }
        else
        {
            if (this.chatTween != null)
            {
                chatTween.Kill();
            }
            chatgrp.gameObject.SetActive(true);
            chatText.text = message;
            chatTween = chatgrp.transform.DOLocalMoveX(chatgrp.transform.localPosition.x, 5f).OnComplete(() =>
            {
                chatgrp.gameObject.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Showing starts the Update-driven dots only when the overlay exists. Hiding stops them in
    /// every case.
    /// </summary>
    public void showSelectingVariationAnim(bool toShow)
    {
        if (selectingVariationAnim != null)
        {
            selectingVariationAnim.SetActive(toShow);
            if (toShow)
            {
                selectingVariationAnimating = true;
            }
        }
        if (!toShow)
        {
            selectingVariationAnimating = false;
        }
    }

    public void resetCardsData()
    {
        handCards.resetCardsData();
    }

    /// <summary>
    /// An animated entry takes the icon from scale 5 and alpha 0 to full over 0.4s, then bounces to
    /// 1.5 and back over 0.2s. Without animation it appears at once. Hiding skips both.
    /// </summary>
    public void showDealerIcon(bool value, bool animate)
    {
        dealerIcon.gameObject.SetActive(value);

        if (value)
        {
            if (animate)
            {
                dealerIcon.transform.localScale = new Vector3(5, 5);
                GamePlayUtils.Instance.setAlpha(dealerIcon, 0);
                var sequence = DOTween.Sequence();

                sequence.Append(dealerIcon.transform.DOScale(Vector3.one, 0.4f));
                sequence.Join(DOTween.ToAlpha(() => dealerIcon.color, x => dealerIcon.color = x, 1, 0.4f));
                sequence.Append(dealerIcon.transform.DOScale(new Vector3(1.5f, 1.5f), 0.1f));
                sequence.Append(dealerIcon.transform.DOScale(Vector3.one, 0.1f));
            }
            else
            {
                dealerIcon.transform.localScale = Vector3.one;
                GamePlayUtils.Instance.setAlpha(dealerIcon, 1);
            }
        }
    }

    /// <summary>
    /// Used by JOINED and LEFT to drop per-hand leftovers: the dealer icon when asked, the
    /// cards-open flag, the variation dots, the chat bubble and the card data.
    /// </summary>
    private void reset(bool cleanDealerAlso)
    {
        if (cleanDealerAlso)
        {
            showDealerIcon(false, false);
        }

        if (handCards != null)
        {
            handCards.setIsCardsAreOpen(false);
        }
        selectingVariationAnimating = false;
        chatgrp.gameObject.SetActive(false);
        resetCardsData();
    }

    public void setPlayerImage(bool show, Sprite sprite)
    {
        playerprofile.gameObject.SetActive(show);
        if (show)
        {
            playerprofile.sprite = sprite;
        }
    }

    public long getJackPotValue()
    {
        return jackPotValue;
    }

    public void setJackPotValue(long jackPotValue)
    {
        this.jackPotValue = jackPotValue;
    }

    /// <summary>
    /// Punches the hand cards to 1.5, back to 1.1, then to 1 over 0.8s in total while shaking them
    /// for 1s. It flashes the star effect at half scale for 0.1s before hiding it.
    /// </summary>
    public void showHammerHitAnimation(float delay)
    {
        Color startColor = new Color();
        startColor.r = 1;
        startColor.g = 1;
        startColor.b = 1;
        startColor.a = 0f;

        Color endColor = new Color();
        startColor.r = 1;
        startColor.g = 1;
        startColor.b = 1;
        startColor.a = 1;

        float loopScale = 1.5f;
        float loopScaleMin = loopScale - 0.4f;

        handCardStarEffect.gameObject.SetActive(true);
        handCardStarEffect.transform.localScale = new Vector3(0.5f, 0.5f);
        var sequence = DOTween.Sequence();
        sequence.Append(handCards.transform.DOScale(new Vector3(loopScale, loopScale), 0.05f));
        sequence.Append(handCards.transform.DOScale(new Vector3(loopScaleMin, loopScaleMin), 0.05f));
        sequence.Append(handCards.transform.DOScale(new Vector3(1, 1), 0.7f));
        sequence.Insert(0, handCards.transform.DOShakePosition(1f, new Vector3(10f, 10f, 0), 20, 0f, false, true));
        sequence.Insert(0, handCardStarEffect.transform.DOScale(new Vector3(0.5f, 0.5f), 0.1f).OnComplete(() =>
        {
            handCardStarEffect.gameObject.SetActive(false);
        }));
        if (AudioPlayer.instance != null)
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.HAMMER_HIT_SOUND, 0);
        }
    }

    /// <summary>
    /// Prefixes each message with a 12-hour clock time to the millisecond and the class name.
    /// </summary>
    private void showLog(string msg)
    {
        ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }

    /// <summary>
    /// Applies to other seats only. It hides the chip label for good, since showScore then always
    /// hides it and nothing in this class clears the flag.
    /// </summary>
    public void setNoLimitRelated()
    {
        if (chairNumber != myChairNo)
        {
            noLimitPlayerChanges = true;
            showScore(false);
        }
    }

    /// <summary>
    /// True only when a hammer is set and its image is active.
    /// </summary>
    public bool hasHammer()
    {
        if (hammer != null && hammer.hammerImage.gameObject.activeSelf)
        {
            return true;
        }
        return false;
    }

    bool noLimitPlayerChanges;
    /// <summary>
    /// Set by setHammer; JOINED and LEFT remove the hammer and drop the reference.
    /// </summary>
    Hammer hammer;

    public void setHammer(Hammer hammer)
    {
        this.hammer = hammer;
    }

    /// <summary>
    /// Set by OPENCARDS on chair 2 after the highlight, and cleared by BLIND.
    /// </summary>
    bool isCardsAreOpen = false;
    private void setIsCardsAreOpen(bool isCardsOpen)
    {
        this.isCardsAreOpen = isCardsOpen;
    }

    private bool getIsCardsAreOpen()
    {
        return isCardsAreOpen;
    }

    Tween rotateTween;
    /// <summary>
    /// Spins the loader one full turn every 0.9s, looping until the loader is hidden, which kills
    /// the stored tween.
    /// </summary>
    private void showCardLoader(bool value)
    {
        if (value)
        {
            roundloader.gameObject.SetActive(true);
            roundloader.transform.localRotation = Quaternion.identity;
            rotateTween = roundloader.transform.DOLocalRotate(new Vector3(0, 0, -360), 0.9f, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Restart);
        }
        else
        {
            roundloader.gameObject.SetActive(false);
            if (rotateTween != null)
            {
                rotateTween.Kill();
            }
        }
    }
}
