/*
 * Each time the object is enabled, it sets the image to TP_Image in the Teen Patti lobby scene and
 * to RummyPokerImage in every other scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class OtherGamesImageChanger : MonoBehaviour
{
    public Sprite RummyPokerImage;
    public Sprite TP_Image;
    public Image ThisImage;

    void OnEnable()
    {
        if (BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE)
        {
            ThisImage.sprite = TP_Image;
        }
        else 
        {
            ThisImage.sprite = RummyPokerImage;
        }
    }
}
