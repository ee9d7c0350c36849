/*
 * Animates the trump card in a card game. ViewTrumpCard spins a card from a start position to the
 * trump holder; SeventhCardToTrump moves a chosen seventh card there instead. For the owner, the
 * card flips closed before the trump heading grows. RevealTrumpForAll later shows either a trump
 * symbol or the seventh card face up. In the seventh-card case, ReturnSeventhCard then fills the
 * display card and moves the card (owner) or this panel (others) back to its origin.
 * IsIamTrumpOwner is shared by all steps and chooses the owner or observer branch; it is cleared
 * when the return ends and on ResetTrumpCards.
 */
using UnityEngine;
using DG.Tweening;
using CommonLibrary;

public class TrumpCardHandler : MonoBehaviour
{
    public static TrumpCardHandler Instance;

    public RectTransform thisRect;
    // Public Variables
    public RectTransform TrumpHolderPos;
    /// <summary>
    /// Start, ResetTrumpCards and RevealTrumpForAll hide indices 0 to 4, so this array needs at
    /// least five entries. CardNo indexes it directly.
    /// </summary>
    public GameObject[] TrumpCardSymbols;
    bool IsThisTrumpOwner = false;
    bool isTrumpFiguring = false;
    bool IsIamTrumpOwner = false;
    public RectTransform TrumpHeading, TrumpHeading_7;
    public UnityEngine.UI.Image TrumpHeadingBG, TrumpHeadingBG_7;
    public Sprite TeamA_BG, TeamB_BG;

    public RectTransform TrumpCardFront, TrumpCardBack;
    public GameObject ShowTrumpButton;

    public RectTransform SeventhCard;
    public Transform SeventhcardParent;
    public Transform seventhCardOriginpos;
    public RummySingleCard SeventhDisplayCardAfterFlip;

    /// <summary>
    /// Start position saved by ViewTrumpCard and used as the target of the observer's return move;
    /// ResetTrumpCards sets it to zero.
    /// </summary>
    public Vector2 temporiginpos;

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        print("Current platform:  " + Application.platform);
        // Only in the Windows editor does the game keep running without focus.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Application.runInBackground = true;
        }
        for (int i = 0; i < 5; i++)
        {
            TrumpCardSymbols[i].SetActive(false);
        }
    }

    public void ResetTrumpCards()
    {
        for (int i = 0; i < 5; i++)
        {
            TrumpCardSymbols[i].SetActive(false);
        }
        thisRect.gameObject.SetActive(false);
        ShowTrumpActDeact(false);
        TrumpCardFront.gameObject.SetActive(false);
        TrumpCardBack.gameObject.SetActive(true);
        SeventhDisplayCardAfterFlip.gameObject.SetActive(false);

        // An X scale of 0 collapses the heading; OnFlipfinish grows X back to 1 over 1.5 seconds.
        TrumpHeading.transform.localScale = new Vector3(0, 0.73f, 0.73f);
        // After a reset, owner paths that use SeventhCard need SeventhCardToTrump to assign it
        // again first.
        SeventhCard = null;
        temporiginpos = Vector2.zero;
        IsIamTrumpOwner = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Debug key, skipped on the production server. The card string is not empty, so the
        // seventh-card branch runs and CardNo 7 is never used as a symbol index.
        if (!GameData.Instance.isProductionServer && Input.GetKeyDown(KeyCode.O))
        {
            IsIamTrumpOwner = true;
            RevealTrumpForAll(7, "7s");
        }
    }

    public void SeventhCardToTrump(RectTransform seventhcard)
    {
        IsIamTrumpOwner = true;
        SeventhCard = seventhcard;
        SeventhCard.DOMove(TrumpHolderPos.position, 1.2f).SetEase(Ease.OutSine).OnComplete(OnHolderPosReach_7);
    }

    /// <summary>
    /// The card is moved under SeventhcardParent before the hand layout is re-enabled. The owner
    /// sees it flip closed; observers go straight to the heading.
    /// </summary>
    void OnHolderPosReach_7()
    {
        print("now flip (close) the card");
        SeventhCard.transform.parent = SeventhcardParent;
        TwentyNineCardsMovement.Instance.hlg.enabled = true;
        if (IsIamTrumpOwner)
            SeventhCard.GetComponent<RummySingleCard>().flipCard(false, 0.25f, 0, true, null, () => { OnFlipfinish_7(); }, true, RummySingleCard.CardCategory.HANDCARD);
        else
            OnFlipfinish_7();
    }

    void OnFlipfinish_7()
    {
        // The owner gets the team A background and everyone else gets the team B one.
        if (IsIamTrumpOwner)
            TrumpHeadingBG_7.sprite = TeamA_BG;
        else
            TrumpHeadingBG_7.sprite = TeamB_BG;

        TrumpHeading_7.DOScaleX(1.0f, 1.5f);
        print("show trump Heading");
    }

    void OnFlipfinish()
    {
        if (IsIamTrumpOwner)
            TrumpHeadingBG.sprite = TeamA_BG;
        else
            TrumpHeadingBG.sprite = TeamB_BG;

        TrumpHeading.DOScaleX(1.0f, 1.5f);
        print("show trump Heading");
    }

    /// <summary>
    /// Runs when a reveal flip completes. It shows the card string on the display card, and for the
    /// owner it also switches the hand slot to the placeholder. The return move then starts at
    /// once.
    /// </summary>
    public void ReturnSeventhCard(string seventhcard)
    {
        CardData cd = new CardData("" + seventhcard, false, true);
        SeventhDisplayCardAfterFlip.GetComponent<RummySingleCard>().changeCard(cd, RummySingleCard.CardCategory.HANDCARD);
        SeventhDisplayCardAfterFlip.gameObject.SetActive(true);
        if (IsIamTrumpOwner)
            SeventhCardConfig.Instance.SetSlot();
        OnFlipFinish_7_Reveal();

        ShowTrumpActDeact(false);
    }

    void OnFlipFinish_7_Reveal()
    {
        // The owner sends the seventh card back to seventhCardOriginpos. Observers send this panel
        // to temporiginpos, which ViewTrumpCard also set as a world position.
        if (IsIamTrumpOwner)
            SeventhCard.DOMove(seventhCardOriginpos.position, 1.2f).SetEase(Ease.OutSine).OnComplete(SeventhCardOriginPosReached);
        else
            thisRect.DOMove(temporiginpos, 1.2f).SetEase(Ease.OutSine).OnComplete(SeventhCardOriginPosReached);
    }

    void SeventhCardOriginPosReached()
    {
        // The owner hides the moving card and shows the slot's front instead; observers hide the
        // panel.
        if (IsIamTrumpOwner)
        {
            SeventhCardConfig.Instance.ShowCard();
            SeventhCard.gameObject.SetActive(false);
        }
        else
        {
            thisRect.gameObject.SetActive(false);
        }

        IsIamTrumpOwner = false;
    }

    public void checkIfIamTrumpOwner(long playerid)
    {
        if (UserData.Instance.playerID == playerid)
            IsIamTrumpOwner = true;
        else
            IsIamTrumpOwner = false;
    }

    /// <summary>
    /// With an empty card string, the symbol for CardNo is shown and this panel flips face up with
    /// no follow-up. Otherwise the given card is placed on the seventh card (owner) or on this
    /// panel (others) and flipped, and ReturnSeventhCard runs on completion. CardNo must index
    /// TrumpCardSymbols only in the empty-string case.
    /// </summary>
    public void RevealTrumpForAll(int CardNo, string Seventhcard)
    {
        for (int i = 0; i < 5; i++)
        {
            TrumpCardSymbols[i].SetActive(false);
        }
        if (Seventhcard == string.Empty)
        {
            TrumpCardSymbols[CardNo].SetActive(true);
            TrumpCardFront.gameObject.SetActive(true);
            thisRect.GetComponent<RummySingleCard>().flipCard(true, 0.25f, 0, true, null, () => { }, true, RummySingleCard.CardCategory.HANDCARD);
        }
        else
        {
            if (IsIamTrumpOwner)
            {
                CardData cd = new CardData("" + Seventhcard, false);
                SeventhCard.GetComponent<RummySingleCard>().changeCard(cd, RummySingleCard.CardCategory.HANDCARD);
                SeventhCard.GetComponent<RummySingleCard>().flipCard(true, 0.25f, 0, true, null, () => { ReturnSeventhCard(Seventhcard); }, true, RummySingleCard.CardCategory.HANDCARD);
            }
            else
            {
                TrumpCardBack.gameObject.SetActive(true);
                CardData cd = new CardData("" + Seventhcard, false);
                thisRect.GetComponent<RummySingleCard>().changeCard(cd, RummySingleCard.CardCategory.HANDCARD);
                thisRect.GetComponent<RummySingleCard>().flipCard(true, 0.25f, 0, true, null, () => { ReturnSeventhCard(Seventhcard); }, true, RummySingleCard.CardCategory.HANDCARD);
            }
        }
        // The show-trump button is hidden in every branch.
        ShowTrumpActDeact(false);
    }

    public void ViewTrumpCard(bool IsMine, Vector2 StartPos, int CardNo)
    {
        // Sets ownership here, so checkIfIamTrumpOwner is not needed before this call.
        IsIamTrumpOwner = IsMine;
        if (IsMine)
        {
            TrumpCardFront.gameObject.SetActive(true);
            TrumpCardSymbols[CardNo].SetActive(true);
        }
        else
        {
            TrumpCardFront.gameObject.SetActive(false);
            // The world-position assignment below then places the rect at StartPos.
            thisRect.localPosition = StartPos;
        }

        temporiginpos = StartPos;
        thisRect.transform.position = StartPos;
        thisRect.gameObject.SetActive(true);
        // FastBeyond360 makes -360 a full turn instead of no turn. After 0.78 seconds,
        // OnFullRotateFinish moves the card to the holder in 1.2 seconds.
        thisRect.DOLocalRotate(new Vector3(0, 0, -360f), 0.78f, RotateMode.FastBeyond360).SetEase(Ease.OutSine).OnComplete(OnFullRotateFinish);
    }

    void OnFullRotateFinish()
    {
        thisRect.DOLocalMove(TrumpHolderPos.localPosition, 1.2f).SetEase(Ease.OutSine).OnComplete(OnHolderPosReach);
    }

    void OnHolderPosReach()
    {
        print("now flip (close) the card");
        // Only the owner's card flips closed before the heading grows.
        if (IsIamTrumpOwner)
            thisRect.GetComponent<RummySingleCard>().flipCard(false, 0.25f, 0, true, null, () => { OnFlipfinish(); }, true, RummySingleCard.CardCategory.HANDCARD);
        else
            OnFlipfinish();
    }

    public void ShowTrumpActDeact(bool status)
    {
        ShowTrumpButton.SetActive(status);
    }

    public void RequestForTrumpCard()
    {
        // Sends an empty show-trump request through MessageHandler.
        TwentyNineMessage.ShowTrumpRequest req = new TwentyNineMessage.ShowTrumpRequest();
        MessageHandler.Instance.sendMessage(req);
    }

}
