/*
 * Keeps a registry from MonoBehaviour component types to prefab paths and hands out one live
 * instance per type, created the first time it is asked for. getPrefab loads the prefab from
 * Resources, while getLoadedPrefab clones the object GameLoader already holds under the same path.
 * Both read and write the same prefabs cache, so whichever runs first for a type decides where
 * that instance came from. On each call that passes a parent, the instance is moved under that
 * parent and its active state is set, with popups handled separately. A type absent from the
 * registry yields null after an error message is written to CommonUtility.errorLog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CommonLibrary;

/*
 * Prefab Instantiator class will keep track of all the prefabs that used throughout the application and instantiates
 * each of them the first time it is requested, then hands out the same instance afterwards.
 * It will have methods which gives an instance of prefab for a specified class.
 * If the component has no Prefab path in PREDEFINED_PREFABS, it logs an error and returns null.
 * Any new component should be added to PREDEFINED_PREFABS.
 */
public class PrefabInstantiator {

	// Single ton instance of Prefab Instantiator
	private static readonly PrefabInstantiator instance = new PrefabInstantiator ();
	/// <summary>
	/// Type-to-path table filled once by the constructor; a type not listed here can never be
	/// produced by either getter.
	/// </summary>
	private readonly Dictionary<Type, String> PREDEFINED_PREFABS;
	/// <summary>
	/// Cache of the single live component per requested type, shared by getPrefab and
	/// getLoadedPrefab; an entry is replaced when its object has been destroyed.
	/// </summary>
	Dictionary<Type, MonoBehaviour> prefabs = new Dictionary<Type, MonoBehaviour>();

	/// <summary>
	/// Private, so the static instance field is the only object ever built and this table exists
	/// once per process.
	/// </summary>
	private PrefabInstantiator() {

		// The collection initializer calls Add for each entry, so listing the same type twice
		// would throw ArgumentException while the static instance is created, leaving the class
		// unusable. Paths are used verbatim as Resources paths or GameLoader keys; a few, such as
		// "InfoPopup" and "RummyHelpPopup", sit at the root rather than under Prefabs.
		PREDEFINED_PREFABS = new Dictionary<Type, string>{
			{typeof(ConfirmationPopup), "Prefabs/Common/Popups/ConfirmationPopup"},
			{typeof(FBSigninGrp), "Prefabs/Common/Lobby/fSignGrp" },
			{typeof(NoLimit_BootSel), "Prefabs/Common/Lobby/NoLimitBootGroup" },
			{typeof(ChatWindowScript), "Prefabs/Common/chatWindow" },
			{ typeof(PaymentSuccessPopupScript), "Prefabs/Common/Popups/TransactionSuccessful" },
			{ typeof(PaymentFailurePopupScript), "Prefabs/Common/Popups/TransactionFailed" },
			{ typeof(AdhocBasePopup), "Prefabs/Common/Lobby/AdhocZoom" },
			{ typeof(AdhocIconScript), "Prefabs/Common/Lobby/AdhocIcon" },
			{ typeof(TableIdScript), "Prefabs/Common/Game/tableId" },
			{ typeof(DisconnectionPopup), "Prefabs/Common/Popups/DisconnectionPopup" },
			{ typeof(SettingsScript), "Prefabs/Common/Popups/SettingsPopup" },
			{ typeof(BackMenu), "Prefabs/Common/Game/BackMenu" },
			{ typeof(RateUsScript), "Prefabs/Common/Popups/RatingPopup" },
			{ typeof(StoreScript), "Prefabs/Common/Popups/store/store"},
			{ typeof(AboutScript), "Prefabs/Common/Popups/AboutUsPopup" },
			{ typeof(lobbyBonusScript), "Prefabs/Common/Lobby/BonusItem" },
			{ typeof(LobbyHeader), "Prefabs/Common/Lobby/LobbyHeader" },
			{ typeof(GameHeader), "Prefabs/Common/Game/GameHeader" },
			{ typeof(BonusWindow), "Prefabs/Common/Popups/BonusPopup" },
			{ typeof(BuyNowChipsScript), "Prefabs/Common/Lobby/BuyNowGrp" },
			{ typeof(LobbyPlayerProfile), "Prefabs/Common/Lobby/LobbyPlayerProfile" },
			{ typeof(LobbySprites), "Prefabs/Common/Lobby/LobbySprites" },
			{ typeof(PlayNowButtons), "Prefabs/Common/Lobby/PlayNowButtons" },
			{ typeof(TargetDealScript), "Prefabs/Common/Lobby/TargetedDealFeature" },
			{ typeof(TargetDealPopupScript), "Prefabs/Common/Popups/targetdealpopup"},
			{ typeof(NotEnoughChipsPopup), "Prefabs/Common/Popups/notEnoughChipsPrefab"},
			{ typeof(InformationPopup), "Prefabs/Common/Popups/InformationPopup"},
			{ typeof(TableAnnouncementView), "Prefabs/Common/Game/AnnouncementsView"},
			{ typeof(ChatButton), "Prefabs/Common/Game/ChatButton"},
			{ typeof(SignalStrengthIndicator), "Prefabs/Common/Game/SignalStrengthIndicator"},
			{ typeof(ContextualDealScript), "Prefabs/Common/Game/ContextualdealFeature"},
			{ typeof(ContextualDealPopup), "Prefabs/Common/Game/ContextualDealPopup"},

			// nfb login
			{ typeof(NfbloginScript), "Prefabs/Common/Popups/nfbloginpopup"},
			{ typeof(MandatoryUpdate), "Prefabs/Common/MandatoryupdatePopup"},
			{ typeof(MaintanancePopup), "Prefabs/Common/MaintenancePopup"},
			{ typeof(StorePromoScript), "Prefabs/Common/Popups/store/StorePromoPopup"},
			{ typeof(ConversionPopup), "Prefabs/Common/Popups/ConversionPopup"},
			{ typeof(CustomMessagePopupScript), "Prefabs/Common/Popups/CustomMessagePopup"},
			{ typeof(ConversionInfoPopupScript), "Prefabs/Common/Popups/ConversionInfoPopup"},
			{ typeof(ConversionAnimPopup), "Prefabs/Common/Popups/ConversionAnimPopup"},
			{ typeof(ConvertionChipAnimation), "Prefabs/Common/Lobby/ConvertionChipAnimation"},
			{ typeof(AssetLoadingContent), "AssetLoadingContent"},
			{ typeof(ChipsFlying), "Prefabs/Common/Lobby/ChipsFlying"},
			
			// Variation boot select
			{ typeof(Variation_bootSel), "Prefabs/TeenPatti/VariationBootGroup" },
			{ typeof(ZaprInformationPopup), "Prefabs/Common/Popups/ZaprPermissionPopup"},

			//Invite Friends
			{ typeof(BonusPopUpIFScript), "Prefabs/Common/Popups/InviteFriends/BonusPopUpIF"},
			{ typeof(EnterCodePopUpIF), "Prefabs/Common/Popups/InviteFriends/EnterCodePopUpIF"},
			{ typeof(InviteFriendsScript), "Prefabs/Common/Popups/InviteFriends/InviteFriendsPopUpIF"},
			{ typeof(SuccessfullChipsAddedPopUpIF), "Prefabs/Common/Popups/InviteFriends/SuccessfullChipsAddedPopUpIF"},
			{ typeof(FreeChipsLobbyBtn), "Prefabs/Common/Popups/InviteFriends/FreeChips"},

			//videoads
			{ typeof(VideoAdLobbyButton), "Prefabs/Common/VideoAdsLobbyBtn"},
			{ typeof(AwesomeVideoAdsPopup), "Prefabs/Common/Popups/AwesomeVideoAdsPopup"},
			{ typeof(FreeChipsVideoAdsPopup), "Prefabs/Common/Popups/FreeChipsVideoAdsPopup"},

			{ typeof(NumberFetchingPopupScript), "Prefabs/Common/Popups/NumberFetchingPopup"},
			{ typeof(OtpPopup), "Prefabs/Common/Popups/OtpPopup"},

			//Mega bonus
			{ typeof(MegaBonusPopUp), "Prefabs/Common/Popups/MegaBonusPopup"},
			{ typeof(MegaBonusView), "Prefabs/Common/Game/MegaBonusView"},
			{ typeof(MegaBonusGotBonus), "Prefabs/Common/Popups/MegaBonusGotBonusPopup"},
			
			//Switch Game
			{ typeof(SwitchPopupScript), "Prefabs/Common/SwitchGameGrp"},
			{ typeof(SwitchGameMinScript), "Prefabs/Common/SwitchGameMin"},
			{ typeof(SwithLobbyPopupScript), "Prefabs/Common/SwitchLobbyGrp"},
			{ typeof(SwitchGameBonusPopup), "Prefabs/Common/SwitchGameBonusPopup"},
			{ typeof(SwitchGameGotBonusPopup), "Prefabs/Common/SwitchGameGotBonusPopup"},

			{ typeof(RummyTableChips), "Prefabs/Rummy/RummyTableChips"},
			{ typeof(BetRummyNuj), "Prefabs/Rummy/BetRummyNuj"},
			{ typeof(DealsRummyTournamentResultPopup), "Prefabs/Rummy/DealsRummyTournamentResultPopup"},
			{ typeof(DealsRummyTournamentLostPopup), "Prefabs/Rummy/DealsRummyTournamentLostPopup"},
			{ typeof(DealsRummyExitAlertPopup), "Prefabs/Rummy/DealsRummyExitAlertPopup"},
			{ typeof(ExtreamHighStakes), "Prefabs/Rummy/BetRummy"},
			{ typeof(RummyGamePlayButtons), "Prefabs/Rummy/RummyGamePlayButtons"},
			{ typeof(RummyResultPopup), "Prefabs/Rummy/RummyScoreWindow"},
			{ typeof(BetsRummyInfoScript), "Prefabs/Rummy/betsRummyInfoPopup"},
			{ typeof(RummyObjectiveController), "Prefabs/Rummy/RummyObjective"},
			{ typeof(RummySprites), "Prefabs/Rummy/RummySprites"},
			{ typeof(SeatShuffleIndicator), "Prefabs/Rummy/SeatShuffle"},
			{ typeof(RummyHelpScript), "RummyHelpPopup"},
			{ typeof(RummyDeckView), "Prefabs/Rummy/RummyDeckView" },
			{ typeof(RummyPlayerProfiles), "Prefabs/Rummy/RummyPlayerProfiles" },
			{ typeof(RummyHandCards), "Prefabs/Rummy/RummyHandCards"},
			{ typeof(RummyDeclareTimer), "Prefabs/Rummy/RummyDeclareTimer" },
			{ typeof(PickACardNuj), "Prefabs/Rummy/PickACardNuj" },
			{ typeof(RummyDiscardedCardsPopup), "Prefabs/Rummy/RummyDiscardedCardsPopup" },
			{ typeof (RummyLobbyContextualDealPopup), "Prefabs/Common/Popups/RummyLobbyContextualDealPopup"},
			{ typeof (RummyDeckLoader), "Prefabs/Rummy/RummyDeckLoaders"},
			{ typeof (WelcomeNewUR), "Prefabs/Rummy/WelcomeNewUR"},
			{ typeof (URtoUCNuj), "Prefabs/Rummy/URtoUCNuj"},
			{ typeof (DealsRummyPopup), "Prefabs/Rummy/DealsRummyPopup"},
			{ typeof (DealsRummy), "Prefabs/Rummy/DealsRummy"},
			{ typeof (DRChipContainer), "Prefabs/Rummy/DRChipContainer" },

			//InfoHelp
			{ typeof(InfoHelp), "InfoPopup"},

			// TEEN PATTI PREFABS
			{ typeof(NolimitCountPopup), "Prefabs/TeenPatti/NolimitbonusCountpopup" },
			{ typeof(JackPotInsurancePopup), "Prefabs/TeenPatti/JP_InsurancePopup" },
			{ typeof(ForceShowPopup), "Prefabs/TeenPatti/forceShowPopup" },
			{ typeof(ForceCardUseConfirmPopup), "Prefabs/TeenPatti/forceCardUseConfirmPopup" },
			{ typeof(JackpotWinningPopup), "Prefabs/TeenPatti/JP_Winnerpopup" },
			{ typeof(NoLimitBonusBtn), "Prefabs/TeenPatti/nolimitbonusBtn" },
			{ typeof(tablepotscript), "Prefabs/TeenPatti/tablepot" },
			{ typeof(Sideshowdisplay), "Prefabs/TeenPatti/sideshowdisplay" },
			{ typeof(JackpotScript), "Prefabs/TeenPatti/NJackpot" },
			{ typeof(VariationIndicatorScript), "Prefabs/TeenPatti/VariationIndication" },
			{ typeof(BottomBarGamePlayButtons), "Prefabs/TeenPatti/gamePlayBottomBar" },
			{ typeof(TeenpattiPlayerViews), "Prefabs/TeenPatti/TeenpattiPlayerViews" },
			{ typeof(ForceTokensDisplay), "Prefabs/TeenPatti/forceSideShowDisplay" },
			{ typeof(CardDealing), "Prefabs/TeenPatti/cardDealingLayer" },
			{ typeof(SideShowScript), "Prefabs/TeenPatti/SideShowLayer" },
			{ typeof(ShowTextBg), "Prefabs/TeenPatti/showtextbg" },
			{ typeof(JackpotHint), "Prefabs/TeenPatti/jackpothint" },
			{ typeof(Variation), "Prefabs/TeenPatti/Variations" },
			
			// POKER PREFABS
			{ typeof(PokerNoLimitBootSelScript), "Prefabs/Poker/PokerNoLimitBootGroup"},
			{ typeof(PokerInfoHelp), "PokerInfoPopup"},
			{ typeof(BasicCardBack), "Prefabs/Poker/BasicCardBack"},
			{ typeof(PotHolder), "Prefabs/Poker/PotHolder"},
			{ typeof(CommunityCards), "Prefabs/Poker/CommunityCards"},
			{ typeof(PokerGame.PokerTableController), "Prefabs/Poker/pokerTableController"},
			{ typeof(WinBanner), "Prefabs/Poker/winBanner"},
			{ typeof(PokerPlayerProfiles), "Prefabs/Poker/PokerPlayerProfiles"},
			{ typeof(TableContents), "Prefabs/Poker/TableContents"},
			{ typeof(HandCardsThrow), "Prefabs/Poker/pokercardDealingLayer"},
			{ typeof(PokerGame.PokerBottomBar), "Prefabs/Poker/pokerGameBottomBar"},
			{ typeof(AutoRefillButton), "Prefabs/Poker/AutoRefillButton"},
			{ typeof(MainChipContainer), "Prefabs/Poker/MainChipContainer"},
			{ typeof(TeenPattiSprites), "Prefabs/Common/TeenPattiSprites"},
			{ typeof(AutoRefillMask), "Prefabs/Poker/AutoRefillMask"},
			{ typeof(ReturningBonusPopup), "Prefabs/Common/Lobby/ReturningBonusPopup"},
		};
	}


	/*
	 * Return single ton instance.
	 */
	public static PrefabInstantiator Instance {
		// The static readonly field is set before first access, so every caller shares the same
		// object and the same cache.
		get {
			return instance;
		}
	}

	/*
	 * Method returns instance of a given script. It instantiates the object and set its parent.
	 * For popups, it will active sets to false.
	 */
	public T getPrefab<T>(Transform parentObj = null, bool isActive = true) where T : MonoBehaviour {
		Type type = typeof(T);
		// Unity's overloaded bool conversion treats a destroyed object as false, so after the
		// cached instance is destroyed the next call builds a new one instead of returning the
		// dead reference. Example: the first getPrefab<ConfirmationPopup>() instantiates, a second
		// returns the same component, and after that object is destroyed a third instantiates
		// again.
		if (!prefabs.ContainsKey(type) || !prefabs[type]) {
			if (!PREDEFINED_PREFABS.ContainsKey(type)) {
				CommonUtility.errorLog = "Prefab " + type.Name + " has not declared in PrefabInstantiator.PREDEFINED_PREFABS";
				// For a MonoBehaviour type this is null and nothing is cached, so callers must
				// check the result.
				return default(T);
			}
			// Resources.Load returns a plain Object that is cloned here; the "as" cast yields null
			// if the asset is not a GameObject.
			GameObject prefabObj = UnityEngine.Object.Instantiate(Resources.Load(PREDEFINED_PREFABS [type])) as GameObject;
			// GetComponent looks only on the root of the clone, so the script must sit on the
			// prefab's top object to be found.
			MonoBehaviour prefabObject = prefabObj.GetComponent<T> ();
			prefabs [type] = prefabObject;
		}
		// Without a parent the instance is neither moved nor activated or deactivated, so isActive
		// has no effect; on first creation it stays where Instantiate put it.
		if (parentObj != null && prefabs [type] != null) {
			// Passing false keeps the object's local position, rotation and scale relative to the
			// new parent instead of preserving its world placement, so the prefab's UI layout
			// values carry over.
			prefabs[type].transform.SetParent(parentObj, false);
			// Any subclass of BasePopup comes back hidden whatever isActive says, even if it was
			// already parented and visible.
			if (prefabs [type] is BasePopup) {
				prefabs[type].gameObject.SetActive(false);
			} else {
				prefabs[type].gameObject.SetActive(isActive);
			}
		}
		// The cached value came from GetComponent<T> under this same type key, so the cast matches
		// the stored component.
		return (T)prefabs[type];
	}

	/*
	 * Method returns instance of a given script from the game loader's loaded objects. It instantiates the object and set its parent.
	 * For popups, it will active sets to false unless the store preference has changed.
	 */
	public T getLoadedPrefab<T>(Transform parentObj = null, bool isActive = true) where T : MonoBehaviour {
		Type type = typeof(T);
		// Same cache and destroyed-object test as getPrefab, so an instance created there is
		// returned here without touching GameLoader.
		if (!prefabs.ContainsKey(type) || !prefabs[type]) {
			if (!PREDEFINED_PREFABS.ContainsKey(type)) {
				CommonUtility.errorLog = "Prefab " + type.Name + " has not declared in PrefabInstantiator.PREDEFINED_PREFABS";
				return default(T);
			}
			// GameLoader returns an already loaded GameObject for the same path string, and that
			// object is cloned so the loaded original stays untouched.
			GameObject prefabObj = UnityEngine.Object.Instantiate(GameLoader.Instance.GetLoadedGameObject(PREDEFINED_PREFABS [type], false));
			MonoBehaviour prefabObject = prefabObj.GetComponent<T> ();
			prefabs [type] = prefabObject;
		}
		if (parentObj != null && prefabs [type] != null) {
			prefabs[type].transform.SetParent(parentObj, false);
			// Popups are hidden as in getPrefab unless GameData reports that the store preference
			// changed; in that case isActive decides for them as it does for any other component.
			if (prefabs [type] is BasePopup && !GameData.Instance.isStorePrefChanged) {
				prefabs[type].gameObject.SetActive(false);
			} else {
				prefabs[type].gameObject.SetActive(isActive);
			}
		}
		return (T)prefabs[type];
	}
}
