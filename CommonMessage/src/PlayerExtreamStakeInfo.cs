/*
 * Shows a timed popup with a player's name and two bet amounts, then hides it and records a hide
 * event. showMessage deactivates the object, sets both amounts and sets the name for a positive
 * playerId. It then schedules ClosePopup after the given seconds and reactivates. ClosePopup, the
 * timed close, sends a "BubbleStakeHide" event with value 0. sendTracking, for a user dismissal,
 * hides the popup and sends the same event with value 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerExtreamStakeInfo : MonoBehaviour {

    [SerializeField]
    private Text txtPlayerName;

    [SerializeField]
    private LabelTick currentBet;

    [SerializeField]
    private LabelTick latestBet;

    public void showMessage(long playerId, int closeTimeInSeconds, long currentBet, long latestBet)
    {
        // Deactivating first and reactivating at the end restarts the object's active state for
        // each message.
        gameObject.SetActive(false);
        this.currentBet.setInitialValue(currentBet, true);
        this.latestBet.setInitialValue(latestBet, true);
        if (playerId > 0)
        {
            txtPlayerName.text = getShorterPlayerName(RummyPlayerProfiles.Instance.getPlayerFromUserID(playerId).playerName);
        }

        Invoke("ClosePopup", closeTimeInSeconds);
        gameObject.SetActive(true);
    }

    public void sendTracking()
    {
        gameObject.SetActive(false);
        TrackingData trackingDataInstance = TrackingData.Instance;
        trackingDataInstance.setSt1("BetRummy");
        trackingDataInstance.setSt2("Click");
        trackingDataInstance.setName("BubbleStakeHide");
        trackingDataInstance.setValue(1 + string.Empty);
        TrackingUtility.getInstance().trackAction(trackingDataInstance);
    }

    /// <summary>
    /// Same rule as GameAnnouncementPopup: names over 15 characters keep 13 plus the trim suffix.
    /// </summary>
    private string getShorterPlayerName(string playerName)
    {
        string playerNameTerm = string.Empty;
        short maxPlayerNameCharacterLimit = 15;
        if (playerName.Length > maxPlayerNameCharacterLimit)
        {
            playerNameTerm = playerName.Substring(0, maxPlayerNameCharacterLimit - 2);
            playerNameTerm += GameData.PLAYER_NAME_TRIM_CHARS;
        }
        else
        {
            playerNameTerm = playerName;
        }
        return playerNameTerm;
    }

    /// <summary>
    /// Reached through the Invoke scheduled in showMessage.
    /// </summary>
    private void ClosePopup()
    {
        gameObject.SetActive(false);
        TrackingData trackingDataInstance = TrackingData.Instance;
        trackingDataInstance.setSt1("BetRummy");
        trackingDataInstance.setSt2("Click");
        trackingDataInstance.setName("BubbleStakeHide");
        trackingDataInstance.setValue(0 + string.Empty);
        TrackingUtility.getInstance().trackAction(trackingDataInstance);
    }
}
