/*
 * Holds one shared poker session object plus the action names and enum codes used around a poker
 * table. A single instance, reached through Instance, keeps mutable settings such as template ids,
 * minimum buy-ins and a group-chip flag for as long as the process runs. A map built in the
 * constructor turns action button names into GameNotifType codes. Chat template text is filled on
 * the first lookup, and a static helper chooses normalized or localized number formatting by the
 * size of the amount.
 */
using System.Collections.Generic;

using CommonLibrary;


public sealed class PokerGameData
{
    /// <summary>
    /// Because the class declares an explicit static constructor, C# does not mark it
    /// beforefieldinit. This instance is therefore created when the type is first used, not at an
    /// earlier point the runtime picks.
    /// </summary>
    private static readonly PokerGameData instance = new PokerGameData();
    /// <summary>
    /// Stays null until the first getChatTemplateData call fills it.
    /// </summary>
    private Dictionary<string, string> chatTempateData;
    /// <summary>
    /// These button names are the keys of ButtonToNotifMap, and any name passed to
    /// getActionTypeFromButton must be one of them.
    /// </summary>
    public const string FOLD = "fold";
    public const string CALL = "call";
    public const string RAISE = "raise";
    public const string CHECK = "check";
    public const string BET = "bet";
    public const string BET_ACTIVE = "betActive";
    public const string ALL_IN = "allIn";
    public const string ALL_IN_RAISE = "allInRaise";
    public const string CHECK_OR_FOLD = "checkOrFold";
    public const string CHECK_CHK = "checkChk";
    public const string CHK_FOLD = "checkFold";
    public const string CHECK_CALL = "checkCall";
    public const string CALL_ANY = "callAny";
    /// <summary>
    /// TableSeat.state of an occupied seat (PokerGameSeats shows state 1 as seated); a hand needs
    /// MIN_PLAYER_COUNT of them.
    /// </summary>
    public const int PLAYER_STATE_PLAYING = 1;
    public const int MIN_PLAYER_COUNT = 2;
    /// <summary>
    /// Several buttons share a code: fold and checkFold give e_Fold; call, checkCall and callAny
    /// give e_Call; checkOrFold gives e_Check, not e_Fold.
    /// </summary>
    private Dictionary<string, GameNotifType> ButtonToNotifMap;

    private int templateId = 0;

    private int _minBuyIn = 0;

    /// <summary>
    /// Members without an explicit value count on from the one before. PLAYER_BID is 0 through
    /// BIG_BLIND at 3, then DISCARD jumps to 7 and POT_UPDATE to 10.
    /// </summary>
    public enum GamePlayNotifTypes
    {
        PLAYER_BID,
        PLAYER_TURN,
        SMALL_BLIND,
        BIG_BLIND,
        DISCARD = 7,
        POT_UPDATE = 10,
    }
    public enum LobbyButtonList
    {
        PLAY_NOW = 1,
        HIGH_STAKES,
    }
     
    /// <summary>
    /// Numbered from 1, so e_Fold is 4, e_Call 5, e_Raise 6, e_AllIn 7 and e_Bet 13. These are the
    /// numbers getActionTypeFromButton returns.
    /// </summary>
    public enum GameNotifType
    {
        e_PlayerTurn = 1,
        e_SmallBlind,
        e_BigBlind,
        e_Fold,
        e_Call,
        e_Raise,
        e_AllIn,
        e_Check,
        e_PlayTimeOut,
        e_PotUpdate,
        e_PlayerLeft,
        e_PlayingPlayer,
        e_Bet,
    }

    /// <summary>
    /// Values 1 to 5 cover the normal run of a game, and e_Crash sits apart at 100.
    /// </summary>
    public enum GameState
    {
        e_NotStarted = 1,
        e_Dealing,
        e_InProgress,
        e_NearToCompletion,
        e_Completed,
        e_Crash = 100
    }

    
    /// <summary>
    /// Shares its numbers with TableStatusValues member for member: 1 to 7, no 8, then 9, 10 and
    /// 11. A value can therefore be cast from one enum to the other.
    /// </summary>
    public enum TableState
    {
        e_TableOpen = 1,
        e_Registering,
        e_Starting,
        e_InProgress,
        e_InBetweenMatches,
        e_Completed,
        e_WaitingForGameEnd,
        e_Crashed = 9,
        e_TurnEnd,
        e_InBetweenYourDeal,
    }

    public enum TableStatusValues
    {
        TABLE_OPEN = 1,
        REGISTERING,
        STARTING,
        IN_PROGRESS,
        IN_BETWEEN_MATCHES,
        COMPLETED,
        WAITING_FOR_GAME_END,
        CRASHED = 9,
        TRN_END,
        IN_BETWEEN_UR_DEALS,
    }

    /// <summary>
    /// Starts at 1, while GameTableType starts at 0, so the same kind of table has different
    /// numbers in the two enums.
    /// </summary>
    public enum PokerGameTableType
    {
        LOW_STAKES_TABLE = 1,
        HIGH_STAKES_TABLE
    }

    /// <summary>
    /// MICRO_STAKES_TABLE and LOW_RAKE_TABLE are the SwitchTable.nlType values, 0 and 2 as Teen
    /// Patti sends them.
    /// </summary>
    public enum GameTableType
    {
        /// <summary>
        /// LOW_STAKES_TABLE and MICRO_STAKES_TABLE both equal 0. They compare equal, and one switch
        /// cannot use both as case labels.
        /// </summary>
        LOW_STAKES_TABLE,
        HIGH_STAKES_TABLE,
        LOW_RAKE_TABLE,
        MICRO_STAKES_TABLE = 0

    }

    /// <summary>
    /// DealCards.dealType that places the cards without the deal animation;
    /// PokerGameController.OnCommunityCardsReceive sets it on delayed deals.
    /// </summary>
    public enum DealType
    {
        PRE_FLOP = 1000
    }

    public enum GamePlayState
    {
        e_AllHidden,
        e_StateFoldCheckRaise,
        e_StateFoldCallRaise,
        e_StateFoldAllIn,
        e_StateFoldCallAllIn,
        e_StateFoldCall,
        e_StateCheckOrFoldCheckCallAny,
        e_StateFoldCallAny,
        e_StateFoldCheckBet,
        e_StateFoldCallBet,
        e_StateFoldCheckAllIn,
        e_StateFoldCheck
    }
    static PokerGameData()
    {
    }

    private PokerGameData()
    {
        // BET_ACTIVE maps to e_Raise rather than e_Bet, so the two bet buttons report different
        // codes.
        ButtonToNotifMap = new Dictionary<string, GameNotifType>
        {
            [FOLD] = GameNotifType.e_Fold,
            [CHK_FOLD] = GameNotifType.e_Fold,

            [CALL] = GameNotifType.e_Call,
            [CHECK_CALL] = GameNotifType.e_Call,
            [CALL_ANY] = GameNotifType.e_Call,

            [RAISE] = GameNotifType.e_Raise,

            [CHECK] = GameNotifType.e_Check,
            [CHECK_CHK] = GameNotifType.e_Check,

            [BET] = GameNotifType.e_Bet,
            [BET_ACTIVE] = GameNotifType.e_Raise,

            [ALL_IN] = GameNotifType.e_AllIn,
            [ALL_IN_RAISE] = GameNotifType.e_AllIn,
            [CHECK_OR_FOLD] = GameNotifType.e_Check

        };
    }

    public static PokerGameData Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Plain stored value on the singleton; a value set here is seen by every later reader of
    /// Instance.
    /// </summary>
    public int TemplateId
    {
        get
        {
            return templateId;
        }

        set
        {
            templateId = value;
        }
    }
    public int minBuyIn
    {
        get
        {
            return _minBuyIn;
        }
        set
        {
            _minBuyIn = value;
        }
    }

    /// <summary>
    /// Starts at 1, while the other stored settings in this class start at 0 or false.
    /// </summary>
    private int _brSelectedTemplateID = 1;
    public int brSelectedTemplateID
    {
        get{return _brSelectedTemplateID;}
        set { _brSelectedTemplateID = value; }
    }

    private bool _fbGrpChipUpdated = false;
    public bool fbGrpChipUpdated
    {
        get{return _fbGrpChipUpdated;}
        set{_fbGrpChipUpdated = value;}
    }

    /// <summary>
    /// Builds the eight chat entries on the first call only, and later calls reuse them. An unknown
    /// key returns string.Empty instead of throwing, but a null key makes ContainsKey throw
    /// ArgumentNullException.
    /// </summary>
    public string getChatTemplateData(string key)
    {
        if (chatTempateData == null)
        {
            chatTempateData = new Dictionary<string, string>();
            chatTempateData.Add("thatsHowYouWin", "That's how you win it!");
            chatTempateData.Add("wellPlayed", "Well Played!");
            chatTempateData.Add("betterLuck", "Better luck next time!");
            chatTempateData.Add("thanks", "Thanks!");
            chatTempateData.Add("youGotLucky", "You got lucky!");
            chatTempateData.Add("iLoveUP", "I love this game!");
            chatTempateData.Add("play_Fast", "Please play fast");
            chatTempateData.Add("i_amunlucky", "I am unlucky");
        }

        string data = string.Empty;

        if (chatTempateData.ContainsKey(key))
        {
            data = chatTempateData[key];
        }

        return data;
    }

    public int getActionTypeFromButton(string buttonName)
    {
        // The indexer throws KeyNotFoundException for a name that is not in the map. For example,
        // "allIn" gives e_AllIn, so the method returns 7.
        return (int)ButtonToNotifMap[buttonName];
    }

    private int _pokerMinBuyIn = 0;
    /// <summary>
    /// Kept apart from minBuyIn; nothing in this class ties the two values together.
    /// </summary>
    public int pokerMinBuyIn
    {
        get
        {
            return _pokerMinBuyIn;
        }
        set
        {
            _pokerMinBuyIn = value;
        }
    }

    /// <summary>
    /// The test is strictly amount &gt; max_limit. With the default 9999, an amount of 9999 goes
    /// through getLocalizedNumber and 10000 goes through getNormalizedNumber.
    /// </summary>
    public static string getFormattedAmountString(long amount, long max_limit = 9999)
    {
        string retVal;

        if (amount > max_limit)
        {
            retVal = ConversionUtility.getNormalizedNumber(amount, 2, 4);
        }
        else
        {
            retVal = ConversionUtility.getLocalizedNumber(amount, true);
        }

        return retVal;
    }
}
