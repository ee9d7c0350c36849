/*
 * Hides its own game object on Start when GameData holds no AdhocMessageResponse socket message;
 * showAdhocZoomPopup, a button handler, plays the click sound and asks ParentController to open
 * the adhoc max popup.
 */
using UnityEngine;

public class AdhocIconScript : MonoBehaviour
{
    void Start()
    {
        RectTransform zoomIconRt = (RectTransform)transform;
        Vector2 p = new Vector2();
        p.x = GameData.RIGHT_END - ((RectTransform)transform).rect.width * 4.3f;
        p.y = GameData.TOP_END - ((RectTransform)transform).rect.height * 0.68f;
        CommonMessage.AdhocMessageResponse adhoc = GameData.Instance.getSocketMessage<CommonMessage.AdhocMessageResponse>();
        if (adhoc == null)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void showAdhocZoomPopup()
    {
        GamePlayUtils.playButtonClickSound();
        ParentController.Instance.showAdhocMaxPopup();
    }

}
