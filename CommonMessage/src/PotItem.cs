/*
 * Stores one pot's amount and passes it to a LabelTick. The label's threshold is set to 99999
 * before each tick update.
 */
using UnityEngine;



public class PotItem : MonoBehaviour
{
  public LabelTick labeltick;

  public CanvasGroup canvasGroup;

  long currentAmount = 0;

  public long getCurrentAmount ()
  {
    return currentAmount;
  }

  public void updatePotAmountLabel (long amount)
  {
    currentAmount = amount; 
    labeltick.setThresholdValue (99999);
    labeltick.setTick (amount);
  }
}
