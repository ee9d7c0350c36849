/*
 * Shows one of two dealer prompts on this object, a pick-a-card text or a discard-a-card text, and
 * hides them again; nothing is shown in bets rummy. Each call clears both texts first, so at most
 * one prompt is visible.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PickACardNuj : MonoBehaviour
{
    
    [SerializeField]
    private Text txtpickACard;

    [SerializeField]
    private Text txtDiscardACard;

    public void showDealerMessage(int type, string messageStr, long delay)
    {
        if (RummyGameData.Instance.isBetsRummy())
        {
            return;
        }

        // Hide both texts first so a prompt from an earlier call does not stay beside the new one.
        removeDealerMessage();

        switch (type)
        {
            // Type 1 also makes the deck glow after the given delay. Any type other than 1 or 2
            // leaves both texts hidden but still activates this object.
            case 1:
                RummyDeckView.Instance.showPickCardGlow(delay);
                txtpickACard.text = messageStr;
                txtpickACard.gameObject.SetActive(true);
                txtDiscardACard.gameObject.SetActive(false);
                break;
            case 2:
                txtDiscardACard.text = messageStr;
                txtpickACard.gameObject.SetActive(false);
                txtDiscardACard.gameObject.SetActive(true);
                break;
        }
        gameObject.SetActive(true);
    }

    public void removeDealerMessage()
    {
        txtpickACard.gameObject.SetActive(false);
        txtDiscardACard.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
