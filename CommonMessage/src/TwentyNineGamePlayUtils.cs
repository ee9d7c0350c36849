/*
 * Renumbers the seat IDs of the local player views so that the seating the server sends is rotated
 * around the local player. Seat data comes in from the server's table seats, and the result is
 * written back into each player view's seatID, in the order of the view list.
 */
using System.Collections.Generic;
using CommonLibrary;

public sealed class TwentyNineGamePlayUtils
{
    private static readonly TwentyNineGamePlayUtils instance = new TwentyNineGamePlayUtils();
    private readonly string CLASSNAME;

    private TwentyNineGamePlayUtils()
    {
        CLASSNAME = GetType().Name;
    }

    public static TwentyNineGamePlayUtils Instance
    {
        get { return instance; }
    }

    public void rotateTableSeats(List<TwentyNineMessage.TableSeat> tableSeats)
    {
        int expectedSeat = 0;
        // Used as the modulus, so every new seat ID falls between 0 and totalPlayers − 1.
        int totalPlayers = TwintyNinePlayerProfiles.Instance.totalPlayers;

        foreach (TwentyNineMessage.TableSeat seat in tableSeats)
        {
            // Finds the server seat of the local user. If the user is not found, the seat stays 0.
            if (seat.player.userID == UserData.Instance.playerID)
            {
                expectedSeat = seat.id;
                break;
            }
        }

        //make Server rotation js format to Unity rotation
        List<int> map = new List<int>();

        int currentSeat = 0;

        // currentSeat becomes the index of the view whose seatID equals that server seat, or the
        // list length if there is none.
        foreach (TwentyNinePlayerView player in TwintyNinePlayerProfiles.Instance.playerViewList)
        {
            if (player.seatID == expectedSeat)
            {
                break;
            }
            currentSeat++;
        }

        // With 4 views holding seats 0 to 3 and a server seat of 2, currentSeat is 2 and the map
        // is 2, 3, 0, 1.
        foreach (TwentyNinePlayerView player in TwintyNinePlayerProfiles.Instance.playerViewList)
        { map.Add((currentSeat + player.seatID) % totalPlayers); }

        // Hands out the mapped IDs in list order. All of the map is built before any seatID
        // changes, so the rotation reads only the old values.
        foreach (TwentyNinePlayerView player in TwintyNinePlayerProfiles.Instance.playerViewList)
        {
            player.seatID = map[0];
            map.RemoveAt(0);
        }
    }
}
