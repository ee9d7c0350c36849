/*
 * Shows how a player's chips from one or two games were converted, and times how long the popup
 * stays open. setData picks a single-row or two-row view from the response and fills in chip
 * counts, multipliers and results. showPopup records the open time in Unix seconds and sends a
 * "SawCommonAccount" event, and onCloseComplete sends "ClosedCommonAccount" with the elapsed
 * seconds. Both events carry rowShown, so setData has to run before showPopup for the open event
 * to report the current row count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ConversionPopup : BasePopup
{
   public GameObject singleView, MultipleView;
   public Text schipAmnt, sTotalChips;
   public Text mchipAmnt1, mchipAmnt2, mchipAmntTotal1, MchipAmntTotal2, mUGTotalChips;
   public Image bullet2,singleRowBullet;
   public Text singleRowsecondBulletText;
   /// <summary>
   /// The two conversions in display order; the game id 1 entry is kept in chipConversion1 when it
   /// comes first in the list.
   /// </summary>
   private CommonMessage.ChipsConversion chipConversion1;
   private CommonMessage.ChipsConversion chipConversion2;
    public GameObject utpIcon, urIcon;
   /// <summary>
   /// Holds the row count from the last setData (1 or 2) and the open time in whole seconds since
   /// the Unix epoch.
   /// </summary>
   private int rowShown, startTime;

   public override void showPopup(float autoCloseInSeconds = 0)
   {
      base.showPopup(autoCloseInSeconds);
      DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
      // Seconds since 1970-01-01 UTC, cast to int; onCloseComplete subtracts this to get the time
      // the popup was open.
      startTime = (int)(DateTime.UtcNow - epochStart).TotalSeconds;
      TrackingData td = TrackingData.Instance;
      td.setSt3(rowShown + string.Empty);
      td.setName("SawCommonAccount");
      TrackingUtility.getInstance().trackAction(td);
   }

   public void setData(CommonMessage.CommonAccountUxResponse response)
   {
      singleView.SetActive(false);
      MultipleView.SetActive(false);
      // The two-row branch uses only the first two entries and ignores any further ones.
      if (response.chipsConversionList.Count > 1)
      {
         rowShown = 2;
         MultipleView.SetActive(true);
         // If entry 0 is game id 1, the list order is kept; otherwise the two are swapped, so with
         // ids [2, 1] entry 1 fills the first row.
         if (response.chipsConversionList[0].gid == 1)
         {
            chipConversion1 = response.chipsConversionList[0];
            chipConversion2 = response.chipsConversionList[1];
         }
         else
         {
            chipConversion2 = response.chipsConversionList[0];
            chipConversion1 = response.chipsConversionList[1];
         }
         // The ternary is parenthesized, so the "  x multiplier" suffix is added to both the
         // normalized and the localized forms. For example, 5000 chips with multiplier 2 shows the
         // localized 5000 followed by "  x 2".
         mchipAmnt1.text = (chipConversion1.chips > 99999999
         ? ConversionUtility.getNormalizedNumber(chipConversion1.chips, 2, 4)
         : ConversionUtility.getLocalizedNumber(chipConversion1.chips)) + "  x " + chipConversion1.multiplier;
         mchipAmntTotal1.text = chipConversion1.resultchips > 99999999
         ? ConversionUtility.getNormalizedNumber(chipConversion1.resultchips, 2, 4)
         : ConversionUtility.getLocalizedNumber(chipConversion1.resultchips) + string.Empty;

         mchipAmnt2.text = (chipConversion2.chips > 99999999
         ? ConversionUtility.getNormalizedNumber(chipConversion2.chips, 2, 4)
         : ConversionUtility.getLocalizedNumber(chipConversion2.chips)) + "  x " + chipConversion2.multiplier;
         MchipAmntTotal2.text = chipConversion2.resultchips > 99999999
         ? ConversionUtility.getNormalizedNumber(chipConversion2.resultchips, 2, 4)
         : ConversionUtility.getLocalizedNumber(chipConversion2.resultchips);

         // The combined total switches to the normalized form above 999999999, ten times the
         // threshold used for the individual rows.
         mUGTotalChips.text = chipConversion1.resultchips + chipConversion2.resultchips > 999999999
         ? ConversionUtility.getNormalizedNumber(chipConversion1.resultchips + chipConversion2.resultchips, 2, 4)
         : ConversionUtility.getLocalizedNumber(chipConversion1.resultchips + chipConversion2.resultchips) + string.Empty;
      }
      else
      {
         // The single-row branch reads entry 0, so the list must hold at least one entry.
         bullet2.gameObject.SetActive(false);
         singleRowBullet.gameObject.SetActive(true);
         if (response.chipsConversionList[0].gid == 2)
         {
             // For other game ids, this text keeps whatever it already held.
             singleRowsecondBulletText.text = "Your Rummy chips are converted into";
         }
         rowShown = 1;
         utpIcon.SetActive(false);
         urIcon.SetActive(false);
         // Game id 1 shows utpIcon, and any other id shows urIcon.
         if (response.chipsConversionList[0].gid == 1)
         {
             utpIcon.SetActive(true);
         }
         else
         {
             urIcon.SetActive(true);
         }
            singleView.SetActive(true);

         schipAmnt.text = (response.chipsConversionList[0].chips > 99999999
         ? ConversionUtility.getNormalizedNumber(response.chipsConversionList[0].chips, 2, 4)
         : ConversionUtility.getLocalizedNumber(response.chipsConversionList[0].chips)) + "  x " + response.chipsConversionList[0].multiplier;
         sTotalChips.text = response.chipsConversionList[0].resultchips > 99999999
         ? ConversionUtility.getNormalizedNumber(response.chipsConversionList[0].resultchips, 2, 4)
         : ConversionUtility.getLocalizedNumber(response.chipsConversionList[0].resultchips) + string.Empty;
      }
   }

   protected override void onCloseComplete()
   {
      base.onCloseComplete();
      DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
      int curr = (int)(DateTime.UtcNow - epochStart).TotalSeconds;
      TrackingData td = TrackingData.Instance;
      td.setSt3(rowShown + string.Empty);
      td.setName("ClosedCommonAccount");
      // The value is the whole seconds between open and close.
      td.setValue((curr - startTime) + string.Empty);
      TrackingUtility.getInstance().trackAction(td);
   }
}
