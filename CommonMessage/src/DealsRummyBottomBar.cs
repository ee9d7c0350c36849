/*
 * Counts down to the next game next to the minimum buy-in, and hides itself when under one second
 * remains. RummyGameData.Instance.isPingSend stays true while the countdown runs. setData starts
 * the timer from milliseconds, and onAppResume passes in time spent paused so the next frame
 * subtracts it once.
 */
using UnityEngine;
using UnityEngine.UI;

public class DealsRummyBottomBar : MonoBehaviour
{
    [SerializeField]
    Text chipsText;
    long minBuyIn;
    float timeLeft;
    bool updateText;
    float pauseTime;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (updateText)
        {
            if (pauseTime > 0f)
            {
                // Time spent paused is subtracted once, together with this frame's delta, and then
                // cleared.
                timeLeft -= Time.deltaTime + pauseTime;
                pauseTime = 0f;
            } else
            {
                timeLeft -= Time.deltaTime;
            }
            // The seconds are truncated, so 4.9 remaining shows as 4.
            chipsText.text = ConversionUtility.getLocalizedNumber(minBuyIn) + " game starts in " + (int)timeLeft + " seconds";
            
            // Below one second the bar hides and isPingSend is cleared, so the display never
            // reaches 0.
            if (timeLeft < 1f)
            {
                updateText = false;
                gameObject.SetActive(false);
                RummyGameData.Instance.isPingSend = false;
            }
        }
    }

    public void setData(bool isVisible, long chips, float time)
    {
        pauseTime = 0f;
        Debug.Log("showDealsRummyBottomBar : bb "+isVisible+" "+chips+" "+time);
        if (isVisible)
        {
            string chipAmt = ConversionUtility.getLocalizedNumber(chips);
            Debug.Log("showDealsRummyBottomBar : chipAmt " + chipAmt);
            chipsText.text = chipAmt + " game starts in "+time+" seconds";
            minBuyIn = chips;
            // The incoming time is in milliseconds; 15000 starts a 15-second countdown.
            startTimer(time / 1000f);
            RummyGameData.Instance.isPingSend = true;
        } else
        {
            RummyGameData.Instance.isPingSend = false;
        }
    }

    void startTimer(float time)
    {
        timeLeft = time;
        updateText = true;
    }

    public void onAppResume(long pauseTime)
    {
        // Integer division drops the fraction, so a 2500 ms pause subtracts 2 seconds.
        this.pauseTime = pauseTime / 1000L;
    }
}
