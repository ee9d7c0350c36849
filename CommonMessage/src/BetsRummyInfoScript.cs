/*
 * Popup whose play button runs an optional stored callback and then hides the popup; when it is
 * closed through its close button, it also sends a BetRummy/Click/PopupClose tracking action after
 * the base close handling.
 */
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;

public class BetsRummyInfoScript : BasePopup
{
    private CommonData.GenericCallback callback;

    public void setCallback(CommonData.GenericCallback callback)
    {
        this.callback = callback;
    }

    public void onPlayButtonClick()
    {
        if (callback != null)
        {
            callback();
        }
        // The popup hides even when no callback was set.
        hidePopup();
    }    

    protected override void popupClosed(BasePopup.CloseType closeType)
    {
        base.popupClosed(closeType);
        // Tracking Code for close button.

        if (closeType == CloseType.CloseButton)
        {
            TrackingData _td = TrackingData.Instance;
            _td.setSt1("BetRummy");
            _td.setSt2("Click");
            _td.setName("PopupClose");
            TrackingUtility.getInstance().trackAction(_td);
        }
    }
}
