/*
 * Shows or hides the variation indicator and sets its text to the name that Variation.instance
 * gives for a type. showIndicator is the single path: the text changes only for a visible,
 * non-zero type, and the object's active state always follows isVisible.
 */
using UnityEngine;
using UnityEngine.UI;

public class VariationIndicatorScript : MonoBehaviour
{
    public Text vartionTxt;
    private readonly string CLASSNAME = "VariationIndicatorScript";

    /// <summary>
    /// Activates the object and then hides it again through showIndicator(false, ...), so it ends
    /// inactive with its text unchanged.
    /// </summary>
    public void showVariationIndicator()
    {
        this.gameObject.SetActive(true);
        showIndicator(false, 0, false);
    }

    public void showIndicator(bool isVisible, int type, bool doAnimate)
    {
        showLog("showIndicator : isVisible = " + isVisible + " : type = " + type + " : doAnimate = " + doAnimate);
        if (isVisible && type != 0)
        {
            vartionTxt.text =  Variation.instance.getVariationName(type);   
        }
        showLog("showIndicator : this.gameObject = " + this.gameObject);
        this.gameObject.SetActive(isVisible);
        if (doAnimate)
        {
            this.animate();
        }
    }

    private void animate()
    {
    }

    /// <summary>
    /// Prefixes each message with the class name before passing it to ParentController.
    /// </summary>
    private void showLog(string msg)
    {
        ParentController.showLog(CLASSNAME + " : " + msg);
    }
}
