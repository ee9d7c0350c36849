/*
 * A loading overlay that turns on its text, background, loader and logo whenever it is enabled. It
 * disables itself after 7 seconds, and disabling it sooner cancels that pending close.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchGameBg : MonoBehaviour
{
    public Text TextLoading;
    public Image Bg;
    public GameObject Loader;
    public Image Logo;
    
    public void ShowLoding(bool val)
    {
        TextLoading.enabled = val;
        Bg.enabled = val;
        Loader.SetActive(val);
        Logo.enabled = val;
    }

    private void OnEnable()
    {
        ShowLoding(true);
        Invoke("AutoClose",7);
    }
    
    void AutoClose()
    {
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        CancelInvoke("AutoClose");
    }
}
