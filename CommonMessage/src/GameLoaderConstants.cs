/*
 * Gathers the loader's shared settings. It maps asset categories to bundle names and back, chooses
 * the progress message for each category and action, and lists the prefab paths each bundle
 * provides. It also says which categories show a progress popup and which bundles are packaged.
 * getLoadingMessage also writes a PlayerPrefs key, so its result for game bundles changes after
 * the first loading call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameLoaderConstants : MonoBehaviour {
	public enum LoadStatus {
		k_eNotLoaded,
		k_eLoading,
		k_eLoaded,
		k_ePartiallyLoaded,
	}

	/// <summary>
	/// Each value needs a case in getAssetGroupName, getAssetCategory and getLoadingMessage, or
	/// those methods throw for it.
	/// </summary>
	public enum GameAssetCategory {
		k_eManifest,
		k_eCommonAssets,
		k_eRummyAssets,
		k_eRummyHelpAssets,
		k_eTeenpattiAssets,
		k_eTeenpattiHelpAssets,
		k_ePokerAssets,
		k_ePokerHelpAssets,
	}

	/// <summary>
	/// getLoadingMessage throws for any value other than these two, for example an int cast to this
	/// enum.
	/// </summary>
	public enum ProgressActionType {
		k_eLoading,
		k_eDownloading,
	}

	public enum DownloadPrefStatus
	{
		/// <summary>
		/// Starting at 0 means a stored int of 0 reads as k_eDownloadNotAttempted; the next two
		/// values are 1 and 2.
		/// </summary>
		k_eDownloadNotAttempted = 0,
		k_eDownloadAttempted,
		k_eDownloadCompleted,
	}

	public readonly string kAssetBundleURL = "https://assets.cardgames.example/AssetBundles/v4";

	private const string kMessageLoadingGame = "Loading Game Assets";
	private const string kMessageDownloadingGame = "Downloading Game Assets";
	private const string kMessageLoadingHelp = "Loading Help Assets";
	private const string kMessageDownloadingHelp = "Downloading Help Assets";
	/// <summary>
	/// AssetLoadingContent shows this text for a 2G connection, and shows kMessageSlowConnection
	/// once both cancel-button thresholds are passed.
	/// </summary>
	public static readonly string kMessages2GConnection = "Slow Connection. Please wait...";
	public static readonly string kMessageSlowConnection = "Very Slow Connection. Please wait...";

	/// <summary>
	/// Only the second format argument is used: string.Format(kBusyMessageFormat, a, b) gives b,
	/// and a call with a single argument throws FormatException.
	/// </summary>
	public const string kBusyMessageFormat = "{1}";
	/// <summary>
	/// For example, string.Format(kDownloadPrefsFormat, "ucrummy") gives "Download_ucrummy_status".
	/// </summary>
	public const string kDownloadPrefsFormat = "Download_{0}_status";

	// ** AssetBundle Names ** //
	private const string kCommonAssetBundleName = "uccommon";
	/// <summary>
	/// These names are also the case-sensitive switch labels in getAssetCategory, so a bundle name
	/// must match one exactly to be recognised.
	/// </summary>
	private const string kRummyAssetBundleName = "ucrummy";
	private const string kTeenpattiAssetBundleName = "ucteenpatti";
	private const string kPokerAssetBundleName = "ucpoker";

	private const string kHelpTeenpattiBundleName = "ucteenpattihelp";
	private const string kHelpRummyBundleName = "ucrummyhelp";
	private const string kHelpPokerBundleName = "ucpokerhelp";


	/// <summary>
	/// This is the group name for k_eManifest, and getAssetCategory maps it back the same way.
	/// </summary>
	private const string kAssetBundleManifest = "Android";

	// ** Help Assets ** //
	public readonly List<string> HelpTeenpattiPrefabList = new List<string> {
		// POPUPS
		"InfoPopup"
	};

	/// <summary>
	/// Help entries are bare names. Loader uses the file name as both the lookup key and, for
	/// Resources loads, the path, so a bare name serves as both.
	/// </summary>
	public readonly List<string> HelpRummyPrefabList = new List<string> {
		// POPUPS
		"RummyHelpPopup"
	};
    public readonly List<string> HelpPokerPrefabList 	= new List<string> {
		// POPUPS
		"PokerInfoPopup"
	};

	// ** Common Assets ** //
	public readonly List<string> CommonPrefabList = new List<string> {
		// Popups
		"Prefabs/Common/Popups/ConfirmationPopup",
		"Prefabs/Common/Lobby/fSignGrp",
		"Prefabs/Common/Lobby/NoLimitBootGroup",
		"Prefabs/Common/chatWindow",
		"Prefabs/Common/Popups/TransactionSuccessful",
		"Prefabs/Common/Popups/TransactionFailed",
		"Prefabs/Common/Lobby/AdhocZoom",
		"Prefabs/Common/Lobby/AdhocIcon",
		"Prefabs/Common/Game/tableId",
		"Prefabs/Common/Popups/DisconnectionPopup",
		"Prefabs/Common/Popups/SettingsPopup",
		"Prefabs/Common/Game/BackMenu",
		"Prefabs/Common/Popups/RatingPopup",
		"Prefabs/Common/Popups/store/store",
		"Prefabs/Common/Popups/AboutUsPopup",
		"Prefabs/Common/Lobby/BonusItem",
		"Prefabs/Common/Lobby/LobbyHeader",
		"Prefabs/Common/Game/GameHeader",
		"Prefabs/Common/Popups/BonusPopup",
		"Prefabs/Common/Lobby/BuyNowGrp",
		"Prefabs/Common/Lobby/LobbyPlayerProfile",
		"Prefabs/Common/Lobby/LobbySprites",
		"Prefabs/Common/Lobby/PlayNowButtons",
		"Prefabs/Common/Lobby/TargetedDealFeature",
		"Prefabs/Common/Popups/targetdealpopup",
		"Prefabs/Common/Popups/notEnoughChipsPrefab",
		"Prefabs/Common/Popups/InformationPopup",
		"Prefabs/Common/Game/AnnouncementsView",
		"Prefabs/Common/Game/ChatButton",
		"Prefabs/Common/Game/SignalStrengthIndicator",

		"Prefabs/Common/Game/ContextualdealFeature",
		"Prefabs/Common/Game/ContextualDealPopup",

		"Prefabs/Common/Popups/nfbloginpopup",
		"Prefabs/Common/MandatoryupdatePopup",
		"Prefabs/Common/MaintenancePopup",
		"Prefabs/Common/Popups/store/StorePromoPopup",
		"Prefabs/Common/Popups/RummyLobbyContextualDealPopup",
		"Prefabs/Common/Popups/ConversionInfoPopup",
		"Prefabs/Common/Popups/ConversionPopup",
		"Prefabs/Common/Popups/CustomMessagePopup",
		"Prefabs/Common/Popups/ConversionAnimPopup",
		"Prefabs/Common/Lobby/ChipsFlying",
		"Prefabs/Common/Lobby/ConvertionChipAnimation",
		"Prefabs/Common/TeenPattiSprites",

		"Prefabs/Common/Popups/InviteFriends/BonusPopUpIF",
		"Prefabs/Common/Popups/InviteFriends/EnterCodePopUpIF",
		"Prefabs/Common/Popups/InviteFriends/InviteFriendsPopUpIF",
		"Prefabs/Common/Popups/InviteFriends/SuccessfullChipsAddedPopUpIF",
		"Prefabs/Common/Popups/InviteFriends/FreeChips",
		"Prefabs/Common/VideoAdsLobbyBtn",
		"Prefabs/Common/Popups/AwesomeVideoAdsPopup",
		"Prefabs/Common/Popups/FreeChipsVideoAdsPopup",
		"Prefabs/Common/Popups/ZaprPermissionPopup",
		"Prefabs/Common/SwitchGameGrp",
		"Prefabs/Common/SwitchGameMin",
		"Prefabs/Common/SwitchLobbyGrp",
		"SwitchGameBonusPopup",
		"SwitchGameGotBonusPopup",
		"Prefabs/Common/Lobby/ReturningBonusPopup",


		// Reference Loading Prefab which is come with game asset bundle
		"AssetLoadingContent",
		"Prefabs/Common/Popups/PopupPrefab",
		"Prefabs/Common/Lobby/PlayButton",
		"Prefabs/Common/Popups/MegaBonusPopup",
		"Prefabs/Common/Popups/NumberFetchingPopup",
		"Prefabs/Common/Popups/OtpPopup",
		"Prefabs/Common/Popups/MegaBonusGotBonusPopup",
		"Prefabs/Common/Game/MegaBonusView",
		
	};

	/// <summary>
	/// Asset bundle loads use only the final name segment; the full path is used only when the
	/// bundle name contains "resources".
	/// </summary>
	public readonly List<string> TeenpattiPrefabList = new List<string> {
		// App
		"Prefabs/TeenPatti/NolimitbonusCountpopup",
		"Prefabs/TeenPatti/JP_InsurancePopup",
		"Prefabs/TeenPatti/forceShowPopup",
		"Prefabs/TeenPatti/forceCardUseConfirmPopup",
		"Prefabs/TeenPatti/JP_Winnerpopup",
		"Prefabs/TeenPatti/nolimitbonusBtn",
		"Prefabs/TeenPatti/tablepot",
		"Prefabs/TeenPatti/sideshowdisplay",
		"Prefabs/TeenPatti/NJackpot",
		"Prefabs/TeenPatti/VariationIndication",
		"Prefabs/TeenPatti/gamePlayBottomBar",
		"Prefabs/TeenPatti/TeenpattiPlayerViews",
		"Prefabs/TeenPatti/forceSideShowDisplay",
		"Prefabs/TeenPatti/cardDealingLayer",
		"Prefabs/TeenPatti/SideShowLayer",
		"Prefabs/TeenPatti/showtextbg",
	    "Prefabs/TeenPatti/jackpothint",
		"Prefabs/TeenPatti/Variations",
		"Prefabs/TeenPatti/VariationBootGroup"
	};

	public readonly List<string> RummyPrefabList = new List<string> {
		// Game
		"Prefabs/Rummy/RummyTableChips",
		"Prefabs/Rummy/BetRummyNuj",
		"Prefabs/Rummy/BetRummy",
		"Prefabs/Rummy/RummyGamePlayButtons",
		"Prefabs/Rummy/RummyScoreWindow",
		"Prefabs/Rummy/betsRummyInfoPopup",
		"Prefabs/Rummy/RummyObjective",
		"Prefabs/Rummy/RummySprites",
		"Prefabs/Rummy/SeatShuffle",
		"Prefabs/Rummy/RummyDeckView",
		"Prefabs/Rummy/RummyPlayerProfiles",
		"Prefabs/Rummy/RummyHandCards",
		"Prefabs/Rummy/RummyDeclareTimer",
		"Prefabs/Rummy/PickACardNuj",
		"Prefabs/Rummy/RummyDiscardedCardsPopup",
		"Prefabs/Rummy/RummyDeckLoaders",

		"Prefabs/Rummy/DealsRummyPopup",
		"Prefabs/Rummy/DealsRummy",
		"Prefabs/Rummy/DRChipContainer",
		"Prefabs/Rummy/DealsRummyTournamentResultPopup",
		"Prefabs/Rummy/DealsRummyTournamentLostPopup",
		"Prefabs/Rummy/DealsRummyExitAlertPopup",
		"Prefabs/Rummy/DealsRummyBottomBar",
		"Prefabs/Rummy/WelcomeNewUR",
		"Prefabs/Rummy/URtoUCNuj",


		// Prefabs
		"Prefabs/Rummy/RummyCardView",
		"Prefabs/Rummy/RummyResultWindowRow",
		"Prefabs/Rummy/DealsRummyResultWindowRow",
		"Prefabs/Rummy/ResultWindowCard",
		"Prefabs/Rummy/RummySingleChipStack",
		"Prefabs/Rummy/RummyGroupHolder",
		"Prefabs/Rummy/RummyPlayerView",

	};

	/// <summary>
	/// Several paths share a line here, but each string is still a separate entry.
	/// </summary>
	public readonly List<string> PokerPrefabList = new List<string> {

		
			"Prefabs/Poker/PokerNoLimitBootGroup","Prefabs/Poker/BasicCardBack",
			"Prefabs/Poker/PotHolder",
			"Prefabs/Poker/CommunityCards",
			"Prefabs/Poker/pokerTableController","Prefabs/Poker/winBanner",                                                                  
			"Prefabs/Poker/PokerPlayerProfiles","Prefabs/Poker/TableContents",
			"Prefabs/Poker/pokercardDealingLayer","Prefabs/Poker/pokerGameBottomBar","Prefabs/Poker/AutoRefillButton",
 			"Prefabs/Poker/MainChipContainer","Prefabs/Poker/AutoRefillMask"
	};
		
	/// <summary>
	/// This is the inverse of getAssetCategory; for example, k_ePokerHelpAssets gives
	/// "ucpokerhelp". An undefined value cast into the enum reaches the default case and throws.
	/// </summary>
	public string getAssetGroupName(GameAssetCategory cat) {
		switch (cat) {
			case GameAssetCategory.k_eManifest:
				return kAssetBundleManifest;
			case GameAssetCategory.k_eCommonAssets:
				return kCommonAssetBundleName;
			case GameAssetCategory.k_eRummyAssets:
				return kRummyAssetBundleName;
			case GameAssetCategory.k_eTeenpattiAssets:
				return kTeenpattiAssetBundleName;
			case GameAssetCategory.k_ePokerAssets:
				return kPokerAssetBundleName;

			case GameAssetCategory.k_eTeenpattiHelpAssets:
				return kHelpTeenpattiBundleName;
			case GameAssetCategory.k_eRummyHelpAssets:
				return kHelpRummyBundleName;
            case GameAssetCategory.k_ePokerHelpAssets:
                return kHelpPokerBundleName;

			default:
				throw new Exception(string.Format("Unknown Asset Category : {0}", cat));

		}
	}

	/// <summary>
	/// The match is exact and case-sensitive; an unknown or null name falls to the default case and
	/// throws.
	/// </summary>
	public GameAssetCategory getAssetCategory(string groupName) {
		switch (groupName) {
			case kAssetBundleManifest:
				return GameAssetCategory.k_eManifest;
			case kCommonAssetBundleName:
				return GameAssetCategory.k_eCommonAssets;
			case kRummyAssetBundleName:
				return GameAssetCategory.k_eRummyAssets;
			case kTeenpattiAssetBundleName:
				return GameAssetCategory.k_eTeenpattiAssets;
			case kPokerAssetBundleName:
				return GameAssetCategory.k_ePokerAssets;

			case kHelpTeenpattiBundleName:
				return GameAssetCategory.k_eTeenpattiHelpAssets;
			case kHelpRummyBundleName:
				return GameAssetCategory.k_eRummyHelpAssets;
            case kHelpPokerBundleName:
                return GameAssetCategory.k_ePokerHelpAssets;

			default:
				throw new Exception(string.Format("Unknown GameAsset Group : {0}", groupName));

		}
	}

	/// <summary>
	/// Manifest and common loads have no message. Help loads always get a loading or downloading
	/// message. Game bundles always get the downloading message, but get the loading message only
	/// until the shared key below is set.
	/// </summary>
	public string getLoadingMessage(ProgressActionType actionType, GameAssetCategory cat) {
		switch (cat) {
			case GameAssetCategory.k_eManifest:
			case GameAssetCategory.k_eCommonAssets:
				return string.Empty;

			case GameAssetCategory.k_eRummyAssets:
			case GameAssetCategory.k_eTeenpattiAssets:
			case GameAssetCategory.k_ePokerAssets:
				// show loading message only first launch.
				if (actionType == ProgressActionType.k_eLoading) {
					// A single "SecondLaunch" key covers all three games. The first loading call
					// for any of them returns the message and sets the key, so later loading calls
					// for every game return an empty string.
					if (PlayerPrefs.HasKey("SecondLaunch"))
						return string.Empty;
					else {
						PlayerPrefs.SetInt("SecondLaunch", 1);
						return kMessageLoadingGame;
					}
				} else if (actionType == ProgressActionType.k_eDownloading) {
					return kMessageDownloadingGame;
				} else
					throw new Exception("Unknown ProgressActionType");
			case GameAssetCategory.k_eTeenpattiHelpAssets:
            case GameAssetCategory.k_eRummyHelpAssets:
            case GameAssetCategory.k_ePokerHelpAssets:
				if (actionType == ProgressActionType.k_eLoading) {
					return kMessageLoadingHelp;
				} else if (actionType == ProgressActionType.k_eDownloading) {
					return kMessageDownloadingHelp;
				} else
					throw new Exception("Unknown ProgressActionType");
			default:
				throw new Exception("getLoadingMessage : Unknown GameAsset Category");
		}
	}

	/// <summary>
	/// Only the manifest, common and Teen Patti game categories skip the popup; Rummy, Poker and
	/// all three help categories show it.
	/// </summary>
	public bool shouldShowProgressPopup(GameAssetCategory category) {
		switch (category) {
			case GameAssetCategory.k_eManifest:
			case GameAssetCategory.k_eCommonAssets:
			case GameAssetCategory.k_eTeenpattiAssets:
				return false;
		}
		return true;
	}

	/// <summary>
	/// The manifest, common and the three game bundles count as packaged, and the three help
	/// bundles do not.
	/// </summary>
	public bool isAssetBundlePackaged(GameAssetCategory category) {
		switch (category) {
			case GameAssetCategory.k_eManifest:
			case GameAssetCategory.k_eCommonAssets:
			case GameAssetCategory.k_eTeenpattiAssets:
			case GameAssetCategory.k_eRummyAssets:
			case GameAssetCategory.k_ePokerAssets:
				return true;
		}
		return false;
	}
}
