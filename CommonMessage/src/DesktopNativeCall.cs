/*
 * Used by NativeCall.Instance on every platform except Android and iOS. It overrides eight methods
 * with empty bodies, and all other calls keep the base defaults.
 */
using UnityEngine;

public sealed class DesktopNativeCall : NativeCall
{
    public DesktopNativeCall() : base()
    {
    }

    public override void nanigans_init()
    {
    }

    public override void getDeviceDetails()
    {
    }

    public override void setConnectionType()
    {
    }

    public override void loginAsGuest()
    {
    }

    public override void openSettings()
    {
    }

    public override void showToast(string message)
    {
    }

    public override void trackAppLuch(string url)
    {
    }

    public override void trackEvent(string eventType)
    {
    }
}
