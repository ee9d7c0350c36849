/*
 * Popup that lays out one stake button per no-limit template, marks each as eligible or not, hides
 * unused buttons and then shows itself. It sends a tracking event when filled and another when the
 * close completes. For the poker game only, it also sends one coded by how the popup was closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PokerNoLimitBootSelScript : BasePopup
{
    public PokerStakeButton[] stakeButtons;

    /// <summary>
    /// Templates beyond the number of buttons are dropped. Buttons are spread evenly over
    /// popupSize.x, with equal gaps at both ends and between them. For example, with width 1000,
    /// buttons 200 wide and 3 templates, padding is (1000-600)/4 = 100 and x runs -400, -100, 200.
    /// </summary>
    public void setNoLimitContent(List<CommonMessage.TemplateDetailResponse> templateList, List<int> eligibleList = null, string headerText = "No Limit - Choose Boot", int megaBonusTemplate = -1)
    {
        if ((templateList != null) && (templateList.Count > 0))
        {
            CommonMessage.AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
            int TOTALSTAKEBUTTONS = stakeButtons.Length;
            int buttonCount = templateList.Count;
            if (buttonCount > TOTALSTAKEBUTTONS)
            {
                buttonCount = TOTALSTAKEBUTTONS;
            }
            float buttonWidth = stakeButtons[0].getWidth;
            float padding = (popupSize.x - (buttonWidth * buttonCount)) / (buttonCount + 1);
            float x = -(((padding * (buttonCount + 1)) + (buttonWidth * buttonCount))) * 0.5f + padding;
            // A non-empty eligibleList decides eligibility by template id; otherwise a template is
            // eligible when its minimum buy-in is at most the chip stack.
            bool isEligibilityPresent = (eligibleList != null && eligibleList.Count > 0);
            int i = 0;
            // The tracking text lists each template id, suffixed with d when not eligible and
            // followed by a comma. For example, eligible 5 and ineligible 7 give 5,7d,.
            string TempIdsForTrack = string.Empty;
            bool isM = false;
            for (i = 0; i < buttonCount; i++)
            {
                CommonMessage.TemplateDetailResponse templeteData = templateList[i];
                PokerStakeButton mStakeButton = stakeButtons[i];
                mStakeButton.setX = x;
                x += buttonWidth + padding;
                bool isEligible=false;
                if(isEligibilityPresent)
                {
                    isEligible = eligibleList.Contains(templeteData.templateID);
                }
                else
                {
                    isEligible = templeteData.minBuyin <= accountDetailResponse.chipsStck;
                }
                if (isEligible)
                {
                    TempIdsForTrack += templeteData.templateID.ToString();
                }
                else
                {
                    TempIdsForTrack = TempIdsForTrack + (templeteData.templateID.ToString() + "d");
                }
                if (i < buttonCount)
                {
                    TempIdsForTrack += ",";
                }
                // isM is never reset inside the loop, so once a template reaches
                // megaBonusTemplate, every later button is also marked. A megaBonusTemplate of 0
                // or less turns this off.
                if (GameData.Instance.isMegaBonusEnabled && templeteData.templateID >= megaBonusTemplate && megaBonusTemplate > 0)
                {
                    isM = true;
                }
                mStakeButton.setStake(templeteData, isEligible,isM);
            }
            for (; i < TOTALSTAKEBUTTONS; i++)
            {
                stakeButtons[i].gameObject.SetActive(false);
            }
            TrackingData trackingData = TrackingData.Instance;
            trackingData.setSt1("Lobby");
            trackingData.setSt2(string.Empty);
            trackingData.setSt3(TempIdsForTrack);
            trackingData.setName("NLBootSelector");
            CommonMessage.AccountDetailResponse accountDetailResponse1 = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
            string tableValueSlab = accountDetailResponse1.chipsStck.ToString();
            trackingData.setValue(tableValueSlab);
            TrackingUtility.getInstance().trackAction(trackingData);
        }
        // Shown even when templateList is null or empty; in that case no buttons are set up and
        // nothing is tracked.
        showPopup(0);
    }

    protected override void onCloseComplete()
    {
        base.onCloseComplete();

        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("Lobby");
        trackingData.setSt2(string.Empty);
        trackingData.setSt3(string.Empty);
        trackingData.setName("NLBootClosed");
        CommonMessage.AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
        string tableValueSlab = accountDetailResponse.chipsStck.ToString();
        trackingData.setValue(tableValueSlab);
        TrackingUtility.getInstance().trackAction(trackingData);
    }

    protected override void popupClosed(CloseType closeType)
    {
        base.popupClosed(closeType);
        if (GameData.Instance.gameId == GameConstants.POKER_GAME_ID)
        {
            switch (closeType)
            {
                case CloseType.CloseButton:
                    {
                        sendCloseTracking(1);
                    }
                    break;

                case CloseType.OutsidePress:
                    {
                        sendCloseTracking(2);
                    }
                    break;

                case CloseType.BackKey:
                    {
                        sendCloseTracking(3);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reports the close code: 1 for the close button, 2 for a press outside, 3 for the back key.
    /// </summary>
    private void sendCloseTracking(int val)
    {
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("BRSelect");
        trackingData.setName("BRSelectClose");
        trackingData.setValue(val + string.Empty);
        TrackingUtility.getInstance().trackAction(trackingData);
    }
}
