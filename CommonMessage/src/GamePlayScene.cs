/*
 * Drives a game table scene with sample data. Start launches StateChange, which every 2 seconds
 * pushes the next entry of statesArray into every PlayerView through setarray. For win, loss and
 * side-show states, setarray fills each view with dummy cards before applying the state. A set of
 * coroutines exercises the side-show, jackpot, chat, dealer icon and timer widgets with fixed
 * values and delays. sideShowRequestAnimation stores the two players in a show, and
 * showShowRequestAnimation reads that stored pair to move the show text between them.
 */
using System.Collections;
using System.Collections.Generic;
using CommonLibrary;

using CommonMessage;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayScene : MonoBehaviour
{

    /// <summary>
    /// Seats on the table; every loop here walks all of them, and testForceSideShow indexes seats 0
    /// and 3, so it needs at least four.
    /// </summary>
    public PlayerView[] playerViews;
    public CardDealing cardDealing;

    /// <summary>
    /// Set by sideShowRequestAnimation and read by showShowRequestAnimation for the start and end
    /// positions, so the former has to run first.
    /// </summary>
    private PlayerView player1inShow;
    private PlayerView player2inShow;
    public SideShowScript sideshowScript;
    public TimeTicker velvofentext;

    public Image showTextGrp;
    public JackpotScript jackpotScript;

    /// <summary>
    /// Applied in order by StateChange, 2 seconds apart: BLIND at about 2 s and WINNERWITHOPEN at
    /// about 4 s.
    /// </summary>
    private PlayerView.PlayerStates[] statesArray = new PlayerView.PlayerStates[] {
        PlayerView.PlayerStates.BLIND,
        PlayerView.PlayerStates.WINNERWITHOPEN
    };

    private readonly string CLASSNAME = "GamePlayScene";

    void Start()
    {
        StartCoroutine(StateChange());
    }

    /// <summary>
    /// Waits 3 seconds, then animates a forced side show from seat 3 to seat 0.
    /// </summary>
    private IEnumerator testForceSideShow()
    {
        yield return new WaitForSeconds(3f);
        sideShowRequestAnimation(playerViews[3], playerViews[0], true);
    }

    /// <summary>
    /// Calls showHint(true) four times, at 2, 5, 8 and 11 seconds.
    /// </summary>
    private IEnumerator testJackpotHint()
    {
        yield return new WaitForSeconds(2f);
        jackpotScript.showHint(true);

        yield return new WaitForSeconds(3f);
        jackpotScript.showHint(true);

        yield return new WaitForSeconds(3f);
        jackpotScript.showHint(true);

        yield return new WaitForSeconds(3f);
        jackpotScript.showHint(true);
    }

    /// <summary>
    /// Shows the winner popup with 12300000 at 2 s, then with 9999999999 at 10 s.
    /// </summary>
    private IEnumerator testJackpotWinnerPopup()
    {
        yield return new WaitForSeconds(2f);
        jackpotScript.showJackpotWinnerPopup(12300000L);

        yield return new WaitForSeconds(8f);
        jackpotScript.showJackpotWinnerPopup(9999999999L);
    }

    /// <summary>
    /// Shows a total jackpot of 1000000 at 2 s, then 40000000 at 4 s.
    /// </summary>
    private IEnumerator testJackpotTotal()
    {
        yield return new WaitForSeconds(2f);
        jackpotScript.showTotalJackpot(1000000L, true);

        yield return new WaitForSeconds(2f);
        jackpotScript.showTotalJackpot(40000000L, true);
    }

    /// <summary>
    /// After 5 seconds, shows a jackpot winner with a fixed name, amount and Graph API picture URL;
    /// when a Facebook access token exists, its string is appended as access_token.
    /// </summary>
    private IEnumerator testJackpotWinner()
    {
        yield return new WaitForSeconds(5f);
        string name = "AAAAAA";
        string url = "https://graph.facebook.com/1234567/picture?height=100&width=100";
        if (AccessToken.CurrentAccessToken != null)
        {
            url = "https://graph.facebook.com/1234567/picture?height=100&width=100" + "&access_token=" + AccessToken.CurrentAccessToken.TokenString;
        }
        string winamount = "100000000";
        jackpotScript.showJackpotWinner(true, name, url, winamount);

    }

    /// <summary>
    /// Puts the same long chat text on every seat after 2 seconds.
    /// </summary>
    private IEnumerator testchatbubble()
    {
        yield return new WaitForSeconds(2f);

        for (int i = 0; i < playerViews.Length; i++)
        {

            playerViews[i].showChatText("aaaaaaaaaaabbbbbbbbbbbccccccccccccc");
        }
    }

    private IEnumerator testdealerIcon()
    {
        yield return new WaitForSeconds(2f);
        for (int i = 0; i < playerViews.Length; i++)
        {
            playerViews[i].showDealerIcon(true, true);
        }
    }
    /// <summary>
    /// Sets the ticker to 180 * 1000 = 180000 and starts it after 2 seconds.
    /// </summary>
    private IEnumerator testtimeTicker()
    {

        yield return new WaitForSeconds(2f);
        velvofentext.setTime(180 * 1000);
        velvofentext.start();

    }
    /// <summary>
    /// Plays the accept/reject side-show animation on one seat every 2 seconds, in seat order.
    /// </summary>
    private IEnumerator testSideShow()
    {
        for (int i = 0; i < playerViews.Length; i++)
        {

            yield return new WaitForSeconds(2f);

            sideshowScript.showAcceptRejAnimation(true, playerViews[i]);

        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private IEnumerator Dealing()
    {
        yield return new WaitForSeconds(2f);
        startCardDealing();
    }

    /// <summary>
    /// For i = 0 and 1, waits 2 s and then calls setarray(i); the coroutine ends after the last
    /// entry.
    /// </summary>
    private IEnumerator StateChange()
    {
        for (int i = 0; i < statesArray.Length; i++)
        {
            yield return new WaitForSeconds(2f);
            setarray(i);
        }
    }

    public void startCardDealing()
    {
        cardDealing.doCardDealing(0, new List<PlayerView>(playerViews));
    }

    /// <summary>
    /// index must lie within statesArray, and with the array as initialised only the BLIND and
    /// WINNERWITHOPEN cases run. The state is applied to each view after the switch, so dummy cards
    /// are in place before setState.
    /// </summary>
    public void setarray(int index)
    {

        switch (statesArray[index])
        {
            case PlayerView.PlayerStates.JOINED:
                showLog("STATE FIREEEE--->>JOINED");
                break;

            case PlayerView.PlayerStates.LEFT:
                showLog("STATE FIREEEE--->>LEFT");
                break;

            case PlayerView.PlayerStates.PACKED:
                showLog("STATE FIREEEE--->>PACKED");
                break;

            case PlayerView.PlayerStates.DEALME:
                showLog("STATE FIREEEE--->>DEALME");
                break;

            case PlayerView.PlayerStates.SEEN:
                showLog("STATE FIREEEE--->>SEEN");
                break;

            case PlayerView.PlayerStates.BLIND:
                showLog("STATE FIREEEE--->>BLIND");
                break;

            case PlayerView.PlayerStates.WINNERWITHOPEN:
                showLog("STATE FIREEEE--->>WINNERWITHOPEN");
                for (int i = 0; i < playerViews.Length; i++)
                {
                    playerViews[i].setCardDummyData();
                    // Sits inside the seat loop, so the split of 8989 is set once per seat.
                    jackpotScript.setJackPotSplit(8989L);
                }

                break;

            case PlayerView.PlayerStates.WINNERWITHCLOSE:
                showLog("STATE FIREEEE--->>WINNERWITHCLOSE");
                break;

            case PlayerView.PlayerStates.OPENCARDS:
                showLog("STATE FIREEEE--->>OPENCARDS");
                for (int i = 0; i < playerViews.Length; i++)
                {
                    playerViews[i].setCardDummyData();
                }
                break;

            case PlayerView.PlayerStates.SIDESHOWWIN:
                showLog("STATE FIREEEE--->>SIDESHOWWIN");
                for (int i = 0; i < playerViews.Length; i++)
                {
                    playerViews[i].setCardDummyData();
                }
                break;

            case PlayerView.PlayerStates.SIDESHOWLOSE:
                showLog("STATE FIREEEE--->>SIDESHOWLOSE");
                for (int i = 0; i < playerViews.Length; i++)
                {
                    playerViews[i].setCardDummyData();
                }
                break;

            case PlayerView.PlayerStates.LOSERWITHOPEN:
                showLog("STATE FIREEEE--->>LOSERWITHOPEN");
                for (int i = 0; i < playerViews.Length; i++)
                {
                    playerViews[i].setCardDummyData();
                }
                break;

            case PlayerView.PlayerStates.JACKPOTWIN:
                for (int i = 0; i < playerViews.Length; i++)
                {
                    playerViews[i].setCardDummyData();
                }
                showLog("STATE FIREEEE--->>JACKPOTWIN");
                break;
        }

        for (int i = 0; i < playerViews.Length; i++)
        {
            playerViews[i].setState(statesArray[index]);
        }
    }

    public void onSomeButtonClick()
    {
        showLog("onSomeButtonClick");
    }

    /// <summary>
    /// Remembers the pair for showShowRequestAnimation and passes the seat list on to
    /// SideShowScript.
    /// </summary>
    private void sideShowRequestAnimation(PlayerView p1, PlayerView p2, bool isforcesideshow)
    {
        player1inShow = p1;
        player2inShow = p2;

        sideshowScript.sideShowRequestAnimation(p1, p2, isforcesideshow, playerViews);
    }

    private void killshowShowAnimation()
    {
        showTextGrp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Flight time is the distance divided by 400 units per second, so seats 800 units apart give 2
    /// s. The text starts at scale 0.7 and full alpha on the first stored player and flies to the
    /// second. It then grows to scale 1 over 0.7 s, and after a 0.9 s delay shrinks back to 0.7 and
    /// fades to 0 over 0.7 s before being hidden.
    /// </summary>
    private void showShowRequestAnimation(PlayerView p1, PlayerView p2)
    {
        float ballSpeed = 400;

        Vector3 v1 = new Vector3(p1.transform.position.x, p1.transform.position.y, 0);
        Vector3 v2 = new Vector3(p2.transform.position.x, p2.transform.position.y, 0);

        float distance = Vector3.Distance(v1, v2);
        float duration = distance / ballSpeed;
        showTextGrp.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0);
        showTextGrp.gameObject.SetActive(true);
        CanvasGroup sideshowTextCanvasGrp = showTextGrp.GetComponent<CanvasGroup>();
        sideshowTextCanvasGrp.alpha = 1;

        Vector3 pos1 = new Vector3(player1inShow.transform.position.x, player1inShow.transform.position.y, 0);
        showTextGrp.rectTransform.position = pos1;

        Vector3 pos2 = new Vector3(player2inShow.transform.position.x, player2inShow.transform.position.y, 0);
        showTextGrp.transform.DOMove(pos2, duration).OnComplete(delegate
        {
            showTextGrp.transform.DOScale(new Vector3(1f, 1f, 1), 0.7f);
            showTextGrp.transform.DOScale(new Vector3(0.7f, 0.7f, 1f), 0.7f).SetDelay(0.9f);
            DOTween.To(() => sideshowTextCanvasGrp.alpha, x => sideshowTextCanvasGrp.alpha = x, 0.0f, 0.7f).SetDelay(0.9f).OnComplete(delegate
            {
                showTextGrp.gameObject.SetActive(false);
            });
        });

    }


    /// <summary>
    /// Empty body, so every state log in setarray produces no output.
    /// </summary>
    private void showLog(string msg)
    {
    }


}
