/*
 * Drives the poker table's bottom bar, which shows either an info bar with blind and buy-in
 * figures or the player's action buttons. handleGamePlayTurn turns the fold, check, call, bet,
 * raise and allIn flags of a GamePlayTurn into a GamePlayState, and setState shows that state's
 * buttons and caches the turn in _gamePlayTurn for later clicks. Clicks arrive through the static
 * OnPlayButClicked event. On the player's own turn they become a GamePlayMessage; otherwise they
 * store a pre-selected checkbox id. startPlayerTurn later sends that pre-selection automatically
 * when the turn reaches this player, provided the call amount still fits it.
 */
using CommonMessage;
using DG.Tweening;
using PokerMessage;
using UnityEngine;
using UnityEngine.UI;

namespace PokerGame
{
    /// <summary>
    /// Unity component whose public fields are assigned in the scene; the action and checkbox
    /// buttons among them are also copied into _bottomBarGameObjects at Start.
    /// </summary>
    public class PokerBottomBar : MonoBehaviour
    {
        /// <summary>
        /// Each action button is expected to carry a Button component, because activateButtons and
        /// deactivateButtons read it from every table entry without a null check; most also carry a
        /// PokerGamePlayButtonScript.
        /// </summary>
        public GameObject foldButton;
        public GameObject callButton;
        public GameObject checkButton;
        public GameObject betButton;
        public GameObject allInButton;
        public GameObject raiseButton;
        /// <summary>
        /// Confirm button that stands in for bet or raise while the raise slider is open; its click
        /// id is betActive and it sends the slider amount.
        /// </summary>
        public GameObject betActiveButton;
        /// <summary>
        /// Pre-selection checkboxes used while another player acts; ticking one stores its id,
        /// which startPlayerTurn compares against strings such as checkChk, checkCall and callAny.
        /// </summary>
        public GameObject checkChkButton;
        public GameObject checkFoldButton;
        public GameObject checkCallButton;
        public GameObject checkOrFoldButton;
        public GameObject callAnyButton;
        /// <summary>
        /// showInfoBar keeps the info bar and the gamePlayButtons container mutually exclusive:
        /// exactly one of them is active after each call.
        /// </summary>
        public GameObject infoBar;
        public GameObject gamePlayButtons;
        public GameObject nextGameMsg;
        /// <summary>
        /// Must carry a RaiseSliderScript, which updateBetValues and handleButtonAction fetch from
        /// it.
        /// </summary>
        public GameObject raiseSlider;
        /// <summary>
        /// Optional label; showTableId writes to it only when it is assigned.
        /// </summary>
        public Text tableIdTxt;
        public Text playerIdTxt;
        public Text smallBlindValue;
        public Text bigBlindValue;
        public Text minBuyInValue;
        public Text maxBuyInValue;
        /// <summary>
        /// Label on the call button; inside startPlayerTurn a local long of the same name hides
        /// this field.
        /// </summary>
        public Text callValue;
        public Text allInValue;
        public Text checkCallValue;

        /// <summary>
        /// Id of the ticked pre-selection checkbox, or empty when none. handleCheckBoxSelection
        /// sets it, and unticking, clearPreSelections and resetValues empty it.
        /// </summary>
        private string _preSelectedButtonId = string.Empty;
        /// <summary>
        /// Last amount written to the call, check-call or all-in label; startPlayerTurn starts from
        /// it when it sends a pre-selected action.
        /// </summary>
        private long _betAmount;
        private bool _isMyTurn;
        private bool _isFirstTimePlayerTurn;
        /// <summary>
        /// Set when a checkbox is ticked or a pre-selection is sent. While true, handleGamePlayTurn
        /// returns early on the actual turn, and on another player's turn it does not carry the
        /// ticks over.
        /// </summary>
        private bool _preSelActionHappen;
        /// <summary>
        /// Chooses action 13 or 6 when betActive confirms the slider; handleButtonAction sets it
        /// according to whether bet or raise opened the slider.
        /// </summary>
        private bool _isBet = true; // True by default
        /// <summary>
        /// Carries the ticks from handleGamePlayTurn into setState so they can be restored after
        /// the buttons are rebuilt; setState clears both flags when it finishes.
        /// </summary>
        private bool _isCallAnyPreSelected;
        private bool _isCheckOrFoldSelected;
        private bool _isSliderActive;

        /// <summary>
        /// Fixed 12-slot lookup table filled by initUserActionButtons. getGamePlayButtonScript
        /// hard-codes its indices: 0 fold, 1 call, 2 check, 3 bet, 4 allIn, 5 raise, 7 checkFold,
        /// 10 callAny.
        /// </summary>
        private GameObject[] _bottomBarGameObjects = new GameObject[12];

        /// <summary>
        /// Last turn passed to setState. handleButtonAction and the label updaters read it, so
        /// setState must have run before any click or label update.
        /// </summary>
        PokerMessage.GamePlayTurn _gamePlayTurn;

        private long _callAnyValue;

        /// <summary>
        /// One-shot flag: the next startPlayerTurn treats any pre-selection as invalid and then
        /// clears the flag.
        /// </summary>
        private bool _forceClearPreSelections;

        /// <summary>
        /// Integer value of the last GamePlayState that setState applied. clearPreSelections resets
        /// it to 0, which forces the next setState to rebuild.
        /// </summary>
        private int _currentPlayOptionsState = 0;


        // Use this for initialization
        void Start()
        {
            // Unity runs Start after OnEnable, so the click handler is already subscribed when the
            // table gets filled here.
            initUserActionButtons();
        }

        void OnEnable()
        {
            // The event is static and shared by every button script, so this bar only receives
            // clicks while it is enabled.
            PokerGamePlayButtonScript.OnPlayButClicked += GamePlayButtonClicked;
        }

        void OnDisable()
        {
            // Mirrors OnEnable; a handler left attached to the static event would keep receiving
            // clicks for a disabled bar.
            PokerGamePlayButtonScript.OnPlayButClicked -= GamePlayButtonClicked;
        }

        private void initUserActionButtons()
        {
            // Slot order must match the indices hard-coded in getGamePlayButtonScript. betActive
            // takes the last slot so that the loops over the table also reach it.
            _bottomBarGameObjects.SetValue(foldButton, 0);
            _bottomBarGameObjects.SetValue(callButton, 1);
            _bottomBarGameObjects.SetValue(checkButton, 2);
            _bottomBarGameObjects.SetValue(betButton, 3);
            _bottomBarGameObjects.SetValue(allInButton, 4);
            _bottomBarGameObjects.SetValue(raiseButton, 5);
            _bottomBarGameObjects.SetValue(checkChkButton, 6);
            _bottomBarGameObjects.SetValue(checkFoldButton, 7);
            _bottomBarGameObjects.SetValue(checkCallButton, 8);
            _bottomBarGameObjects.SetValue(checkOrFoldButton, 9);
            _bottomBarGameObjects.SetValue(callAnyButton, 10);
            _bottomBarGameObjects.SetValue(betActiveButton, 11);

            // Sends the not-my-turn flag to every button script and hides the raise slider.
            setUserTurn(false);
        }

        /// <summary>
        /// Called with isVisible true, this shows the info bar and hides the button container;
        /// false does the reverse. displayInfoBarContent switches the bar's children separately, so
        /// setState's call showInfoBar(false, false) hides the bar and its contents and shows the
        /// buttons.
        /// </summary>
        public void showInfoBar(bool isVisible, bool displayInfoBarContent = true)
        {
            if (infoBar != null)
            {
                infoBar.SetActive(isVisible);

                // Iterating a Transform visits only its direct children, so nested objects keep
                // their own active state.
                foreach (Transform childObj in infoBar.transform)
                {
                    childObj.gameObject.SetActive(displayInfoBarContent);
                }
            }

            gamePlayButtons.SetActive(!isVisible);
        }

        /// <summary>
        /// Shows the small blind from jackpotValue and the big blind from twice that value; for
        /// example, 50 gives labels for 50 and 100. A null ti leaves every label unchanged.
        /// </summary>
        public void updateInfoBar(PokerMessage.TableInfo ti)
        {
            if (ti != null)
            {
                smallBlindValue.text = PokerGameData.getFormattedAmountString(ti.jackpotValue, 999);
                bigBlindValue.text = PokerGameData.getFormattedAmountString(2 * ti.jackpotValue, 999);
                minBuyInValue.text = PokerGameData.getFormattedAmountString(ti.minBuyin, 999);
                maxBuyInValue.text = PokerGameData.getFormattedAmountString(ti.maxBuyin, 999);
            }
        }

        /// <summary>
        /// Clears the pre-selection and the remembered amount, then hides the raise slider.
        /// </summary>
        public void resetValues()
        {
            _preSelectedButtonId = string.Empty;
            _betAmount = 0;

            resetButtonsAfterTurn();
        }

        /// <summary>
        /// Both shows the button and makes it interactable, so it also undoes an earlier
        /// deactivateButtons for that button.
        /// </summary>
        void activateButton(GameObject buttonGameObj, bool isEnabled)
        {
            buttonGameObj.SetActive(isEnabled);
            enableButton(buttonGameObj, isEnabled);
        }

        /// <summary>
        /// The label colour follows the interactable flag, but only when the object has both a
        /// Button and a PokerGamePlayButtonScript.
        /// </summary>
        void enableButton(GameObject buttonGameObj, bool isEnabled)
        {
            if (buttonGameObj != null)
            {
                Button btn = buttonGameObj.GetComponent<Button>();
                if (btn != null)
                {
                    btn.interactable = isEnabled;
                    PokerGamePlayButtonScript gpbs = buttonGameObj.GetComponent<PokerGamePlayButtonScript>();
                    if (gpbs != null)
                    {
                        gpbs.setLabelColor(isEnabled);
                    }
                }
            }

        }

        /// <summary>
        /// Runs when a notification names the playing user. If that user is the local player and a
        /// valid pre-selection exists, it sends the action at once without showing any buttons.
        /// Otherwise it starts the seat's turn display with the timeout converted from
        /// milliseconds; for example, 15000 becomes 15.
        /// </summary>
        public void startPlayerTurn(GamePlayNotif gpn, long totalTime)
        {
            long playerId = gpn.playingUser;
            long turnTimeout = gpn.playTimeout;
            // Starts from the amount last shown on a label, which the branches below may replace.
            long prevBetValue = _betAmount;
            long callValue = gpn.betAmount;
            _callAnyValue = gpn.betAmount;
            // Call amount of the cached turn, or 0 before any setState; used to detect that the
            // call amount has changed since the checkbox was offered.
            long currentUserCallAmount = 0L;
            if (_gamePlayTurn != null)
            {
                currentUserCallAmount = _gamePlayTurn.callValue;
            }
            int actionType = -1;
            // checkChk is only valid when nothing is owed. checkCall is invalid when nothing is
            // owed, or when the cached call amount is non-zero and differs from the new one. For
            // example, checkCall ticked at a cached 200 with a notification amount of 400 is
            // invalid and falls to the else branch.
            bool isInvalidAction = ((_preSelectedButtonId == "checkChk" && callValue != 0) ||
                                    (_preSelectedButtonId == "checkCall" && callValue == 0) ||
                                    (_preSelectedButtonId == "checkCall" && currentUserCallAmount != 0 &&
                                     currentUserCallAmount != callValue));

            // A pending forced clear overrides the checks above, and it is consumed here so that
            // it affects only one notification.
            if (_forceClearPreSelections)
            {
                isInvalidAction = true;
                _forceClearPreSelections = false;
            }


            if (playerId == CommonLibrary.UserData.Instance.playerID && _preSelectedButtonId != string.Empty &&
                !isInvalidAction)
            {
                _preSelActionHappen = true;
                actionType = PokerGameData.Instance.getActionTypeFromButton(_preSelectedButtonId);
                // Check-type pre-selections always send an amount of 0.
                if (_preSelectedButtonId == "checkChk" || _preSelectedButtonId == "checkFold")
                {
                    prevBetValue = 0;
                }

                if (_preSelectedButtonId == "checkCall")
                {
                    callValue = 0;
                }

                // Call any sends the notification's bet amount; when that is 0 the mapped action
                // type is replaced by 8.
                if (_preSelectedButtonId == "callAny")
                {
                    prevBetValue = callValue;
                    if (callValue == 0)
                    {
                        actionType = 8;  // Handle Check action from server
                    }
                }

                // The amount is always 0 here. The action depends only on the bet amount: 0 gives
                // action 8, and any positive amount (for example 100) gives action 4.
                if (_preSelectedButtonId == "checkOrFold")
                {
                    bool isFoldSelected = (callValue > 0) ? false : true;

                    prevBetValue = 0;
                    if (isFoldSelected)
                    {
                        actionType = 8;
                    }
                    else
                    {
                        actionType = 4; // fold;
                    }
                }

                if (actionType == -1)
                {
                    Debug.LogError("##Action type -1. Fix this");
                }

                // Clearing before sending sets _preSelActionHappen, so the following actual turn
                // returns early, and sets _forceClearPreSelections, so the next startPlayerTurn
                // sends nothing automatically.
                resetCheckBoxes();
                clearPreSelections();

                sendGamePlayMessage(actionType, prevBetValue);
            }
            else
            {
                // Resetting the flag lets the following handleGamePlayTurn build the action
                // buttons normally.
                _preSelActionHappen = false;
                PokerPlayerView ppv =
                    PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(gpn.playingUser);
                ppv.setTurn(true, gpn.playTimeout / 1000);
            }
        }

        /// <summary>
        /// Besides emptying the selection, this zeroes _currentPlayOptionsState so that the next
        /// setState rebuilds even if the state repeats.
        /// </summary>
        public void clearPreSelections()
        {
            _preSelActionHappen = true;
            _forceClearPreSelections = true;
            _currentPlayOptionsState = 0;

            _preSelectedButtonId = string.Empty;
        }

        /// <summary>
        /// On the actual turn, the first matching flag combination picks the state. Three-flag
        /// combinations are tested before two-flag ones: fold, call and allIn without raise gives
        /// FoldCallAllIn, while fold and call alone give FoldCall. A combination that matches
        /// nothing throws with the turn's JSON.
        /// </summary>
        public void handleGamePlayTurn(PokerMessage.GamePlayTurn gt, bool isActualTurn)
        {
            bool isInfoBarVisible = true;

            if (isActualTurn)
            {
                // Order of steps: load the slider limits, tell every button it is this player's
                // turn, make every button interactable again, clear all ticks, then show the
                // button container in place of the info bar.
                updateBetValues(gt);
                setUserTurn(true);
                activateButtons();
                resetCheckBoxes();
                showInfoBar(false, false);

                // A pre-selected action has already been sent for this turn, so no buttons are
                // offered.
                if (_preSelActionHappen)
                {
                    _preSelActionHappen = false;
                    return;
                }

                if (gt.fold && gt.check && gt.raise)
                {
                    setState(PokerGameData.GamePlayState.e_StateFoldCheckRaise, gt);
                }
                else if (gt.fold && gt.call && gt.raise)
                {
                    setState(PokerGameData.GamePlayState.e_StateFoldCallRaise, gt);
                }
                else if (gt.fold && gt.check && gt.allIn)
                {
                    setState(PokerGameData.GamePlayState.e_StateFoldCheckAllIn, gt);
                }
                else if (gt.fold && gt.check && gt.bet)
                {
                    setState(PokerGameData.GamePlayState.e_StateFoldCheckBet, gt);
                }
                else if (gt.fold && gt.call && gt.bet)
                {
                    setState(PokerGameData.GamePlayState.e_StateFoldCallBet, gt);
                }
                else if (gt.fold && gt.call && gt.allIn)
                {
                    setState(PokerGameData.GamePlayState.e_StateFoldCallAllIn, gt);
                }
                else if (gt.fold && gt.allIn)
                {
                    setState(PokerGameData.GamePlayState.e_StateFoldAllIn, gt);
                }
                else if (gt.fold && gt.call)
                {
                    setState(PokerGameData.GamePlayState.e_StateFoldCall, gt);
                }
                else if (gt.fold && gt.check)
                {
                    setState(PokerGameData.GamePlayState.e_StateFoldCheck, gt);
                }
                else
                {
                    throw new System.Exception("Error ! Unknown state encountered" + gt.toJSON().ToString());
                }
            }
            else
            { // Not my turn
                // On another player's turn the bar offers checkboxes, and the current tick is
                // carried over only when _preSelActionHappen is false.
                setUserTurn(false);

                bool isCallAnySelected = false;
                bool isCheckOrFoldSelected = false;

                if (!_preSelActionHappen)
                {
                    isCallAnySelected = (_preSelectedButtonId == "callAny") ? true : false;
                    isCheckOrFoldSelected = (_preSelectedButtonId == "checkOrFold") ? true : false;
                }

                // Fold and call give the check-fold, check-call and call-any set, while fold and
                // check give the check-or-fold set. No options at all hide every button, and any
                // other combination leaves the bar unchanged.
                if (gt.fold && gt.call)
                {
                    retainPreviousSelection(isCallAnySelected, isCheckOrFoldSelected);
                    setState(PokerGameData.GamePlayState.e_StateFoldCallAny, gt);
                }
                else if (gt.fold && gt.check)
                {
                    retainPreviousSelection(isCallAnySelected, isCheckOrFoldSelected);
                    setState(PokerGameData.GamePlayState.e_StateCheckOrFoldCheckCallAny, gt);
                }
                else if (!gt.fold && !gt.check && !gt.call && !gt.allIn)
                {
                    disablePlayButtons();
                }

            }
        }

        /// <summary>
        /// Passes the turn's bet limits to the slider script; raiseSlider itself is used without a
        /// null check.
        /// </summary>
        public void updateBetValues(PokerMessage.GamePlayTurn gpt)
        {
            RaiseSliderScript rss = raiseSlider.GetComponent<RaiseSliderScript>();
            if (rss != null)
            {
                rss.updateBetValues(gpt);
            }
        }

        private void retainPreviousSelection(bool callAnyPreSelected, bool checkOrFoldSelected)
        {
            _isCallAnyPreSelected = callAnyPreSelected;
            _isCheckOrFoldSelected = checkOrFoldSelected;
        }

        /// <summary>
        /// Repeating the same state is skipped unless the call amount is non-zero and has changed.
        /// For example, FoldCall at 200 and then 200 again returns early, while a later 400
        /// rebuilds. _gamePlayTurn is replaced even when the rebuild is skipped, so clicks always
        /// use the latest turn.
        /// </summary>
        public void setState(PokerGameData.GamePlayState playOptionsState, PokerMessage.GamePlayTurn gpt)
        {
            long newCallAmount = gpt.callValue;
            long oldCallAmount = -1;

            if (_gamePlayTurn != null)
            {
                oldCallAmount = _gamePlayTurn.callValue;
            }

            _gamePlayTurn = gpt;
            bool toIgnoreChange = true;

            if (_currentPlayOptionsState == (int)playOptionsState)
            {
                // Same state as previous !!

                // Dont update if state is the same. Because its the same. But dont ignore the change
                // if true valid data is available i.e call amount is changed
                if (newCallAmount != 0 && newCallAmount != oldCallAmount)
                {
                    toIgnoreChange = false;
                }

                if (toIgnoreChange)
                {
                    return;
                }
            }

            // Each rebuild starts blank: every child of the container and the slider are hidden,
            // and the loading animations stop before the state's buttons are switched back on.
            _currentPlayOptionsState = (int)playOptionsState;

            showInfoBar(false, false);
            disablePlayButtons();

            PokerGamePlayButtonScript gpbs = null;
            switch (playOptionsState)
            {
                case PokerGameData.GamePlayState.e_StateFoldCheckRaise:
                    activateButton(foldButton, true);
                    activateButton(checkButton, true);
                    activateButton(raiseButton, true);
                    break;

                case PokerGameData.GamePlayState.e_StateFoldCallRaise:
                    activateButton(foldButton, true);
                    activateButton(callButton, true);
                    activateButton(raiseButton, true);
                    updateCallText();
                    break;

                case PokerGameData.GamePlayState.e_StateFoldCheckAllIn:
                    activateButton(foldButton, true);
                    activateButton(checkButton, true);
                    activateButton(allInButton, true);
                    // The all-in button moves to x 498 in the three-button states and to 352 in
                    // the fold/all-in state, keeping its y.
                    allInButton.transform.localPosition = new Vector2(498 ,allInButton.transform.localPosition.y);
                    updateAllInText();
                    break;

                case PokerGameData.GamePlayState.e_StateFoldCheckBet:
                    activateButton(foldButton, true);
                    activateButton(checkButton, true);
                    activateButton(betButton, true);
                    break;

                case PokerGameData.GamePlayState.e_StateFoldCallBet:
                    activateButton(foldButton, true);
                    activateButton(callButton, true);
                    activateButton(betButton, true);
                    updateCallText();
                    break;

                case PokerGameData.GamePlayState.e_StateFoldCallAllIn:
                    activateButton(foldButton, true);
                    activateButton(callButton, true);
                    activateButton(allInButton, true);
                    allInButton.transform.localPosition = new Vector2(498 ,allInButton.transform.localPosition.y);
                    updateCallText();
                    // Both labels write _betAmount, and the all-in label is written second, so in
                    // this state the remembered amount ends as the all-in value.
                    updateAllInText();
                    break;

                case PokerGameData.GamePlayState.e_StateFoldAllIn:
                    activateButton(foldButton, true);
                    activateButton(allInButton, true);
                    allInButton.transform.localPosition = new Vector2(352 ,allInButton.transform.localPosition.y);
                    updateAllInText();
                    break;

                case PokerGameData.GamePlayState.e_StateFoldCall:
                    activateButton(foldButton, true);
                    activateButton(callButton, true);
                    updateCallText();
                    break;

                case PokerGameData.GamePlayState.e_StateCheckOrFoldCheckCallAny:
                    activateButton(checkOrFoldButton, true);
                    activateButton(checkChkButton, true);
                    activateButton(callAnyButton, true);

                    // Restores the ticks remembered by handleGamePlayTurn after the rebuild;
                    // "checkFold" resolves to table slot 7 and "callAny" to slot 10.
                    if (_isCheckOrFoldSelected)
                    {
                        gpbs = getGamePlayButtonScript("checkFold");
                        gpbs.selectCheckBox(true);
                        gpbs = null;
                    }

                    if (_isCallAnyPreSelected)
                    {
                        gpbs = getGamePlayButtonScript("callAny");
                        gpbs.selectCheckBox(true);
                        gpbs = null;
                    }

                    break;
                case PokerGameData.GamePlayState.e_StateFoldCallAny:
                    activateButton(checkFoldButton, true);
                    activateButton(checkCallButton, true);
                    activateButton(callAnyButton, true);
                    if (_isCheckOrFoldSelected)
                    {
                        gpbs = getGamePlayButtonScript("checkFold");
                        gpbs.selectCheckBox(true);
                        gpbs = null;
                    }

                    if (_isCallAnyPreSelected)
                    {
                        gpbs = getGamePlayButtonScript("callAny");
                        gpbs.selectCheckBox(true);
                        gpbs = null;
                    }

                    updateCheckCallText();
                    break;

                case PokerGameData.GamePlayState.e_StateFoldCheck:
                    activateButton(foldButton, true);
                    activateButton(checkButton, true);
                    break;
                default:
                    Debug.LogError("##Unhandled Game Play State" + playOptionsState + "Fix this");
                    break;
            } // switch (playOptionsState)

            // Clearing the flags here stops a later setState from re-ticking stale selections.
            _isCallAnyPreSelected = false;
            _isCheckOrFoldSelected = false;
        } // setState

        public void showTableId(long tableId)
        {
            if (tableIdTxt != null)
            {
                // Shows the table id followed by the local player id.
                tableIdTxt.text = "TableID = " + tableId + " / " + CommonLibrary.UserData.Instance.playerID;
            }
        }

        /// <summary>
        /// Sends the turn flag to every button script in the table. Setting it to false also hides
        /// the raise slider.
        /// </summary>
        public void setUserTurn(bool myTurn)
        {
            _isMyTurn = myTurn;

            if (_bottomBarGameObjects != null)
            {
                int count = _bottomBarGameObjects.GetLength(0);

                for (int index = 0; index < _bottomBarGameObjects.Length; index++)
                {
                    GameObject obj = _bottomBarGameObjects[index];

                    if (obj != null)
                    {
                        PokerGamePlayButtonScript gpbs = obj.GetComponent<PokerGamePlayButtonScript>();

                        if (gpbs != null)
                        {
                            gpbs.setMyTurn(myTurn);
                        }
                    }
                }

            }

            if (!_isMyTurn)
            {
                resetButtonsAfterTurn();
            }
        }

        void updateCallText()
        {
            // The amount comes from the cached turn and becomes the value startPlayerTurn starts
            // from for a later pre-selection.
            _betAmount = _gamePlayTurn.callValue;

            callValue.text = PokerGameData.getFormattedAmountString(_betAmount, 99999);

            // The chip-position refresh runs 0.05 seconds later in a DOTween sequence callback,
            // not immediately.
            Sequence seq = DOTween.Sequence();
            seq.SetDelay(0.05f);
            seq.AppendCallback(() =>
            {
                PokerGamePlayButtonScript gpbs = getGamePlayButtonScriptObject(callButton);
                if (gpbs != null)
                {
                    gpbs.updateChipPos();
                }
            });
        }

        /// <summary>
        /// Same flow as updateCallText, but for the check-call checkbox label.
        /// </summary>
        void updateCheckCallText()
        {
            _betAmount = _gamePlayTurn.callValue;

            checkCallValue.text = PokerGameData.getFormattedAmountString(_betAmount, 99999);

            Sequence seq = DOTween.Sequence();
            seq.SetDelay(0.05f);
            seq.AppendCallback(() =>
            {
                PokerGamePlayButtonScript gpbs = getGamePlayButtonScriptObject(checkCallButton);
                if (gpbs != null)
                {
                    gpbs.updateChipPos();
                }
            });
        }

        void updateAllInText()
        {
            // Uses the turn's allInValue, not its callValue.
            _betAmount = _gamePlayTurn.allInValue;

            allInValue.text = PokerGameData.getFormattedAmountString(_betAmount, 99999);

            Sequence seq = DOTween.Sequence();
            seq.SetDelay(0.05f);
            seq.AppendCallback(() =>
            {
                PokerGamePlayButtonScript gpbs = getGamePlayButtonScriptObject(allInButton);
                if (gpbs != null)
                {
                    gpbs.updateChipPos();
                }
            });
        }

        /// <summary>
        /// Only hides the raise slider; button visibility is left to setState and
        /// disablePlayButtons.
        /// </summary>
        public void resetButtonsAfterTurn()
        {
            raiseSlider.SetActive(false);
        }

        public void disablePlayButtons()
        {
            // Hides every direct child of the container, including any child not listed in
            // _bottomBarGameObjects.
            for (int childIndex = 0; childIndex < gamePlayButtons.transform.childCount; childIndex++)
            {
                GameObject childObj = gamePlayButtons.transform.GetChild(childIndex).gameObject;
                if (childObj != null)
                {
                    childObj.SetActive(false);
                }
            }

            raiseSlider.SetActive(false);

            disableLoadingAnimationForAll();
        }

        /// <summary>
        /// Stops the loading animation on every table entry that has a button script.
        /// </summary>
        void disableLoadingAnimationForAll()
        {
            if (_bottomBarGameObjects != null)
            {
                int count = _bottomBarGameObjects.GetLength(0);

                for (int index = 0; index < count; index++)
                {
                    GameObject obj = _bottomBarGameObjects[index];

                    if (obj != null)
                    {
                        PokerGamePlayButtonScript gpbs = getGamePlayButtonScriptObject(obj);

                        if (gpbs != null)
                        {
                            gpbs.showLoadingAnimation(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The same click event means an action on the player's own turn and a checkbox toggle at
        /// any other time.
        /// </summary>
        void GamePlayButtonClicked(string buttonId, string buttonName, bool isCheckBoxSelected)
        {
            if (_isMyTurn)
            {
                deactivateButtons(buttonId);
                handleButtonAction(buttonId);
            }
            else
            {
                handleCheckBoxSelection(buttonId, buttonName, isCheckBoxSelected);
            }
        }

        /// <summary>
        /// Bet and raise are excluded because they only open the slider. Every other click locks
        /// all buttons, with a white disabled colour, until activateButtons runs on the next actual
        /// turn or activateButton re-enables one.
        /// </summary>
        void deactivateButtons(string buttonId)
        {
            // Don't disable for the below cases
            if (buttonId == "bet" || buttonId == "raise")
            {
                return;
            }

            foreach (GameObject obj in _bottomBarGameObjects)
            {
                obj.GetComponent<Button>().interactable = false;
                ColorBlock newColor = obj.GetComponent<Button>().colors;
                newColor.disabledColor = Color.white;
                obj.GetComponent<Button>().colors = newColor;
            }
        }

        void activateButtons()
        {
            foreach (GameObject obj in _bottomBarGameObjects)
            {
                obj.GetComponent<Button>().interactable = true;
            }
        }

        /// <summary>
        /// Works like a radio group: ticking stores the id and unticks every other entry whose
        /// GameObject name differs from buttonName, while unticking empties the selection. Both
        /// cases are tracked, and unticking records the id before it is cleared.
        /// </summary>
        void handleCheckBoxSelection(string buttonId, string buttonName, bool isCheckBoxSelected)
        {
            GamePlayUtils.playButtonClickSound();

            if (isCheckBoxSelected)
            {
                _preSelActionHappen = true;

                _preSelectedButtonId = buttonId;

                // Deselect other checkboxes
                if (_bottomBarGameObjects != null)
                {
                    int count = _bottomBarGameObjects.GetLength(0);

                    for (int index = 0; index < count; index++)
                    {
                        GameObject obj = _bottomBarGameObjects[index];

                        if (obj != null && obj.name != buttonName)
                        {
                            PokerGamePlayButtonScript gpbs = obj.GetComponent<PokerGamePlayButtonScript>();

                            if (gpbs != null)
                            {
                                gpbs.selectCheckBox(false);
                            }
                        }
                    }
                }

                trackPreCheck(_preSelectedButtonId);
            }
            else
            {
                _preSelActionHappen = false;

                trackUnCheck(_preSelectedButtonId);

                _preSelectedButtonId = string.Empty;
            }
        }

        void handleButtonAction(string buttonClicked)
        {
            // Defaults to the cached call amount and the type that PokerGameData maps to the
            // button id; the branches below replace them where needed.
            long betAmount = _gamePlayTurn.callValue;
            int actionType = PokerGameData.Instance.getActionTypeFromButton(buttonClicked);

            // Opens the slider and swaps bet and raise for the confirm button, placed at the
            // clicked button's x. The y always comes from the raise button.
            if (buttonClicked == "bet" || buttonClicked == "raise")
            {
                float buttonPos = betButton.transform.localPosition.x;
                float buttonPosy = betButton.transform.localPosition.y;

                if (buttonClicked == "raise")
                {
                    buttonPos = raiseButton.transform.localPosition.x;
                }
                buttonPosy = raiseButton.transform.localPosition.y;

                // check if its raise or bet
                if (buttonClicked == "raise")
                {
                    _isBet = false;
                }
                else
                {
                    _isBet = true;
                }

                long minBetValue = _gamePlayTurn.betAmounts[0];
                long maxBetValue = _gamePlayTurn.betAmounts[1];
                long allInValue = _gamePlayTurn.betAmounts[2];

                if (raiseSlider != null)
                {
                    RaiseSliderScript rss = raiseSlider.GetComponent<RaiseSliderScript>();
                    GamePlayUtils.playButtonClickSound();
                    rss.resetSliderValue();
                    raiseSlider.SetActive(true);

                    if (betButton.activeSelf)
                    {
                        betButton.SetActive(false);
                    }

                    if (raiseButton.activeSelf)
                    {
                        raiseButton.SetActive(false);
                    }

                    // The confirm button is positioned only when it first appears, so a second
                    // click leaves it where it is.
                    if (!betActiveButton.activeSelf)
                    {
                        betActiveButton.SetActive(true);
                        betActiveButton.transform.localPosition = new Vector3(buttonPos, buttonPosy);
                    }

                }

                // Records the raise tap with the current call amount.
                trackRaiseButtonClick(_gamePlayTurn.callValue);
            }
            else if (buttonClicked == "betActive")
            {
                // Sends only while the slider is open, with the slider's amount and action 13
                // after bet or 6 after raise.
                if (raiseSlider != null)
                {
                    RaiseSliderScript rss = raiseSlider.GetComponent<RaiseSliderScript>();

                    if (raiseSlider.activeSelf)
                    {
                        betAmount = rss.getCurrentBetAmount();
                        raiseSlider.SetActive(false);

                        if (_isBet)
                        {
                            actionType = 13;
                        }
                        else
                        {
                            actionType = 6;
                        }

                        sendGamePlayMessage(actionType, betAmount);
                    }
                }
            }
            else if (buttonClicked == "check" || buttonClicked == "fold")
            {
                // Check and fold send an amount of 0 and close the slider if it is open.
                betAmount = 0;
                if (raiseSlider.activeSelf)
                {
                    raiseSlider.SetActive(false);
                }


                sendGamePlayMessage(actionType, betAmount);
            }
            else if (buttonClicked == "call")
            {
                // A 0 call amount is logged as an error, but the message is still sent.
                if (betAmount == 0)
                {
                    Debug.LogError("####Bet Amount is Null in Call. Needs to be fixed##" +
                                   _gamePlayTurn.toJSON().ToString());
                }

                if (raiseSlider.activeSelf)
                {
                    raiseSlider.SetActive(false);
                }

                sendGamePlayMessage(actionType, betAmount);
            }
            else if (buttonClicked == "allIn")
            {
                // All-in sends the turn's allInValue, and all-in raise sends betAmounts[1];
                // neither branch closes the slider.
                betAmount = _gamePlayTurn.allInValue;
                sendGamePlayMessage(actionType, betAmount);
            }
            else if (buttonClicked == "allInRaise")
            {
                long allInValue = _gamePlayTurn.betAmounts[1];
                sendGamePlayMessage(actionType, allInValue);
            }
        }

        /// <summary>
        /// Unticks every checkbox in the table; setState and handleCheckBoxSelection then re-tick
        /// the ones they need.
        /// </summary>
        public void resetCheckBoxes()
        {
            if (_bottomBarGameObjects != null)
            {
                int count = _bottomBarGameObjects.GetLength(0);

                for (int index = 0; index < _bottomBarGameObjects.Length; index++)
                {
                    GameObject obj = _bottomBarGameObjects[index];

                    if (obj != null)
                    {
                        PokerGamePlayButtonScript gpbs = obj.GetComponent<PokerGamePlayButtonScript>();

                        if (gpbs != null)
                        {
                            gpbs.selectCheckBox(false);
                        }
                    }
                }

            }
        }

        public void sendGamePlayMessage(int actionTypeVal, long betAmount)
        {
            // The receiver comes from the cached TableInfo, or stays -1 when none is cached.
            long receiverId = -1;
            PokerMessage.TableInfo ti = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();
            if (ti != null)
            {
                receiverId = ti.receiverID;
            }
            PokerMessage.GamePlayMessage gpm = new PokerMessage.GamePlayMessage();
            gpm.receiverID = receiverId;
            gpm.actionType = actionTypeVal;
            gpm.betAmount = betAmount;

            // Stops sound 1 before the message goes out.
            AudioPlayer.instance.stopSound(1);
            MessageHandler.Instance.sendMessage(gpm);
        }

        /// <summary>
        /// Called once the server answers an action: it stops the pressed button's loading
        /// animation and ends this player's turn.
        /// </summary>
        public void updateServerResponse(string pressedButton)
        {
            showWaitAnimation(false, pressedButton);
            setUserTurn(false);
        }

        void showLog(string msg)
        {
            ParentController.showLog("PokerBottomBar : " + msg);
        }

        void showWaitAnimation(bool isVisible, string pressedButton)
        {
            // Looking up a name that getGamePlayButtonScript does not map gives null, so no
            // animation changes.
            PokerGamePlayButtonScript gpbs = getGamePlayButtonScript(pressedButton);
            showLog("showWaitAnimation : gpbs = " + gpbs);
            if (gpbs != null)
            {
                gpbs.showLoadingAnimation(isVisible);
            }
        }

        /// <summary>
        /// Both raise and allInRaise resolve to slot 5. Names with no case, such as checkChk,
        /// checkCall, checkOrFold and betActive, return null.
        /// </summary>
        PokerGamePlayButtonScript getGamePlayButtonScript(string buttonName)
        {
            PokerGamePlayButtonScript gpbs = null;

            switch (buttonName)
            {
                case "fold": // Fold
                    gpbs = getGamePlayButtonScriptObject(_bottomBarGameObjects[0]);
                    break;
                case "call": // Call
                    gpbs = getGamePlayButtonScriptObject(_bottomBarGameObjects[1]);
                    break;
                case "raise": // Raise
                    gpbs = getGamePlayButtonScriptObject(_bottomBarGameObjects[5]);
                    break;
                case "check": // Check
                    gpbs = getGamePlayButtonScriptObject(_bottomBarGameObjects[2]);
                    break;

                case "bet": // Bet
                    gpbs = getGamePlayButtonScriptObject(_bottomBarGameObjects[3]);
                    break;

                case "allIn": // AllIn
                    gpbs = getGamePlayButtonScriptObject(_bottomBarGameObjects[4]);
                    break;
                case "allInRaise": // AllInRaise
                    gpbs = getGamePlayButtonScriptObject(_bottomBarGameObjects[5]);
                    break;

                case "checkFold": // CheckFold
                    gpbs = getGamePlayButtonScriptObject(_bottomBarGameObjects[7]);
                    break;
                case "callAny": // callAny
                    gpbs = getGamePlayButtonScriptObject(_bottomBarGameObjects[10]);
                    break;
            }

            return gpbs;
        }

        /// <summary>
        /// Returns null for a null object or for one without the script.
        /// </summary>
        PokerGamePlayButtonScript getGamePlayButtonScriptObject(GameObject buttonObj)
        {
            PokerGamePlayButtonScript gpbs = null;
            if (buttonObj != null)
            {
                gpbs = buttonObj.GetComponent<PokerGamePlayButtonScript>();
            }

            return gpbs;
        }

        private void trackRaiseButtonClick(long callAmount)
        {
            UCMainLobbyResponse ucm = GameData.Instance.getSocketMessage<UCMainLobbyResponse>();
            AccountDetailResponse adr = GameData.Instance.getSocketMessage<AccountDetailResponse>();
            TrackingData trackingData = TrackingData.Instance;
            // The first field combines the current table id and GameData's game id, joined with an
            // underscore.
            trackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
            trackingData.setSt3(callAmount.ToString());
            if (adr != null)
            {
                // The chip stack is added only when an account response is cached.
                trackingData.setValue("" + adr.chipsStck);
            }

            trackingData.setName("PokerRaiseTap");
            TrackingUtility.getInstance().trackAction(trackingData);
        }
        /// <summary>
        /// Takes the game id from the cached GameSetup, or uses 0 when none is cached, whereas the
        /// raise tracking reads it from GameData directly.
        /// </summary>
        private void trackUnCheck(string buttonID)
        {
            AccountDetailResponse adr = GameData.Instance.getSocketMessage<AccountDetailResponse>();
            TrackingData trackingData = TrackingData.Instance;
            GameSetup gs = GameData.Instance.getSocketMessage<GameSetup>();
            long gameId = 0;
            if (gs != null)
            {
                gameId = gs.gameId;
            }

            trackingData.setSt1(GameData.Instance.currTableID + "_" + gameId);
            trackingData.setSt3(buttonID);
            if (adr != null)
            {
                trackingData.setValue("" + adr.chipsStck);
            }

            trackingData.setName("UnselectsButton");
            TrackingUtility.getInstance().trackAction(trackingData);
        }

        /// <summary>
        /// Same fields as trackUnCheck, but with a different event name; it is called after the new
        /// id has been stored.
        /// </summary>
        private void trackPreCheck(string buttonID)
        {
            AccountDetailResponse adr = GameData.Instance.getSocketMessage<AccountDetailResponse>();
            TrackingData trackingData = TrackingData.Instance;
            GameSetup gs = GameData.Instance.getSocketMessage<GameSetup>();
            long gameId = 0;
            if (gs != null)
            {
                gameId = gs.gameId;
            }

            trackingData.setSt1(GameData.Instance.currTableID + "_" + gameId);
            trackingData.setSt3(buttonID);
            if (adr != null)
            {
                trackingData.setValue("" + adr.chipsStck);
            }

            trackingData.setName("PreSelectsButton");
            TrackingUtility.getInstance().trackAction(trackingData);
        }
    }
}
