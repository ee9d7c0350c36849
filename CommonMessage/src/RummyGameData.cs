/*
 * Holds process-wide rummy table state in a single RummyGameData instance: layout positions and
 * constants, numeric codes as enums, card dimensions, and per-game flags, stakes and tournament
 * data. Most members are plain get/set wrappers over private fields with no checks, so values stay
 * until some caller assigns them again. Card width and height read 0 until setDummyCard has
 * measured a card prefab, and isJokerCard relies on jokerCardValue having been set for the current
 * game. Table-type checks read the stored "tableType" integer afresh on every call rather than
 * caching it.
 */
using UnityEngine;
using CommonLibrary;
using System.Collections.Generic;
using System;

/// <summary>
/// Sealed with a private constructor, so Instance is the only way to reach this state.
/// </summary>
public sealed class RummyGameData
{
	private static readonly RummyGameData instance = new RummyGameData ();
	public const int TOTAL_PLAYERS = 5;
	/// <summary>
	/// Public static but neither const nor readonly, so any code can change these start values and
	/// every reader sees the change.
	/// </summary>
	public static float CARDS_AREA = 0;
	public static float CARD_START_X = 0;
	public static int CARD_START_Y = -264;
	public  const int JOKER_JUMP_HEIGHT = 80;
	public  const int DOUBLE_DROP = 40;
	public const int SINGLE_DROP = 20;
	public const int MY_CHAIR_NO = 0;
	/// <summary>
	/// The embedded newline makes this label show on two lines.
	/// </summary>
	public const string SEAT_OPEN = "Seat\nOpen";
	public const string PLAYING_PLAYER = "Playing Player"; 
	public const string DROPPED_PLAYER = "Dropped Player"; 
	public const string LOST_PLAYER = "Lost Player"; 
	public const string WON_PLAYER = "Won Player"; 
	public const string OBSERVER = "Observer"; 
	public const string RESULT_TYPE_DROP = "DROP";
	public const string RESULT_TYPE_LOST = "LOST";
	public const string RESULT_TYPE_WON = "WON";
	/// <summary>
	/// An instance field rather than static, so it is read through Instance, unlike the constants
	/// around it.
	/// </summary>
	public readonly Vector2 BETS_RUMMY_CHIP_POS = new Vector2 (-545, 75);
	public const int NUJ_HUD_BUBBLE = 1;
	public const int NUJ_NEXT_STAKE_BUBBLE = 2;
	public const int NUJ_SHOW_TIMER = 15;
	public const int NEW_DROP = 1;
	public const int NEW_SCORE = 2;
	public const int NEXT_INFO_SHOW_INTERVAL = 3;

	public enum GameStatusValues
	{
		TOSS=1,
		SEAT_SHUFFLE=2,
		DEALING=3,
		IN_PROGRESS=4,
		NEAR_COMPLETION=5,
		COMPLETED=6
	};

	/// <summary>
	/// isBetsRummy, isDealsRummy and isKnockOutRummy compare the stored table type with 4, 5 and 6,
	/// which are EXTREME_STAKES_TABLE, DEALS_RUMMY and KNOCK_OUT_RUMMY here.
	/// </summary>
	public enum RummyGameTableType
	{
		LOW_STAKES_TABLE=1,
		HIGH_STAKES_TABLE=2,
		TUTORIAL=3,
		EXTREME_STAKES_TABLE=4,
		DEALS_RUMMY=5,
		KNOCK_OUT_RUMMY = 6
	};

	/// <summary>
	/// Numbers differ from RummyGameTableType for the same names, e.g. DEALS_RUMMY is 4 here and 5
	/// there, so values cannot be cast between the two enums.
	/// </summary>
	public enum RummyLobbyItemList
	{
		LOW_STAKES_TABLE=1,
		EXTREME_STAKES_TABLE=2,
		TUTORIAL=3,
		DEALS_RUMMY=4,
		KNOCK_OUT_RUMMY = 5
	};

	public enum GamePlayNotifTypes
	{
		PLAYER_TURN=1,
		DROP=2,
		PICK_O=3,
		PICK_C=4,
		DISCARD=5,
		GAME_WINNER=6,
		FINISH=7,
		PLAY_TIMEOUT=8,
		PLAYER_LEFT=9,
		BOOT_OUT=10,
		WRONG_FINISH=11,
		DECLARE=12,
		RESHUFFLE=13,
		FINISH_DECLARE_TIMEOUT=14,
		JOKER_PICK=15,
		DECLARE_TIMEOUT=16,
		NO_SHOW_WINNER=17,
		CURRENT_STAKE=18
	};

	/// <summary>
	/// Values skip 8 and 9; TOURNEY_END is 10.
	/// </summary>
	public enum TableStatusValues
	{
		TABLE_OPEN=1,
		REGISTERING=2,
		STARTING=3,
		IN_PROGRESS=4,
		IN_BETWEEN_MATCHES=5,
		COMPLETED=6,
		WAITING_FOR_GAME_END=7,
		TOURNEY_END=10
	};

	/// <summary>
	/// TableSeat.state: 0 is an empty seat, any higher value an occupied one.
	/// </summary>
	public enum SeatStateValues
	{
		EMPTY=0
	};

	public enum GameResultTypes
	{
		LOST=0,
		WON=1,
		PLAYER_DROP=2,
		PLAYER_DECLARING=3
	};

	private bool ON_GAME_COMPLETE_ON_PAUSE = false;

	/// <summary>
	/// Readonly fields of a struct type, so callers read copies and cannot alter these positions.
	/// </summary>
	public readonly Vector2 centerDeckPosition=new Vector2(0, 45);
	public readonly Vector2 jokerDeclarationPosition=new Vector2(0, 40);
	public readonly Vector2 closedDeckPosition =new Vector2(-170, 45);
	public readonly Vector2 openDeckPosition=new Vector2(200, 35);
	public readonly Vector2 jokerCardPosition=new Vector2(-230, 40);
	public readonly Vector2 closedDeckScale=new Vector2(0.9f, 0.9f);

	/// <summary>
	/// Each setDummyCard call instantiates a new card and replaces this reference.
	/// </summary>
	private GameObject dummyCard = null;
	/// <summary>
	/// x holds the card width and y its height, both 0 until setDummyCard runs.
	/// </summary>
	private Vector2 dummyCardData = new Vector2();
	private int deckHeight = 0;
	private string _jokerCardValue = string.Empty;
	private bool _cardPicked=false;
	private bool _declaring=false;
	private bool _anyoneDeclaring=false;
	private bool _everyOneDeclaring=false;
	private int _brSelectedTemplateID = 0;
	private long _winPlayerStake = 0;
	private long _currentStake = 0;
	private long _myCurrentStake=0;
	private bool _fbGrpChipUpdated = false;

	bool _isObjectiveToolTip1Shown=false;
	bool _isObjectiveToolTip2Shown=false;
	bool _isObjectiveToolTip3Shown=false;
	/// <summary>
	/// Built on the first getChatTemplateData call and kept afterwards.
	/// </summary>
	Dictionary<string,string> chatTempateData = null;

	private int _rummyMinBuyIn = 0;
	private bool _isTournamentStarted = false;
	private RummyMessage.TrnPlayerList _trnPlayerList;
	private int dealsTemplateId = 0;
	private RummyMessage.DealInfo _delInfo;

	private bool _isPingSend = false;
	private bool _isTrnPopupOpened = false;
	private bool _isReturningFromGame = false;
	private bool _isHelpOpenedFromTournament = false;
	private bool _isDRResultPopupOpened = false;
	private bool _isExitFromGame = false;
	private RummyGameData()
	{
		initiateDealerChipPosition ();
	}

	/*
	 * Return single tone object of this class
	 */
	public static RummyGameData Instance
	{
		get
		{ 
			return instance;
		}
	}

	/*
	 * Instantiates a card view to record the size of a game card.
	 */
	public void setDummyCard(){
		// Looked up by path in GameLoader, as getLoadedPrefab does, so the card prefab must
		// already be loaded there.
		GameObject resources = GameLoader.Instance.GetLoadedGameObject ("Prefabs/Rummy/RummyCardView", false);
		dummyCard= (GameObject) UnityEngine.Object.Instantiate (resources);
		// The size comes from the root RectTransform; rect reports the local size before any
		// parent scaling, and the clone has no parent here.
		RectTransform dum = dummyCard.transform as RectTransform;
		dummyCardData.x = dum.rect.width;
		dummyCardData.y = dum.rect.height;
	}

	/*
	 * get the width of the game card.
	 */
	public float cardWidth{
		get{
			return dummyCardData.x;
		}
	}

	/*
	 * get the height of the game card.
	 */
	public float cardHeight{
		get{
			return dummyCardData.y;
		}
	}

	/*
	 * height of the closed deck.
	 */
	public int closedDeckHeight{
		get{
			return deckHeight;
		}
		set{
			deckHeight = value;
		}
	}

	/*
	 * joker card value of the current game
	 */
	public string jokerCardValue{
		get{
			return _jokerCardValue;
		}
		set{
			_jokerCardValue = value;
		}
	}

	/*
	 * A card is a joker if it is the printed joker or its rank (all but the last character) matches the joker card value.
	 */
	public bool isJokerCard(string cardValue){
		// The last character is dropped and the rest compared with jokerCardValue. With
		// jokerCardValue "7", any two-character value starting with "7" matches; with "10", any
		// three-character value starting with "10" does; "j" always matches. cardValue must be
		// non-null and non-empty, since Substring with length -1 throws
		// ArgumentOutOfRangeException.
		return cardValue.Equals ("j") || _jokerCardValue.Equals (cardValue.Substring (0, cardValue.Length - 1));
	}

	/*
	 * returns if the card picked in your turn and changes the value according to the user action
	 */
	public bool cardPicked{
		get{
			return _cardPicked;
		}
		set{
			_cardPicked= value;
		}
	}

	/*
	 * This property is used to know whether the player is declaring or not.
	 */
	public bool isDeclaring{
		get{
			return _declaring;
		}
		set{
			_declaring= value;
		}
	}

	/*
	 * notifies that there is someone in the table who is declaring.
	 */
	public bool AnyOneDeclaring{
		get{
			return _anyoneDeclaring;
		}
		set{
			_anyoneDeclaring= value;
		}
	}

	/*
	 * notifies that everyone in the table is declaring.
	 */
	public bool everyOneDeclaring{
		get{
			return _everyOneDeclaring;
		}
		set{
			_everyOneDeclaring= value;
		}
	}

	public int brSelectedTemplateID {
		get {
			return _brSelectedTemplateID;
		}
		set {
			_brSelectedTemplateID = value;
		}
	}

	public bool isDealsRummy()
	{
		// Read from local storage on each call, so a table-type change stored there is seen at
		// once.
		int tableType=LocalStorageUtility.getIntValue ("tableType");
		return tableType == 5;
	}

	public bool isKnockOutRummy()
	{
		int tableType=LocalStorageUtility.getIntValue ("tableType");
		return tableType == 6;
	}
	public bool isBetsRummy()
	{
		int tableType=LocalStorageUtility.getIntValue ("tableType");
		return tableType == 4;
	}

	public bool isMaxBets()
	{
		// Needs both the extreme stakes table type (4) and a stored ABFeatures message with
		// maxBetsEnabled; a missing message gives false through the null check before the flag is
		// read.
		CommonMessage.ABFeatures maxBets = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
		return(LocalStorageUtility.getIntValue ("tableType") == (int)(RummyGameData.RummyGameTableType.EXTREME_STAKES_TABLE) && maxBets!=null && maxBets.maxBetsEnabled);
	}

	public bool isPlayNow(){
		int tableType=LocalStorageUtility.getIntValue ("tableType");
		// True for table types 1 and 2 only.
		return (tableType == (int) (RummyGameData.RummyGameTableType.LOW_STAKES_TABLE) || tableType == (int)(RummyGameData.RummyGameTableType.HIGH_STAKES_TABLE)) ;
	}

	private void initiateDealerChipPosition()
	{
	}

	/*
	 * returns a new, empty list of playing players.
	 */
	public List<RummyPlayerView> getPlayingPlayers()
	{
		// A new list on every call, so callers may change it freely.
		List<RummyPlayerView> playingPlayers = new List<RummyPlayerView> ();
		return playingPlayers;
	}

	public long winPlayerStake {
		get {
			return _winPlayerStake;
		}
		set {
			_winPlayerStake = value;
		}
	}
	public long currentStake {
		get {
			return _currentStake;
		}
		set {
			_currentStake = value;
		}
	}
	public long myCurrentStake {
		get {
			return _myCurrentStake;
		}
		set {
			_myCurrentStake = value;
		}
	}
	public bool fbGrpChipUpdated {
		get {
			return _fbGrpChipUpdated;
		}
		set {
			_fbGrpChipUpdated = value;
		}
	}
	public bool isObjectiveToolTip1Shown {
		get {
			return _isObjectiveToolTip1Shown;
		}
		set {
			_isObjectiveToolTip1Shown = value;
		}
	}
	public bool isObjectiveToolTip2Shown {
		get {
			return _isObjectiveToolTip2Shown;
		}
		set {
			_isObjectiveToolTip2Shown = value;
		}
	}
	public bool isObjectiveToolTip3Shown {
		get {
			return _isObjectiveToolTip3Shown;
		}
		set {
			_isObjectiveToolTip3Shown = value;
		}
	}

	/*
	 * Returns the chat template message for a given key.
	 */
	public string getChatTemplateData(string key){
		if (chatTempateData == null)
		{
			chatTempateData = new Dictionary<string,string>() {
				{ "playFast", "Please play fast" },
				{ "thatsHowYouWin", "That's how you win it!" },
				{ "iLoveUR", "I love this game" },
				{ "iAmUnLucky", "I am unlucky" },
				{ "wellPlayed", "Well Played!" },
				{ "betterLuck", "Better luck next time!" },
				{ "thanks", "Thanks!" },
				{ "youGotLucky", "You got lucky!" }
			};
		}
		string message = string.Empty;
		// An unknown key gives an empty string instead of throwing; a null key would make
		// ContainsKey throw ArgumentNullException.
		if(chatTempateData.ContainsKey (key)){
			message = chatTempateData [key];
		}
		return message;
	}

	//on game complete on pause
	public bool onGameCompleteOnPause
	{
		get{return ON_GAME_COMPLETE_ON_PAUSE;}
		set{ON_GAME_COMPLETE_ON_PAUSE = value;}
	}
	//tournament
	public int rummyMinBuyIn
	{
		get{return _rummyMinBuyIn;}
		set{_rummyMinBuyIn = value;}
	}

	public bool isTournamentStarted
	{
		get{return _isTournamentStarted;}
		set{_isTournamentStarted = value;}
	}

	/// <summary>
	/// Despite its name, this property both reads and writes the stored tournament player list.
	/// </summary>
	public RummyMessage.TrnPlayerList setTrnPlayerList
	{
		get{return _trnPlayerList;}
		set{_trnPlayerList = value;}
	}

	public int DealsRummyTemplateId
	{
		get{return dealsTemplateId;}
		set{dealsTemplateId = value;}
	}

	//generic
	public RummyMessage.DealInfo dealInfo
	{
		get{return _delInfo;}
		set{ _delInfo = value;}
	}

	public bool isPingSend
	{
		get{return _isPingSend;}
		set{_isPingSend = value;}
	}

	public bool isTrnPopupOpened
	{
		get{return _isTrnPopupOpened;}
		set{_isTrnPopupOpened = value;}
	}

	public bool isReturningFromGame
	{
		get{return _isReturningFromGame;}
		set{_isReturningFromGame = value;}
	}

	public bool isHelpOpenedFromTournament
	{
		get{return _isHelpOpenedFromTournament;}
		set{_isHelpOpenedFromTournament = value;}
	}

	public bool isDRResultPopupOpened
	{
		get{return _isDRResultPopupOpened;}
		set{_isDRResultPopupOpened = value;}
	}

	public bool isExitFromGame
	{
		get{return _isExitFromGame;}
		set{_isExitFromGame = value;}
	}
}
