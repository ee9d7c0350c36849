/*
 * Holds a shared instance and the numeric codes for table types, table states and in-game
 * notification kinds. The first two enums have explicit values with gaps, while the notification
 * kinds count up from 0 in the order they are declared.
 */
using UnityEngine;

public class TwentyNineGameData : MonoBehaviour
{
    /// <summary>
    /// Built once through the private constructor; Instance only returns this object.
    /// </summary>
    private static readonly TwentyNineGameData instance = new TwentyNineGameData();
    private TwentyNineGameData()//private constructor
    {

    }
    public static TwentyNineGameData Instance
    {
        get { return instance; }
    }

    public enum GameTableType
    {
        BUT_TYPE_PLAYNOW = 1,
        BUT_TYPE_NOLIMIT = 2,
        BUT_TYPE_PRIVATETABLE = 8,
        BUT_TYPE_VARIATIONS = 9,
    }

    public enum TableStatusValues
    {
        TABLE_OPEN = 1,
        REGISTERING = 2,
        STARTING = 3,
        IN_PROGRESS = 4,
        IN_BETWEEN_MATCHES = 5,
        COMPLETED = 6,
        WAITING_FOR_GAME_END = 7,
        CRASHED = 9,
        TRN_END = 10,
        IN_BETWEEN_UR_DEALS = 11
    }

    public enum GamePlayNotifTypes
    {
        /// <summary>
        /// Implicit values: PLAYER_BID is 0 and TRUMP_OVER is 8.
        /// </summary>
        PLAYER_BID,
        PLAYER_TURN,
        TRUMP_SET,
        TURN_WINNER,
        ASK_TRUMP,
        ASK_ROYALS,
        ROYALS_WIN,
        DISCARD,
        TRUMP_OVER
    }
}
