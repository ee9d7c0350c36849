/*
 * Defines the Poker message types that are exchanged as JSON. Each class derives from
 * AbstractMessage and carries a JsonConverter attribute naming JavaWrapper. Each parameterless
 * constructor passes the base class its own class ID from MessageConstants, followed by two zero
 * longs. Every property is mapped with JsonProperty to a key of the same spelling, with
 * Required.Default. So Json.NET does not fail when a key is absent; it leaves the property at its
 * type default: false, 0, 0f, or null for strings and lists. Callers therefore cannot tell a
 * missing key from a sent default value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace PokerMessage {
		/// <summary>
		/// Class IDs rise by one, with no gaps or repeats, from GAMEPLAYTURN at 8388609 to
		/// SWITCHGAMEHANDLERRESPONSE at 8388647. A new type should take the next free value,
		/// because two types sharing an ID could not be told apart by anything that switches on the
		/// ID.
		/// </summary>
		public class MessageConstants {
		  public const int GAMEPLAYTURN = 8388609; //GamePlayTurn
		  public const int GAMEPLAYMESSAGE = 8388610; //GamePlayMessage
		  public const int GAMEPLAYNOTIF = 8388611; //GamePlayNotif
		  public const int GAMESTATUS = 8388612; //GameStatus
		  public const int BUYIN = 8388613; //BuyIn
		  public const int LEAVETABLE = 8388614; //LeaveTable
		  public const int SETUP = 8388615; //Setup
		  public const int TAKESEAT = 8388616; //TakeSeat
		  public const int TABLEINFO = 8388617; //TableInfo
		  public const int TABLESEATS = 8388618; //TableSeats
		  public const int TABLESTATE = 8388619; //TableState
		  public const int TABLESEAT = 8388620; //TableSeat
		  public const int PLAYER = 8388621; //Player
		  public const int GAMESETUP = 8388622; //GameSetup
		  public const int DEALCARDS = 8388623; //DealCards
		  public const int CHANGESEATBALANCE = 8388624; //ChangeSeatBalance
		  public const int PLAYERCARDDETAILS = 8388625; //PlayerCardDetails
		  public const int POTWINNERS = 8388626; //PotWinners
		  public const int TAKETOLOBBY = 8388627; //TakeToLobby
		  public const int SMILEREQ = 8388628; //SmileReq
		  public const int SMILERESPONSE = 8388629; //SmileResponse
		  public const int GETPLAYERINFO = 8388630; //GetPlayerInfo
		  public const int PLAYERINFO = 8388631; //PlayerInfo
		  public const int REWARDDETAILS = 8388632; //RewardDetails
		  public const int REWARDDETAILSLIST = 8388633; //RewardDetailsList
		  public const int REWARDMETERTIMEOUT = 8388634; //RewardMeterTimeOut
		  public const int PLAYERREWARDDETAILS = 8388635; //PlayerRewardDetails
		  public const int REWARDWINNER = 8388636; //RewardWinner
		  public const int JACKPOTWINNER = 8388637; //JackpotWinner
		  public const int DEALCONTEXTCONFIG = 8388638; //DealContextConfig
		  public const int POTWINNERLIST = 8388639; //PotWinnerList
		  public const int PLAYERBETLIST = 8388640; //PlayerBetList
		  public const int PLAYERBET = 8388641; //PlayerBet
		  
		  /// <summary>
		  /// The switch-game IDs continue the same run directly after PLAYERBET's 8388641, so the
		  /// next free value is 8388648.
		  /// </summary>
		  public const int SWITCHPOPUPREQUEST = 8388642; 
		  public const int SWITCHPOPUPRESPONSE = 8388643; 
		  public const int SWITCHTABLEDETAIL = 8388644;
		  public const int SWITCHGAMEBONUSRESPONSE = 8388645;
		  public const int SWITCHGAMEHANDLERREQUEST = 8388646;
		  public const int SWITCHGAMEHANDLERRESPONSE = 8388647;
      }

	/// <summary>
	/// Fold, check, call, raise, allIn and bet are independent bools, so any combination may be
	/// true at once, and each one missing from the JSON reads as false. The two value fields are
	/// longs that read as 0 when absent.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class GamePlayTurn : AbstractMessage { //GamePlayTurn

		[JsonProperty (PropertyName = "fold", Required = Required.Default)] public bool fold { get; set; }

		[JsonProperty (PropertyName = "check", Required = Required.Default)] public bool check { get; set; }

		[JsonProperty (PropertyName = "call", Required = Required.Default)] public bool call { get; set; }

		[JsonProperty (PropertyName = "raise", Required = Required.Default)] public bool raise { get; set; }

		[JsonProperty (PropertyName = "allIn", Required = Required.Default)] public bool allIn { get; set; }

		[JsonProperty (PropertyName = "callValue", Required = Required.Default)] public long callValue { get; set; }

		[JsonProperty (PropertyName = "allInValue", Required = Required.Default)] public long allInValue { get; set; }

		/// <summary>
		/// Stays null rather than empty when the JSON has no betAmounts key, so code that reads it
		/// must check before iterating.
		/// </summary>
		[JsonProperty (PropertyName = "betAmounts", Required = Required.Default)] public List<long> betAmounts { get; set; }

		[JsonProperty (PropertyName = "time", Required = Required.Default)] public long time { get; set; }

		[JsonProperty (PropertyName = "bet", Required = Required.Default)] public bool bet { get; set; }

		/// <summary>
		/// Only the class ID and the two zero longs are fixed here; every other field is filled in
		/// afterwards by Json.NET or by the caller.
		/// </summary>
		public GamePlayTurn():base(MessageConstants.GAMEPLAYTURN,0L,0L){ //GamePlayTurn
		}
	}

	/// <summary>
	/// actionType and gameId are ints here, while GameSetup's gameId is a long, so a gameId above
	/// int.MaxValue fits there but not in this message.
	/// </summary>
	[JsonConverter (typeof(JavaWrapper))]
	public class GamePlayMessage : AbstractMessage {
		[JsonProperty (PropertyName = "actionType", Required = Required.Default)] public int actionType { get; set; }

		[JsonProperty (PropertyName = "betAmount", Required = Required.Default)] public long betAmount { get; set; }

		[JsonProperty (PropertyName = "gameId", Required = Required.Default)] public int gameId { get; set; }

		public GamePlayMessage () : base (MessageConstants.GAMEPLAYMESSAGE, 0, 0) {
		}

	}

	/// <summary>
	/// potSize is a list of longs rather than a single number, so one notification can report
	/// several pot values; it is null when absent, while the scalar fields fall back to 0 or false.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class GamePlayNotif : AbstractMessage { //GamePlayNotif

        [JsonProperty(PropertyName = "notifType", Required = Required.Default)] public int notifType { get; set; }

        [JsonProperty(PropertyName = "playingUser", Required = Required.Default)] public long playingUser { get; set; }

        [JsonProperty(PropertyName = "betAmount", Required = Required.Default)] public long betAmount { get; set; }

        [JsonProperty(PropertyName = "potSize", Required = Required.Default)] public List<long> potSize { get; set; }

        [JsonProperty(PropertyName = "playTimeout", Required = Required.Default)] public long playTimeout { get; set; }

        [JsonProperty(PropertyName = "recon", Required = Required.Default)] public bool recon { get; set; }
		
		[JsonProperty(PropertyName = "jackpotValue", Required = Required.Default)] public long jackpotValue { get; set; }

        [JsonProperty(PropertyName = "totalBetAmount", Required = Required.Default)] public long totalBetAmount { get; set; }

        public GamePlayNotif():base(MessageConstants.GAMEPLAYNOTIF,0,0){ //GamePlayNotif
		}
	}


	/// <summary>
	/// Both status and time are ints, whereas the time field of GamePlayTurn is a long, so the same
	/// key has a smaller range in this message.
	/// </summary>
	[JsonConverter (typeof(JavaWrapper))]
	public class GameStatus : AbstractMessage { //GameStatus

		[JsonProperty (PropertyName = "status", Required = Required.Default)] public int status { get; set; }

		[JsonProperty (PropertyName = "time", Required = Required.Default)] public int time { get; set; }

		public GameStatus () : base (MessageConstants.GAMESTATUS, 0L, 0L) {
		}
	}

	/// <summary>
	/// The only payload is buyinAmount; a frame without that key yields 0 rather than an error.
	/// </summary>
	[JsonConverter (typeof(JavaWrapper))]
	public class BuyIn : AbstractMessage { //BuyIn

        [JsonProperty (PropertyName = "buyinAmount", Required = Required.Default)] public long buyinAmount { get; set; }

        public BuyIn():base(MessageConstants.BUYIN,0L,0L){ //BuyIn
		}
	}

	/// <summary>
	/// Has no properties of its own, so its class ID is the only thing that distinguishes it from
	/// other messages.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class LeaveTable : AbstractMessage { //LeaveTable

        public LeaveTable():base(MessageConstants.LEAVETABLE,0L,0L){ //LeaveTable
		}
	}

	/// <summary>
	/// userID and fbuid are longs that become 0 when absent, while loginID and imageURL are strings
	/// that stay null, so readers need both kinds of check.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class Player : AbstractMessage { //Player
		[JsonProperty (PropertyName = "userID", Required = Required.Default)] public long userID { get; set; }

		[JsonProperty (PropertyName = "loginID", Required = Required.Default)] public string loginID { get; set; }

		[JsonProperty (PropertyName = "status", Required = Required.Default)] public int status { get; set; }

		[JsonProperty (PropertyName = "level", Required = Required.Default)] public int level { get; set; }

		[JsonProperty (PropertyName = "balance", Required = Required.Default)] public long balance { get; set; }
		
		[JsonProperty (PropertyName = "imageURL", Required = Required.Default)] public string imageURL { get; set; }
		
		[JsonProperty (PropertyName = "fbuid", Required = Required.Default)] public long fbuid { get; set; }


        public Player():base(MessageConstants.PLAYER,0L,0L){ //Player
		}
	}

	/// <summary>
	/// playerSeq, playerHandCard and potSize are separate lists with nothing here tying their
	/// lengths together, and each is null if its key is missing. Cards travel as plain strings.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class GameSetup : AbstractMessage { //GameSetup
		[JsonProperty (PropertyName = "playerSeq", Required = Required.Default)] public List<long> playerSeq { get; set; }

		[JsonProperty (PropertyName = "dealer", Required = Required.Default)] public long dealer { get; set; }

		[JsonProperty (PropertyName = "playerHandCard", Required = Required.Default)] public List<string> playerHandCard { get; set; }

		[JsonProperty (PropertyName = "potSize", Required = Required.Default)] public List<long> potSize { get; set; }

		[JsonProperty (PropertyName = "recon", Required = Required.Default)] public bool recon { get; set; }

		[JsonProperty (PropertyName = "gameId", Required = Required.Default)] public long gameId { get; set; }

		public GameSetup():base(MessageConstants.GAMESETUP,0L,0L){ //GameSetup
		}
	}

	/// <summary>
	/// communityCard is a list of card strings that is null when absent; dealType is an int and
	/// recon a bool defaulting to false.
	/// </summary>
	[JsonConverter (typeof(JavaWrapper))]
	public class DealCards : AbstractMessage { //DealCards
		[JsonProperty (PropertyName = "dealType", Required = Required.Default)] public int dealType { get; set; }

		[JsonProperty (PropertyName = "communityCard", Required = Required.Default)] public List<string> communityCard { get; set; }

		[JsonProperty (PropertyName = "recon", Required = Required.Default)] public bool recon { get; set; }

		public DealCards () : base (MessageConstants.DEALCARDS, 0L, 0L) { //DealCards
		}
	}

	/// <summary>
	/// The seat is named both by a long gplayerID and an int seatId; updateBal is a long, and
	/// refill is false unless the JSON sets it.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class ChangeSeatBalance : AbstractMessage { //ChangeSeatBalance
		[JsonProperty (PropertyName = "gplayerID", Required = Required.Default)] public long gplayerID { get; set; }

		[JsonProperty (PropertyName = "updateBal", Required = Required.Default)] public long updateBal { get; set; }

		[JsonProperty (PropertyName = "seatId", Required = Required.Default)] public int seatId { get; set; }

		[JsonProperty (PropertyName = "refill", Required = Required.Default)] public bool refill { get; set; }
        public ChangeSeatBalance():base(MessageConstants.CHANGESEATBALANCE,0L,0L){ //ChangeSeatBalance
		}
	}

	/// <summary>
	/// Uses the same playerHandCard key and List&lt;string&gt; type as GameSetup, so the two
	/// messages deliver hand cards in one shape.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class PlayerCardDetails : AbstractMessage { //PlayerCardDetails
		[JsonProperty (PropertyName = "playerHandCard", Required = Required.Default)] public List<string> playerHandCard { get; set; }

		public PlayerCardDetails():base(MessageConstants.PLAYERCARDDETAILS,0L,0L){ //PlayerCardDetails
		}
	}

	/// <summary>
	/// gPlayerID is an int here, while the similarly spelled gplayerID in ChangeSeatBalance is a
	/// long, so an identifier that fits there may not fit in this field.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class GetPlayerInfo : AbstractMessage { //GetPlayerInfo

		[JsonProperty (PropertyName = "gPlayerID", Required = Required.Default)] public int gPlayerID { get; set; }

        public GetPlayerInfo():base(MessageConstants.GETPLAYERINFO,0L,0L){ //GetPlayerInfo
		}
	}

	/// <summary>
	/// All three counters are ints, so chipsWon is limited to int range even though balances
	/// elsewhere in this file are longs.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class PlayerInfo : AbstractMessage { //PlayerInfo
		[JsonProperty (PropertyName = "chipsWon", Required = Required.Default)] public int chipsWon { get; set; }

		[JsonProperty (PropertyName = "gamesPlayed", Required = Required.Default)] public int gamesPlayed { get; set; }

		[JsonProperty (PropertyName = "gamesWon", Required = Required.Default)] public int gamesWon { get; set; }

        public PlayerInfo():base(MessageConstants.PLAYERINFO,0L,0L){ //PlayerInfo
		}
	}

	/// <summary>
	/// noOfGamesPlayed and rewardMultiplier are floats and accept fractional JSON numbers, while
	/// rewardPoints and expiryTime are longs.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class PlayerRewardDetails : AbstractMessage { //PlayerRewardDetails
		[JsonProperty (PropertyName = "rewardMeterLevel", Required = Required.Default)] public int rewardMeterLevel { get; set; }

		[JsonProperty (PropertyName = "noOfGamesPlayed", Required = Required.Default)] public float noOfGamesPlayed { get; set; }

		[JsonProperty (PropertyName = "rewardPoints", Required = Required.Default)] public long rewardPoints { get; set; }

		[JsonProperty (PropertyName = "rewardMultiplier", Required = Required.Default)] public float rewardMultiplier { get; set; }

		[JsonProperty (PropertyName = "expiryTime", Required = Required.Default)] public long expiryTime { get; set; }

        public PlayerRewardDetails():base(MessageConstants.PLAYERREWARDDETAILS,0L,0L){ //PlayerRewardDetails
		}
	}

	/// <summary>
	/// Carries one long, potAmount, which reads as 0 when the key is missing.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class JackpotWinner : AbstractMessage { //JackpotWinner
		[JsonProperty (PropertyName = "potAmount", Required = Required.Default)] public long potAmount { get; set; }

        public JackpotWinner():base(MessageConstants.JACKPOTWINNER,0L,0L){ //JackpotWinner
		}
	}

	/// <summary>
	/// Combines display strings (header, message, badgeMessage) that stay null when absent with
	/// numeric and flag fields. price is a float while offerPrice is an int, and isShow is false
	/// unless sent.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class DealContextConfig : AbstractMessage { //DealContextConfig
		[JsonProperty (PropertyName = "dealId", Required = Required.Default)] public int dealId { get; set; }

		[JsonProperty (PropertyName = "popType", Required = Required.Default)] public int popType { get; set; }

		[JsonProperty (PropertyName = "header", Required = Required.Default)] public string header { get; set; }

		[JsonProperty (PropertyName = "message", Required = Required.Default)] public string message { get; set; }

		[JsonProperty (PropertyName = "chipsType", Required = Required.Default)] public int chipsType { get; set; }

		[JsonProperty (PropertyName = "chips", Required = Required.Default)] public long chips { get; set; }

		[JsonProperty (PropertyName = "premiumChips", Required = Required.Default)] public long premiumChips { get; set; }

		[JsonProperty (PropertyName = "price", Required = Required.Default)] public float price { get; set; }

		[JsonProperty (PropertyName = "offerPrice", Required = Required.Default)] public int offerPrice { get; set; }

		[JsonProperty (PropertyName = "badgeMessage", Required = Required.Default)] public string badgeMessage { get; set; }

		[JsonProperty (PropertyName = "autoCloser", Required = Required.Default)] public int autoCloser { get; set; }

		[JsonProperty (PropertyName = "gid", Required = Required.Default)] public int gid { get; set; }

		[JsonProperty (PropertyName = "isShow", Required = Required.Default)] public bool isShow { get; set; }

		[JsonProperty (PropertyName = "prodId", Required = Required.Default)] public int prodId { get; set; }


        public DealContextConfig():base(MessageConstants.DEALCONTEXTCONFIG,0L,0L){ //DealContextConfig
		}
	}

	/// <summary>
	/// Pairs one long amount, betAmts, with an int betType; PlayerBetList reuses the same key for a
	/// list of these objects.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class PlayerBet : AbstractMessage { //PlayerBet
        [JsonProperty(PropertyName = "betAmts", Required = Required.Default)] public long betAmts { get; set; }

        [JsonProperty(PropertyName = "betType", Required = Required.Default)] public int betType { get; set; }

        public PlayerBet():base(MessageConstants.PLAYERBET,0L,0L){ //PlayerBet
		}
	}

	/// <summary>
	/// Here betAmts holds PlayerBet objects, not numbers. Because PlayerBet carries its own
	/// JsonConverter attribute, each element goes through JavaWrapper just like a top-level
	/// message, and the whole list is null when the key is absent.
	/// </summary>
	[JsonConverter(typeof(JavaWrapper))]
	public class PlayerBetList : AbstractMessage { //PlayerBetList
        [JsonProperty(PropertyName = "betAmts", Required = Required.Default)] public List<PlayerBet> betAmts { get; set; }

        public PlayerBetList():base(MessageConstants.PLAYERBETLIST,0L,0L){ //PlayerBetList
		}
	}
}
