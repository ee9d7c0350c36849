/*
 * Forwards a click on the hint's don't-show option to the linked JackpotScript; tick and
 * hintparent are only held as references here.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class JackpotHint : MonoBehaviour
{
    public Image tick;
    public Image hintparent;
    public JackpotScript jackpotScript;
    public void dontshowclicked()
    {
        jackpotScript.dontshowclicked();
    }
}
