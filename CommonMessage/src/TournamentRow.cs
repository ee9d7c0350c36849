/*
 * Fills one tournament lobby row: first prize, an optional second prize, player count, deal count
 * and entry fee. ConversionUtility shortens each large amount. setData keeps the row's data so
 * that onJoinClicked can pass it to the lobby when the player joins.
 */
using CommonLibrary;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TournamentRow : MonoBehaviour
{

    private int templateId;

    private CommonMessage.RummyTournamentDet rowData;

    private List<long> prizes;

    private bool esEmptyRow = false;

    private string buttonName = string.Empty;

    [SerializeField]
    private Text firstPrizeCount;

    [SerializeField]
    private Text secondPrizeCount;

    [SerializeField]
    private Text playersCount;

    [SerializeField]
    private Text dealsCount;

    [SerializeField]
    private Text joiningAmount;

    [SerializeField]
    private Image dealsCountBg;

    [SerializeField]
    private GameObject secondPrizeObj;

    int tournamentType = 0;

    public void setData(CommonMessage.RummyTournamentDet rowData, int rowId)
    {
        this.rowData = rowData;
        // prizes needs at least one entry, because prizes[0] is read unconditionally.
        prizes = rowData.prizes;

        string prizeVale = string.Empty;
        /////Check if prizes is heigher then 99999 then we will normalize number.
        if (prizes[0] >= 100000)
        {
            prizeVale = ConversionUtility.getNormalizedNumber(prizes[0], 2, 4);
        }
        ///if number is less then the limit we will localize it
        else
        {
            prizeVale = ConversionUtility.getLocalizedNumber(prizes[0]);
        }

        firstPrizeCount.text = prizeVale;

        // The second prize is shown only when there are two or more prizes; prizes after the
        // second are not displayed.
        if (prizes.Count >= 2)
        {
            /////Check if prizes is heigher then 99999 then we will normalize number.
            if (prizes[1] >= 100000)
            {
                prizeVale = ConversionUtility.getNormalizedNumber(prizes[1], 2, 4);
            }
            ///if number is less then the limit we will localize it
            else
            {
                prizeVale = ConversionUtility.getLocalizedNumber(prizes[1]);
            }
            secondPrizeCount.text = prizeVale;
            secondPrizeObj.SetActive(true);
        }
        else
        {
            secondPrizeObj.SetActive(false);
        }

        playersCount.text = this.rowData.noOfPlayers + string.Empty;

        string dealsText = string.Empty;

        // Only counts above 1 take the plural, so both 0 and 1 read "Deal".
        if (this.rowData.noOfDeals > 1)
        {
            dealsText = "Deals";
        }
        else
        {
            dealsText = "Deal";
        }

        dealsCount.text = this.rowData.noOfDeals + " " + dealsText;

        // When players equal deals, the deal count and its background are hidden. setData never
        // shows them again, so a reused row keeps them hidden.
        if (this.rowData.noOfPlayers == this.rowData.noOfDeals)
        {
            dealsCount.gameObject.SetActive(false);
            dealsCountBg.gameObject.SetActive(false);
        }

        string entryFeeValue = string.Empty;

        if (this.rowData.minBuyIn >= 100000)
        {
            entryFeeValue = ConversionUtility.getNormalizedNumber(this.rowData.minBuyIn, 2, 4);
            // Only normalized fees are zero-trimmed; localized values are shown as given.
            entryFeeValue = GamePlayUtils.Instance.getZeroTrimmedValue(entryFeeValue);
        }
        else
        {
            entryFeeValue = ConversionUtility.getLocalizedNumber(this.rowData.minBuyIn);
        }

        joiningAmount.text = entryFeeValue;
    }

    public void onJoinClicked()
    {
        // The help flag is set before the lobby handles the join, and the tournament popup flag is
        // cleared after that call returns.
        RummyGameData.Instance.isHelpOpenedFromTournament = true;
        GamePlayUtils.playButtonClickSound();
        RummyLobbyController.Instance.onTournamentJoinClick(rowData);
        RummyGameData.Instance.isTrnPopupOpened = false;

    }

}
