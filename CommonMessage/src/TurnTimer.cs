/*
 * Runs a turn countdown as a fill bar whose Y scale grows from 0 to 1, with a top line and bubble
 * particles following the bar's top edge, plus glow animators and an alert sound. animateTurn sets
 * the starting fill from the time already used and tweens the scale to 1 over the remaining
 * seconds with DOTween. While isAnimating is set, Update moves the line and bubbles each frame,
 * switches to red past three quarters, and starts the alert for the main player. When the bar is
 * full, killAnim hides and resets the parts. Start hides every part first and moves the bubbles
 * down.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class TurnTimer : MonoBehaviour
{
    [SerializeField]
    private GameObject topAnimLine;

    [SerializeField]
    private GameObject colorFill;

    [SerializeField]
    private GameObject glowLine;

    [SerializeField]
    private GameObject glowStar;

    [SerializeField]
    private GameObject glowAnim;

    [SerializeField]
    private GameObject glowWaveAnim;
    [SerializeField]
    private GameObject bubbleParticles;

    [SerializeField]
    private GameObject maskImg;

    [SerializeField]
    private GameObject Perlin;

    [SerializeField]
    private float width = 117f;

    [SerializeField]
    private float height = 153f;

    [SerializeField]
    private Vector3 position = new Vector3(10, 5, 0);

    [SerializeField]
    private Animator colorFillAnimator;

    [SerializeField]
    private Animator glowLineAnimator;

    [SerializeField]
    private Animator playerProfileGlow;

    [SerializeField]
    private Animator glowWaveAnimAnimator;

    [SerializeField]
    private Animator glowStarAnimators;

    [SerializeField]
    private Animator bubbleParticlesAnimator;

    [SerializeField]
    private Animator UTP_PerlinWaveAnimator;

    /// <summary>
    /// Vertical distance the bubbles sit below the top line; set to 153 in initialize.
    /// </summary>
    private float bubbleParticlesHeight;
    private float heightOffset;
    /// <summary>
    /// Unscaled rect height of the fill, read in animateTurn and used in Update to find the fill's
    /// top edge.
    /// </summary>
    private float colorFillHeight;
    /// <summary>
    /// Seconds since animateTurn while animating; Update resets it to 0 on every frame when idle.
    /// </summary>
    private float timeDone;
    /// <summary>
    /// Stops Update from restarting the alert sound on every frame in the red zone.
    /// </summary>
    private bool alertSoundStarted;

    private bool isAnimating;
    private bool isMainPlayer;

    private readonly string CLASSNAME = "TurnTimer";

    // Use this for initialization
    private void Start()
    {
        initialize();
    }

    private void initialize()
    {
        if ((colorFill != null) && (colorFill.transform != null))
        {
            Vector3 vector = new Vector3(colorFill.transform.localScale.x, 0f, colorFill.transform.localScale.z);
            colorFill.transform.localScale = vector;
        }
        bubbleParticlesHeight = 153f;
        // Moves the bubbles 153 units down from their editor position, out of the empty bar.
        bubbleParticles.transform.localPosition = new Vector3(bubbleParticles.transform.localPosition.x, bubbleParticles.transform.localPosition.y - bubbleParticlesHeight, bubbleParticles.transform.localPosition.z);
        maskImg.SetActive(false);
        colorFill.SetActive(false);
        topAnimLine.SetActive(false);
        glowAnim.SetActive(false);
        glowWaveAnim.SetActive(false);
        bubbleParticles.SetActive(false);
    }

    public void setScale(int seatId)
    {
        if (seatId == 2)
        {
            return;
        }
        else
        {
            float x = this.gameObject.transform.localPosition.x + 7f;
            float y = this.gameObject.transform.localPosition.y + 8f;
            float z = this.gameObject.transform.localPosition.z;
        }
    }

    public void SetScaleAndPosForPoker(int seatID)
    {
        if (seatID == 2)
        {
            return;
        }
        else
        {
            // Every seat other than 2 gets this fixed glowAnim scale and a local Y of 79.3; seat 2
            // keeps its own.
            glowAnim.transform.localScale = new Vector2(0.933432f, 0.9217637f); ;
            glowAnim.transform.localPosition = new Vector3(glowAnim.transform.localPosition.x, 79.3f, 0);
        }
    }

    public float getTimeDone()
    {
        return timeDone;
    }

    // Update is called once per frame
    private void Update()
    {
        // Debug shortcut: off the production server, pressing O starts a 20-second turn.
        if (!GameData.Instance.isProductionServer && Input.GetKeyDown(KeyCode.O))
        {
            animateTurn(20, 0, false);
        }

        if (isAnimating)
        {
            timeDone += Time.deltaTime;

            float topLineY = 0;
            if (BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE)
            {
                // Top edge = fill Y + height × current scale + a per-scene margin. For example,
                // fill Y -70, height 153, scale 0.5 and heightOffset 0 give -70 + 76.5 + 12 =
                // 18.5. Any other scene leaves topLineY at 0.
                topLineY = colorFill.transform.localPosition.y + (colorFillHeight - heightOffset) * colorFill.transform.localScale.y + 12;
            }
            if (BaseController.Instance.currentSceneIndex == GameConstants.POKER_GAME_SCENE)
            {
                topLineY = colorFill.transform.localPosition.y + (colorFillHeight - heightOffset) * colorFill.transform.localScale.y + 8.8f;

            }
            if (topLineY < 0)
            {
                topLineY = 0;
            }
            topAnimLine.transform.localPosition = new Vector3(topAnimLine.transform.localPosition.x, topLineY, topAnimLine.transform.localPosition.z);
            // The bubbles follow the line, 153 below it plus 60 up; a line at 18.5 puts them at
            // -74.5.
            bubbleParticles.transform.localPosition = new Vector3(bubbleParticles.transform.localPosition.x, (topAnimLine.transform.localPosition.y - bubbleParticlesHeight) + 60f, bubbleParticles.transform.localPosition.z);

            //check if some time is left, then show red animation
            if (colorFill.transform.localScale.y > 0.75f)
            {
                // The triggers fire on every frame past 0.75 scale, not once. The sound is guarded
                // by alertSoundStarted, so it starts only once.
                if (colorFillAnimator.gameObject.activeSelf)
                    colorFillAnimator.SetTrigger("blueRed");
                if (UTP_PerlinWaveAnimator.gameObject.activeSelf)
                    UTP_PerlinWaveAnimator.SetTrigger("blueRed");
                playerProfileGlow.SetTrigger("RedBlink");
                if (!alertSoundStarted && isMainPlayer)
                {
                    playAlertSound(true);
                }
            }

            // The tween ends at exactly 1, so this reliably ends the turn and stops the looping
            // alert.
            if (colorFill.transform.localScale.y >= 1)
            {
                killAnim();
                playAlertSound(false);
            }
        }
        else
        {
            timeDone = 0;
        }
    }

    public void playAlertSound(bool playSound)
    {
        if (AudioPlayer.instance != null)
        {
            // Sound slot 1 is used both to play and to stop the alert.
            if (playSound)
                AudioPlayer.instance.playSound(AudioPlayer.instance.TIMER_ALERT, 1);
            else
                AudioPlayer.instance.stopSound(1);
        }
        // Recorded even when no AudioPlayer exists, so Update does not keep retrying the sound.
        alertSoundStarted = playSound;
    }


    public void animateTurn(float timeLeft, float totalTime = 0, bool isMainPlayer = false)
    {
        this.isMainPlayer = isMainPlayer;
        alertSoundStarted = false;
        timeDone = 0;
        // With no usable total, the remaining time is used as the total, so the bar starts empty.
        if (totalTime < 1)
        {
            totalTime = timeLeft;
        }

        isAnimating = true;
        if (maskImg != null)
        {
            maskImg.SetActive(true);
        }
        if (colorFill != null)
        {
            // Fraction already used. For example, timeLeft 15 and totalTime 20 give 0.25, and the
            // tween then fills the rest over 15 seconds. A timeLeft of 0 with no total gives 0/0 =
            // NaN, and a timeLeft above totalTime gives a negative value; both start the bar at 0.
            float tempFillAmount = (totalTime - timeLeft) / totalTime;
            if (Single.IsNaN(tempFillAmount) || tempFillAmount < 0 || tempFillAmount > 1)
            {
                tempFillAmount = 0;
            }
            // Stops a tween left over from a previous turn before snapping the bar to its starting
            // fill.
            colorFill.transform.DOKill();
            colorFill.transform.DOScaleY(tempFillAmount, 0);

            colorFill.SetActive(true);
            RectTransform tempRT = (RectTransform)colorFill.transform;
            // Read after the fill is activated, so Update can turn scale into a height.
            colorFillHeight = tempRT.rect.height;
            colorFill.transform.DOScaleY(1, timeLeft);
        }
        if (bubbleParticles != null)
        {
        }
        if (bubbleParticlesAnimator != null && bubbleParticlesAnimator.isActiveAndEnabled)
        {
            bubbleParticlesAnimator.SetTrigger("startAnim");
        }
        if (colorFillAnimator.gameObject.activeInHierarchy)
        {
        }
        if (topAnimLine != null)
        {
            topAnimLine.SetActive(true);
        }
        if (glowLineAnimator.gameObject.activeInHierarchy)
        {
        }
        if (glowAnim != null)
        {
            glowAnim.SetActive(true);
        }

        if (playerProfileGlow.gameObject.activeInHierarchy)
        {
            playerProfileGlow.SetTrigger("startAnim");
        }
        if (glowWaveAnim != null)
        {
            glowWaveAnim.SetActive(true);
        }
        if (glowWaveAnimAnimator.gameObject.activeInHierarchy)
        {
            glowWaveAnimAnimator.SetTrigger("startAnim");
        }
    }

    public void killAnim()
    {
        // When this object is inactive, nothing is reset, and isAnimating and the bar stay as they
        // were.
        if (!this.gameObject.activeSelf)
            return;

        isMainPlayer = false;
        timeDone = 0;
        isAnimating = false;
        //killing all animations
        if (colorFill != null)
        {
            Vector3 tempVec3 = new Vector3(colorFill.transform.localScale.x, 0, colorFill.transform.localScale.z);
            colorFill.transform.localScale = tempVec3;
            colorFill.SetActive(false);
        }

        var color= new Color();
        color.r=0.105f;
        color.g=0.9f;
        color.b=0f;
        color.a=1f;

        // Resets the Perlin image to a fixed green tint, undoing any red it showed during the
        // turn.
        Perlin.GetComponent<Image>().color=color;


        // UTP_PerlinWaveAnimator gets its stop trigger only when the color fill animator is active
        // in the hierarchy.
        if (colorFillAnimator.gameObject.activeInHierarchy)
        {
            colorFillAnimator.SetTrigger("stopAnim");
            UTP_PerlinWaveAnimator.SetTrigger("stopAnim");
        }
        if (bubbleParticlesAnimator != null && bubbleParticlesAnimator.gameObject.activeSelf)
        {
            bubbleParticlesAnimator.SetTrigger("stopAnim");
        }
        if (bubbleParticles != null)
        {
            // Moves the bubbles down by a further 153; the next Update sets their Y again from the
            // top line.
            bubbleParticles.transform.localPosition = new Vector3(bubbleParticles.transform.localPosition.x, bubbleParticles.transform.localPosition.y - bubbleParticlesHeight, bubbleParticles.transform.localPosition.z);
            bubbleParticles.SetActive(false);
        }
        if (glowLineAnimator.gameObject.activeInHierarchy)
        {
            glowLineAnimator.SetTrigger("stopAnim");
        }
        if (glowStarAnimators.gameObject.activeInHierarchy)
        {
            glowStarAnimators.SetTrigger("stopAnim");
        }
        if (playerProfileGlow.gameObject.activeInHierarchy)
        {
            playerProfileGlow.SetTrigger("stopAnim");
        }
        if (glowAnim != null)
        {
            glowAnim.SetActive(false);
        }
        if (glowWaveAnimAnimator != null && glowWaveAnimAnimator.isActiveAndEnabled)
        {
            glowWaveAnimAnimator.SetTrigger("stopAnim");
        }
        if (glowWaveAnim != null)
        {
            glowWaveAnim.SetActive(false);
        }
        if (topAnimLine != null)
        {
            // Puts the top line back at Y 0, so the next turn starts from the bottom.
            topAnimLine.transform.localPosition = new Vector3(topAnimLine.transform.localPosition.x, 0, topAnimLine.transform.localPosition.z);
            topAnimLine.SetActive(false);
        }
    }

    private void showLog(string msg)
    {
    }
}
