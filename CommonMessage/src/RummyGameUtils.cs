/*
 * Process-wide helper for the rummy table. It keeps the player's card grouping per table in local
 * storage and restores it only when the saved cards match the current hand. It picks table
 * templates from cached socket messages, checks chip balance against the minimum buy-in and sends
 * find-game requests or opens the store. It also keeps a list of player states and rotates seat
 * views around the local player. Declare and turn countdowns are held as a remaining time plus the
 * clock tick when it was saved, so the time left can be recomputed later.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Eagerly created singleton, built by the static constructor; all its state lives for the whole
/// process.
/// </summary>
public sealed class RummyGameUtils
{
		private static readonly RummyGameUtils instance;

		private int _roundCount;

		private readonly string CLASSNAME;

        private long declareTotalTime;

        private long declareTimeLeft;

        private long declareTimeStamp;

        private long turnTotalTime;

        private long turnTimeLeft;

        private long turnTimeStamp;

        /// <summary>
        /// Shared, mutable list: getPlayerState hands out this same instance, so callers see later
        /// updates and clears.
        /// </summary>
        private List<RummyMessage.PlayerState> playerStateList = new List<RummyMessage.PlayerState>();

        /// <summary>
        /// Defaults to true until game code sets it otherwise.
        /// </summary>
        private bool _iAmFirstDeclarer = true;

		private RummyGameUtils()
		{
			this.CLASSNAME = base.GetType().Name;
		}

		static RummyGameUtils()
		{
			RummyGameUtils.instance = new RummyGameUtils();
		}

		public static RummyGameUtils Instance
		{
			get
			{
				return RummyGameUtils.instance;
			}
		}

		/// <summary>
		/// Serialises the groups to JSON and stores them under a key suffixed with the table id, so
		/// each table keeps its own arrangement.
		/// </summary>
		public void saveRummyHandCardsList(List<List<string>> cardsList, long tableID)
		{
			this.saveRummyHandCardsList(JsonConvert.SerializeObject(cardsList), tableID);
		}

		public void saveRummyHandCardsList(string cardsList, long tableID)
		{
			LocalStorageUtility.storeLocally("rummyHandCardsList" + tableID, cardsList);
		}

		/// <summary>
		/// Returns the saved grouping only if it holds exactly the same cards as the current hand,
		/// duplicates included. For example, current [[A,B],[C]] and saved [[C,A],[B]] yields the
		/// saved groups. If the current hand contains a card the saved one lacks, the current list
		/// is returned. An empty or missing saved value, or an empty current list, also returns the
		/// current list.
		/// </summary>
		public List<List<string>> getLatestCardsList(List<List<string>> currentList, long tableID)
		{
			string stringValue = LocalStorageUtility.getStringValue("rummyHandCardsList" + tableID);
			if (stringValue == null || stringValue.Length == 0 || currentList == null || currentList.Count == 0)
			{
				return currentList;
			}
			JArray jarray = (JArray)JsonConvert.DeserializeObject(stringValue);
			List<List<string>> savedGroups = new List<List<string>>();
			// Flat list of every saved card, used as a multiset: each matching current card
			// removes one occurrence.
			List<string> savedCards = new List<string>();
			for (int i = 0; i < jarray.Count; i++)
			{
				JArray savedGroupJson = (JArray)jarray[i];
				List<string> savedGroup = new List<string>();
				for (int j = 0; j < savedGroupJson.Count; j++)
				{
					savedGroup.Add(savedGroupJson[j] + string.Empty);
					savedCards.Add(savedGroupJson[j] + string.Empty);
				}
				savedGroups.Add(savedGroup);
			}
			int savedCardCount = savedCards.Count;
			int currentCardCount = 0;
			for (int k = 0; k < currentList.Count; k++)
			{
				List<string> currentGroup = currentList[k];
				currentCardCount += currentGroup.Count;
				for (int l = 0; l < currentGroup.Count; l++)
				{
					string item = currentGroup[l];
					// Remove takes out only one occurrence, so a card held twice must appear twice
					// in the saved data.
					if (!savedCards.Remove(item))
					{
						return currentList;
					}
				}
			}
			// Both conditions together mean the saved data has no extra cards beyond those in the
			// current hand.
			if (savedCardCount == currentCardCount && savedCards.Count == 0)
			{
				return savedGroups;
			}
			return currentList;
		}

		/// <summary>
		/// The table type is stored before anything else, so the low-balance branch reads back this
		/// same value.
		/// </summary>
		public void gotoGameTable(RummyGameData.RummyGameTableType newTableType)
		{
			LocalStorageUtility.storeLocally("tableType", (int)newTableType);
			if (this.canUserJoinTable(newTableType))
			{
				// The find-game request is sent before the scene switch, and the new scene
				// receives the table type as a parameter.
				this.sendFindMeAGameReq(newTableType, 0);
				Dictionary<string, object> dictionary = new Dictionary<string, object>();
				dictionary["tableType"] = newTableType;
				BaseController.SwitchScene(GameConstants.UR_GAME_SCENE, dictionary);
				if (newTableType == RummyGameData.RummyGameTableType.EXTREME_STAKES_TABLE)
				{
					LocalStorageUtility.storeLocally("extremeStakesLaunchCount", LocalStorageUtility.getIntValue("extremeStakesLaunchCount") + 1);
				}
			}
			else
			{
				// Minimum buy-in is recorded even when joining fails, presumably so the store
				// popup can show the shortfall.
				RummyGameData.RummyGameTableType rummyGameTableType = (RummyGameData.RummyGameTableType)LocalStorageUtility.getIntValue("tableType");
				CommonMessage.TemplateDetailResponse template = this.getTemplate(rummyGameTableType);
				if (template != null)
				{
					RummyGameData.Instance.rummyMinBuyIn = template.minBuyin;
				}
				string name = "LowBalanceRegular";
				if (newTableType == RummyGameData.RummyGameTableType.HIGH_STAKES_TABLE)
				{
					name = "LowBalanceHS";
				}
				else if (newTableType == RummyGameData.RummyGameTableType.EXTREME_STAKES_TABLE)
				{
					name = "LowBalanceBet";
				}
				// Tracking errors are only logged to warningLog, so the store popup still opens.
				try
				{
					TrackingData instance = TrackingData.Instance;
					instance.setSt1("Lobby");
					instance.setSt2("Display");
					instance.setSt3(this.getLastPlayedStake() + string.Empty);
					instance.setName(name);
					instance.setValue(GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>().chipsStck + string.Empty);
					TrackingUtility.getInstance().trackAction(instance);
				}
				catch (Exception ex)
				{
					CommonUtility.warningLog = this.CLASSNAME + " : gotoRummyGameTable() : " + ex.Message + "\n" + ex.StackTrace;
				}
				// Both branches open the store; scene index 6 with an active contextual deal also
				// hides the deal window.
				if (ParentController.Instance.getContextualDealExpiryTime() > 0L && BaseController.Instance.currentSceneIndex == 6)
				{
					ParentController.Instance.showStorePopup(true, false);
					RummyLobbyController.Instance.showContextualDealWindow(false);
				}
				else
				{
					ParentController.Instance.showStorePopup(true, false);
				}
			}
		}

		/// <summary>
		/// Template choice, in priority order: a pending brSelectedTemplateID, which is consumed
		/// and reset to 0 so it applies once; then a positive templateID argument; then getTemplate
		/// for the table type.
		/// </summary>
		public void sendFindMeAGameReq(RummyGameData.RummyGameTableType tableType, int templateID = 0)
		{
			LocalStorageUtility.storeLocally("tableType", (int)tableType);
			CommonMessage.AccountDetailResponse socketMessage = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
			if (RummyGameData.Instance.brSelectedTemplateID > 0)
			{
				templateID = RummyGameData.Instance.brSelectedTemplateID;
				RummyGameData.Instance.brSelectedTemplateID = 0;
			}
			else if (templateID <= 0)
			{
				templateID = this.getTemplate(tableType).templateID;
			}
			CommonMessage.FindMeAGame findMeAGame = new CommonMessage.FindMeAGame();
			findMeAGame.chipsBal = socketMessage.chipsStck;
			// fixedLimit is true only for low-stakes tables.
			findMeAGame.fixedLimit = (tableType == RummyGameData.RummyGameTableType.LOW_STAKES_TABLE);
			findMeAGame.isRealPlayer = true;
			findMeAGame.isPremium = false;
			findMeAGame.gameId = 2;
			findMeAGame.templateID = templateID;
			MessageHandler.Instance.sendMessage(findMeAGame);
		}

		/// <summary>
		/// Returns the stored ante for the current stake key, or 0 when nothing has been saved. The
		/// key depends on the isMergeStake flag.
		/// </summary>
		public int getLastPlayedStake()
		{
			CommonMessage.ABFeatures socketMessage = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
			int result = 0;
			string key = string.Empty;
			if (socketMessage != null && socketMessage.isMergeStake)
			{
				key = "Rummy:PLAY NOWlastPlayedAnte";
			}
			else
			{
				key = "HIGH STAKESlastPlayedAnte";
			}
			if (LocalStorageUtility.hasEntry(key))
			{
				result = LocalStorageUtility.getIntValue(key);
			}
			return result;
		}

		/// <summary>
		/// True only when a template exists and its minBuyin is no more than the chip balance. A
		/// missing account message counts as zero chips. On success it also records the minimum
		/// buy-in.
		/// </summary>
		private bool canUserJoinTable(RummyGameData.RummyGameTableType tableType)
		{
			CommonMessage.AccountDetailResponse socketMessage = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
			long chipsInHand = 0L;
			if (socketMessage != null)
			{
				chipsInHand = socketMessage.chipsStck;
			}
			CommonMessage.TemplateDetailResponse template = this.getTemplate(tableType);
			if (template != null && template.minBuyin <= chipsInHand)
			{
				RummyGameData.Instance.rummyMinBuyIn = template.minBuyin;
				return true;
			}
			return false;
		}

		/// <summary>
		/// High-stakes tables use the template list from NLBootResponse when that message exists;
		/// every other case uses GetAllTemplateResponse. Returns null if the chosen list is
		/// missing.
		/// </summary>
		public CommonMessage.TemplateDetailResponse getTemplate(RummyGameData.RummyGameTableType tableType)
		{
			List<CommonMessage.TemplateDetailResponse> list = null;
			CommonMessage.NLBootResponse socketMessage = GameData.Instance.getSocketMessage<CommonMessage.NLBootResponse>();
			bool hasNLBootResponse = socketMessage != null;
			if (tableType == RummyGameData.RummyGameTableType.HIGH_STAKES_TABLE && hasNLBootResponse)
			{
				list = socketMessage.getAllTemplate;
			}
			else
			{
				CommonMessage.GetAllTemplateResponse socketMessage2 = GameData.Instance.getSocketMessage<CommonMessage.GetAllTemplateResponse>();
				if (socketMessage2 != null)
				{
					list = socketMessage2.getAllTemplate;
				}
			}
			if (list == null)
			{
				return null;
			}
			CommonMessage.ABFeatures socketMessage3 = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
			string key = string.Empty;
			if (socketMessage3 != null && socketMessage3.isMergeStake)
			{
				key = "Rummy:PLAY NOWlastPlayedAnte";
			}
			else
			{
				key = "HIGH STAKESlastPlayedAnte";
			}
			foreach (CommonMessage.TemplateDetailResponse current in list)
			{
				// A template matches when its fixedLimit equals the table type's numeric value and
				// its maxPlayer equals the stored numberOfPlayers. Only 2 and 5 players are
				// accepted, so any other stored count returns null.
				if (current.fixedLimit == (int)tableType)
				{
					int intValue = LocalStorageUtility.getIntValue("numberOfPlayers");
					if ((intValue == 2 && current.maxPlayer == 2) || (intValue == 5 && current.maxPlayer == 5))
					{
						// For high stakes from the boot list, a saved last-played ante must also
						// match exactly. With no saved ante, the first matching template wins.
						if (tableType == RummyGameData.RummyGameTableType.HIGH_STAKES_TABLE && hasNLBootResponse)
						{
							if (LocalStorageUtility.hasEntry(key))
							{
								if (current.ante == LocalStorageUtility.getIntValue(key))
								{
									return current;
								}
							}
							else
							{
								return current;
							}
						}
						else
						{
							return current;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Updates the entry for this player in place, or appends a new one. Both player id fields
		/// are set to the same value.
		/// </summary>
		public void savePlayerState(long playerID, int score, long chips, int state)
		{
			RummyMessage.PlayerState playerState = null;
			for (int i = 0; i < this.playerStateList.Count; i++)
			{
				if (this.playerStateList[i].gPlayerId == playerID)
				{
					playerState = this.playerStateList[i];
					break;
				}
			}
			if (playerState == null)
			{
				playerState = new RummyMessage.PlayerState();
				this.playerStateList.Add(playerState);
			}
			playerState.gPlayerId = playerID;
			playerState.playerID = playerID;
			playerState.points = score;
			playerState.chipValue = chips;
			playerState.status = state;
		}

		/// <summary>
		/// Removes only the first entry with this id; an absent id is a no-op.
		/// </summary>
		public void removePlayerState(long playerID)
		{
			int count = this.playerStateList.Count;
			for (int i = 0; i < count; i++)
			{
				if (this.playerStateList[i].gPlayerId == playerID)
				{
					this.playerStateList.RemoveAt(i);
					break;
				}
			}
		}

		public List<RummyMessage.PlayerState> getPlayerState()
		{
			return this.playerStateList;
		}

		public void clearPlayerStates()
		{
			this.playerStateList.Clear();
		}

		/// <summary>
		/// Rotates the five views' seatIDs so that view 0 gets the local player's seat. For
		/// example, seats [1,2,3,4,5] with the player in seat 3 become [3,4,5,1,2]. If no view
		/// holds that seat, rotation ends at 5 and the order is left unchanged.
		/// </summary>
		public void rotateTableSeats(List<RummyMessage.TableSeat> tableSeats)
		{
			// Stays 0 if the local player sits in none of the seats.
			int playerSeatID = 0;
			foreach (RummyMessage.TableSeat current in tableSeats)
			{
				if (current.player.userID == UserData.Instance.playerID)
				{
					playerSeatID = current.id;
					break;
				}
			}
			List<int> rotatedSeatIDs = new List<int>();
			int rotation = 0;
			for (int i = 0; i < 5; i++)
			{
				if (RummyPlayerProfiles.Instance.playerViewList[i].seatID == playerSeatID)
				{
					break;
				}
				rotation++;
			}
			List<RummyPlayerView> playerViewList = RummyPlayerProfiles.Instance.playerViewList;
			for (int j = 0; j < 5; j++)
			{
				rotatedSeatIDs.Add(playerViewList[(rotation + j) % 5].seatID);
			}
			for (int k = 0; k < 5; k++)
			{
				RummyPlayerView rummyPlayerView = RummyPlayerProfiles.Instance.playerViewList[k];
				rummyPlayerView.seatID = rotatedSeatIDs[k];
			}
		}

        /// <summary>
        /// Chooses the ante to preselect, and emits a tracking event listing the 5-player antes. It
        /// returns 0, without tracking, when the account or condition list is missing.
        /// </summary>
        public int getStakesList(string buttonName, CommonMessage.NLBootResponse nlBootResponse)
        {
            CommonMessage.AccountDetailResponse socketMessage = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
            int selectedAnte = LocalStorageUtility.getIntValue(buttonName + "lastPlayedAnte");
            CommonMessage.RummyHSCondList socketMessage2 = GameData.Instance.getSocketMessage<CommonMessage.RummyHSCondList>();
            if (socketMessage == null || socketMessage2 == null)
            {
                return 0;
            }
            List<CommonMessage.RummyHSCondDet> getAllTemplate = socketMessage2.getAllTemplate;
            int count = getAllTemplate.Count;
            // Conditions are scanned from last to first, and the first that passes wins. A
            // condition passes when the player id falls in its path and the chips and games played
            // lie in its ranges; a negative max means unbounded. Its tableType is used as the ante
            // only if it overrides, or if no ante was saved.
            for (int i = count - 1; i >= 0; i--)
            {
                CommonMessage.RummyHSCondDet rummyHSCondDet = getAllTemplate[i];
                if (GamePlayUtils.Instance.doesIDFallInPath(UserData.Instance.playerID, rummyHSCondDet.path))
                {
                    if (rummyHSCondDet.minChips <= socketMessage.chipsStck && (rummyHSCondDet.maxChips < 0L || rummyHSCondDet.maxChips >= socketMessage.chipsStck))
                    {
                        if (rummyHSCondDet.minGamePlayed <= socketMessage.noOfGamePlayed)
                        {
                            if (rummyHSCondDet.maxGamePlayed < 0 || rummyHSCondDet.maxGamePlayed >= socketMessage.noOfGamePlayed)
                            {
                                if (rummyHSCondDet.overrideValue || selectedAnte <= 0)
                                {
                                    selectedAnte = rummyHSCondDet.tableType;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            List<CommonMessage.TemplateDetailResponse> getAllTemplate2 = nlBootResponse.getAllTemplate;
            int count2 = getAllTemplate2.Count;
            int intValue = LocalStorageUtility.getIntValue("numberOfPlayers");
            bool anteFound = false;
            int ante = 0;
            // Checks the ante against templates for the stored player count. If none matches, the
            // ante of the last such template is used, for example antes 10 and 50 with a wanted 20
            // give 50. If no template has that player count, the result is 0.
            for (int j = 0; j < count2; j++)
            {
                CommonMessage.TemplateDetailResponse templateDetailResponse = getAllTemplate2[j];
                if (templateDetailResponse.maxPlayer == intValue)
                {
                    ante = templateDetailResponse.ante;
                    if (templateDetailResponse.ante == selectedAnte)
                    {
                        anteFound = true;
                        break;
                    }
                }
            }
            if (!anteFound)
            {
                selectedAnte = ante;
            }
            // Joins every 5-player ante with ':', for example "10:20:50", dropping the trailing
            // separator.
            string fivePlayerAntes = string.Empty;
            for (int k = 0; k < count2; k++)
            {
                CommonMessage.TemplateDetailResponse templateDetailResponse = getAllTemplate2[k];
                if (templateDetailResponse.maxPlayer == 5)
                {
                    fivePlayerAntes = fivePlayerAntes + templateDetailResponse.ante + ":";
                }
            }
            if (fivePlayerAntes.Length > 0)
            {
                fivePlayerAntes = fivePlayerAntes.Substring(0, fivePlayerAntes.Length - 1);
            }
            TrackingData instance = TrackingData.Instance;
            instance.setSt1("MultHS");
            instance.setSt3(fivePlayerAntes);
            instance.setName("TableList");
            instance.setValue(selectedAnte + string.Empty);
            TrackingUtility.getInstance().trackAction(instance);
            return selectedAnte;
        }

		/// <summary>
		/// Values are in milliseconds; both must exceed one second to be kept, otherwise the timer
		/// is cleared to zeros.
		/// </summary>
		public void saveDeclareTimer(long totalTime, long timeLeft)
		{
			if (totalTime > 1000L && timeLeft > 1000L)
			{
				this.declareTotalTime = totalTime;
				this.declareTimeLeft = timeLeft;
				this.declareTimeStamp = DateTime.Now.Ticks;
			}
			else
			{
				this.clearDeclareTimer();
			}
		}

		public void clearDeclareTimer()
		{
			this.declareTotalTime = 0L;
			this.declareTimeLeft = 0L;
			this.declareTimeStamp = 0L;
		}

		public long getTotalDeclareTime()
		{
			return this.declareTotalTime;
		}

		public long getLeftDeclareTime()
		{
			return this.getTimeLeft(this.declareTimeLeft, this.declareTimeStamp);
		}

		/// <summary>
		/// Elapsed declare time, for example total 30000 with 11000 left gives 19000.
		/// </summary>
		public long getElapsedFinishTime()
		{
			ParentController.showLog(" ********************************************** this.declareTimeStamp = " + this.declareTimeStamp + " ********** this.getLeftDeclareTime() = " + this.getLeftDeclareTime());
			return this.declareTotalTime - this.getLeftDeclareTime();
		}

		/// <summary>
		/// Same rule as the declare timer: both values must exceed 1000 ms, or the turn timer is
		/// cleared.
		/// </summary>
		public void savePlayerTurnTimer(long totalTime, long timeLeft)
		{
			if (totalTime > 1000L && timeLeft > 1000L)
			{
				this.turnTotalTime = totalTime;
				this.turnTimeLeft = timeLeft;
				this.turnTimeStamp = DateTime.Now.Ticks;
			}
			else
			{
				this.clearPlayerTurnTimer();
			}
		}

		public void clearPlayerTurnTimer()
		{
			this.turnTotalTime = 0L;
			this.turnTimeLeft = 0L;
			this.turnTimeStamp = 0L;
		}

		public long getTotalTurnTime()
		{
			return this.turnTotalTime;
		}

		public long getLeftTurnTime()
		{
			return this.getTimeLeft(this.turnTimeLeft, this.turnTimeStamp);
		}

		public long getElapsedTurnTime()
		{
			return this.turnTotalTime - this.getTimeLeft(this.turnTimeLeft, this.turnTimeStamp);
		}

		/// <summary>
		/// Subtracts the wall-clock milliseconds since the save, clamping at 0. For example, 15000
		/// saved four seconds ago gives 11000. A cleared timer (0) returns 0 without reading the
		/// timestamp. Because it uses DateTime.Now, changes to the device clock shift the result.
		/// </summary>
		private long getTimeLeft(long savedTimeLeft, long oldTimeStamp)
		{
			if (savedTimeLeft > 0L)
			{
				DateTime now = DateTime.Now;
				long elapsedMs = (long)(now - new DateTime(oldTimeStamp)).TotalMilliseconds;
				savedTimeLeft -= elapsedMs;
				if (savedTimeLeft < 0L)
				{
					savedTimeLeft = 0L;
				}
			}
			return savedTimeLeft;
		}

		/// <summary>
		/// Drops the cached table-related socket messages so the next table starts without stale
		/// setup, seat or state data.
		/// </summary>
		public void removeGameTableMessages()
		{
			GameData.Instance.removeSocketMessage<RummyMessage.GameSetup>();
			GameData.Instance.removeSocketMessage<RummyMessage.GameStatus>();
			GameData.Instance.removeSocketMessage<RummyMessage.TableSeats>();
			GameData.Instance.removeSocketMessage<RummyMessage.TableState>();
			GameData.Instance.removeSocketMessage<RummyMessage.PlayerSeq>();
		}

		public int roundCount
		{
			get
			{
				return this._roundCount;
			}
			set
			{
				this._roundCount = value;
			}
		}

		public bool iAmFirstDeclarer
		{
			get
			{
				return this._iAmFirstDeclarer;
			}
			set
			{
				this._iAmFirstDeclarer = value;
			}
		}
}
