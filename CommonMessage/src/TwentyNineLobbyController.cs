/*
 * Lobby controller for the same card game. It builds play buttons from the cached lobby item ids
 * and turns button clicks into a move to the table scene. A click goes to gotoGameTable(int),
 * which works out from the cached ABFeatures whether no-limit boot options apply, and then to the
 * full overload. That overload either sends a boot-options request or checks the cached chip
 * balance against the template's minimum buy-in. When the check passes it switches to scene 11,
 * passing the table index, table type and template id that triggerFindMeAGameRequest later reads.
 */
using CommonLibrary;
using System.Collections.Generic;
using UnityEngine;

public class TwentyNineLobbyController : LobbyParentController
{
    bool usedNLBootResponse;
    /// <summary>
    /// `new` hides the base class's Instance property; the `as` cast gives null when the shared
    /// instance is another subclass.
    /// </summary>
    public static new TwentyNineLobbyController Instance
    {
        get
        {
            return instance as TwentyNineLobbyController;
        }
    }
    public void Start()
    {
        base.Start();

    }

    void Update()
    {
        base.Update();
    }
    /// <summary>
    /// After the base handling, the bonus timer and the chip display are refreshed from the same
    /// response.
    /// </summary>
    public override void handleAccDetResponce(CommonMessage.AccountDetailResponse acr)
    {
        base.handleAccDetResponce(acr);

        lobbyBonusScript.setBonusTime(acr.timeduration);
        LobbyPlayerProfile.Instance.updateChips(false);
    }

    protected override void addPlayNowButtons()
    {
        // Buttons are rebuilt only when a LobbyItemList has been cached; otherwise the existing
        // buttons are left unchanged.
        CommonMessage.LobbyItemList lobbyItemList = (CommonMessage.LobbyItemList)GameData.Instance.getSocketMessage<CommonMessage.LobbyItemList>();
        if (lobbyItemList != null)
        {
            List<int> itemIDs = lobbyItemList.itemId;
            List<PlayButtonData> buttonDataList = new List<PlayButtonData>();

            for (int i = 0; i < itemIDs.Count; i++)
            {
                PlayButtonData playButtonData = new PlayButtonData();
                bool toAdd = true;
                // Item ids are cast to the table-type enum. Unknown ids are dropped, and the
                // remaining buttons keep the server's order.
                switch ((TwentyNineGameData.GameTableType)itemIDs[i])
                {
                    case TwentyNineGameData.GameTableType.BUT_TYPE_PLAYNOW:
                        playButtonData.buttonName = "PLAY NOW";
                        break;
                    case TwentyNineGameData.GameTableType.BUT_TYPE_NOLIMIT:
                        playButtonData.buttonName = "NO LIMIT";
                        break;
                    case TwentyNineGameData.GameTableType.BUT_TYPE_PRIVATETABLE:
                        playButtonData.buttonName = "PRIVATE TABLE";
                        break;
                    case TwentyNineGameData.GameTableType.BUT_TYPE_VARIATIONS:
                        playButtonData.buttonName = "VARIATIONS";
                        break;
                    default:
                        toAdd = false;
                        break;
                }
                if (toAdd)
                {
                    buttonDataList.Add(playButtonData);
                }
            }
            playNowButtons.setButtons(buttonDataList);
        }
    }
    public override void playNowButtonClicked(string btnName)
    {
        // The cases must match the button names set in addPlayNowButtons exactly; only "PLAY NOW"
        // starts a game.
        switch (btnName)
        {
            case "PLAY NOW":
                // gotoGameTable checks the chips and switches scene with the table data.
                gotoGameTable(GamePlayConstants.NORMAL_GAME);
                break;
            case "NO LIMIT":
                break;
            case "VARIATIONS":
                break;
            case "PRIVATE TABLE":
                break;
        }
    }

    #region Games

    private void gotoGameTable(int tableIndex)
    {
        bool showUserOption;
        // User options apply only to the no-limit table. Boot options also need a cached
        // ABFeatures with nlVariableBoot set; otherwise they stay false.
        showUserOption = (tableIndex == GamePlayConstants.NO_LIMIT_TABLE) ? true : false;
        CommonMessage.ABFeatures abFeaturesMessage = (CommonMessage.ABFeatures)GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
        bool abFeatures = false;

        if (tableIndex == GamePlayConstants.NO_LIMIT_TABLE &&
            abFeaturesMessage != null)
        {
            abFeatures = abFeaturesMessage.nlVariableBoot;
        }

        showLog("A************************** gotoGameTable : showUserOption = " + showUserOption + " : abFeatures = " + abFeaturesMessage + " : showBootOptions = " + abFeatures);

        // Quick play always uses non-premium, the default table type and template id 0.
        gotoGameTable(tableIndex, false, showUserOption, GamePlayConstants.OPTION_DEFAULT, abFeatures, 0);
    }

    public void gotoGameTable(int tableIndex, bool isPremium, bool showUserOption, int tableType, bool showBootOptions, int templateId)
    {
        // The template id is stored before branching so the game scene's find-a-game request uses
        // it as its default.
        TeenPattiGameData.Instance.TemplateId = templateId;

        showLog("B************************** gotoGameTable : tableIndex = " + tableIndex +
            " : isPremium = " + isPremium +
            " : showUserOption = " + showUserOption +
            " : tableType = " + tableType +
            " : showBootOptions = " + showBootOptions +
            " : templateId = " + templateId);

        if (showBootOptions == true)
        {
            // The boot-options path only sends the request and leaves the busy cursor on.
            PopupLayer.Instance.enableBusyCursor = true;
            sendNLBootRequest(false, false);
        }
        else
        {
            PopupLayer.Instance.enableBusyCursor = true;
            CommonMessage.AccountDetailResponse accountDetailResponse = (CommonMessage.AccountDetailResponse)GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
            long chipsOnHand = 0;
            if (accountDetailResponse != null)
            {
                chipsOnHand = accountDetailResponse.chipsStck;
            }
            long minChipsRequired = 0;

            // The private table skips the chip check. For other tables, 500 chips against a
            // minBuyin of 1000 turns the busy cursor off and returns without changing scene.
            if (tableIndex != GamePlayConstants.PRIVATE_TABLE)
            {
                bool isNolimit = tableIndex == GamePlayConstants.NO_LIMIT_TABLE;
                minChipsRequired = getMinChipsRequired(tableIndex, isPremium, isNolimit, templateId);

                if (chipsOnHand < minChipsRequired)
                {

                    PopupLayer.Instance.enableBusyCursor = false;
                    return;
                }
            }

            // The values are boxed ints, which the game scene parses back through ToString.
            Dictionary<string, object> tableData = new Dictionary<string, object>();
            tableData.Add(GamePlayConstants.TABLE_INDEX, tableIndex);
            tableData.Add(GamePlayConstants.USER_SELECTED_TABLE_TYPE, tableType);
            tableData.Add(GamePlayConstants.USER_SELECTED_TEMPLATE_ID, templateId);

            BaseController.SwitchScene(11, tableData);
        }
    }

    protected long getMinChipsRequired(int templateType, bool isPremium, bool isNolimit, int templateId)
    {
        // Returns the template's minBuyin, or 0 when no template matches, which lets any balance
        // pass the check.
        CommonMessage.TemplateDetailResponse templateDetailResponse = this.getTemplateDetail(templateType, isPremium, isNolimit, templateId);
        int temp = 0;
        if (templateDetailResponse != null)
        {
            temp = templateDetailResponse.minBuyin;
        }
        return temp;
    }

    /// <summary>
    /// Two template sources are used. A no-limit table with variable boot enabled searches the
    /// cached NLBootResponse by templateID. Every other case searches GetAllTemplateResponse for
    /// the first entry whose fixedLimit equals tableType and whose permium flag equals isPremium.
    /// Callers pass the table index as tableType. Null is returned when nothing is cached or
    /// nothing matches.
    /// </summary>
    protected CommonMessage.TemplateDetailResponse getTemplateDetail(int tableType, bool isPremium, bool isNolimit, int templateId)
    {
        bool showBootOptions = false;
        CommonMessage.ABFeatures abFeaturesMessage = (CommonMessage.ABFeatures)GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();

        if (abFeaturesMessage != null)
        {
            showBootOptions = abFeaturesMessage.nlVariableBoot;
        }

        if (isNolimit && showBootOptions)
        {
            CommonMessage.NLBootResponse nlBootResponse = (CommonMessage.NLBootResponse)GameData.Instance.getSocketMessage<CommonMessage.NLBootResponse>();

            if (nlBootResponse != null)
            {
                List<CommonMessage.TemplateDetailResponse> templateDetailResponseList = nlBootResponse.getAllTemplate;

                // The boot response's template list is used without a null check.
                for (int j = 0, size = templateDetailResponseList.Count; j < size; j++)
                {
                    if (templateId == templateDetailResponseList[j].templateID)
                    {
                        return templateDetailResponseList[j];
                    }
                }
            }

        }
        else
        {
            CommonMessage.GetAllTemplateResponse getAllTemplateResponse = (CommonMessage.GetAllTemplateResponse)GameData.Instance.getSocketMessage<CommonMessage.GetAllTemplateResponse>();

            if (getAllTemplateResponse != null)
            {
                List<CommonMessage.TemplateDetailResponse> templateDetailResponseList = getAllTemplateResponse.getAllTemplate;
                if (templateDetailResponseList != null)
                {
                    for (int i = 0; i < templateDetailResponseList.Count; i++)
                    {
                        if (tableType == templateDetailResponseList[i].fixedLimit &&
                            isPremium == templateDetailResponseList[i].permium)
                        {
                            return templateDetailResponseList[i];
                        }
                    }
                }
            }
        }
        return null;
    }

    private void sendNLBootRequest(bool isVariation, bool recon)
    {
        int gameId = 1;

        // Requests the no-limit boot options for game id 1 and a single table, with the variation
        // and reconnect flags taken from the arguments.
        CommonMessage.NLBootRequest nlBootRequest = new CommonMessage.NLBootRequest();
        nlBootRequest.gameId = gameId;
        nlBootRequest.variation = isVariation;
        nlBootRequest.isMultipleTable = false;
        nlBootRequest.recon = recon;

        MessageHandler.Instance.sendMessage(nlBootRequest);
    }


    #endregion
}
