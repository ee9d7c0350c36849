/*
 * Runs the Teen Patti lobby on top of LobbyParentController. It builds the play-button row from a
 * cached LobbyItemList message and turns button clicks into tracking events. A click then either
 * switches to the game scene or asks the server for no-limit boots, and handleNLBootRes sends that
 * answer to the variation popup or the no-limit boot selector. Before a scene switch, the cached
 * AccountDetailResponse chip stack is compared with a template maxBuyin, and a shortfall opens the
 * store. TeenPattiGameData.Instance.teenpattiMaxBuyIn is shared state: several methods write it
 * and showNotEnoughChipsPopup reads it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class TeenpattiLobbyController : LobbyParentController {

	private GameObject variationBoot;

	[SerializeField]
	private Animator mainLogoAnimator;

	[SerializeField]
	private GameObject TP_Name;

	private CanvasGroup playNowCanvasGroup;

	/// <summary>
	/// Stays -1 until addPlayNowButtons meets a VARIATIONS item. It then holds that item's index in
	/// the server's item-id list, counting skipped ids too, so with ids [A, unknown, VARIATIONS] it
	/// is 2 even though only two buttons appear. It is sent as the tracking value when Variations
	/// is clicked.
	/// </summary>
	private int variationsButtonPosIndex = -1;

	public static TeenpattiLobbyController Instance {

		get {
			// The "as" cast yields null whenever the shared controller instance is not a
			// TeenpattiLobbyController.
			return ParentController.instance as TeenpattiLobbyController;
		}
	}

	void Start ()
	{
		base.Start ();
	}

	void OnEnable() {
		// Replays the logo animation each time the object is enabled, not only on first start.
		StartCoroutine (LobbyParentController.Instance.LogoAnimFunc (mainLogoAnimator, TP_Name, "teenpatti"));
	}

	void Update ()
	{
		base.Update ();
	}

	public override void onSceneLoad (Dictionary<string, object> loadData)
	{
		base.onSceneLoad (loadData);
		LobbyParentController.showLog ("onSceneLoad : loadData = " + loadData);

		LobbyPlayerProfile.Instance.updateChips (false);
		getPredefinedChatData();

		// A pending game switch or mega bonus sends the lobby straight on to a table, after chips
		// and chat data have been refreshed.
		if (GameData.Instance.isSwitchGame || GameData.Instance.isMegaBonus) {
			switchGameTable (5);
		} 
	}

	public override void handleAccDetResponce (CommonMessage.AccountDetailResponse acr)
	{
		base.handleAccDetResponce (acr);
		// Ticks/10000 is milliseconds, so this turns the relative duration into an absolute
		// deadline stored back in acr. Example: duration 60000 at now 1,000,000 gives 1,060,000,
		// and subtracting a fresh now gives about 60000 less any time spent in between.
		acr.timeduration += ((DateTime.Now.Ticks/10000));

		lobbyBonusScript.setBonusTime ( acr.timeduration - ( DateTime.Now.Ticks / 10000 ) );

		addBonusWindow ();
	}

	protected override void addPlayNowButtons ()
	{
		// The variation boot popup is loaded here, before any click, so handleNLBootRes has it
		// ready when the variation response arrives.
		variationBootSel = PrefabInstantiator.Instance.getLoadedPrefab<Variation_bootSel> (PopupLayer.Instance.layer1);

		CommonMessage.LobbyItemList lobbyItemList = GameData.Instance.getSocketMessage<CommonMessage.LobbyItemList>();

		// Without a cached LobbyItemList, setButtons is never called and no buttons are set.
		if (lobbyItemList != null) {

			List<int> itemIdList = lobbyItemList.itemId;

			List<PlayButtonData> buttonDataList = new List<PlayButtonData>();

			CommonMessage.MegaBonusDetails megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails> ();

			for (int i = 0; i < itemIdList.Count; i++) {

				PlayButtonData buttonData = new PlayButtonData ();
				bool isAdded = true;
			
				buttonData.showMegaBonusTag = false;
				// The mega bonus tag appears only if the feature is enabled, the bonus lobbyId
				// equals this item id and the bonus gid is the Teen Patti game id.
				if (megaBonusDetails != null && GameData.Instance.isMegaBonusEnabled) {

					if (megaBonusDetails.lobbyId == itemIdList[i]) {
							
						if ( megaBonusDetails.gid == GameConstants.UTP_GAME_ID ) {
							buttonData.showMegaBonusTag = true;
						}
					}
				}

				// Ids that are not one of the four known table types fall to default and get no
				// button. The button names set here are the exact strings playNowButtonClicked
				// matches on.
				switch ((TeenPattiGameData.GameTableType)itemIdList [i]) {

				case TeenPattiGameData.GameTableType.BUT_TYPE_PLAYNOW:
					buttonData.buttonName = "PLAY NOW";
					break;

				case TeenPattiGameData.GameTableType.BUT_TYPE_NOLIMIT:
					buttonData.superBonusText = "Play and get\nSuper bonus";
					buttonData.buttonName = "NO LIMIT";
					break;

				case TeenPattiGameData.GameTableType.BUT_TYPE_PRIVATETABLE:
					buttonData.buttonName = "PRIVATE TABLE";
					break;

				case TeenPattiGameData.GameTableType.BUT_TYPE_VARIATIONS:
					variationsButtonPosIndex = i;
					buttonData.isNew = true;
					buttonData.buttonName = "VARIATIONS";
					break;

				default:
					isAdded = false;
					break;
				}

				if (isAdded) {
					
					buttonDataList.Add (buttonData);
				}
			}

			playNowButtons.setButtons (buttonDataList);
		}
	}

	public override void playNowButtonClicked (string btnName)
	{
		// Matches the display names assigned in addPlayNowButtons. PRIVATE TABLE and any other
		// name do nothing.
		switch (btnName) {
		case "PLAY NOW":
			gotoGameTable(GamePlayConstants.NORMAL_GAME);
			break;

		case "NO LIMIT":
			gotoGameTable(GamePlayConstants.NO_LIMIT_TABLE);
			break;

		case "VARIATIONS":
			PopupLayer.Instance.enableBusyCursor = true;
			// Passing true routes the server reply into the variation branch of handleNLBootRes.
			// The busy cursor stays on while the reply is awaited.
			sendNLBootRequest(true);

			TrackingData tracking = TrackingData.Instance;
			tracking.setSt1("Variations");
			tracking.setSt2(string.Empty);
			CommonMessage.AccountDetailResponse acr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
			string chips = acr.chipsStck.ToString();
			tracking.setSt3(chips);
			tracking.setName("ClickedVariations");
			tracking.setValue(variationsButtonPosIndex.ToString());
			TrackingUtility.getInstance().trackAction(tracking);

			break;

		case "PRIVATE TABLE":
			break;

		default:
			break;
		}
	}


	private void sendFindMeAGameReq () {
	}

	/// <summary>
	/// Builds a single-table boot request for the Teen Patti game. handleNLBootRes branches on the
	/// variation and recon fields of the response.
	/// </summary>
	private void sendNLBootRequest(bool isVariation, bool recon = false) {

		int gameId = GameConstants.UTP_GAME_ID;
		
		CommonMessage.NLBootRequest nlBootReq = new CommonMessage.NLBootRequest();
		nlBootReq.gameId = gameId;
		nlBootReq.variation = isVariation;
		nlBootReq.isMultipleTable = false;
		nlBootReq.recon = recon;

		MessageHandler.Instance.sendMessage (nlBootReq);
	}
		
	public override void handleNLBootRes(CommonMessage.NLBootResponse nlBootResponse)
	{
		// Boot responses for any other game id are ignored.
		if (nlBootResponse.gameId != GameConstants.UTP_GAME_ID) {
			return;
		}

		CommonMessage.AccountDetailResponse accDetResponse = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
		LobbyParentController.showLog (
			"handleNLBootRes : nlBootResponce = " + nlBootResponse + 
			" : accDetResponse = " + accDetResponse + 
			" : noLimiBootSel = " + noLimiBootSel +
            " : nlBootResponce.variation = " + nlBootResponse.variation +
            " : nlBootResponse.recon = " + nlBootResponse.recon);

		if (nlBootResponse.variation) {
			// On reconnection no popup is shown. The template matching the cached TableInfo
			// templateId is stored as the selected variation template, and nothing happens if no
			// TableInfo is cached.
			if (nlBootResponse.recon) {
				//Reconnection (switch game)
				TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
				LobbyParentController.showLog ("handleNLBootRes : tableInfo = " + tableInfo);

				if (tableInfo != null) {
					int templateId = tableInfo.templateId;
					LobbyParentController.showLog ("handleNLBootRes : templateId = " + templateId);

					CommonMessage.TemplateDetailResponse templateDetail = getSelectedVariationTemplate (templateId, nlBootResponse); 
					LobbyParentController.showLog ("handleNLBootRes : TemplateDetailResponse = " + templateDetail);
					TeenPattiGameData.Instance.selectedVariationTemplate = templateDetail;
				}
			} else if (variationBootSel != null) {
				//Show variation boots
				variationBootSel.NLResponce (nlBootResponse, accDetResponse);
				variationBootSel.showPopup ();
				variationBootSel.gameObject.SetActive (true);
			}
		} else {			
			// A non-variation response fills the no-limit selector with all templates, the
			// eligible template id and the mega bonus template.
			if (noLimiBootSel != null) {
				noLimiBootSel.setNoLimitContent (nlBootResponse.getAllTemplate, nlBootResponse.eligibleTemplateId, "No Limit- Choose Boot", nlBootResponse.megaBonusTemplate);
			}
		}
	}

	public override void handleAvatarList (CommonMessage.AvatarList avatarList)
	{
		LobbyPlayerProfile.Instance.setAvatar (avatarList.curAvatarImg, avatarList.curAvatarName);
	}

	public override void selectedNoLimitTemplate (CommonMessage.TemplateDetailResponse template, bool isEligible)
	{
		// An eligible template opens the no-limit table directly with its id and boot options off,
		// so it still passes the chip check in gotoGameTable. An ineligible one records its
		// maxBuyin and shows the not-enough-chips popup.
		if (isEligible) {
			gotoGameTable (GamePlayConstants.NO_LIMIT_TABLE, false, false, GamePlayConstants.OPTION_NO_LIMIT_NORMAL, false, template.templateID);
		} else {
			if (template != null) {
				TeenPattiGameData.Instance.teenpattiMaxBuyIn = template.maxBuyin;
				showNotEnoughChipsPopup ();
			}
		}

		if (template == null) {
			return;
		}

		// This tracking block and the final assignment read template.templateID and maxBuyin,
		// so a null template returns before reaching this point.
		TrackingData tracking = TrackingData.Instance;
		tracking.setSt1("Lobby");
		tracking.setSt2(template.templateID.ToString());
		tracking.setSt3(TeenPattiGameData.Instance.NoLimitTemplateValStr);
		tracking.setName("ClickedNLBoot");
		CommonMessage.AccountDetailResponse acr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
		string chips = acr.chipsStck.ToString();
		tracking.setValue(chips);
		TrackingUtility.getInstance().trackAction(tracking);

		// This runs after the eligible path too, so maxBuyIn ends up as the chosen template's
		// maxBuyin in both cases.
		TeenPattiGameData.Instance.teenpattiMaxBuyIn = template.maxBuyin;
	}

	public override void showNotEnoughChipsPopup ()
	{
		// Uses the maxBuyIn stored just before by selectedNoLimitTemplate or getMinChipsRequired,
		// both for the popup and for tracking.
		int maxBuyin = TeenPattiGameData.Instance.teenpattiMaxBuyIn;
		runningOutOfChipsPopup = PrefabInstantiator.Instance.getLoadedPrefab<NotEnoughChipsPopup> (PopupLayer.Instance.layer2);
		runningOutOfChipsPopup.setData (maxBuyin);
		runningOutOfChipsPopup.showPopup ();

		trackNotEnoungChips (maxBuyin);
	}

	private void gotoGameTable(int tableIndex) {

		// The user option is on only for no-limit. Boot options also need the A/B flag
		// nlVariableBoot, and both stay off when ABFeatures is not cached.
		bool showUserOption = tableIndex == GamePlayConstants.NO_LIMIT_TABLE ? true : false;

		CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
		bool showBootOptions = false;
		if (tableIndex == GamePlayConstants.NO_LIMIT_TABLE && abFeatures != null) {
			showBootOptions = abFeatures.nlVariableBoot;
		}

		showLog ("gotoGameTable : showUserOption = " + showUserOption + " : abFeatures = " + abFeatures + " : showBootOptions = " + showBootOptions);

		// This short overload always passes isPremium false, OPTION_DEFAULT and template id 0.
		gotoGameTable (tableIndex, false, showUserOption, GamePlayConstants.OPTION_DEFAULT, showBootOptions, 0);
	}

	public void gotoGameTable (int tableIndex, bool isPremium, bool showUserOption, int tableType, bool showBootOptions, int templateId)
	{
		// TemplateId is stored before any branch, so it is set even when the store popup returns
		// early.
		TeenPattiGameData.Instance.TemplateId = templateId;
		showLog ("gotoGameTable : tableIndex = " + tableIndex + " : isPremium = " + isPremium + " : showUserOption = " + showUserOption + " :" +
			" tableType = " + tableType + " : showBootOptions = " + showBootOptions + " : templateId = " + templateId);

		TrackingData tracking = TrackingData.Instance;
		tracking.setSt1(string.Empty);
		string temp_TemplateId = templateId.ToString ();
		// A template id of 0 is tracked as "-1".
		if (templateId == 0) {
			temp_TemplateId = "-1";
		}
		tracking.setSt2(temp_TemplateId);
		string gameTableType = "PlayNow";
		if(tableIndex==GamePlayConstants.NO_LIMIT_TABLE){
			gameTableType="NoLimit";
		}
		tracking.setSt3(gameTableType);
		tracking.setName("LobbyClick");
		CommonMessage.AccountDetailResponse acr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
		string chips = string.Empty;
		if (acr != null) {
			chips = acr.chipsStck.ToString();
		}
		tracking.setValue(chips);
		if (TrackingUtility.getInstance () != null) {
			TrackingUtility.getInstance().trackAction(tracking);
		}

		// With boot options the scene is not loaded here: the boot request is sent and the flow
		// continues in handleNLBootRes.
		if (showBootOptions) {
			//Show boot options
			PopupLayer.Instance.enableBusyCursor = true;
			sendNLBootRequest(false);
		} else {
			PopupLayer.Instance.enableBusyCursor = true;

			long userChips = 0;
			if (acr != null) {
				userChips = acr.chipsStck;
			}

			long tableChips = 0;
			// Private tables skip the chip check and keep tableChips at 0. Example: userChips 500
			// with tableChips 1000 clears the busy cursor, opens the store and returns without
			// switching scene.
			if (tableIndex != GamePlayConstants.PRIVATE_TABLE) {

				bool isNolimit = tableIndex == GamePlayConstants.NO_LIMIT_TABLE ? true : false;
				tableChips = getMinChipsRequired (tableIndex, isPremium, isNolimit, templateId);
				if (userChips < tableChips) {
					PopupLayer.Instance.enableBusyCursor = false;
					ParentController.Instance.showStorePopup ();
					return;
				}
			}

			// A zero requirement, from a private table or no matching template, clears the
			// maxBuyIn that an earlier lookup may have left.
			if (tableChips == 0) {
				TeenPattiGameData.Instance.teenpattiMaxBuyIn = 0;
			}

			Dictionary<string, object> loadData = new Dictionary<string, object> ();

			loadData.Add(GamePlayConstants.TABLE_INDEX, tableIndex);
			loadData.Add(GamePlayConstants.USER_SELECTED_TABLE_TYPE, tableType);
			loadData.Add(GamePlayConstants.USER_SELECTED_TEMPLATE_ID, templateId);
			BaseController.SwitchScene ( GameConstants.UTP_GAME_SCENE, loadData);
		}
	}

	/// <summary>
	/// The table index arrives as templateType and is matched against fixedLimit in
	/// getTemplateDetail. The template's maxBuyin serves as the minimum chips, also stored as
	/// maxBuyIn, and 0 is returned when no template matches.
	/// </summary>
	protected long getMinChipsRequired(int templateType, bool isPremium, bool isNolimit, int templateId) {

		CommonMessage.TemplateDetailResponse templateDetailResponce = getTemplateDetail(templateType, isPremium, isNolimit, templateId);

		int chips = 0;
		if (templateDetailResponce != null) {

			chips = templateDetailResponce.maxBuyin;

			TeenPattiGameData.Instance.teenpattiMaxBuyIn = chips;
		}

		return chips;
	}

	protected CommonMessage.TemplateDetailResponse getTemplateDetail(int tableType, bool isPremium, bool isNolimit, int templateId) {
		
		bool nlVariableBoot = false;
		CommonMessage.ABFeatures abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
		if (abFeatures != null) {
			nlVariableBoot = abFeatures.nlVariableBoot;
		}
		
		// No-limit with variable boot looks up the exact templateId in the cached NLBootResponse.
		// Every other case takes the first GetAllTemplateResponse entry whose fixedLimit equals
		// tableType and whose premium flag matches.
		if (isNolimit && nlVariableBoot) {
			CommonMessage.NLBootResponse nlBootResponce = GameData.Instance.getSocketMessage<CommonMessage.NLBootResponse>();
			if (nlBootResponce != null) {
				List<CommonMessage.TemplateDetailResponse> templateList = nlBootResponce.getAllTemplate;
				int count = templateList.Count;
				for (int i = 0; i < count; i++) {
					if (templateId == templateList[i].templateID) {
						return templateList[i];
					}
				}
			}
		} else {			
			CommonMessage.GetAllTemplateResponse getAllTemplateResponce = GameData.Instance.getSocketMessage<CommonMessage.GetAllTemplateResponse>();
			if (getAllTemplateResponce != null) {
				List<CommonMessage.TemplateDetailResponse> templateList = getAllTemplateResponce.getAllTemplate;

				if (templateList != null) {
					for (int i = 0; i < templateList.Count; i++) {
						// While scanning, an entry matching GameData.currTemplateID also sets
						// maxBuyIn, but only entries before the returned match are checked.
						if(GameData.Instance.currTemplateID == templateList[i].templateID){
							TeenPattiGameData.Instance.teenpattiMaxBuyIn = templateList[i].maxBuyin;
						}
						if (tableType == templateList[i].fixedLimit &&
							isPremium == templateList[i].permium) {
							return templateList[i];
						}
					}
				}
			}
		}

		// Null when the needed message is not cached or no entry matches, so the caller treats the
		// requirement as 0.
		return null;
	}
}
