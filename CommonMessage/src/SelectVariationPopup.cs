/*
 * Shows the dealer a timed choice of game variations, with one button per entry in a
 * TemplateDetailResponse. setData must be called before openPoup. openPoup clones a template
 * button for each variation, starts the TimeTicker and shrinks the timer bar over the timeout,
 * hiding the popup when the bar finishes. A click sends a VariationSelectRequest with the chosen
 * type, hides the popup and records tracking.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

using CommonMessage;

using TeenpattiMessage;

public class SelectVariationPopup : MonoBehaviour
{
    public GameObject variaionts_Template;
    public GameObject timerBar;
    public TimeTicker timerTicker;
    /// <summary>
    /// At most six buttons are built, even if the response lists more variations.
    /// </summary>
    private int MAX_BUTTONS = 6;

    private TemplateDetailResponse templateDetailResponse;

    /// <summary>
    /// Timeout in milliseconds, as passed to setData.
    /// </summary>
    private long timeOut;

    private bool isOpen = false;

    /// <summary>
    /// With no response set, the popup is deactivated and no buttons are built. The template branch
    /// below still runs, though, and on the first call it sends tracking with a value of 0.
    /// </summary>
    public void openPoup()
    {
        int buttonsCount = 0;
        if (templateDetailResponse != null)
        {
            if (templateDetailResponse != null && templateDetailResponse.variationList != null)
            {
                buttonsCount = templateDetailResponse.variationList.Count;
                if (buttonsCount > MAX_BUTTONS)
                {
                    buttonsCount = MAX_BUTTONS;
                }
                timerTicker.reset();
                timerTicker.setTime(timeOut);
                timerTicker.start();
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
        if (variaionts_Template != null)
        {
            for (int i = 0; i < buttonsCount; i++)
            {
                // type is the variation id at position i; it names the clone and picks its label
                // text.
                var type = 1;
                if (templateDetailResponse != null && templateDetailResponse.variationList != null && templateDetailResponse.variationList.Count > 0)
                {
                    type = templateDetailResponse.variationList[i];
                }
                GameObject variantButtonTemplate = Instantiate(variaionts_Template);
                variantButtonTemplate.SetActive(true);
                variantButtonTemplate.name = "" + type;
                Button templateButton = variantButtonTemplate.GetComponent<Button>();
                templateButton.onClick.AddListener(() =>
                {
                    this.sendVariationSelectRequest(type, i);
                });
                templateButton.GetComponentInChildren<Text>().text = "" + Variation.instance.getVariationName(type);
                variantButtonTemplate.transform.SetParent(variaionts_Template.transform.parent);
                variantButtonTemplate.transform.localScale = new Vector2(1, 1);
                // timeOut / 1000 is whole-number division, e.g. 15500 ms gives a 15-second tween.
                timerBar.transform.DOScale(new Vector3(0, 1, 1), timeOut / 1000).OnComplete(() =>
                {
                    this.gameObject.SetActive(false);
                });
            }
            var tarcking = TrackingData.Instance;
            var tableId = string.Empty;
            var tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
            if (tableInfo != null)
            {
                tableId = tableInfo.tableID.ToString();
            }
            tarcking.setSt1(tableId + "_" + GameParentController.Instance.getGameNumber());
            tarcking.setSt2(string.Empty);
            tarcking.setSt3(string.Empty);
            tarcking.setName("SawSelectVariations");
            tarcking.setValue(buttonsCount.ToString());
            TrackingUtility.getInstance().trackAction(tarcking);
            // The template is destroyed after the first build, so later calls take the else
            // branch. They reuse the buttons already made and only restart the timer bar.
            Destroy(variaionts_Template);
        }
        else
        {
            this.gameObject.SetActive(true);
            // The scale is reset to full width before shrinking again from (1,1,1) to (0,1,1).
            timerBar.transform.localScale = new Vector3(1, 1, 1);
            timerBar.transform.DOScale(new Vector3(0, 1, 1), timeOut / 1000).OnComplete(() =>
            {
                this.gameObject.SetActive(false);
            });
        }
    }

    public void setData(TemplateDetailResponse templateDetailResponse, long timeOutVal)
    {
        this.timeOut = timeOutVal;
        this.isOpen = true;
        this.templateDetailResponse = templateDetailResponse;
    }

    public void sendVariationSelectRequest(int varType, int index)
    {
        GamePlayUtils.playButtonClickSound();
        var variationSelectRequest = new VariationSelectRequest();
        variationSelectRequest.variationType = varType;
        MessageHandler.Instance.sendMessage(variationSelectRequest);
        this.gameObject.SetActive(false);
        var tarcking = TrackingData.Instance;
        var tableId = string.Empty;
        var tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
        if (tableInfo != null)
        {
            tableId = tableInfo.tableID.ToString();
        }
        // St1 is the table id followed by '_1', and St3 is the chosen type.
        tarcking.setSt1(tableId + "_" + (short)1);
        tarcking.setSt2(string.Empty);
        tarcking.setSt3(varType.ToString());
        tarcking.setName("SelectedVariation");
        tarcking.setValue(string.Empty);
        TrackingUtility.getInstance().trackAction(tarcking);
    }
}
