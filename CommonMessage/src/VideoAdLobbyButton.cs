/*
 * Sets the chip image on a lobby video-ad button to the current game's chip, and turns the chip
 * animation off in scene 3 and on in every other scene. A click passes on to the shared
 * VideoAdHandler instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoAdLobbyButton : MonoBehaviour
{
    public Image[] chipArray;

    void OnEnable()
    {
        setGameSpecificChip();
        if (BaseController.Instance.currentSceneIndex == 3)
        {
            // Only the first two chip images have their Animator toggled, so the array needs at
            // least two entries that each have an Animator.
            chipArray[0].gameObject.GetComponent<Animator>().enabled = false;
            chipArray[1].gameObject.GetComponent<Animator>().enabled = false;
        }
        else
        {
            chipArray[0].gameObject.GetComponent<Animator>().enabled = true;
            chipArray[1].gameObject.GetComponent<Animator>().enabled = true;
        }
    }

    public void CheckForAd()
    {
        VideoAdHandler.instance.ShowRewardAd();
    }

    public void setGameSpecificChip() {
        // The chip sprite is changed only in scenes 3, 4, 6 and 8. In any other scene, the images
        // keep their current sprites.
        if (BaseController.Instance.currentSceneIndex == 3 ||
            BaseController.Instance.currentSceneIndex == 4 ||
            BaseController.Instance.currentSceneIndex == 6 ||
            BaseController.Instance.currentSceneIndex == 8)
        {
            for (int i = 0; i < chipArray.Length; i++)
            {
                chipArray[i].sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
            }
        }
    }
}
