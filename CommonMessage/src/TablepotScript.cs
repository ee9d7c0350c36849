/*
 * Shows the table pot: a non-zero bet activates the pot, ticks its LabelTick by the amount and
 * fires the chip animation. The amount in newValue is separate from the label and changes only
 * through setPotAmount.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;

public class tablepotscript : MonoBehaviour {


    public Animator potChips;
    public LabelTick tablepottext;
    public long newValue;
    private readonly string CLASSNAME = "tablepotscript";

    // Use this for initialization
    private void Start ()
    {
        // Start sets a threshold of 999999999; addBetToPot lowers it to 9999 before each tick.
        tablepottext.setThresholdValue (999999999);
    }

    // Update is called once per frame


    private void Update ()
    {

    }

    public void showPot (bool isVisible)
    {
        gameObject.SetActive (isVisible);
    }

    /// <summary>
    /// A zero amount is ignored and leaves the pot shown or hidden as it was.
    /// </summary>
    public void addBetToPot (long amount, bool animate = true)
    {
        if (amount != 0)
        {
            gameObject.SetActive (true);
            tablepottext.setThresholdValue (9999);
            tablepottext.setTick (amount, animate, false);
            potChips.SetTrigger ("playpotchips");
        }
    }

    public void setPotAmount (long value)
    {
        newValue = value;
    }

    public long getPotAmount ()
    {
        return newValue;

    }


    void showLog (string msg)
    {
        ParentController.showLog (System.DateTime.Now.ToString ("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }

}
