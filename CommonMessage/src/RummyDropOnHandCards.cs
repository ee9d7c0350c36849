/*
 * Bar across the bottom of the screen that holds a table-switch button. Start stretches it to the
 * full screen width, places it just above GameData.BOTTOM_END and then hides it. Enabling and
 * disabling it moves the button between two local positions. A click is logged for tracking, asks
 * the game controller to switch tables, and hides the switch popup if it is showing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RummyDropOnHandCards : MonoBehaviour
{
    public Button switchButton;
    // Use this for initialization
    void Start()
    {
        Vector2 size = ((RectTransform)transform).sizeDelta;
        size.x = GameData.TOTAL_SCREEN_WIDTH;
        ((RectTransform)transform).sizeDelta = size;

        Vector2 position = transform.localPosition;
        // The y offset is half the bar's height, so the bar sits on BOTTOM_END instead of being
        // centred on it.
        position.y = GameData.BOTTOM_END + size.y * 0.5F;
        transform.localPosition = position;
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        switchButton.transform.localPosition = new Vector3(0, -25);
    }

    void OnDisable()
    {
        // Running tweens on the button are stopped without completing before it is moved back to
        // its hidden position.
        switchButton.DOKill(false);

        switchButton.transform.localPosition = new Vector3(0, -135);
    }

    public void onSwitchClick()
    {
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
        trackingData.setSt2(string.Empty + RummyGameUtils.Instance.roundCount);
        trackingData.setName("GameDropSwitch");

        TrackingUtility.getInstance().trackAction(trackingData);
        GameParentController.Instance.switchGameTable();
        SwitchPopupScript popup = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1);
        if (popup.gameObject.activeSelf)
        {
            popup.HidePopupWithoutAnim();
        }
    }//function end
}   //class end
