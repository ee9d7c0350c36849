/*
 * Collects string keys and labels, plus two integer ids, as public constants shared across the
 * client; the class has no behavior of its own. GameData uses MIN_BUY_IN as the local storage key
 * for minBuyIn. Most other values are short identifiers whose text often differs from the
 * constant's name, such as BUTTON_HS_UP_ARROW holding "btnRaise". Because these are const, their
 * values are copied into each compiled caller, so a changed value reaches another assembly only
 * after that assembly is rebuilt.
 */
using System.Collections.Generic;

public class NameConstants
{
    /// <summary>
    /// String comparison is case-sensitive, so callers must use these constants rather than
    /// retyping the text: "rummyHandCardsList" and "RummyHandCardsList" would be different keys.
    /// </summary>
    public const string RUMMY_HAND_CARDS_LIST = "rummyHandCardsList";
    public const string COROUTINE_CALLBACK_DELEGATE = "callbackDelegate";
    public const string COROUTINE_DELAY_TIME = "coroutineDelayTime";
    public const string COROUTINE_CALLBACK_PARAMETERS = "coroutineCallbackParams";

    /// <summary>
    /// The capitalization of the values varies, from "BootOut" to "tableType", so match each
    /// constant by name rather than by a naming pattern.
    /// </summary>
    public const string BOOT_OUT = "BootOut";
    public const string PREV_SCENE_INDEX = "PrevSceneIndex";
    public const string TABLE_TYPE = "tableType";
    public const string NUMBER_OF_PLAYERS = "numberOfPlayers";

    // Pot Table Message Order Tracker
    public const string HAS_PLAYED_MY_TURN = "hasPlayedMyTurn";

    //Extreme Stakes Stuff
    public const string EXTREME_STAKES_LAUNCH_COUNT = "extremeStakesLaunchCount";

    /// <summary>
    /// All the CONTEXT_DEAL values share the "contextDeal" prefix. VARIATION_SHOWS holds
    /// "varitionshow" exactly as written, and any stored or compared key must use that same text.
    /// </summary>
    public const string CONTEXT_DEAL_POPUP_CLOSE_TIME = "contextDealPopupCloseTime";
    public const string CONTEXT_DEAL_DATA_RECEIVED_TIME = "contextDealDataReceivedTime";
    public const string CONTEXT_DEAL_MESSAGE_DATA = "contextDealData";
    public const string CONTEXT_DEAL_PRODUCT_ID = "contextDealProductId";
    public const string CONTEXT_DEAL_LIST = "contextDealList";
    public const string CONTEXT_DEAL_WAITING_TO_SHOW = "contextDealWaitingToShow";
    public const string CONTEXT_DEAL_NUMBER = "contextDealNumber";
    public const string VARIATION_SHOWS = "varitionshow";

    /// <summary>
    /// Read and written by GameData.minBuyIn through local storage, so changing this string would
    /// leave a value saved under the old key unread.
    /// </summary>
    public const string MIN_BUY_IN = "MinBuyIn";

    //Nuj Points
    public const string HS_NUJ_SHOW_COUNT = "HsNujShowCount";
    /// <summary>
    /// The HUD and NEXT keys come in pairs: a "ShownCount" counter and a "Shown" flag for each.
    /// HS_NUJ_SHOW_COUNT holds "HsNujShowCount", which is a separate key from both.
    /// </summary>
    public const string HS_HUD_NUJ_SHOWN_COUNT = "HsHUDNujShownCount";
    public const string HS_NEXT_NUJ_SHOWN_COUNT = "HsNextNujShownCount";
    public const string HS_HUD_NUJ_SHOWN = "HsHudNujShown";
    public const string HS_NEXT_NUJ_SHOWN = "HsNextNujShown";
    //Low balance Points
    public const string LOW_BALANCE_REGULAR = "LowBalanceRegular";
    /// <summary>
    /// The three low-balance keys differ only in their suffix: Regular, HS and Bet.
    /// </summary>
    public const string LOW_BALANCE_HS = "LowBalanceHS";
    public const string LOW_BALANCE_BET = "LowBalanceBet";

    /// <summary>
    /// These two values repeat their constant names exactly in upper case with underscores, unlike
    /// most of the entries around them.
    /// </summary>
    public const string WELCOME_NEW_UR = "WELCOME_NEW_UR";
    public const string DIRECT_URLOBBY = "DIRECT_URLOBBY";

    // HS Buttons
    public const string BUTTON_HS_UP_ARROW = "btnRaise";
    public const string BUTTON_HS_DOWN_ARROW = "btnDecrease";
    public const string BUTTON_HS_HUD_CHIPS = "Button_hs_hud_chips";

    public const string POKER_AUTO_REFIL = "pokerautorefill";
    /// <summary>
    /// Differs from POKER_AUTO_REFIL only by the "_nuj" suffix on the value.
    /// </summary>
    public const string POKER_AUTO_REFIL_NUJ = "pokerautorefill_nuj";

    public const string BackToLobby_tooltip = "BackToLobby_tooltip";

    // ObjectiveToolTip
    public const string RUMMY_OBJECTIVE_TOOLTIP1_COUNT = "Rummy_Objective_ToolTip1_Count";
    public const string RUMMY_OBJECTIVE_TOOLTIP2_COUNT = "Rummy_Objective_ToolTip2_Count";
    public const string RUMMY_OBJECTIVE_TOOLTIP3_COUNT = "Rummy_Objective_ToolTip3_Count";
    public const string RUMMY_OBJECTIVE_SHOWN_COUNT = "Rummy_Objective_shown_Count";

    public const string RUMMY_OBJECTIVE_SHOWN = "Rummy_Objective_shown";
    public const string RUMMY_OBJECTIVE_TOOLTIP1_SHOWN = "Rummy_Objective_ToolTip1_Shown";
    public const string RUMMY_OBJECTIVE_TOOLTIP2_SHOWN = "Rummy_Objective_ToolTip2_Shown";
    public const string RUMMY_OBJECTIVE_TOOLTIP3_SHOWN = "Rummy_Objective_ToolTip3_Shown";
    /// <summary>
    /// Holds a single shown flag with no matching count key.
    /// </summary>
    public const string RUMMY_HELP_FIRST_TIME_SHOWN = "Rummy_Help_First_Time_shown";

    // Scene names
    public const string LOBBY = "Lobby";
    /// <summary>
    /// GAME_SCREEN and GAME are distinct values, "GameScreen" and "Game". GAME_PLAY below,
    /// "GamePlay", is a third distinct value.
    /// </summary>
    public const string GAME_SCREEN = "GameScreen";
    public const string GAME = "Game";
    public const string TUTORIAL = "Tutorial";

    // Scene Names For Scene History
    public const string GAME_PLAY = "GamePlay";
    public const string STORE = "Store";
    public const string CONNECTIVITY = "Connectivity";
    public const string SETTINGS = "Settings";
    public const string RUMMY_INFO_TAP = "RummyInfoTap";
    public const string SIGNIN_SCREEN = "SignInScreen";
    public const string LOADING = "Loading";
    public const string CHAT = "Chat";
    public const string BACK_MENU = "BackMenu";
    public const string MENU_BTN_LOBBY = "MenuBtnLobby";
    public const string MULTILINGUAL = "MultiLingual";
    public const string FCONNECT = "Fconnect";
    public const string APP_SWITCH = "AppSwitch";
    public const string RATE_US = "RateUs";
    public const string PUSH_NOTIFICATIONS = "PushNotifications";
    public const string SCRATCH_CARD = "Scratchcard";
    public const string NUJ = "NUJ";
    /// <summary>
    /// The value is "MultHS", which is shorter than the constant name.
    /// </summary>
    public const string MULTI_HIGH_STAKES = "MultHS";

    // Click types
    public const string CLICK = "Click";
    /// <summary>
    /// Each value here is a single capitalized word, with FB as its two-letter form.
    /// </summary>
    public const string DISPLAY = "Display";
    public const string SWIPE = "Swipe";
    public const string DRAG = "Drag";
    public const string FB = "FB";
    public const string SEND = "Send";

    // click action for hand
    public const string ML_POPUP = "MLPopup";
    public const string ENTER_TUTORIAL = "EnterTutorial";
    // For Rummy
    public const string DECK_CLOSED = "ClickClosedDeck";
    /// <summary>
    /// The deck values start with "Click", while the hand values start with "Hand".
    /// </summary>
    public const string DECK_OPEN = "ClickOpenDeck";
    public const string HAND_ADD = "HandAdd";
    public const string HAND_GROUP = "HandGroup";
    public const string HAND_DISCARD = "HandDiscard";
    public const string EVENT_BTN_FINISH = "BtnFinish";
    public const string BTN_DECLARE = "BtnDeclare";
    public const string BTN_DECLARE_TIMEOUT = "BtnDeclareTimeOut";
    public const string FINISH_YES = "ClickFinYes";
    public const string FINISH_NO = "ClickFinNo";
    /// <summary>
    /// The constant is spelled BTN_CANCLE, but its value is "BtnCancel"; callers must use the
    /// constant name as spelled.
    /// </summary>
    public const string BTN_CANCLE = "BtnCancel";
    public const string GAME_DROP_SWITCH = "GameDropSwitch";
    public const string GAME_BTN_DISCARDED_CARDS = "GameBtnSeeDiscarded";
    public const string RUMMY_INFO_SHOWN = "RummyInfoShown";
    public const string RUMMY_INFO_CLOSE = "RummyInfoClosed";
    public const string GAME_BTN_HAND_SCORE = "GameBtnHandScore";
    public const string MENU_BTN_STORE = "MenuBtnStore";
    public const string GAME_BTN_STORE = "GameBtnStore";
    public const string STORE_ENTERED = "StoreEntered";
    public const string STORE_CLOSE = "StoreClose";
    public const string RECONNECTION = "ReconnectionClient";
    public const string KICKOUT_OKAY = "KickOutSelectOkay";

    // For Teen Patti
    public const string SETTINGS_BUTTON = "GameBtnSettings";
    /// <summary>
    /// The sound and vibration settings each have an Off and an On value that differ only in the
    /// last word.
    /// </summary>
    public const string SETTINGS_SOUND_OFF = "SettingsSoundOff";
    public const string SETTINGS_SOUND_ON = "SettingsSoundOn";
    public const string SETTINGS_VIBRATION_OFF = "SettingsVibrateOff";
    public const string SETTINGS_VIBRATION_ON = "SettingsVibrateOn";
    public const string SETTINGS_FB_LOGOUT = "SettingsLogoutFB";

    public const string GAME_INFO_BTN = "GameBtnInfo";
    public const string RUMMY_GAME_INFO_BTN = "RummyGameBtnInfo";
    /// <summary>
    /// The Teen Patti value ends in "Shown" rather than the "GameBtnInfo" pattern used by the other
    /// two.
    /// </summary>
    public const string TEENPATTI_GAME_INFO_BTN = "TeenPattiInfoShown";

    // For Login Screen
    public const string SIGNIN_ATTEMPTED = "SignInAttempted";
    /// <summary>
    /// These login-screen values are distinct from REACHED_SIGNIN and SIGNIN_SCREEN, which hold
    /// other text.
    /// </summary>
    public const string SERVER_CONNECT_START = "ServerConnectStart";
    public const string FB_AUTH_DISPLAY = "FBAuthDisplay";
    public const string FB_AUTH_FAIL = "FBAuthFail";

    //For Finish Drop
    public const string DROP_TICK = "FinishDropTick";
    /// <summary>
    /// Tick and untick share the "FinishDrop" prefix.
    /// </summary>
    public const string DROP_UNTICK = "FinishDropUntick";

    // For Chat screen
    public const string CLICKED_ON_ME = "GameBtnSelfie";
    public const string CLICKED_ON_OTHERS = "GameBtnOtherFace";
    /// <summary>
    /// The general, Teen Patti and Rummy chat-open values are three separate strings, and
    /// CHAT_CLOSED pairs with all of them.
    /// </summary>
    public const string CHAT_OPENED = "GameBtnChatEnter";
    public const string TEENPATTI_CHAT_OPENED = "TeenpattiGameBtnChatEnter";
    public const string RUMMY_CHAT_OPENED = "RummyGameBtnChatEnter";
    public const string CHAT_CLOSED = "GameBtnChatCancel";

    public const string DEVICE_BACK = "DeviceBack";
    public const string GAME_BTN_BACK = "GameBtnBack";

    public const string MENU_BTN_SWITCH = "MenuBtnSwitch";

    public const string CLICKED_FREE_CHIPS = "ClickedFreeChips";

    public const string LANGUAGE_CHANGED = "LanguageChange";

    public const string CLICKED_FCONNECT = "ClickedFconnect";

    // For Table List
    public const string PREDEFINED_CHAT = "PredefinedMessage";

    public const string USER_LEAVES = "UserLeaves";
    public const string USER_RETURNS = "UserReturns";
    public const string ENTER_LOBBY = "EnterLobby";

    // For Dialogs
    public const string CLOSED_RATE_US = "ClosedRate";
    /// <summary>
    /// VIEWTIME and BUFFER_TIME hold "ViewTime" and "BufferTime", and there is no underscore in the
    /// first constant name.
    /// </summary>
    public const string VIEWTIME = "ViewTime";
    public const string BUFFER_TIME = "BufferTime";

    public const string SAW_LANGUAGE_POPUP = "SawLanguagePopup";
    public const string SELECTED_LANGUAGE = "SelectedLanguage";
    public const string REACHED_SIGNIN = "ReachedSignIn";
    public const string NOTIFICATION_CLICKED = "NotificationClicked";
    public const string SCRATCH_ENTER = "ScratchEnter";
    public const string SCRATCH_WRONG = "ScratchWrong";
    public const string SCRATCH_CLOSE = "ScratchClose";
    public const string RATE_LATER = "RateLater";

    public const string SCORE_BOARD_OPEN = "GameBtnScoreBoard";
    public const string SCORE_BOARD_CLOSE = "GameBtnScoreBoardClose";

    public const string CLOSE_NO_ACTION = "CloseNoAction";

    //For Tutorial
    public const string TUTORIAL_VIDEO = "TutVideo";
    /// <summary>
    /// The tutorial values are abbreviated forms such as "TutVideo" and "TextCloseBtn".
    /// </summary>
    public const string TUTORIAL_TEXT = "TutText";
    public const string TEXT_CHAPTER = "TextChapter";
    public const string TEXT_CLOSE_BUTTON = "TextCloseBtn";

    //Rules of Poker
    public const string POPUP_OPEN = "PopupOpen";
    public const string TOGGLE_SHOW = "ToggleShow";
    public const string POPUP_CLOSE = "PopupClose";
    public const string PLAYER_COUNT = "PlayerCount";
    /// <summary>
    /// SHOW_TIPS_ON and SHOW_TIPS_OFF form an On and Off pair, like the settings values above.
    /// </summary>
    public const string SHOW_TIPS_ON = "ShowTipsOn";
    public const string SHOW_TIPS_OFF = "ShowTipsOff";

    // For Buy Chips Popup
    public const string DEAL_GAME = "DealGame";
    /// <summary>
    /// The deal values mix places, such as game and lobby, with actions, such as buy and reopen,
    /// all as plain capitalized compounds.
    /// </summary>
    public const string DEAL_LOBBY = "DealLobby";
    public const string DEAL_MINIMIZED = "DealMinimized";
    public const string CLICKED_BUY = "ClickedBuy";
    public const string CLICKED_STORE = "ClickedStore";
    public const string REOPENED_DEAL = "ReopenDeal";
    public const string DEAL_EXPIRED = "DealExpired";

    // For support
    public const string SUPPORT = "Support";

    // For Table List
    public const string TABLE_LIST = "TableList";
    /// <summary>
    /// The increase and decrease values share the "Table" prefix with TABLE_LIST.
    /// </summary>
    public const string TABLE_INCREASE = "TableIncrease";
    public const string TABLE_DECREASE = "TableDecrease";

    // For Invite
    public const string CLICKED_MAIN_INVITE = "ClickedMainInvite";
    public const string FB_SIGN_IN = "FBSignIn";
    public const string FB_INVITE = "FBInvite";
    public const string FB_INVITE_RETURN = "FBInviteReturn";
    public const string CLOSED_INVITE = "ClosedInvite";
    public const string ENTER_CODE = "EnterCode";
    public const string ENTER_CODE_START = "EnterCodeStart";
    /// <summary>
    /// SOURCE_CHIPS is the only value in this group that contains an underscore.
    /// </summary>
    public const string SOURCE_CHIPS = "Source_Chips";
    public const string INVITE_BONUS = "InviteBonus";
    public const string REFERRAL_BONUS_COLLECTED = "ReferralBonusCollected";
    public const string AUTO = "Auto";
    public const string REFERRAL_INSTANT_BONUS = "ReferralInstantBonus";

    // For Transaction
    public const string TRANSACTION_SUCCESS = "TransactionSuccess";
    /// <summary>
    /// The success popup has a displayed value and a closed value that share the "SuccessPopup"
    /// prefix.
    /// </summary>
    public const string SUCCESS_POPUP_DISPLAYED = "SuccessPopupDisplayed";
    public const string SUCCESS_POPUP_CLOSED = "SuccessPopupClosed";

    public const string BET_RUMMY = "BetRummy";
    public const string TAP_CHIPS_PT = "TapChipsPt";

    /// <summary>
    /// The stake bubble has show, hide and taps values, while the NUJ bubble has only show and
    /// hide.
    /// </summary>
    public const string BUBBLE_STAKE_SHOW = "BubbleStakeShow";
    public const string BUBBLE_STAKE_HIDE = "BubbleStakeHide";
    public const string BUBBLE_STAKE_TAPS = "BubbleStakeTaps";
    public const string BUBBLE_NUJ_SHOW = "BubbleNUJShow";
    public const string BUBBLE_NUJ_HIDE = "BubbleNUJHide";

    public const string START_BET_RUMMY = "StartBetRummy";
    /// <summary>
    /// All the store-wide values use the "Storewide" prefix, with lower-case "wide".
    /// </summary>
    public const string STORE_WIDE_SEEN = "StorewideSeen";
    public const string STORE_WIDE_ENDS = "StorewideEnds";
    public const string STORE_WIDE_CLICK = "StorewideClick";
    public const string STORE_WIDE_ICON = "StorewideIcon";
    public const string STORE_WIDE_INFO_OPEN = "StorewideInfoOpen";
    public const string STORE_WIDE_INFO_CLOSE = "StorewideInfoClose";

    /// <summary>
    /// The three BR values share the "BRSelect" prefix.
    /// </summary>
    public const string BR_SELECT = "BRSelect";
    public const string BR_SELECT_CLOSE = "BRSelectClose";
    public const string BR_SELECT_ENTER = "BRSelectEnter";

    //Poker Progression
    public const string HS_ACTIVE = "HSActive";
    public const string HS_CLOSE = "HSClose";
    public const string HS_PICK = "HSPick";
    public const string HS_COLLECT = "HSCollect";
    public const string HS_BONUS = "HSBonus";
    public const string HS_STATUS = "HSStatus";
    public const string HS_PROMOTE = "HSPromote";
    public const string HS_UPGRADE = "HSUpgrade";

    /// <summary>
    /// These ids pair with the NAME texts below: 1 with picking a card and 2 with discarding one.
    /// </summary>
    public const int DEALER_MESSAGE_ID_CARD_PICK = 1;
    public const int DEALER_MESSAGE_ID_CARD_DISCARD = 2;
    /// <summary>
    /// Unlike the other values, these four are full English sentences. Picking and discarding each
    /// have a plain form and a _FIRST form with different wording.
    /// </summary>
    public const string DEALER_MESSAGE_NAME_CARD_PICK = "Pick a Card first";
    public const string DEALER_MESSAGE_NAME_CARD_DISCARD = "Please discard an unwanted card to finish your move";
    public const string DEALER_MESSAGE_NAME_CARD_PICK_FIRST = "It's your turn, pick a card";
    public const string DEALER_MESSAGE_NAME_CARD_DISCARD_FIRST = "Discard an unwanted card to complete your move";

    /// <summary>
    /// These store keys are lower case or camel case, unlike the upper-case ZAPR keys below.
    /// </summary>
    public const string STORE_OPENED_FROM_OUTOFCHIPS = "storeopenedfromoutofchips";
    public const string STORE_PSR_GAME_ID = "storepsrgameid";
    public const string STORE_SELECTED_GAME_ID = "storeSelectedGameId";
    public const string STORE_SELECT_GAME_NUJ_SHOWN = "storeSelectGameNujShown";

    /// <summary>
    /// The ZAPR keys and LOGIN_FBBONUS repeat their constant names exactly as their values.
    /// </summary>
    public const string ZAPR_COUNT = "ZAPR_COUNT";
    public const string ZAPR_COOLOFF = "ZAPR_COOLOFF";
    public const string ZAPR_PERMISSIONSHOWN = "ZAPR_PERMISSIONSHOWN";
    public const string ZAPR_FIRSTLAUNCH = "ZAPR_FIRSTLAUNCH";
    public const string LOGIN_FBBONUS = "LOGIN_FBBONUS";
    /// <summary>
    /// These three constant names are camel case, unlike the rest, and each value is identical to
    /// its name.
    /// </summary>
    public const string isTeenpattiPlayed = "isTeenpattiPlayed";
    public const string isRummyPlayed = "isRummyPlayed";
    public const string isPokerPlayed = "isPokerPlayed";


    /// <summary>
    /// The mega-bonus info keys below follow the "isMegaBonus...Shown" pattern, and the
    /// notification keys follow the "...NotifScheduled" pattern.
    /// </summary>
    public const string IS_MEGA_1ST_GAME_PLAYED = "isMegaFirstGamePlayed";
    public const string RETURNING_BONUS_POPUP_SHOWN = "returningBonusPopupShown";

    public const string IS_MEGA_BONUS_NEW_INFO_SHOWN = "isMegaBonusNewInfoShown";
    public const string IS_MEGA_BONUS_EXPIRY_SHOWN = "isMegaBonusExpiryShown";
    public const string IS_MEGA_BONUS_INTERMEDIATE_SHOWN = "isMegaBonusIntermediateShown";

    public const string IS_MEGA_BONUS_START_NOTIF_SCHEDULED = "isMegaBonusStartNotifScheduled";
    /// <summary>
    /// The value shortens "1HOUR_LEFT" to "1HrLeft".
    /// </summary>
    public const string IS_MEGA_BONUS_1HOUR_LEFT_NOTIF_SCHEDULED = "isMegaBonus1HrLeftNotifScheduled";
    public const string IS_MEGA_BONUS_COLLECT_NOTIF_SCHEDULED = "isMegaBonusCollectNotifScheduled";
    public const string DID_VIDEO_ONCEWATCHED = "DID_VIDEO_ONCEWATCHED";
    /// <summary>
    /// The count and the two timestamp keys share the "Socket" prefix, and the disconnect key
    /// capitalizes "DisConnect" inside its value.
    /// </summary>
    public const string SOCKET_CONNECT_COUNT = "SocketConnectCount";
    public const string SOCKET_CONNECT_TIMESTAMP = "SocketConnectTimeStamp";
    public const string SOCKET_DISCONNECT_TIMESTAMP = "SocketDisConnectTimeStamp";


}
