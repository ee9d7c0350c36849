/*
 * Fills a table of coin-to-chip ratios for game ids 1, 2 and 3 from a CommonAccountUxResponse,
 * reducing each exchange rate to a small whole-number pair. It sends a "ConversionShown" tracking
 * event once the popup has opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConversionInfoPopupScript : BasePopup
{

    public Text utpChip, urChip, upChip;
    public Image goldChipImg1, goldChipImg2, goldChipImg3;
    public Text utpChipText, urChipText, upChipText;

    public void setData(CommonMessage.CommonAccountUxResponse response)
    {
        long convertedCoin = 0;
        long convertedChips = 0;

        // Entries with other game ids are skipped, and a game id that is absent leaves its texts
        // unchanged.
        for (int i = 0; i < response.chipsConversionList.Count; i++)
        {
            if (response.chipsConversionList[i].gid == 1)
            {
                GetConvertedValues(response.chipsConversionList[i].exchangeRate, out convertedCoin, out convertedChips);
                // The coin side goes into the ...Chip text and the chip side into the ...ChipText
                // text.
                utpChip.text = convertedCoin.ToString();
                utpChipText.text = convertedChips.ToString();
            }
            else if (response.chipsConversionList[i].gid == 2)
            {
                GetConvertedValues(response.chipsConversionList[i].exchangeRate, out convertedCoin, out convertedChips);
                urChip.text = convertedCoin.ToString();
                urChipText.text = convertedChips.ToString();
            }
            else if (response.chipsConversionList[i].gid == 3)
            {
                GetConvertedValues(response.chipsConversionList[i].exchangeRate, out convertedCoin, out convertedChips);
                upChip.text = convertedCoin.ToString();
                upChipText.text = convertedChips.ToString();
            }
        }
    }

    void GetConvertedValues(double exchangeRate, out long convertedCoin, out long convertedChips)
    {
        if (exchangeRate <= 0)
        {
            convertedCoin = 1;
            convertedChips = 1;
            return;
        }

        // Takes 1000 coins against 1000 times the rate, truncated, then divides both by
        // ConversionUtility.GCD. A rate of 0.75 gives 1000 to 750, which is shown as 4 to 3.
        convertedChips = (long)(1000 * exchangeRate);
        convertedCoin = 1000;

        long gcdValue = ConversionUtility.GCD(convertedCoin, convertedChips);
        convertedCoin /= gcdValue;
        convertedChips /= gcdValue;
    }


    protected override void onOpenComplete()
    {
        // Tracking uses the shared TrackingData instance, so its fields are set just before
        // trackAction.
        TrackingData td = TrackingData.Instance;
        td.setSt3(GamePlayUtils.Instance.getTrackGameID());
        td.setName("ConversionShown");
        TrackingUtility.getInstance().trackAction(td);
    }
}
