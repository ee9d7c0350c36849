/*
 * Controls the seventh-card slot in the hand layout and is reached through the static Instance set
 * in Awake. SetSlot swaps the normal card faces for the seventh-card placeholder, and ShowCard
 * later reveals the front and the card view.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeventhCardConfig : MonoBehaviour
{
    public static SeventhCardConfig Instance;
    public HorizontalLayoutGroup hlg;
    public GameObject CardView;
    public GameObject GreyoutImage;
    public GameObject Cardback, CardFront, Seventhcard;
    private void Awake()
    {
        Instance = this;
    }

    public void SetSlot()
    {
        Cardback.SetActive(false);
        CardFront.SetActive(false);
        GreyoutImage.SetActive(false);
        Seventhcard.SetActive(true);
        // Turning the layout group off and on makes it lay out its children again after their
        // visibility changed.
        hlg.enabled = false;
        hlg.enabled = true;
    }

    public void ShowCard()
    {
        Cardback.SetActive(false);
        CardFront.SetActive(true);
        CardView.SetActive(true);
        GreyoutImage.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
