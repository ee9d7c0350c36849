/*
 * Drives a plus/minus bet stepper on the game table. Awake wires both buttons and disables them;
 * updateBetValues then loads the current bet, the step multiplier and the min/max range from a
 * GamePlayTurn and decides which buttons start enabled. Each click multiplies or divides the bet
 * by the multiplier within that range, refreshes the label and raises the static
 * OnBetChangeButClick event with the new amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class BetChangeGroupScript : MonoBehaviour
{
    /// <summary>
    /// These IDs are passed to the event, so subscribers can tell which button was pressed.
    /// </summary>
    public static string PLUS_BUT = "plusButton";
    public static string MINUS_BUT = "minusButton";

    public Text betValue;
    public Button minusButton;
    public Button plusButton;

    public delegate void BetChangeButClick(string buttonId, long bettedAmount);
    public static event BetChangeButClick OnBetChangeButClick;

    long minBetVal;
    long maxBetVal;
    long bettedAmount;
    int betAmountMultiplier;
    TeenpattiMessage.GamePlayTurn gamePlayTurn;
    bool isMyTurn;

    readonly string CLASSNAME = "BetChangeGroupScript";

    void Awake()
    {
        initComponent();
    }

    void initComponent()
    {
        // Both buttons stay disabled until updateBetValues or enableButtons turns them on.
        minusButton.onClick.AddListener(() => { onUserAction(MINUS_BUT); });
        minusButton.interactable = false;
        plusButton.onClick.AddListener(() => { onUserAction(PLUS_BUT); });
        plusButton.interactable = false;
        showLog("initComponent");
    }

    void onUserAction(string buttonId)
    {
        showLog("onUserAction : buttonId = " + buttonId);
        AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK);
        if (buttonId == PLUS_BUT)
        {
            // With min 100, max 400 and multiplier 2, plus goes 100→200→400 and disables itself on
            // reaching 400. A step past the max leaves the bet unchanged and disables plus.
            long afterBetVal = bettedAmount * betAmountMultiplier;
            if (afterBetVal <= maxBetVal)
            {
                bettedAmount = afterBetVal;
                enableButton(MINUS_BUT, true);
                if (afterBetVal == maxBetVal)
                {
                    enableButton(PLUS_BUT, false);
                }
            }
            else
            {
                enableButton(PLUS_BUT, false);
            }
        }
        else if (buttonId == MINUS_BUT)
        {
            // Integer division: 400→200→100, and minus disables itself at 100. An odd amount
            // rounds down, e.g. 150/2 gives 75. This depends on updateBetValues having set a
            // non-zero multiplier.
            long afterBetVal = bettedAmount / betAmountMultiplier;
            if (afterBetVal >= minBetVal)
            {
                bettedAmount = afterBetVal;
                enableButton(PLUS_BUT, true);
                if (afterBetVal == minBetVal)
                {
                    enableButton(MINUS_BUT, false);
                }
            }
            else
            {
                enableButton(MINUS_BUT, false);
            }
        }

        updateDisplayVal(bettedAmount);
        // Raised after every click, even when the step was refused, carrying the possibly
        // unchanged amount.
        OnBetChangeButClick(buttonId, bettedAmount);
    }

    void enableButton(string butId, bool isEnabled)
    {
        showLog("enableButton : butId = " + butId + " isEnabled = " + isEnabled + " : plusButton = " + plusButton + " : minusButton = " + minusButton);
        if (butId == PLUS_BUT)
        {
            if (plusButton != null)
            {
                plusButton.interactable = isEnabled;
            }
        }
        else if (butId == MINUS_BUT)
        {
            if (minusButton != null)
            {
                minusButton.interactable = isEnabled;
            }
        }
    }

    public void enableButtons(bool isMyTurn)
    {
        enableButton(PLUS_BUT, isMyTurn);
        enableButton(MINUS_BUT, isMyTurn);
    }

    public void updateDisplayVal(long displayVal)
    {
        if (betValue != null)
        {
            betValue.text = ConversionUtility.getLocalizedNumber(displayVal);
        }
    }

    /// <summary>
    /// With updateOnlyBetVal set, only the amount, multiplier and label change; the range and
    /// button states keep their previous values.
    /// </summary>
    public void updateBetValues(TeenpattiMessage.GamePlayTurn gpt, bool isActualTurn, bool isMyTurn, bool updateOnlyBetVal)
    {
        showLog("updateBetValues : isActualTurn = " + isActualTurn + " : isMyTurn = " + isMyTurn + " : gpt.betAmounts.Count = " + gpt.betAmounts.Count + " : updateOnlyBetVal = " + updateOnlyBetVal);
        gamePlayTurn = gpt;
        this.isMyTurn = isMyTurn;
        if (gpt.betAmounts.Count != 0)
        {
            bettedAmount = gpt.betAmounts[0];
            betAmountMultiplier = gpt.betAmountMultiplier;
            updateDisplayVal(bettedAmount);
        }

        if (updateOnlyBetVal == true)
        {
            return;
        }

        // Two entries mean a range [min, max]. One entry fixes min and max to the same value, and
        // both buttons are disabled on the player's turn.
        if (gpt.betAmounts.Count == 2)
        {
            minBetVal = gpt.betAmounts[0];
            maxBetVal = gpt.betAmounts[1];

            if (isMyTurn == true)
            {
                // The bet starts at the minimum (betAmounts[0]), so minus starts disabled.
                enableButton(MINUS_BUT, false);
                enableButton(PLUS_BUT, true);

                // Plus stays enabled only if the chip stack covers one step up: bet 100,
                // multiplier 2, chips 150 needs 200, so plus is disabled. Without account details
                // it stays enabled.
                long increasedBetVal = bettedAmount * betAmountMultiplier;
                long myChipVal = 0;
                CommonMessage.AccountDetailResponse adr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
                if (adr != null)
                {
                    myChipVal = adr.chipsStck;
                    bool plusActivated = (myChipVal >= increasedBetVal) ? true : false;
                    enableButton(PLUS_BUT, plusActivated);
                }
            }
        }
        else if (gpt.betAmounts.Count != 0)
        {
            minBetVal = gpt.betAmounts[0];
            maxBetVal = gpt.betAmounts[0];

            if (isMyTurn == true)
            {
                enableButton(PLUS_BUT, false);
                enableButton(MINUS_BUT, false);
            }
        }
    }

    private void Update()
    {
    }

    private void showLog(string msg)
    {
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
}
