/*
 * Shows both teams' target and current scores on four labels, which resetScoreBoard sets to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameScoreBoard : MonoBehaviour {


    public Text[] bidPoints;

    public static GameScoreBoard instance;

    void Awake()
    {
        instance = this;
    }

    public void resetScoreBoard()
    {
        bidPoints[0].text = "" +0;
        bidPoints[1].text = "" + 0;
        bidPoints[2].text = "" + 0;
        bidPoints[3].text = "" + 0;
    }

    public void updateScoreBoard(TwentyNineMessage.ScoreWindow scoreWindow)
    {
        // Label order is 0 blue target, 1 blue score, 2 red target, 3 red score, so at least four
        // labels are needed.
        bidPoints[0].text = "" + scoreWindow.blueTeamTargetScore;
        bidPoints[1].text = "" + scoreWindow.blueTeamScore;

        bidPoints[2].text = "" + scoreWindow.redTeamTargetScore;
        bidPoints[3].text = "" + scoreWindow.redTeamScore;
    }


}
