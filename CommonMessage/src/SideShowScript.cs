/*
 * Drives the sideshow visuals and the local player's answer to a request. sideShowRequestAnimation
 * stores the two players and computes a travel time. It then starts the trail, scale and text
 * tweens, plus the hammer tween for forced shows; per-image callbacks flash a highlight on the
 * sender and then on the receiver. showSideShowLayout and showSideshowDisplay start countdown
 * lines (timer1, timer2) that run over sideshowtimer seconds, and onAppResume re-aligns them after
 * a pause. setFromUser must run before the Yes/No handlers, which send a response carrying that
 * id, while killSideShowAnim and clearAll stop the tweens and hide the panels.
 */
using DG.Tweening;
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;

public class SideShowScript : MonoBehaviour
{

    public Image sideshowTextGrp, forcesideshowTextGrp;
    /// <summary>
    /// Five trail images flown from sender to receiver; the animation code addresses indices 0 to 4
    /// directly, so the array must hold at least five assigned images.
    /// </summary>
    public Image[] sideShowRequest = new Image[5];
    public Image sideshowHighlight;
    public Image sideShowAcceptedImage;
    public Image sideShowRejectedImage;
    public Button acceptbtn;
    public Button rejectbtn;

    public Text sideshowtext;
    public Image sideshowbg;
    public Image sideshowline;
    public Sideshowdisplay sideshowdisplay;
    public Hammer hammer;

    /// <summary>
    /// s moves the trail and s1 rescales it; both are kept so killSideShowAnim can stop them.
    /// </summary>
    private Sequence s, s1;
    /// <summary>
    /// Response window in seconds, 10 until setSideShowTimer changes it; both countdown lines and
    /// onAppResume measure against it.
    /// </summary>
    private int sideshowtimer = 10;
    private PlayerView player1inShow, player2inShow;
    /// <summary>
    /// Travel time of the current request, shared by the trail and the text group so both arrive
    /// together.
    /// </summary>
    private float time;
    /// <summary>
    /// Countdown tween of the answer panel's line; onAppResume may replace it.
    /// </summary>
    private Tween timer1;
    /// <summary>
    /// Id of the requesting user, echoed back in the response.
    /// </summary>
    private long fromUser;
    /// <summary>
    /// Countdown tween of the sideshowdisplay line.
    /// </summary>
    private Tween timer2;

    /// <summary>
    /// Hides the badges, trail and highlight so nothing shows before the first request.
    /// </summary>
    void Awake()
    {
        sideShowAcceptedImage.enabled = false;
        sideShowRejectedImage.enabled = false;
        for (int i = 0; i < sideShowRequest.Length; i++)
        {
            sideShowRequest[i].enabled = false;
        }
        sideshowHighlight.enabled = false;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void sideShowRequestAnimation(PlayerView p1, PlayerView p2, bool isForceSideShow, PlayerView[] playerViews)
    {
        if (AudioPlayer.instance != null)
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.SIDESHOW_STARTING_CUE);
        }
        player1inShow = p1;
        player2inShow = p2;
        float speed = 600;
        Vector3 fromPosition = new Vector3(p1.transform.position.x, p1.transform.position.y, 0);
        Vector3 toPosition = new Vector3(p2.transform.position.x, p2.transform.position.y, 0);
        var originalScale = 1.11f;
        // Duration grows with distance at 600 units per second, so a 300-unit gap takes 0.5 s and
        // every seat pair moves at the same speed.
        time = Vector3.Distance(fromPosition, toPosition) / speed;
        for (int i = 0; i < sideShowRequest.Length; i++)
        {
            sideShowRequest[i].enabled = true;
            sideShowRequest[i].transform.position = new Vector3(fromPosition.x, fromPosition.y, 0);
            Color newColor = new Color();
            newColor.r = 1.0f;
            newColor.g = 1.0f;
            newColor.b = 1.0f;
            // Each later image is fainter: alphas 1, 0.85, 0.7, 0.55 and 0.4 for indices 0 to 4,
            // making a fading trail.
            newColor.a = 1.0f - 0.15f * i;
            sideShowRequest[i].color = newColor;
            // Chair 2 gets the 1.11 scale, the same factor that s1 below tweens from or to.
            if (p1.chairNumber == 2)
            {
                sideShowRequest[i].transform.localScale = new Vector3(originalScale, originalScale, 1);
            }
            else
            {
                sideShowRequest[i].transform.localScale = new Vector3(1, 1, 1);
            }
            Vector2 size = new Vector2(117.6f, 146.85f);

            sideShowRequest[i].rectTransform.sizeDelta = size;
        }
        // The images start 0.06 s apart (0 to 0.24 s), each moving for the same time; startFrame
        // runs on start and on rewind and endFrame on completion, so each image is visible only
        // while travelling and image 0 drives the highlights.
        s = DOTween.Sequence();
        s.Append(sideShowRequest[0].transform.DOMove(toPosition, time).OnStart(() =>
        {
            startFrame(0);
        })
        .OnRewind(() =>
        {
            startFrame(0);
        })
        .OnComplete(() =>
        {
            endFrame(0);
        }));
        s.Insert(.06f, sideShowRequest[1].transform.DOMove(toPosition, time).OnStart(() =>
        {
            startFrame(1);
        }).OnRewind(() =>
        {
            startFrame(1);
        }).OnComplete(() =>
        {
            endFrame(1);
        }));
        s.Insert(.12f, sideShowRequest[2].transform.DOMove(toPosition, time).OnStart(() =>
        {
            startFrame(2);
        }).OnRewind(() =>
        {
            startFrame(2);
        }).OnComplete(() =>
        {
            endFrame(2);
        }));
        s.Insert(.18f, sideShowRequest[3].transform.DOMove(toPosition, time).OnStart(() =>
        {
            startFrame(3);
        }).OnRewind(() =>
        {
            startFrame(3);
        }).OnComplete(() =>
        {
            endFrame(3);
        }));
        s.Insert(.24f, sideShowRequest[4].transform.DOMove(toPosition, time).OnStart(() =>
        {
            startFrame(4);
        }).OnRewind(() =>
        {
            startFrame(4);
        }).OnComplete(() =>
        {
            endFrame(4);
        }));
        // A forced show plays the trail twice; a normal request loops it without end (-1) until
        // killSideShowAnim kills s.
        if (isForceSideShow)
        {
            s.SetLoops(2, LoopType.Restart);
        }
        else
        {
            s.SetLoops(-1, LoopType.Restart);
        }
        // s1 uses the same offsets, duration and loop count as s so scaling stays in step with the
        // movement; from chair 2 the images shrink from 1.11 to 1, toward chair 2 they grow to
        // 1.11, and other pairs get no scale sequence.
        if (p1.chairNumber == 2)
        {
            s1 = DOTween.Sequence();
            s1.Append(sideShowRequest[0].transform.DOScale(new Vector3(1, 1, 1), time));
            s1.Insert(.06f, sideShowRequest[1].transform.DOScale(new Vector3(1, 1, 1), time));
            s1.Insert(.12f, sideShowRequest[2].transform.DOScale(new Vector3(1, 1, 1), time));
            s1.Insert(.18f, sideShowRequest[3].transform.DOScale(new Vector3(1, 1, 1), time));
            s1.Insert(.24f, sideShowRequest[4].transform.DOScale(new Vector3(1, 1, 1), time));
            if (isForceSideShow)
            {
                s1.SetLoops(2, LoopType.Restart);
            }
            else
            {
                s1.SetLoops(-1, LoopType.Restart);
            }
        }
        if (p2.chairNumber == 2)
        {
            s1 = DOTween.Sequence();
            s1.Append(sideShowRequest[0].transform.DOScale(new Vector3(originalScale, originalScale, 1), time));
            s1.Insert(.06f, sideShowRequest[1].transform.DOScale(new Vector3(originalScale, originalScale, 1), time));
            s1.Insert(.12f, sideShowRequest[2].transform.DOScale(new Vector3(originalScale, originalScale, 1), time));
            s1.Insert(.18f, sideShowRequest[3].transform.DOScale(new Vector3(originalScale, originalScale, 1), time));
            s1.Insert(.24f, sideShowRequest[4].transform.DOScale(new Vector3(originalScale, originalScale, 1), time));
            if (isForceSideShow)
            {
                s1.SetLoops(2, LoopType.Restart);
            }
            else
            {
                s1.SetLoops(-1, LoopType.Restart);
            }
        }
        sideshowTextAnimation(isForceSideShow);
        // Only forced shows pass the hammer to the receiver.
        if (isForceSideShow)
        {
            triggerHammerAnimation(p1, p2, playerViews, time);
        }
    }

    /// <summary>
    /// Removes the hammer from every seat first so only p2 holds it, then starts it with 80 percent
    /// of the travel time, e.g. 0.5 s becomes 0.4 s.
    /// </summary>
    private void triggerHammerAnimation(PlayerView p1, PlayerView p2, PlayerView[] playerViews, float delay)
    {
        for (int i = 0; i < playerViews.Length; i++)
        {
            playerViews[i].setHammer(null);
        }
        p2.setHammer(hammer);
        hammer.showHammerAnimation(p1, p2, (8 * delay / 10));
    }

    /// <summary>
    /// Only image 0 triggers the sender highlight, so it flashes once per pass rather than once per
    /// image.
    /// </summary>
    void startFrame(int pos)
    {
        if (pos == 0)
        {
            HighlightAnimation(true);
        }
        sideShowRequest[pos].enabled = true;
    }

    /// <summary>
    /// Snaps the highlight frame to full opacity over the sender when isStart is true, otherwise
    /// over the receiver, then fades it to transparent in 0.1 s (sender) or 0.2 s (receiver), after
    /// which removeHighlight disables it.
    /// </summary>
    void HighlightAnimation(bool isStart)
    {
        PlayerView player = player1inShow;
        if (!isStart)
        {
            player = player2inShow;
        }
        Color highlightedColor = new Color();
        highlightedColor.r = 1.0f;
        highlightedColor.g = 1.0f;
        highlightedColor.b = 1.0f;
        highlightedColor.a = 1.0f;

        Color unHighlightedColor = new Color();
        unHighlightedColor.r = 1.0f;
        unHighlightedColor.g = 1.0f;
        unHighlightedColor.b = 1.0f;
        unHighlightedColor.a = 0.0f;
        sideshowHighlight.enabled = true;
        sideshowHighlight.color = highlightedColor;
        Vector3 tempPosition = new Vector3(player.transform.position.x, player.transform.position.y, 0);
        sideshowHighlight.rectTransform.position = tempPosition;
        Vector2 size = new Vector2(117.6f, 146.85f);

        sideshowHighlight.rectTransform.sizeDelta = size;
        // Chair 2 gets a 1.2 frame, the other chairs 1.1.
        if (player.chairNumber == 2)
        {
            sideshowHighlight.transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }
        else
        {
            sideshowHighlight.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        }
        float timer = .1f;
        if (isStart == false)
        {
            timer = .2f;
        }
        Tween myTween = DOTween.To(() => sideshowHighlight.color, x => sideshowHighlight.color = x, unHighlightedColor, timer).OnComplete(removeHighlight);
    }

    /// <summary>
    /// When image 0 lands the highlight moves to the receiver; each image hides itself on arrival.
    /// </summary>
    void endFrame(int pos)
    {
        if (pos == 0)
        {
            HighlightAnimation(false);
        }
        sideShowRequest[pos].enabled = false;
    }

    void removeHighlight()
    {
        sideshowHighlight.enabled = false;
    }
    /// <summary>
    /// Flies the label group (the forced one when isForceSideShow) from sender to receiver in the
    /// trail's time, pops it from 0.7 to 1 over 0.7 s, then after 0.9 s shrinks it back while
    /// fading it out over 0.7 s and deactivates it; the group needs a CanvasGroup component.
    /// </summary>
    void sideshowTextAnimation(bool isForceSideShow)
    {
        Image sideshowTextGrp = this.sideshowTextGrp;
        if (isForceSideShow)
        {
            sideshowTextGrp = forcesideshowTextGrp;
        }
        sideshowTextGrp.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0);
        sideshowTextGrp.gameObject.SetActive(true);
        CanvasGroup sideshowTextCanvasGrp = sideshowTextGrp.GetComponent<CanvasGroup>();
        sideshowTextCanvasGrp.alpha = 1;
        Vector3 fromPosition = new Vector3(player1inShow.transform.position.x, player1inShow.transform.position.y, 0);
        sideshowTextGrp.rectTransform.position = fromPosition;
        Vector3 toPosition = new Vector3(player2inShow.transform.position.x, player2inShow.transform.position.y, 0);
        sideshowTextGrp.transform.DOMove(toPosition, time).
        OnComplete(() =>
               {
                   sideshowTextGrp.transform.DOScale(new Vector3(1f, 1f, 1), 0.7f);
                   sideshowTextGrp.transform.DOScale(new Vector3(0.7f, 0.7f, 1), 0.7f).SetDelay(0.9f);
                   DOTween.To(() => sideshowTextCanvasGrp.alpha, x => sideshowTextCanvasGrp.alpha = x, 0, 0.7f).SetDelay(0.9f).OnComplete(() =>
               {
                   sideshowTextGrp.gameObject.SetActive(false);
               });
               });
    }

    /// <summary>
    /// Hides the accept and reject badges, which showAcceptRejAnimation leaves enabled but
    /// transparent.
    /// </summary>
    public void killSideShowAfterAnim()
    {
        //to handle showresult highlights
        sideShowAcceptedImage.enabled = false;
        sideShowRejectedImage.enabled = false;
    }
    /// <summary>
    /// Kill(false) stops s and s1 where they are without completing them, so their endFrame
    /// callbacks do not fire; the trail images are therefore hidden directly first, then the
    /// countdowns stop and the panels and both text groups are hidden.
    /// </summary>
    public void killSideShowAnim(bool removeHammer)
    {
        for (int i = 0; i < sideShowRequest.Length; i++)
        {
            sideShowRequest[i].enabled = false;
        }
        if (s != null)
        {
            s.Kill(false);
        }
        if (s1 != null)
        {
            s1.Kill(false);
        }
        if (timer1 != null)
        {
            timer1.Kill();
        }
        if (timer2 != null)
        {
            timer2.Kill();
        }
        sideshowdisplay.gameObject.SetActive(false);
        sideshowbg.gameObject.SetActive(false);
        sideshowTextGrp.gameObject.SetActive(false);
        forcesideshowTextGrp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Full reset of badges, tweens and panels.
    /// </summary>
    public void clearAll()
    {
        killSideShowAfterAnim();
        killSideShowAnim(true);
    }
    /// <summary>
    /// Shows the accept or reject badge beside pv, hides the other one and plays the matching sound
    /// when an AudioPlayer exists; the badge grows and fades in over 0.3 s, then after 0.6 s
    /// shrinks and fades out over 0.3 s, after which both text groups are hidden.
    /// </summary>
    public void showAcceptRejAnimation(bool isAccept, PlayerView pv)
    {
        //highlightedColor
        Color highlightedColor = new Color();
        highlightedColor.r = 1.0f;
        highlightedColor.g = 1.0f;
        highlightedColor.b = 1.0f;
        highlightedColor.a = 1.0f;

        //unHighlightedColor
        Color unHighlightedColor = new Color();
        unHighlightedColor.r = 1.0f;
        unHighlightedColor.g = 1.0f;
        unHighlightedColor.b = 1.0f;
        unHighlightedColor.a = 0.0f;

        Image type = null;
        if (isAccept)
        {
            type = sideShowAcceptedImage;
            sideShowRejectedImage.enabled = false;
            if (AudioPlayer.instance != null)
            {
                AudioPlayer.instance.playSound(AudioPlayer.instance.SIDESHOWACCEPT);
            }
        }
        else
        {
            type = sideShowRejectedImage;
            sideShowAcceptedImage.enabled = false;
            if (AudioPlayer.instance != null)
            {
                AudioPlayer.instance.playSound(AudioPlayer.instance.SIDESHOW_REJECT);
            }

        }

        type.enabled = true;

        // Chair 2 scales 0.7 to 1; the other chairs scale 0.6 to 0.9.
        Vector3 vectorFrom = new Vector3(0.7f, 0.7f, 1), vectorTo = new Vector3(1f, 1f, 1);
        if (pv.chairNumber != 2)
        {
            vectorFrom = new Vector3(0.6f, 0.6f, 1);
            vectorTo = new Vector3(0.9f, 0.9f, 1);
        }
        type.transform.localScale = vectorFrom;
        Vector3 position;
        // The offset is in pv's local space: 5 units up, or 40 when pv holds the hammer; seats
        // numbered above 1 get the badge 70 units to the left, seats 0 and 1 to the right.
        float yy = 5;
        if (pv.hasHammer())
        {
            yy = 40;
        }
        if (pv.chairNumber > 1)
        {
            type.transform.position = pv.transform.TransformPoint(new Vector3(-70, yy));
        }
        else
        {
            type.transform.position = pv.transform.TransformPoint(new Vector3(70, yy));
        }
        type.color = unHighlightedColor;
        type.transform.DOScale(vectorTo, 0.3f);
        DOTween.To(() => type.color, x => type.color = x, highlightedColor, 0.3f);
        type.transform.DOScale(vectorFrom, 0.3f).SetDelay(0.6f);
        DOTween.To(() => type.color, x => type.color = x, unHighlightedColor, 0.3f).SetDelay(0.6f).OnComplete(() =>
        {
            sideshowTextGrp.gameObject.SetActive(false);
            forcesideshowTextGrp.gameObject.SetActive(false);
        });
    }
    /// <summary>
    /// recievedTimeDiff is milliseconds already spent, so the line starts at the elapsed fraction:
    /// with a 10 s timer and 3000 ms it starts at 0.3 and fills linearly to 1 in the remaining 7 s.
    /// </summary>
    public void showSideShowLayout(string username, long recievedTimeDiff)
    {
        sideshowbg.gameObject.SetActive(true);
        sideshowtext.text = "Accept sideshow request from " + username + "?";
        sideshowline.rectTransform.localScale = new Vector3(recievedTimeDiff / 1000f / sideshowtimer, 1, 1);
        timer1 = sideshowline.rectTransform.DOScaleX(1, (sideshowtimer - recievedTimeDiff / 1000f)).SetEase(Ease.Linear);
    }
    public void removeSideShowlayout()
    {

    }
    /// <summary>
    /// Must run before either answer button so the response names the requester.
    /// </summary>
    public void setFromUser(TeenpattiMessage.SideShowRequest sideShowReq)
    {
        fromUser = sideShowReq.fromUser;
    }
    /// <summary>
    /// Set this before showing a layout or display, since both read it when they start their
    /// tweens.
    /// </summary>
    public void setSideShowTimer(int time)
    {
        sideshowtimer = time;
    }
    /// <summary>
    /// Sends a SideShowResponse addressed to the current table id with the local player id, the
    /// stored requester and accepted = 1, then hides the panel.
    /// </summary>
    public void sideshowYesClicked()
    {
        TeenpattiMessage.TableInfo tableInfoMsg = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
        long playerID = UserData.Instance.playerID;
        TeenpattiMessage.SideShowResponse sideShowRes = new TeenpattiMessage.SideShowResponse();
        sideShowRes.receiverID = tableInfoMsg.tableID;
        sideShowRes.playerID = playerID;
        sideShowRes.fromUser = fromUser;
        sideShowRes.accepted = 1;
        MessageHandler.Instance.sendMessage(sideShowRes);
        sideshowbg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Same message as the Yes handler but with accepted = 0.
    /// </summary>
    public void sideshowNoClicked()
    {
        TeenpattiMessage.TableInfo tableInfoMsg = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
        long playerID = UserData.Instance.playerID;
        TeenpattiMessage.SideShowResponse sideShowRes = new TeenpattiMessage.SideShowResponse();
        sideShowRes.receiverID = tableInfoMsg.tableID;
        sideShowRes.playerID = playerID;
        sideShowRes.fromUser = fromUser;
        sideShowRes.accepted = 0;
        MessageHandler.Instance.sendMessage(sideShowRes);
        sideshowbg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Starts the display's line at 0 and fills it linearly over the full sideshowtimer, with no
    /// time counted as already spent.
    /// </summary>
    public void showSideshowDisplay()
    {
        sideshowdisplay.gameObject.SetActive(true);
        sideshowdisplay.sideshowdisplayline.rectTransform.localScale = new Vector3(0, 1, 1);
        timer2 = sideshowdisplay.sideshowdisplayline.rectTransform.DOScaleX(1, (sideshowtimer)).SetEase(Ease.Linear);
    }
    /// <summary>
    /// pauseTime is in milliseconds. A countdown that has advanced and would still be running after
    /// the pause restarts from the new point: with a 10 s timer, 2 s elapsed and a 5000 ms pause,
    /// curr is 7, the line jumps to 0.7 and runs the last 3 s. If the sum reaches the limit, or the
    /// tween has not advanced, it is left untouched.
    /// </summary>
    public void onAppResume(long pauseTime)
    {
        if (timer1 != null && timer1.Elapsed() != 0 && (timer1.Elapsed() + (pauseTime / 1000f) < sideshowtimer))
        {
            float curr = timer1.Elapsed() + pauseTime / 1000f;
            timer1.Kill();
            sideshowline.rectTransform.localScale = new Vector3(curr / sideshowtimer, 1, 1);
            timer1 = sideshowline.rectTransform.DOScaleX(1f, (sideshowtimer - curr)).SetEase(Ease.Linear);
        }
        if (timer2 != null && timer2.Elapsed() != 0 && (timer2.Elapsed() + (pauseTime / 1000f) < sideshowtimer))
        {
            float curr = timer2.Elapsed() + pauseTime / 1000f;
            timer2.Kill();
            sideshowdisplay.sideshowdisplayline.rectTransform.localScale = new Vector3(curr / sideshowtimer, 1, 1);
            timer2 = sideshowdisplay.sideshowdisplayline.rectTransform.DOScaleX(1f, (sideshowtimer - curr)).SetEase(Ease.Linear);
        }
    }
}
