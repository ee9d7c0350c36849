/*
 * MonoBehaviour that only holds Inspector-assigned references to a PlayerExtreamStakeInfo, an
 * announcement popup and three scene objects.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;

public class BetRummyNuj : MonoBehaviour
{

    public PlayerExtreamStakeInfo playerExtreamStakeInfo;
    public GameAnnouncementPopup gameAnnouncementPopup;
    public GameObject nujTextOne;
    public GameObject nujTextTwo;
    public GameObject nujBubbleGroup;


}
