/*
 * Shows the main chip count with a button that calls PokerGameController's buy handler, and a glow
 * image that can pulse or be cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MainChipContainer : MonoBehaviour
{
    public GameObject mainChipContainer;
    public GameObject chipIcon;
    public Text mainChipCount;
    public Image glowImg;
    
    public void onButtonClick ()
    {
        PokerGameController.Instance.onBuyButtonClick ();
    }
    
    public void glowAnimation()
    {
        Color col = new Color(1,1,1,1);
        Color fadeCol = new Color(1,1,1,0);
        // Four 0.8 s color tweens run back to back, fading the glow in, out, in and out: about 3.2
        // s plus the start delay.
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append (DOTween.To (() => glowImg.color, x => glowImg.color = x, col , 0.8f));
        mySequence.SetDelay (0.5f);
        mySequence.Append (DOTween.To (() => glowImg.color, x => glowImg.color = x, fadeCol , 0.8f));
        mySequence.Append (DOTween.To (() => glowImg.color, x => glowImg.color = x, col , 0.8f));
        mySequence.SetDelay (0.5f);
        mySequence.Append (DOTween.To (() => glowImg.color, x => glowImg.color = x, fadeCol , 0.8f));
    }
    
    public void FadeGlowAnimation()
    {
        // Sets the glow fully transparent at once; this method does not touch a pulse that is
        // already running.
        glowImg.color = new Color(1,1,1,0);
    }
}
