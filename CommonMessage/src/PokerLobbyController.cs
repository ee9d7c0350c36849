/*
 * Runs the poker lobby on top of LobbyParentController. It builds the play buttons from the cached
 * lobby item ids, and routes a click to either a low-stakes table or the no-limit boot flow. A
 * low-stakes click checks the chip balance against a fixed-limit template's minimum buy-in. It
 * then either switches to scene 9 with the table choice or opens the store. A high-stakes click
 * sends a boot request; the response fills the boot selection popup, and the picked template comes
 * back through selectedNoLimitTemplate. Socket messages are read from GameData, and the chosen
 * minimum buy-in and template id are shared through PokerGameData.Instance.
 */
using System.Collections.Generic;
using CommonMessage;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// initialize values and method in game controller
/// </summary>
public class PokerLobbyController : LobbyParentController
{
    GameObject variationBoot;
    private bool usedNLBootResponse = false;

    /// <summary>
    /// Casts the base singleton with "as", so this is null when the lobby instance is not a
    /// PokerLobbyController.
    /// </summary>
    public static new PokerLobbyController Instance { get { return instance as PokerLobbyController; } }

    /// <summary>
    /// Loaded in Start and filled later by handleNLBootRes, so Start must have run before a boot
    /// response is handled.
    /// </summary>
    protected PokerNoLimitBootSelScript pokerNoLimitBootSel;
    [SerializeField]
    private Animator mainLogoAnimator;
    [SerializeField]
    private GameObject Poker_Name;
    private CanvasGroup playNowCanvasGroup;

    private void OnEnable()
    {
        // Runs the logo animation as a coroutine through the parent's singleton, so it restarts
        // each time this component is enabled.
        StartCoroutine(LobbyParentController.Instance.LogoAnimFunc(mainLogoAnimator, Poker_Name, "poker"));

    }

    public new void Start()
    {
        base.Start();
        // Loads the boot selection prefab onto popup layer 1 once, so each boot response reuses
        // the same popup object.
        pokerNoLimitBootSel = PrefabInstantiator.Instance.getLoadedPrefab<PokerNoLimitBootSelScript>(PopupLayer.Instance.layer1, true);
    }

    private new void Update()
    {
        base.Update();
    }

    public override void onSceneLoad(Dictionary<string, object> loadData)
    {
        base.onSceneLoad(loadData);
        // Takes the CanvasGroup of the play buttons' first child and sets its alpha to 0, hiding
        // that child while it stays in the hierarchy.
        playNowCanvasGroup = playNowButtons.transform.GetChild(0).GetComponent<CanvasGroup>();
        playNowCanvasGroup.alpha = 0;
        getPredefinedChatData();
        // When a game switch or mega bonus is pending, the lobby goes straight on to scene 9
        // instead of waiting for a button click.
        if (GameData.Instance.isSwitchGame || GameData.Instance.isMegaBonus)
        {
            switchGameTable(9);
        }
        NumberData.popupLocation = 4;
    }

    protected override void addPlayNowButtons()
    {
        // If no LobbyItemList has been cached, the method returns without calling setButtons, so
        // the current buttons stay as they are.
        LobbyItemList io = GameData.Instance.getSocketMessage<LobbyItemList>();

        if (io != null)
        {
            List<int> lobbyItemIds = io.itemId;
            List<PlayButtonData> buttons = new List<PlayButtonData>();

            MegaBonusDetails mbd = GameData.Instance.getSocketMessage<MegaBonusDetails>();
            for (int i = 0; i < lobbyItemIds.Count; i++)
            {
                PlayButtonData playButtonData = new PlayButtonData();

                bool addButton = true;
                playButtonData.showMegaBonusTag = false;

                // The mega bonus tag needs all four conditions: a cached bonus message, the
                // feature flag on, a matching lobby id and the poker game id.
                if (mbd != null && GameData.Instance.isMegaBonusEnabled && mbd.lobbyId == lobbyItemIds[i] && mbd.gid == GameConstants.POKER_GAME_ID)
                {
                    playButtonData.showMegaBonusTag = true;
                }

                // Ids that match neither enum case are dropped, and the rest keep their server
                // order. The button names must equal the strings tested in playNowButtonClicked.
                switch ((PokerGameData.LobbyButtonList)lobbyItemIds[i])
                {
                case PokerGameData.LobbyButtonList.PLAY_NOW:
                    playButtonData.buttonName = "Poker:PLAY NOW";
                    break;
                case PokerGameData.LobbyButtonList.HIGH_STAKES:
                    playButtonData.buttonName = "Poker:HIGH STAKES";
                    break;
                default:
                    addButton = false;
                    break;
                }
                if (addButton)
                {
                    buttons.Add(playButtonData);
                }

            }
            playNowButtons.setButtons(buttons);
        }
    }

    public override void handleAccDetResponce(AccountDetailResponse acr)
    {
        base.handleAccDetResponce(acr);

        //calculate the time in milli seconds till the bonus will come
        acr.timeduration = acr.timeduration + ((System.DateTime.Now.Ticks / 10000));

        //set the time for bonus in bonus script
        lobbyBonusScript.setBonusTime(acr.timeduration - (System.DateTime.Now.Ticks / 10000));

        LobbyPlayerProfile.Instance.updateChips(false);
    }

    /// <summary>
    /// Each case turns on the busy cursor before navigating. Any other name falls through and does
    /// nothing.
    /// </summary>
    public override void playNowButtonClicked(string btnName)
    {
        switch (btnName)
        {
        case "Poker:PLAY NOW":
            PopupLayer.Instance.enableBusyCursor = true;
            gotoGameTable(PokerGameData.GameTableType.LOW_STAKES_TABLE);
            break;
        case "Poker:HIGH STAKES":
            PopupLayer.Instance.enableBusyCursor = true;
            gotoGameTable(PokerGameData.GameTableType.HIGH_STAKES_TABLE);
            break;
        }
    }

    public override void handleNLBootRes(NLBootResponse nlBootResponse)
    {
        // Responses for other games are ignored entirely, including the log line below.
        if (nlBootResponse.gameId != GameConstants.POKER_GAME_ID)
            return;
        // The response is cached only when it has a template list, because getTemplateDetail later
        // looks up high-stakes templates in this cached message.
        if (nlBootResponse.getAllTemplate != null)
        {
            GameData.Instance.setSocketMessage(nlBootResponse);
            pokerNoLimitBootSel.setNoLimitContent(nlBootResponse.getAllTemplate, nlBootResponse.eligibleTemplateId, "No Limit - Choose Boot", nlBootResponse.megaBonusTemplate);
        }
        ParentController.showLog("nl boot response" + nlBootResponse.toJSON());
    }

    /// <summary>
    /// Called with the template picked in the boot popup. An eligible pick opens the high-stakes
    /// table for that template id, skipping the boot options. An ineligible pick is tracked and
    /// shows the not-enough-chips popup. In both cases, pokerMinBuyIn ends up holding the
    /// template's minimum buy-in.
    /// </summary>
    public override void selectedNoLimitTemplate(TemplateDetailResponse template, bool isEligible)
    {
        if (isEligible)
        {
            gotoGameTable(PokerGameData.GameTableType.HIGH_STAKES_TABLE, false, false, GamePlayConstants.OPTION_NO_LIMIT_NORMAL, false, template.templateID);
        }

        else if (template != null)
        {
            trackOutOfChipsHS(template.templateID);
            PokerGameData.Instance.pokerMinBuyIn = template.minBuyin;
            showNotEnoughChipsPopup();
        }
        if (template != null)
        {
            PokerGameData.Instance.pokerMinBuyIn = template.minBuyin;
        }
    }

    public override void showNotEnoughChipsPopup()
    {
        // Reads the minimum buy-in that selectedNoLimitTemplate or getMinChipsRequired stored just
        // before this call.
        int minChips = PokerGameData.Instance.pokerMinBuyIn;

        runningOutOfChipsPopup = PrefabInstantiator.Instance.getLoadedPrefab<NotEnoughChipsPopup>(PopupLayer.Instance.layer2, false);
        runningOutOfChipsPopup.setData(minChips);
        runningOutOfChipsPopup.showPopup();

        trackNotEnoungChips(minChips);
    }

    #region Private methods

    /// <summary>
    /// open the selected game table
    /// </summary>
    /// <param name="tableIndex">low or high stakes table</param>
    private void gotoGameTable(PokerGameData.GameTableType tableIndex)
    {
        // For high stakes the single-argument overload sets showBootOptions to true, so the call
        // below only sends a boot request. For low stakes it checks chips for template id 0 with
        // isPremium false.
        bool habbyHour = tableIndex == PokerGameData.GameTableType.HIGH_STAKES_TABLE ? true : false;
        bool showUserOption = false;
        if (tableIndex == PokerGameData.GameTableType.HIGH_STAKES_TABLE)
        {
            showUserOption = true;
        }
        gotoGameTable(tableIndex, false, habbyHour, GamePlayConstants.OPTION_DEFAULT, showUserOption, 0);
    }

    private void gotoGameTable(PokerGameData.GameTableType tableIndex, bool isPremium, bool showUserOption, int tableType, bool showBootOptions, int templateId)
    {
        PokerGameData.Instance.TemplateId = templateId;
        // Boot-option requests stop here. The table opens later through handleNLBootRes and
        // selectedNoLimitTemplate, after TemplateId has already been stored.
        if (showBootOptions)
        {
            PopupLayer.Instance.enableBusyCursor = true;
            sendNLBootRequest(false, false);
            return;
        }


        PopupLayer.Instance.enableBusyCursor = true;
        AccountDetailResponse adr = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        // With no cached account details the balance counts as 0, so any nonzero minimum sends the
        // player to the store.
        long balance = 0;
        if (adr != null)
        {
            balance = adr.chipsStck;
        }

        long minChips = 0;

        bool isHighStakes = (tableIndex == PokerGameData.GameTableType.HIGH_STAKES_TABLE) ? true : false;
        minChips = getMinChipsRequired((int)tableIndex, isPremium, isHighStakes, templateId);
        // The check is strict. With a balance of 1000 and a minimum of 1000 the table opens, while
        // a balance of 999 opens the store.
        if (balance < minChips)
        {
            // Only low-stakes shortfalls are tracked here. High-stakes shortfalls are tracked in
            // selectedNoLimitTemplate.
            if (!isHighStakes)
            {
                trackOutOfChipsPlayNow();
            }

            PopupLayer.Instance.enableBusyCursor = false;
            ParentController.Instance.showStorePopup(true, false);
        }
        else
        {

            // A minimum of 0 means no template was found. Resetting pokerMinBuyIn to 0 keeps an
            // older template's value from carrying into the table.
            if (minChips == 0)
            {
                PokerGameData.Instance.pokerMinBuyIn = 0;
            }
            Dictionary<string, object> tableData = new Dictionary<string, object>();

            tableData.Add(GamePlayConstants.TABLE_INDEX, tableIndex);
            tableData.Add(GamePlayConstants.USER_SELECTED_TABLE_TYPE, tableType);
            tableData.Add(GamePlayConstants.USER_SELECTED_TEMPLATE_ID, templateId);
            // Scene 9 receives the table index, table type and template id through tableData.
            BaseController.SwitchScene(9, tableData);
        }
    }

    #region Boot Api call

    private void sendNLBootRequest(bool isVariation, bool recon)
    {
        // The game id is fixed here instead of being read from GameConstants.POKER_GAME_ID.
        int gameId = 3;//current poker gameID
        NLBootRequest nlBootRequest = new NLBootRequest();
        nlBootRequest.gameId = gameId;
        nlBootRequest.variation = isVariation;
        nlBootRequest.isMultipleTable = false;
        nlBootRequest.recon = recon;
        MessageHandler.Instance.sendMessage(nlBootRequest);
    }
    #endregion

    /// <summary>
    /// Returns 0 when no template matches. It also stores a found template's buy-in in
    /// pokerMinBuyIn as a side effect.
    /// </summary>
    private long getMinChipsRequired(int templateType, bool isPremium, bool isHighStakes, int templateId)
    {
        TemplateDetailResponse templateDetail = getTemplateDetail(templateType, isPremium, isHighStakes, templateId);

        int minBuyIn = 0;
        if (templateDetail != null)
        {
            minBuyIn = templateDetail.minBuyin;
            PokerGameData.Instance.pokerMinBuyIn = minBuyIn;
        }

        return minBuyIn;
    }

    private TemplateDetailResponse getTemplateDetail(int tableType, bool isPremium, bool isHighStakes, int templateId)
    {
        bool isVariationBootEnable = false;

        ABFeatures abf = GameData.Instance.getSocketMessage<ABFeatures>();
        if (abf != null)
        {
            isVariationBootEnable = abf.nlVariableBoot;//if true NLBootResponse else GetAllTemplateResponse
        }

        // High stakes look up the exact template id in the cached boot response, and the first
        // match wins. Other stakes scan the cached template list for the first entry whose
        // fixedLimit equals the table type and whose premium flag matches.
        if (isHighStakes)
        {
            NLBootResponse nlBootResponse = GameData.Instance.getSocketMessage<NLBootResponse>();
            if (nlBootResponse != null)
            {
                List<TemplateDetailResponse> templateList = nlBootResponse.getAllTemplate;
                int total = templateList.Count;
                for (int i = 0; i < total; i++)
                {
                    if (templateId == templateList[i].templateID)
                    {
                        return templateList[i];
                    }
                }
            }

        }

        else
        {
            GetAllTemplateResponse getAllTempRes = GameData.Instance.getSocketMessage<GetAllTemplateResponse>();
            if (getAllTempRes != null)
            {
                List<TemplateDetailResponse> templateList = getAllTempRes.getAllTemplate;
                if (templateList != null)
                {
                    for (int i = 0; i < templateList.Count; i++)
                    {
                        if (tableType == templateList[i].fixedLimit && isPremium == templateList[i].permium)
                        {
                            return templateList[i];

                        }
                    }
                }
            }
        }



        // Null when nothing matches or the needed message is not cached.
        return null;
    }

    #endregion


    #region Tracking

    /// <summary>
    /// Sends a tracking event with the current balance as its value. It reads chipsStck without a
    /// null check, so account details must already be cached.
    /// </summary>
    private void trackPlayNowClicked()
    {
        AccountDetailResponse adr = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        string currentBalance = adr.chipsStck.ToString();

        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("Lobby");
        trackingData.setSt2("");
        trackingData.setSt3("" + 0);
        trackingData.setName("PokerPlayRegular");
        trackingData.setValue(currentBalance);

        TrackingUtility.getInstance().trackAction(trackingData);
    }

    /// <summary>
    /// Same event as trackPlayNowClicked, but under the high-stakes name.
    /// </summary>
    private void trackHSClicked()
    {
        AccountDetailResponse adr = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        string currentBalance = adr.chipsStck.ToString();

        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("Lobby");
        trackingData.setSt2("");
        trackingData.setSt3("" + 0);
        trackingData.setName("PokerPlayHS");
        trackingData.setValue(currentBalance);

        TrackingUtility.getInstance().trackAction(trackingData);
    }

    #region Not Enough Chips

    private void trackOutOfChipsPlayNow()
    {
        AccountDetailResponse adr = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        // Falls back to "0" when no account details are cached.
        string currentBalance = adr != null ? adr.chipsStck.ToString() : "0";

        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("Lobby");
        trackingData.setSt2("Display");
        trackingData.setSt3("" + 0);
        trackingData.setName("PokerLowBalanceRegular");
        trackingData.setValue(currentBalance);

        TrackingUtility.getInstance().trackAction(trackingData);
    }

    private void trackOutOfChipsHS(int templateID)
    {
        AccountDetailResponse adr = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        string currentBalance = adr != null ? adr.chipsStck.ToString() : "0";
        string open = "open:";
        string close = "close:";

        NLBootResponse nlBootResponse = GameData.Instance.getSocketMessage<NLBootResponse>();
        if (nlBootResponse != null)
        {
            List<TemplateDetailResponse> templateList = nlBootResponse.getAllTemplate;
            foreach (TemplateDetailResponse template in templateList)
            {
                // A template counts as open only when the balance is strictly above its minimum
                // buy-in. For example, a balance of 5000 with template 1 at 1000 and template 2 at
                // 5000 gives "open:1:close:2:" in st3. With no account details, every template
                // lands in close.
                if (adr != null && adr.chipsStck > template.minBuyin)
                {
                    open += template.templateID;
                    open += ":";
                }
                else
                {
                    close += template.templateID;
                    close += ":";
                }
            }
        }

        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("Lobby");
        trackingData.setSt2("" + templateID);
        trackingData.setSt3(open + close);
        trackingData.setName("PokerLowBalanceHS");
        trackingData.setValue(currentBalance);

        TrackingUtility.getInstance().trackAction(trackingData);
    }

    #endregion

    #endregion
}
