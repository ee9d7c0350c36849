/*
 * Shows up to four poker pot displays, each a PotItem indexed by pot number. handlePotUpdate hides
 * every pot, then shows and labels one pot per potSize entry. During reconnection it skips pots
 * that are zero. ClearUnhandledPots shows only the listed indices. animateSidePot dims every pot
 * except one. Every index must stay below potItems.Length, or array access throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class PotHolder : MonoBehaviour
{

  [SerializeField]
  Animator potChips;

  [SerializeField]
  PotItem[] potItems = new PotItem[4];

  /// <summary>
  /// Fixed local spots per pot index. getPotPos returns them as Vector2, dropping the z of 0.
  /// </summary>
  static readonly Vector3[] POSSETTLE_POS = new Vector3[4] { new Vector3(4, 83),
    new Vector3(-182, 33),
    new Vector3(-11, 33),
    new Vector3(160, 33) };


  public int getNoOfPots ()
  {
    int activePotCount = 0;
    for (int i = 0; i < potItems.Length; i++) {
      // Counts visible pots whatever their alpha is.
      if (potItems [i].gameObject.activeSelf) {
        activePotCount = activePotCount + 1;
      }

    }
    return activePotCount;
  }

  public void playChipBounce ()
  {
    potChips.SetTrigger("playpotchips");
  }

  //animate pot on side of a win
  public void animateSidePot ( int pos)
  {
    for (int i = 0; i < potItems.Length; i++) {
      // Dims every pot to 0.3, then restores only the pot at pos, so the winning pot stands out. A
      // pos out of range throws after the dimming has already been applied.
      if (potItems [i].canvasGroup != null) {
        potItems [i].canvasGroup.alpha = 0.3f;
      }
    }

    if (potItems [pos].canvasGroup != null) {
      potItems [pos].canvasGroup.alpha = 1.0f;
    }
  }

  //clear all pots
  private void clearAllPots ()
  {
    for (int i = 0; i < potItems.Length; i++) {
      if (potItems [i].canvasGroup != null) {
        potItems [i].canvasGroup.alpha = 1.0f;
      }
      // Alpha is restored before hiding so a pot dimmed by animateSidePot does not reappear faded.
      potItems [i].gameObject.SetActive(false);
    }
  }

  //Initialize
  public void reset ()
  {
    clearAllPots ();
    // also clear the current pot values
    for (int i = 0; i < potItems.Length; i++) {
      // clearAllPots only hides pots, so reset also zeroes each stored amount and label.
      potItems [i].updatePotAmountLabel (0);
    }
  }

  //clearup pots
  public void ClearUnhandledPots (List<int> pottype)
  {
    // An empty list returns early, leaving the current pots visible rather than hiding them all.
    if (pottype.Count == 0) {
      return;
    }

    clearAllPots ();


    for (int j = 0; j < pottype.Count; j++) {
      // Each entry is a pot index. A duplicate just activates the same pot twice.
      PotItem item = potItems [pottype [j]];
      item.gameObject.SetActive (true);
    }
  }

  //update Pots
  public void handlePotUpdate (PokerMessage.GamePlayNotif playNotif )
  {

    // Hiding first means a null notification leaves every pot hidden.
    clearAllPots ();

    if (playNotif == null) {
      return;
    }



    // Entry i drives potItems[i], so more potSize entries than pot items would throw.
    for (int i = 0; i < playNotif.potSize.Count; i++) {
      PotItem item = potItems [i];
      long value = playNotif.potSize [i];
      // On reconnect only positive pots are shown. Otherwise every entry is shown, zeros included.
      if (value > 0 && playNotif.recon) {
        item.gameObject.SetActive (true);
        item.canvasGroup.alpha = 1.0f;
        item.updatePotAmountLabel (playNotif.potSize [i]);
      } else if (!playNotif.recon) {
        item.gameObject.SetActive (true);
        item.canvasGroup.alpha = 1.0f;
        item.updatePotAmountLabel (playNotif.potSize [i]);
      }
    }
  }

  public Vector2 getPotPos ( int pos)
  {
    return POSSETTLE_POS [pos];
  }

  public PotItem getPotItem (int pos)
  {
    return potItems [pos];
  }

  //hide pot
  public void potAnimation (int pos, bool animate)
  {
    PotItem potItem = potItems[pos];
    potItem.gameObject.SetActive(false);
  }

}
