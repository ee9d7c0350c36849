/*
 * Keeps a static reference to the latest instance. On scene index 4, 6 or 8, it swaps every image
 * in chipArray to the chip sprite for the current game id.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConvertionChipAnimation : MonoBehaviour
{
    private static ConvertionChipAnimation instance = null;
    public Image[] chipArray;

    private void Awake()
    {
        instance = this;
    }

    public static ConvertionChipAnimation Instance
    {
        get { return instance; }
    }

    public void setGameSpecificChip()
    {
        // In any other scene, the sprites are left as they are.
        if (BaseController.Instance.currentSceneIndex == 4 || BaseController.Instance.currentSceneIndex == 6 || BaseController.Instance.currentSceneIndex == 8)
        {
            for (int i = 0; i < chipArray.Length; i++)
            {
                chipArray[i].sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
            } 
        }
    }
}
