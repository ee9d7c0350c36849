/*
 * Shows one no-limit poker stake. setStake fills in the blinds, buy-in range, locked or unlocked
 * look and mega bonus animation from a template. onStakeClick reports that template and its
 * enabled state to the lobby controller. setX and getWidth let a caller lay the buttons out in a
 * row.
 */
using UnityEngine;
using UnityEngine.UI;

public class PokerStakeButton : MonoBehaviour
{

    public Image lockedState;
    public Image unlockedState;
    public GameObject megaBonusStakeAnim;

    public Text BuyInText;
    public Text chipAmount;

    private bool isEnabled;

    private CommonMessage.TemplateDetailResponse template;

    public void setStake(CommonMessage.TemplateDetailResponse templateResponse, bool enable, bool isMegaBonusEnabled)
    {
        gameObject.SetActive(true);
        isEnabled = enable;
        template = templateResponse;
        megaBonusStakeAnim.SetActive(isMegaBonusEnabled);
        long smallBlind = template.smallBlind;
        // The big blind is taken as twice the small blind.
        long bigBlind = template.smallBlind * 2;

        lockedState.gameObject.SetActive(!isEnabled);
        unlockedState.gameObject.SetActive(isEnabled);
        // Values above 999 use the normalized form and smaller ones the localized form, so a
        // 500/1000 stake mixes the two.
        string smallBlindstr = smallBlind > 999 ? ConversionUtility.getNormalizedNumber(smallBlind, 2, 4) : ConversionUtility.getLocalizedNumber(smallBlind, true);
        string bigBlindstr = bigBlind > 999 ? ConversionUtility.getNormalizedNumber(bigBlind, 2, 4) : ConversionUtility.getLocalizedNumber(bigBlind, true);
        chipAmount.text = smallBlindstr + '/' + bigBlindstr;
        BuyInText.text = ConversionUtility.getNormalizedNumber(template.minBuyin, 2, 4) + " - " + ConversionUtility.getNormalizedNumber(template.maxBuyin, 2, 4);
    }

    public float setX
    {
        set
        {
            // Passing through a Vector2 drops z, so local z becomes 0.
            Vector2 newPos = transform.localPosition;
            newPos.x = value;
            transform.localPosition = newPos;
        }
    }

    public float getWidth
    {
        get
        {
            // Measures the locked image whichever state is shown.
            return lockedState.rectTransform.rect.width;
        }
    }

    //Button click;
    public void onStakeClick()
    {
        GamePlayUtils.playButtonClickSound();
        // Uses the template and flag stored by the last setStake call.
        LobbyParentController.Instance.selectedNoLimitTemplate(template, isEnabled);
    }
}
