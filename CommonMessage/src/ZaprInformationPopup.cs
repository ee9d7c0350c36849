/*
 * Handles the Yes and No buttons of a permission prompt popup. Both buttons record the same
 * tracking event, with the answer in St3, and hide the popup. Only Yes then asks NativeCall to
 * request the permissions.
 */
using CommonMessage;
using UnityEngine;
using UnityEngine.UI;

public class ZaprInformationPopup : BasePopup
{

    public void yesClicked()
    {
        var tarcking = TrackingData.Instance;
        tarcking.setSt1("Zapr");
        tarcking.setSt3("Yes");
        tarcking.setName("UserClicksOnZaprPopup");
        TrackingUtility.getInstance().trackAction(tarcking);
        hidePopup();
        NativeCall.Instance.ZaprPermissions();
    }

    public void noClicked()
    {
        var tarcking = TrackingData.Instance;
        tarcking.setSt1("Zapr");
        tarcking.setSt3("no");
        tarcking.setName("UserClicksOnZaprPopup");
        TrackingUtility.getInstance().trackAction(tarcking);
        hidePopup();
    }

}
