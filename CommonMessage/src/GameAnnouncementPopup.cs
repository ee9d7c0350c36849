/*
 * Shows a timed popup with a player's name and the amount raised. showMessage first closes any
 * open instance, which also cancels its pending timer. It then sets the amount, sets the name when
 * playerId is positive, schedules ClosePopup and shows itself.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameAnnouncementPopup : MonoBehaviour
{


    [SerializeField]
    private Text txtPlayerName;

    [SerializeField]
    private LabelTick txtRaiseAmt;

    public void showMessage(long playerId, int closeTimeInSeconds, long raiseAmt)
    {
        ClosePopup();
        txtRaiseAmt.setInitialValue(raiseAmt, true);
        // With playerId 0 or less, the previous name text stays.
        if (playerId > 0)
        {
            txtPlayerName.text = getShorterPlayerName(RummyPlayerProfiles.Instance.getPlayerFromUserID(playerId).playerName);
        }

        Invoke("ClosePopup", closeTimeInSeconds);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Names over 15 characters keep the first 13 plus GameData.PLAYER_NAME_TRIM_CHARS, so a
    /// 20-character name becomes 13 characters and the suffix.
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

    public void ClosePopup()
    {
        CancelInvoke("ClosePopup");
            gameObject.SetActive(false);
    }

}
