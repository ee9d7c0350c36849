/*
 * Informational force-show popup; its OK button plays the click sound and hides it.
 */
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;

public class ForceShowPopup : BasePopup
{
    
    public void setData(int requiredForceTokens, long availableForceTokens)
    {
    }
    
    public void onOkClicked()
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK, 0);
        hidePopup();
    } 
}
