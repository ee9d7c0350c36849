/*
 * Holds inspector references for a mega bonus entry's texts and chip image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MegaBonusTextHandler : MonoBehaviour
{
    public Text noOfGamesText;
    public Text gameNameText;
    public Text bootAmtText;

    public Image chipImg;
}
