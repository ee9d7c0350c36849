/*
 * Drives the mega bonus widget. setData takes server details, computes how many games are still
 * needed and how much time is left, then shows the remaining count or the Collect state, or opens
 * the bonus info when time ran out before the target was reached. currentGCountTextVal remembers
 * the count last shown, and -1 means none yet. The first setData sets the view directly, while
 * later calls with a changed count schedule an animation that writes the new value at its end.
 * onMegaBonusClick either opens the info popup or sends a claim, and OnAppResume rebuilds the view
 * from the stored details.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MegaBonusView : MonoBehaviour
{
    [SerializeField]
    Text txtGameLeftCount;

    [SerializeField]
    Text txtTargetGameCount;

    [SerializeField]
    Text txtCollect;

    [SerializeField]
    Image bgGlow;

    [SerializeField]
    GameObject maskGlow;

    [SerializeField]
    Animator giftBoxAnim;

    [SerializeField]
    Image bgRedGlow;

    [SerializeField]
    Image btnRedGlow;

    /// <summary>
    /// Count last written to the view; -1 makes setData set the view directly instead of animating
    /// a change.
    /// </summary>
    int currentGCountTextVal = -1;

    /// <summary>
    /// Target minus current count from the last setData; zero or less selects the Collect state and
    /// makes a click send a claim.
    /// </summary>
    long gameLeft;

    Sequence collectIdleSeq;

    CommonMessage.MegaBonusDetails megaBonusDetails;

    public void setData(CommonMessage.MegaBonusDetails megaBonusDetail)
    {
        megaBonusDetails = megaBonusDetail;

        // DateTime ticks are 100 ns, so Ticks/10000 is milliseconds; a deadline 5000 ms past now
        // gives timeLeft 5000.
        long timeLeft = megaBonusDetails.timeLeft - (DateTime.Now.Ticks/10000);

        txtCollect.text = "Collect";

        gameLeft = megaBonusDetails.targetedGCount - megaBonusDetails.currentGCount;

        // Expired with games still short: gameLeft is above zero here, so onMegaBonusClick opens
        // the info popup, then the widget hides itself.
        if (timeLeft <= 0 && megaBonusDetails.currentGCount < megaBonusDetails.targetedGCount)
        {
            onMegaBonusClick();
            gameObject.SetActive(false);
            return;
        }

        // Invoke takes the method name as a string, so renaming PlayCountChangeAnim or
        // PlayCollectAnim breaks these calls without a compile error.
        if (currentGCountTextVal >= 0 && currentGCountTextVal != megaBonusDetail.currentGCount)
        {
            if (gameLeft > 0)
            {
                // Example: 3 shown with target 10 (7 left) and new current 5 gives gameLeft 5, so
                // the count animation runs and later writes 5.
                Invoke("PlayCountChangeAnim", 1);
            }
            else
            {
                Invoke("PlayCollectAnim", 1);
            }
        }
        else
        {
            // First display, or the count has not changed, so the view is set at once with no
            // animation.
            if (gameLeft > 0)
            {
                currentGCountTextVal = megaBonusDetails.currentGCount;

                txtGameLeftCount.text = (megaBonusDetails.targetedGCount - currentGCountTextVal) + "";
                                
                txtCollect.gameObject.SetActive(false);
                txtGameLeftCount.gameObject.SetActive(true);                
                txtTargetGameCount.gameObject.SetActive(true);
            }
            else
            {
                currentGCountTextVal = megaBonusDetails.currentGCount;
                
                txtGameLeftCount.gameObject.SetActive(false);                
                txtTargetGameCount.gameObject.SetActive(false);
                
                txtCollect.gameObject.SetActive(true);

                CollectIdle();
            }
        }

        // Runs on every path except the expired early return above.
        txtTargetGameCount.text = "left";
    }

    void PlayExpiryAnim()
    {
        Sequence expireAnimSeq = DOTween.Sequence();

        expireAnimSeq.Insert(0.1f, DOTween.To(() => bgRedGlow.color, x => bgRedGlow.color = x, new Color(1,1,1,1f), 0.25f));
        expireAnimSeq.Insert(0.1f, DOTween.To(() => btnRedGlow.color, x => btnRedGlow.color = x, new Color(1, 1, 1, 0.45f), 0.25f));

        // Six yoyo loops are three fade-in and fade-out pairs, so the colors end where they
        // started before OnComplete tweens them again.
        expireAnimSeq.SetLoops(6, LoopType.Yoyo);
        expireAnimSeq.OnComplete(() =>
           {
               Sequence restartAnim = DOTween.Sequence();

               restartAnim.Append(DOTween.To(() => bgRedGlow.color, x => bgRedGlow.color = x, new Color(1, 1, 1, 1f), 0.25f));
               restartAnim.Append(DOTween.To(() => btnRedGlow.color, x => btnRedGlow.color = x, new Color(1, 1, 1, 0.45f), 0.25f));
           });

    }

    void PlayCountChangeAnim()
    {
        txtCollect.gameObject.SetActive(false);
        txtGameLeftCount.gameObject.SetActive(true);
        txtTargetGameCount.gameObject.SetActive(true);

        Sequence t = DOTween.Sequence();
        maskGlow.transform.localPosition = new Vector3(0, 80, 0);

        t.Append(DOTween.To(() => bgGlow.color, x => bgGlow.color = x, new Color(1, 1, 1, 1), 0.15f));
        t.Append(DOTween.To(() => bgGlow.color, x => bgGlow.color = x, new Color(1, 1, 1, 0), 0.15f));

        t.Append(maskGlow.transform.DOLocalMoveY(-80, 1f).SetEase(Ease.Linear));
        t.Insert(1.2f,txtGameLeftCount.transform.DOScale(new Vector3(0,0,0),0.2f).SetEase(Ease.Linear));
        // Append goes after the scale-out, which ends at 1.4 s (1.2 + 0.2), past the move's 1.3 s
        // end, so this fade runs from 1.4 to 1.65 s.
        t.Append(DOTween.To(() => bgGlow.color, x => bgGlow.color = x, new Color(1, 1, 1, 0), 0.25f));
        
        t.OnComplete(() => {

            // Reads megaBonusDetails at completion, so the latest data from setData is shown even
            // if it changed mid-animation.
            txtGameLeftCount.text = (megaBonusDetails.targetedGCount - megaBonusDetails.currentGCount) + "";
            AudioPlayer.instance.playSound(AudioPlayer.instance.MEGA_BONUS_GAME_NUM_UPDATE,0);
            // Until this point the old value stays in currentGCountTextVal, so a setData arriving
            // mid-animation schedules another animation.
            currentGCountTextVal = megaBonusDetails.currentGCount;

            txtGameLeftCount.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
            Sequence innerAnim = DOTween.Sequence();
            innerAnim.Append(txtGameLeftCount.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.Linear));
        });
    }

    /// <summary>
    /// Same flash-and-sweep timeline as the count change, but both labels shrink, then Collect pops
    /// from 1.5x to 1x and hands over to the idle loop.
    /// </summary>
    void PlayCollectAnim()
    {
        Sequence t = DOTween.Sequence();
        maskGlow.transform.localPosition = new Vector3(0, 80, 0);
        t.Append(DOTween.To(() => bgGlow.color, x => bgGlow.color = x, new Color(1, 1, 1, 1), 0.15f));
        t.Append(DOTween.To(() => bgGlow.color, x => bgGlow.color = x, new Color(1, 1, 1, 0), 0.15f));
        t.Append(maskGlow.transform.DOLocalMoveY(-80, 1f).SetEase(Ease.Linear));
        t.Insert(1.2f, txtGameLeftCount.transform.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.Linear));
        t.Insert(1.2f, txtTargetGameCount.transform.DOScale(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.Linear));
        t.Append(DOTween.To(() => bgGlow.color, x => bgGlow.color = x, new Color(1, 1, 1, 0), 0.25f));

        t.OnComplete(() => {

            AudioPlayer.instance.playSound(AudioPlayer.instance.MEGA_BONUS_GAME_NUM_UPDATE, 0);
            txtGameLeftCount.gameObject.SetActive(false);
            txtTargetGameCount.gameObject.SetActive(false);                                    
            txtCollect.gameObject.SetActive(true);

            txtCollect.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            currentGCountTextVal = megaBonusDetails.currentGCount;
            Sequence innerAnim = DOTween.Sequence();
            innerAnim.Append(txtCollect.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.Linear));
            innerAnim.OnComplete(() => {
            CollectIdle();
            });
            giftBoxAnim.enabled = true;
        });

        // Tracking and notification cancelling run when the animation is scheduled, not when it
        // finishes; spaces in the timestamp become underscores.
        TrackingData trackData = TrackingData.Instance;

        trackData.setSt1 ("ClientNotifications");
        trackData.setSt2 ("C_ReminderOneHourLeftMB");
        trackData.setSt3 (""+System.DateTime.Now.ToString().Replace (" ","_"));
        trackData.setName ("NotificationCancelled");
        TrackingUtility.getInstance().trackAction(trackData);

        MegaBonusNotification.Instance.CancelMegaBonus1HourLeftNotif ();
    }

    /// <summary>
    /// Can be reached more than once; each call replaces the previous endless glow loop (-1 loops)
    /// on bgGlow with a new one.
    /// </summary>
    void CollectIdle()
    {
        currentGCountTextVal = megaBonusDetails.currentGCount;

        txtGameLeftCount.gameObject.SetActive(false);
        txtTargetGameCount.gameObject.SetActive(false);
                
        txtCollect.gameObject.SetActive(true);

        giftBoxAnim.enabled = true;
        if (collectIdleSeq.IsActive())
        {
            collectIdleSeq.Kill();
        }
        Sequence t = DOTween.Sequence();
        collectIdleSeq = t;
        t.Append(DOTween.To(() => bgGlow.color, x => bgGlow.color = x, new Color(1, 1, 1, 1), 0.5f));
        t.Append(DOTween.To(() => bgGlow.color, x => bgGlow.color = x, new Color(1, 1, 1, 0), 0.5f));
        // -1 loops repeats forever, restarting the one-second fade-in and fade-out each cycle.
        t.SetLoops(-1, LoopType.Restart);
    }

    public void onMegaBonusClick() 
	{
        TrackingData trackData = TrackingData.Instance;

        GamePlayUtils.playButtonClickSound();

        // gameLeft comes from the last setData, so the choice follows the stored details rather
        // than the current view.
        if (gameLeft > 0) {

            MegaBonusPopUp megaBonusPopup = PrefabInstantiator.Instance.getLoadedPrefab<MegaBonusPopUp>(PopupLayer.Instance.layer1, false);
            megaBonusPopup.setData("2", false);
            megaBonusPopup.showPopup(0);

            trackData.setName ("GMBTappedBonusInfo");
            long timeLeft = megaBonusDetails.timeLeft - (DateTime.Now.Ticks/10000);
            // Example: 7 games left gives St3 of "7_" followed by the formatted time left.
            trackData.setSt3((megaBonusDetails.targetedGCount-megaBonusDetails.currentGCount)+"_"+ GamePlayUtils.Instance.createTimeString(timeLeft, false));
        }
        else 
        {
            CommonMessage.MegaBonusClaimRequest request = new CommonMessage.MegaBonusClaimRequest();

            MessageHandler.Instance.sendMessage(request);
            // The widget hides right after sending the claim; no reply is awaited here.
            gameObject.SetActive(false);

            trackData.setName ("GMBTappedCollectBonus");
            trackData.setSt3 (""+megaBonusDetails.bonusAmount);
        }

        // Fields are joined with underscores, and spaces in gameType become "z" so they do not
        // split the field.
        trackData.setSt2 (megaBonusDetails.gid + "_" + megaBonusDetails.gameType.Replace(" ", "z") + "_"+megaBonusDetails.bootAmount
            +"_"+megaBonusDetails.targetedGCount + "_"+megaBonusDetails.bonusAmount);
        trackData.setValue ("2");
        TrackingUtility.getInstance().trackAction(trackData);
    }

    /// <summary>
    /// Returns mask, glow and label scales to their start values, then clears currentGCountTextVal
    /// so setData redraws without animating; setData must have run before, since this reads
    /// megaBonusDetails.
    /// </summary>
    void resetView()
    {
        maskGlow.transform.localPosition = new Vector3(0, 80, 0);
        bgGlow.color = new Color(1, 1, 1, 0);

        txtGameLeftCount.transform.localScale = Vector3.one;
        txtTargetGameCount.transform.localScale = Vector3.one;

        currentGCountTextVal = -1;
        setData(megaBonusDetails);
    }

    public void OnAppResume()
    {
        resetView();
    }
}
