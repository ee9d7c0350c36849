/*
 * Drives the bottom-bar betting controls of a card table. Each incoming GamePlayTurn is turned
 * into a button layout, pre-turn checkboxes are shown or hidden, and a button tap becomes a
 * GamePlayMessage sent through MessageHandler. Taps arrive through static events subscribed in
 * OnEnable. On the player's turn a tap is acted on at once; otherwise it is remembered in
 * preSelectedButtonId and replayed when updateBottomBar receives the actual turn. bettedAmount is
 * shared by the bet-change group, onBottomBarInput and sendGamePlayMessage, and setState starts
 * from deactivateAll, so each layout only has to activate what it needs.
 */
using System;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using TeenpattiMessage;

public class BottomBarGamePlayButtons : MonoBehaviour
{
		/// <summary>
		/// Layouts the bar can take. In the PACK_* names each part is a button that setState
		/// activates, and the blind button's label is set to "Blind" or "Chaal". ALL_DISABLED shows
		/// pack and blind but makes them non-interactive.
		/// </summary>
		public enum States
		{
				ALL_HIDDEN,
				ALL_DISABLED,
				PACK_BLIND,
				PACK_CHAAL,
				PACK_BLIND_SHOW,
				PACK_CHAAL_SHOW,
				PACK_CHAAL_SIDESHOW,
				ONLY_PACK
		};
	
		public GameObject packButton;
		public GameObject betChangeGroup;
		public GameObject blindButton;
		public GameObject showButton;
		public GameObject sideShowButton;
		public GameObject infoBar;
		public GameObject gamePlayButtons;
		public GameObject nextGameMsg;
	
		/// <summary>
		/// Built once in initUserActionButtons in the order pack, blind, show, sideshow, bet group.
		/// The loops skip the bet group by comparing GameObject names with "betChangeGroup", so the
		/// scene object names must match.
		/// </summary>
		private GameObject[] bottomBarGameObjects;
		private GameObject[] buttonCheckBoxes;

		private bool isMyTurn = false;
		/// <summary>
		/// Id of the button ticked while it was not the player's turn. Empty means nothing is
		/// queued. updateBottomBar replays and clears it on the actual turn.
		/// </summary>
		private string preSelectedButtonId = string.Empty;
		/// <summary>
		/// Amount picked in the bet-change group. 0 means "use the turn's minimum", betAmounts[0].
		/// </summary>
		private long bettedAmount = 0L;
		private States currentState = States.ALL_HIDDEN;
		private bool isInSufficientChipsState = false;
		private GamePlayTurn gamePlayTurn = null;
		private bool hasCheckBoxes = true;

	//declaring texts for maxblind,maxchal,maxpot,bootAmount
		public Text maxBlindValue;
		public Text maxChaalValue;
		public Text bootAmountValue;
		public Text maxPotValue;
		private readonly string CLASSNAME = "BottomBarGamePlayButtons";

		/// <summary>
		/// Places the bar at GameData.BOTTOM_END, builds the button array, hides every control and
		/// shows the info bar.
		/// </summary>
		private void Awake()
		{
		transform.localPosition = new Vector2(0, GameData.BOTTOM_END);
		initUserActionButtons();
		showInfoBar(true, false);
		
		}

		private void initUserActionButtons()
		{
				// The null check stops a repeat call from rebuilding the array. setState then
				// setUserTurn(false) leaves checkboxes visible and bet buttons disabled.
				if (bottomBarGameObjects == null) {
						bottomBarGameObjects = new GameObject[5];
						bottomBarGameObjects.SetValue (packButton, 0);
						bottomBarGameObjects.SetValue (blindButton, 1);
						bottomBarGameObjects.SetValue (showButton, 2);
						bottomBarGameObjects.SetValue (sideShowButton, 3);	
						bottomBarGameObjects.SetValue (betChangeGroup, 4);	
				}
				setState (States.ALL_HIDDEN);
				setUserTurn (false);
		}

		/// <summary>
		/// On true, checkboxes are hidden. enableButtonsOnTurn gets a null turn, so no bet values
		/// change here. On false, checkboxes come back and the bet-change buttons are disabled.
		/// </summary>
		public void setUserTurn (bool myTurn)
		{
				isMyTurn = myTurn;
				if (isMyTurn) {
						enableButtonsOnTurn (true, null);
			showLog("setUserTurn : currentState = "+currentState+" : States.PACK_CHAAL_SIDESHOW = "+BottomBarGamePlayButtons.States.PACK_CHAAL_SIDESHOW);
						// currentState is read as set by the most recent setState, so the forced
						// side-show button appears only when that layout was PACK_CHAAL_SIDESHOW.
						if( currentState == BottomBarGamePlayButtons.States.PACK_CHAAL_SIDESHOW){
			ActionCards.Instance.showForceSideShowButton(true);

			}
				} else {
						resetButtonsAfterTurn ();
				}
		}

		private void enableButtonsOnTurn (bool isActualTurn, GamePlayTurn gpt)
		{
				showCheckBoxes (false);
				if (isMyTurn && gpt != null) {
						// updateOnlyBetVal just mirrors isActualTurn. The one caller that passes a
						// turn, updateBottomBar's non-actual branch, passes false.
						bool updateOnlyBetVal = isActualTurn ? true : false;
						updateBetValues (gpt, isActualTurn, updateOnlyBetVal);
				}
		}

		private void resetButtonsAfterTurn ()
		{
				showCheckBoxes (true);
				updateBetChangeComp (false);
		}

		/// <summary>
		/// Subscriptions are to static events, so OnDisable must remove them, or a disabled bar
		/// would keep receiving taps.
		/// </summary>
		private void OnEnable ()
		{
				GamePlayButtonScript.OnPlayButClicked += GamePalyButClicked;
				BetChangeGroupScript.OnBetChangeButClick += BetChangeButClicked;
		}

		private void OnDisable ()
		{
				GamePlayButtonScript.OnPlayButClicked -= GamePalyButClicked;
				BetChangeGroupScript.OnBetChangeButClick -= BetChangeButClicked;
		}

		private void GamePalyButClicked (string buttonId, string buttonName, bool isCheckBoxSelected)
		{
				showLog ("GamePalyButClicked : buttonId = " + buttonId + " : isCheckBoxSelected = " + isCheckBoxSelected + " : isMyTurn = " + isMyTurn);
				if (isMyTurn) {
						handleButtonAction (buttonId);
				} else {
						// Outside the player's turn a tap only toggles a pre-selection; nothing is
						// sent.
						handleCheckBoxSelection (buttonId, buttonName, isCheckBoxSelected);			
				}
		}

		private void resetValues ()
		{
				preSelectedButtonId = string.Empty;
				bettedAmount = 0L;
		}
		public long getBettedAmount(){
			return bettedAmount;
		}

		private void BetChangeButClicked (string buttonId, long betAmount)
		{
				bettedAmount = betAmount;
				showLog ("BetChangeButClicked : buttonId = " + buttonId);
		}
		private void handleButtonAction (string buttonId)
		{
				onBottomBarInput (buttonId);
		}

		private void handleCheckBoxSelection (string buttonId, string buttonName, bool isCheckBoxSelected)
		{
				// Set before the branch and cleared again on unselect, so it ends up empty when a
				// checkbox is unticked.
				preSelectedButtonId = buttonId;

				TrackingData trVal = TrackingData.Instance;
				string tableId = string.Empty;
				TableInfo ti = GameData.Instance.getSocketMessage<TableInfo> ();
				if (ti != null) {
						// Tracking id joins table and game number, e.g. tableID 12 and game 3 give
						// "12_3". It stays empty when no TableInfo is cached.
						tableId = ti.tableID + "_" + GameParentController.Instance.getGameNumber ();
				}
				trVal.setSt1 (tableId);
				trVal.setSt2 (buttonId);
				trVal.setSt3 (string.Empty + GamePlayUtils.Instance.getTrackGameID ());
				trVal.setValue ("");

				if (isCheckBoxSelected) {
						if (bottomBarGameObjects != null) {
								int pageSize = bottomBarGameObjects.GetLength (0);
								for (int loopControl = 0; loopControl < pageSize; loopControl++) {
										GameObject gamePlayBtnObj = bottomBarGameObjects [loopControl];
										if (gamePlayBtnObj != null) {
												// Buttons are matched by GameObject name against
												// buttonName. Unticking every other button leaves at
												// most one pre-selection.
												if (gamePlayBtnObj.name != "betChangeGroup" && gamePlayBtnObj.name != buttonName) {
														GamePlayButtonScript gpbs = getGamePlayButtonScript (gamePlayBtnObj);
														if (gpbs != null) {
																gpbs.selectCheckBox (false);
														}
												}
										}
								}
						}
						trVal.setName ("ButtonSelected");
				} else {
						preSelectedButtonId = string.Empty;
						trVal.setName ("ButtonUnselected");
				}
				TrackingUtility.getInstance ().trackAction (trVal);
		}

		private void showCheckBoxes (bool isVisible)
		{
				if (bottomBarGameObjects != null) {
						int pageSize = bottomBarGameObjects.GetLength (0);
						for (int loopControl = 0; loopControl < pageSize; loopControl++) {
								GameObject gamePlayBtnObj = bottomBarGameObjects [loopControl];
								if (gamePlayBtnObj != null) {
										if (gamePlayBtnObj.name != "betChangeGroup") {
												showLog ("showCheckBoxes : gameObj.name = " + gamePlayBtnObj.name);
												GamePlayButtonScript gpbs = getGamePlayButtonScript (gamePlayBtnObj);
												if (gpbs != null) {
														gpbs.showCheckBox (isVisible);
												}
										}
								}
						}
						// Updated only when the button array exists.
						hasCheckBoxes = isVisible;
				}
		}

		/// <summary>
		/// The parameter shadows the isMyTurn field; the argument is used, not the field.
		/// </summary>
		private void updateBetChangeComp (bool isMyTurn)
		{
				enableBetChangeButtons (isMyTurn);
		}

		private void enableBetChangeButtons (bool isEnabled)
		{
				BetChangeGroupScript bcgs = betChangeGroup.GetComponent<BetChangeGroupScript> ();
				if (bcgs != null) {
						bcgs.enableButtons (isEnabled);
				}
		}

		public void updateBottomBarBetAmount(long betAmount)
		{
				BetChangeGroupScript bcgs = betChangeGroup.GetComponent<BetChangeGroupScript> ();
				if (bcgs != null) {
						bcgs.updateDisplayVal (betAmount);
				}
		}


			


		public void updateBetValues (GamePlayTurn gpt, bool isActualTurn, bool updateOnlyBetVal)
		{
				BetChangeGroupScript bcgs = betChangeGroup.GetComponent<BetChangeGroupScript> ();
				if (gpt != null) {
						// The isMyTurn field is passed along with the caller's flags.
						bcgs.updateBetValues (gpt, isActualTurn, isMyTurn, updateOnlyBetVal);
				}
		}

		public void setState (States statesEnum)
		{
				// Order matters. deactivateAll first hides and re-enables every button.
				// currentState is set before the switch so setUserTurn reads the new layout.
				// blindGpbs is fetched once for relabelling.
				showLog ("setState : statesEnum = " + statesEnum);
				deactivateAll ();
				GamePlayButtonScript blindGpbs = getGamePlayButtonScript (blindButton);
				currentState = statesEnum;
				switch (statesEnum) {
				case States.ALL_HIDDEN:
						//DO NOTHING
						break;
				case States.ALL_DISABLED:
						activateAndDisable (packButton);
						activateAndDisable (blindButton);
						// Unity's implicit bool treats an unassigned or destroyed object as false.
						if (showButton) {
								showButton.SetActive (false);
						}
						if (sideShowButton) {
								sideShowButton.SetActive (false);
						}
						// The bet group stays visible but its buttons are made non-interactive.
						betChangeGroup.SetActive (true);
						enableBetChangeButtons (false);
						showCheckBoxes (false);
						break;
				case States.ONLY_PACK:
						activateButton (packButton, true);
						activateAndDisable (blindButton);
						if (showButton) {
								showButton.SetActive (false);
						}
						if (sideShowButton) {
								sideShowButton.SetActive (false);
						}
						betChangeGroup.SetActive (true);
						enableBetChangeButtons (false);
						showCheckBoxes (false);
						ActionCards.Instance.showForceSideShowButton(false);
						break;
				case States.PACK_BLIND:				
						activateButton (packButton, true);
						activateButton (blindButton, true);
						if (blindGpbs != null) {
								blindGpbs.setLabel ("Blind");
						}
						if (showButton) {
								showButton.SetActive (false);
						}
						if (sideShowButton) {
								sideShowButton.SetActive (false);
						}
						betChangeGroup.SetActive (true);
						break;
				// Show and side-show stay hidden because deactivateAll already turned them off.
				case States.PACK_CHAAL:
						activateButton (packButton, true);
						activateButton (blindButton, true);
						if (blindGpbs != null) {
								blindGpbs.setLabel ("Chaal");
						}
						betChangeGroup.SetActive (true);
						break;
				case States.PACK_BLIND_SHOW:
						activateButton (packButton, true);
						activateButton (blindButton, true);
						activateButton (showButton, true);
						if (sideShowButton) {
								sideShowButton.SetActive (false);
						}
						if (blindGpbs != null) {
								blindGpbs.setLabel ("Blind");
						}
						betChangeGroup.SetActive (true);
						break;
				case States.PACK_CHAAL_SHOW:
						activateButton (packButton, true);
						activateButton (blindButton, true);
						activateButton (showButton, true);
						if (sideShowButton) {
								sideShowButton.SetActive (false);
						}
						if (blindGpbs != null) {
								blindGpbs.setLabel ("Chaal");
						}
						betChangeGroup.SetActive (true);
						// If side-show was pre-selected but this turn offers show, after 0.1 s the
						// show checkbox is ticked and the pre-selection becomes "show". Invoke
						// looks the method up by its name string, so renaming
						// TickShowAfterSideShow breaks it without a compile error.
						if (preSelectedButtonId == "sideshow") {
								Invoke ("TickShowAfterSideShow", 0.1f);
						}
						break;
				case States.PACK_CHAAL_SIDESHOW:
						activateButton (packButton, true);
						activateButton (blindButton, true);
						activateButton (sideShowButton, true);
						if (showButton) {
								showButton.SetActive (false);
						}
						if (blindGpbs != null) {
								blindGpbs.setLabel ("Chaal");
						}
						betChangeGroup.SetActive (true);
						break;
				default:
						break;

				}
				// Layouts activate buttons whose checkboxes may still be visible, so they are
				// hidden again while it is the player's turn.
				if (isMyTurn) {
						showCheckBoxes (false);
				}

		}

		private void TickShowAfterSideShow(){
		preSelectedButtonId = "show";
		showButton.GetComponent<GamePlayButtonScript>().selectCheckBox(true);
		}

		/// <summary>
		/// Interactable state and label colour change together. Objects without a Button component
		/// are left alone.
		/// </summary>
		private void enableButton (GameObject buttonGameObj, bool isEnabled)
		{
				if (buttonGameObj != null) {
						Button buttonComp = buttonGameObj.GetComponent<Button> ();
						if (buttonComp != null) {
								buttonComp.interactable = isEnabled;
								GamePlayButtonScript gpbs = getGamePlayButtonScript (buttonGameObj);
								if (gpbs != null) {
										gpbs.setLabelColor (isEnabled);
								}
						}
				}
		}

		/// <summary>
		/// Activation and interactability follow the same flag.
		/// </summary>
		private void activateButton (GameObject buttonGameObj, bool isEnabled)
		{
				buttonGameObj.SetActive (isEnabled);
				enableButton (buttonGameObj, isEnabled);
		}

		private void activateAndDisable (GameObject buttonGameObj)
		{
				buttonGameObj.SetActive (true);
				enableButton (buttonGameObj, false);
		}

		/// <summary>
		/// With too few chips only packing is offered: the pack button is active and every other
		/// control is disabled or hidden.
		/// </summary>
		public void updateButtonsForInsufficientChips ()
		{
		setState(States.ONLY_PACK);
		}

		/// <summary>
		/// Only stored. updateBottomBar reads it to decide whether a pre-selection is replayed.
		/// </summary>
		public void setInSufficientChipsState (bool isInSufficientChipsState)
		{
				this.isInSufficientChipsState = isInSufficientChipsState;
		}

		/// <summary>
		/// Returns the first array entry whose GameObject name equals buttonId, or null.
		/// </summary>
		private GameObject getButtonGameObj (string buttonId)
		{
				if (bottomBarGameObjects != null) {
						int pageSize = bottomBarGameObjects.GetLength (0);
						for (int loopControl = 0; loopControl < pageSize; loopControl++) {
								GameObject gameObj = bottomBarGameObjects [loopControl];
								if (gameObj.name == buttonId) {
										return gameObj;
								}
						}
				}
				return null;
		}

		/// <summary>
		/// Each button is re-enabled and its loading animation stopped before it is deactivated, so
		/// the next activation starts clean. The bet group is also switched off through its own
		/// reference.
		/// </summary>
		private void deactivateAll ()
		{
				if (bottomBarGameObjects != null) {
						int pageSize = bottomBarGameObjects.GetLength (0);
						for (int loopControl = 0; loopControl < pageSize; loopControl++) {
								GameObject gameObj = bottomBarGameObjects [loopControl];
								if (gameObj != null) {
										if (gameObj.name != "betChangeGroup") {
												enableButton (gameObj, true);
												GamePlayButtonScript gpbs = getGamePlayButtonScript (gameObj);
												if (gpbs != null) {
														gpbs.showLoadingAnimation (false);
												}
										}
										gameObj.SetActive (false);
								}
						}
						if (betChangeGroup != null) {
								betChangeGroup.SetActive (false);
						}
				}

		}



		/// <summary>
		/// Show takes precedence over side-show, and the side-show layout is always the Chaal one.
		/// Example: blind=true, show=false, sideShow=true skips the first branch, fails the show
		/// test and gives PACK_CHAAL_SIDESHOW.
		/// </summary>
		private States findState (GamePlayTurn gpt)
		{
				States state = States.ALL_HIDDEN;
				bool isBlind = gpt.blind;
		bool isTurnShow = gpt.show;
		bool isSideShow = gpt.sideShow;
				showLog ("findState : isBlind = " + isBlind + " : isShow = " + isTurnShow + " : isSideShow = " + isSideShow);
				if (!isTurnShow && !isSideShow) {
						
								state = isBlind ? States.PACK_BLIND : States.PACK_CHAAL;
						
				} else if (isTurnShow) {
						state = isBlind ? States.PACK_BLIND_SHOW : States.PACK_CHAAL_SHOW;							
				} else if (isSideShow) {
						state = States.PACK_CHAAL_SIDESHOW;							
				}
				return state;
		}
	
		public GamePlayTurn getGamePlayTurn(){
			return gamePlayTurn;
		}
		/// <summary>
		/// The turn is stored for later input handling before the layout is applied. On the actual
		/// turn the info bar is hidden and a pending pre-selection is replayed, unless chips are
		/// short. updateBetValues is then told to update only the bet value exactly when a
		/// pre-selection was used. A non-actual turn that carries bet amounts clears bettedAmount
		/// and refreshes the displayed values.
		/// </summary>
		public void updateBottomBar (GamePlayTurn gpt, bool isActualTurn)
		{
				// The log dereferences gpt.betAmounts.Count, so gpt and its betAmounts must be
				// non-null on entry.
				showLog ("updateBottomBar : isActualTurn = " + isActualTurn + " : preSelectedButtonId = " + preSelectedButtonId + " : gpt.lowBal = " + gpt.lowBal + " : this.isMyTurn = " + isMyTurn + " : gpt.betAmounts = " + gpt.betAmounts + " : gpt.betAmounts.Count = " + gpt.betAmounts.Count + " : isInSufficientChipsState = " + isInSufficientChipsState);
		gamePlayTurn = gpt;
				States state = findState (gpt);
				setState (state);
				if (isActualTurn) {
						showInfoBar (false, false);
						bool betValUpdated = false;
						showLog ("updateBottomBar : preSelectedButtonId = " + preSelectedButtonId);
						if (preSelectedButtonId != string.Empty) {
								showLog ("updateBottomBar : this.isInSufficientChipsState = " + isInSufficientChipsState);
								if (!isInSufficientChipsState) {
										onBottomBarInput (preSelectedButtonId);
								} else {
										setUserTurn (true);
								}
								preSelectedButtonId = string.Empty;
								betValUpdated = true; 
						} else {
								setUserTurn (true);
						}
						updateBetValues (gpt, isActualTurn, betValUpdated);
				} else {
						if (isMyTurn) {
								if (gpt.betAmounts != null && gpt.betAmounts.Count != 0) {
										enableButtonsOnTurn (false, gpt);
								}
						}
						if (gpt.betAmounts != null && gpt.betAmounts.Count != 0) {
								bettedAmount = 0L;
								updateBetValues (gpt, isActualTurn, true);
						}
				}
		}

		/// <summary>
		/// True only when a pre-selection is waiting, this is the actual turn and lowBal is false.
		/// Its answer changes after updateBottomBar handles the actual turn, because that clears
		/// preSelectedButtonId.
		/// </summary>
		public bool isAutoCheck(GamePlayTurn gpt, bool isActualTurn){
			bool isAutoCheck = false;
			if(preSelectedButtonId != string.Empty && isActualTurn && !gpt.lowBal){
				isAutoCheck = true;
			}
		return isAutoCheck;
		}
		/// <summary>
		/// Maps a button id to an action code: pack sends 3; blind sends 1 or 2; show sends 4 only
		/// when the turn allows show; sideshow sends 5, or 4 when show is also allowed. Unknown ids
		/// send nothing.
		/// </summary>
		private void onBottomBarInput (string inputType)
		{
				showLog ("onBottomBarInput : inputType = " + inputType);
				if (inputType == "pack") {
						sendGamePlayMessage (3);
				} else if (inputType == "blind") {						
						if (gamePlayTurn != null && gamePlayTurn.betAmounts.Count > 0) {
								long minLimit = gamePlayTurn.betAmounts [0];
								// actionType holds an amount here. With betAmounts [100, 200], a
								// bettedAmount of 200 is above the 100 minimum and gives 2. A
								// bettedAmount of 0 falls back to 100 and gives 1.
								long actionType = bettedAmount != 0L ? bettedAmount : gamePlayTurn.betAmounts [0];
								int actionTypeVal = actionType > minLimit ? 2 : 1;
								sendGamePlayMessage (actionTypeVal);
						}
				} else if (inputType == "show") {
						int actionTypeVal = 0;// UNDEFINED
						// The show and sideshow branches assume gamePlayTurn is non-null.
						if (gamePlayTurn.show) {
								actionTypeVal = 4;
						}
						if (gamePlayTurn.betAmounts.Count != 0) {
								// Show resets the amount to the minimum so sendGamePlayMessage
								// sends betAmounts[0] and the bar displays it.
								bettedAmount = gamePlayTurn.betAmounts [0];
								updateBottomBarBetAmount (bettedAmount);
						}
						if (actionTypeVal != 0) {
								sendGamePlayMessage (actionTypeVal);
						}
				} else if (inputType == "sideshow") {
						showLog ("onBottomBarInput : gamePlayTurn = " + gamePlayTurn);
						int actionTypeVal = 0;// UNDEFINED
						if (gamePlayTurn.sideShow) {
								actionTypeVal = 5;
						}
						if (gamePlayTurn.show) {
								actionTypeVal = 4;
						}						
						// When neither side-show nor show is allowed, the turn controls are
						// restored and the method returns before the cleanup below.
						if(actionTypeVal ==0){
							setUserTurn (true);
							return;
			}
						showLog ("onBottomBarInput : gamePlayTurn.sideShow = " + gamePlayTurn.sideShow + " : gamePlayTurn.show = " + gamePlayTurn.show);
						if (gamePlayTurn.betAmounts.Count != 0) {
								bettedAmount = gamePlayTurn.betAmounts [0];
								updateBottomBarBetAmount (bettedAmount);
						}
						showLog ("onBottomBarInput : actionType = " + actionTypeVal + " : bettedAmount = " + bettedAmount + " : gamePlayTurn.betAmounts.Count = " + gamePlayTurn.betAmounts.Count);
						if (actionTypeVal != 0) {
								sendGamePlayMessage (actionTypeVal);
						}
				}
				// Runs for every known id, even when show sent nothing because show was not
				// allowed.
				if (inputType == "pack"
						|| inputType == "blind"
						|| inputType == "show"
						|| inputType == "sideshow") {
			ActionCards.Instance.showForceSideShowButton(false);
			AudioPlayer.instance.stopSound(1);
				}
		}
		/// <summary>
		/// receiverID is -1 when no TableInfo is cached. The amount is bettedAmount when non-zero,
		/// else betAmounts[0], else 0. Example: bettedAmount 0 and betAmounts [50] send 50.
		/// </summary>
		public void sendGamePlayMessage (int actionTypeVal)
		{
				long receiverId = -1L;
				TableInfo ti = GameData.Instance.getSocketMessage<TableInfo> ();
				if (ti != null) {
			receiverId = ti.receiverID;
				}
				int actionType = actionTypeVal;
				long myBetAmount = 0L;
				if (gamePlayTurn != null && gamePlayTurn.betAmounts.Count > 0) {
						myBetAmount = gamePlayTurn.betAmounts [0];
				}
				long betAmount = bettedAmount != 0L ? bettedAmount : myBetAmount;
				GamePlayMessage gameInput = new GamePlayMessage();
			 	gameInput.receiverID = receiverId;
				gameInput.actionType = actionType;
				gameInput.betAmount = betAmount;
			showLog("receiverID = " + receiverId + " : actionType = " + actionType + " : betAmount = " + betAmount);
				MessageHandler.Instance.sendMessage (gameInput);
		}

		public void showInfoBar (bool isVisible, bool nextGameMsgShow)
		{
				showLog ("showInfoBar : isVisible = " + isVisible + " : nextGameMsgShow = " + nextGameMsgShow + " : infoBar = " + infoBar);
				// Info bar and gameplay buttons are shown one at a time, and only when infoBar is
				// assigned. gamePlayButtons must then be assigned too.
				if (infoBar != null) {
						infoBar.SetActive (isVisible);
						gamePlayButtons.SetActive (!isVisible);
				}
				if (nextGameMsg != null) {
						nextGameMsg.SetActive (nextGameMsgShow);
				}
				// Showing the info bar drops any queued pre-selection and chosen amount.
				if (isVisible) {
						resetValues ();
				}

		}

		/// <summary>
		/// A null table leaves the labels unchanged. A potLimit above 0 shows the chaal limit, pot
		/// limit and ante.
		/// </summary>
		public void updateInfoBar (TableInfo tableInfo)
		{
				if (tableInfo != null) {
			bool hasPotLimit = tableInfo.potLimit > 0? true : false;
			if(hasPotLimit){
					// chaalLimit -> Possible Chaal
					// potLimit -> Max Pot

					maxChaalValue.text = ConversionUtility.getLocalizedNumber (tableInfo.chaalLimit, true);
					maxPotValue.text = ConversionUtility.getLocalizedNumber (tableInfo.potLimit, true);
					bootAmountValue.text = ConversionUtility.getLocalizedNumber (tableInfo.ante, true); // updated to display locally

			}else{
				//no limit condition
				maxChaalValue.text = "No Limit";
				maxPotValue.text = "No Limit";
				
				//bootAmt display = bootAmt > 9999 ? normalize : local
				string bootAmtStr = tableInfo.ante > 9999 ? ConversionUtility.getNormalizedNumber(tableInfo.ante,2,4) : ConversionUtility.getLocalizedNumber(tableInfo.ante, true);
				bootAmountValue.text = bootAmtStr;
				

			}
			
			// maxBlind value always 4
			maxBlindValue.text = "4";
		}

		}
		/// <summary>
		/// Stops the pressed button's loading animation and ends the player's turn.
		/// </summary>
		public void updateServerResponse (string pressedButton)
		{
				showLog ("updateServerResponse : pressedButton = " + pressedButton);
				showWaitAnimation (false, pressedButton);
				setUserTurn (false);
		}

		private void showWaitAnimation (bool isVisible, string pressedButton)
		{
				showLog ("showWaitAnimation : isVisible = " + isVisible + " : pressedButton = " + pressedButton);
				GamePlayButtonScript gpbs = getGamePlayButtonScript (pressedButton);
				showLog ("showWaitAnimation : gpbs = " + gpbs);
				if (gpbs != null) {
						gpbs.showLoadingAnimation (isVisible);
				}
		}

		/// <summary>
		/// "chal" and "blind" resolve to the same button, because one button carries both labels.
		/// Unknown names return null.
		/// </summary>
		private GamePlayButtonScript getGamePlayButtonScript (string buttonName)
		{
				GamePlayButtonScript gpbs = null;
				switch (buttonName) {
				case "pack":
						gpbs = getGamePlayButtonScript (packButton);
						break;
				case "chal":
						gpbs = getGamePlayButtonScript (blindButton);
						break;
				case "blind":
						gpbs = getGamePlayButtonScript (blindButton);
						break;
				case "show":
						gpbs = getGamePlayButtonScript (showButton);
						break;
				case "sideshow":
						gpbs = getGamePlayButtonScript (sideShowButton);
						break;
				default:
						break;
				}

				return gpbs;
		}

		private GamePlayButtonScript getGamePlayButtonScript (GameObject buttonObj)
		{
				GamePlayButtonScript gpbs = null;
				if (buttonObj != null) {
						gpbs = buttonObj.GetComponent<GamePlayButtonScript> ();
				}
				return gpbs;
		}

		/// <summary>
		/// Leaves pack and blind visible but disabled, clears the low-chips flag, the pre-selection
		/// and the amount. isMyTurn is not changed.
		/// </summary>
		public void reset ()
		{
				setState (States.ALL_DISABLED);
				isInSufficientChipsState = false;
				resetValues ();
		}

		private void showLog(string msg)
		{
				// Each log line starts with a 12-hour time in milliseconds and the class name.
				ParentController.showLog (DateTime.Now.ToString ("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
		}

}
