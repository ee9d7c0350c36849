/*
 * Animates a hammer thrown from one player to another and records taps on it. showHammerAnimation
 * waits for the given delay, places the hammer 40 units right of p1 and turns it to face p2's
 * second card. It then schedules, in order, a blue glow, a curved spinning flight to that card, a
 * yellow glow that starts p2's hit animation, a short move beside p2, a final blue glow and
 * cleanup. Each timed step uses a DOLocalMoveX tween to the current x as a delay. The target
 * player is kept so onHammerClick can log its chair number.
 */
using System;

using CommonLibrary;

using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Hammer : MonoBehaviour
{
    public Image hammerYellowGlow;
    public Image hammerBlueGlow;
    public Image hammerImage;

    private PlayerView playerView2;
    /// <summary>
    /// Y angle of 0 or 180, chosen by ImageFixes and reused by both rotation tweens so the hammer
    /// keeps its facing while spinning.
    /// </summary>
    int  rotationfix = 0;

    public void showHammerAnimation(PlayerView p1, PlayerView p2, float delay)
    {
        playerView2 = p2;
        hammerImage.transform.DOLocalMoveX(hammerImage.transform.localPosition.x, delay).OnComplete(delegate {
            Vector3 current = p1.transform.position;
            current.x += 40;
            gameObject.transform.position = current;
            ImageFixes(p1, p2);
            // Delays from here count from when this callback runs: blue glow at once, flight at
            // 0.15 s, yellow glow at 2 s, settling move at 2.4 s, last glow at 2.9 s and cleanup
            // at 4.4 s.
            glowAnimation(p1, p2, false, 2, 0f, false);
            translateAndRotate(p1, p2, 0.15f);
            glowAnimation(p1, p2, true, 1, 2f, false);
            postRotationTranslate(p1, p2, 2.4f);
            glowAnimation(p1, p2, false, 3, 2.9f, true);
            kill(4.4f, false);
        });
    }

    void ImageFixes(PlayerView p1 , PlayerView p2)
    {
        Vector3 position = p1.transform.position;
        position.x += 40;

        // Turns the hammer 180 degrees about Y when the target card lies to the left of the start
        // point.
        if(p2.handCards.cardFront[1].transform.position.x < position.x)
        {
            rotationfix = 180;
        }
        else
        {
            rotationfix = 0;
        }    
        gameObject.transform.localRotation = Quaternion.Euler(0,rotationfix,0);
    }

    /// <summary>
    /// Flies over 2 s with InCubic easing, through a curve point to p2's second card, spinning to
    /// -1130 degrees on Z, a little over three turns. The woosh sound is timed at delay + 1 s,
    /// which is 1.15 s for the call above.
    /// </summary>
    void translateAndRotate(PlayerView p1, PlayerView p2, float delay)
    {
        float duration = 2;

        Vector3 hammerOutPoint = p1.transform.position;

        Vector3 targetPoint = p2.handCards.cardFront[1].transform.position;
        Vector3[] points = new Vector3[2];
        Vector2 curvePoint = getCurvePoint(new Vector2(hammerOutPoint.x, hammerOutPoint.y), new Vector2(targetPoint.x, targetPoint.y));
        points[0] = new Vector3(curvePoint.x, curvePoint.y, 0);
        points[1] = targetPoint;

        Sequence t = DOTween.Sequence();

        t.Append(gameObject.transform.DOPath(points, duration, PathType.CatmullRom, PathMode.Ignore));
        // Inserting at 0 runs the spin alongside the path over the same duration.
        t.Insert(0, gameObject.transform.DORotate(new Vector3(0, rotationfix, -1130), duration, RotateMode.FastBeyond360));

        t.SetDelay(delay);
        t.SetEase(Ease.InCubic);
        hammerImage.transform.DOLocalMoveX(hammerImage.transform.localPosition.x, delay+1f).OnComplete(delegate { AudioPlayer.instance.playSound(AudioPlayer.instance.HAMMER_WOOSH_SOUND, 0); });
    }

    /// <summary>
    ///  currently this function is used to calculate the middle point of the curve from a point to point.... 
    ///  depending on the position of the second point, the curve height and the direction of the curve would be different
    /// </summary>
    /// <param name="startPoint">the start point of the hammer</param>
    /// <param name="endPoint">the end point of the hammer</param>
    /// <returns>the calculated middle point of the two points</returns>
    Vector2 getCurvePoint(Vector2 startPoint, Vector2 endPoint)
    {
        // Worked case: start (0,0) and end (200,100) give midpoint (100,50), line slope 0.5, and
        // perpendicular slope -2 with intercept 250. Half the length is about 111.8, under the 150
        // cap. tempPoint is (-11.8, 273.6), 250 from the midpoint, so the fraction 0.447 lands at
        // (50,150), 111.8 from the midpoint.
        Vector2 valueOnLine = getValueOnALine(startPoint, endPoint, 0.5f);
        float slopeOfLineStart = -(1 / getSlope(startPoint, endPoint));
        float cValueOfLine = valueOnLine.y - (slopeOfLineStart * valueOnLine.x);
        float distance = getDistance(startPoint, endPoint) * 0.5f;
        if(distance > 150)
        {
            distance = 150;
        }

        Vector2 tempPoint = new Vector2();
        // tempPoint is taken above the midpoint, so the curve point lies on the side of larger y,
        // half the segment length from the midpoint, capped at 150.
        tempPoint.y = valueOnLine.y + (distance * 2);
        tempPoint.x = (tempPoint.y - cValueOfLine) / slopeOfLineStart;

        float newDistance = getDistance(valueOnLine, tempPoint);
        float newPercent = distance/ newDistance;

        return getValueOnALine(valueOnLine, tempPoint, newPercent);
    }

    /// <summary>
    /// x is interpolated by the fraction and y follows from the slope; for points with different x
    /// this matches plain linear interpolation, so a fraction of 0.5 gives the midpoint.
    /// </summary>
    Vector2 getValueOnALine(Vector2 startPoint, Vector2 endPoint, float percentOnLine)
    {
        Vector2 newPoint = new Vector2();
        float slope = getSlope(startPoint, endPoint);

        newPoint.x = startPoint.x + ((endPoint.x - startPoint.x) * percentOnLine);
        newPoint.y = startPoint.y + (slope * (newPoint.x - startPoint.x));

        return newPoint;
    }

    float getDistance(Vector2 startPoint, Vector2 endPoint)
    {
        return Mathf.Sqrt(Mathf.Pow(startPoint.x - endPoint.x, 2) + Mathf.Pow(startPoint.y -  endPoint.y , 2));
    }

    float getSlope(Vector2 startPoint, Vector2 endPoint)
    {
        return (startPoint.y - endPoint.y) / (startPoint.x -  endPoint.x);
    }

    void postRotationTranslate(PlayerView p1, PlayerView p2, float delay)
    {
        float duration = 0.5f;

        Vector3 handCardInWorld;

        // Chair numbers 2 and up put the hammer at local (-60,-20) of p2 and lower ones at
        // (60,-20), converted to world space through p2's transform.
        if (p2.chairNumber >= 2)
        {
            handCardInWorld = p2.transform.TransformPoint(new Vector3(-60, -20));
        }
        else
        {
            handCardInWorld = p2.transform.TransformPoint(new Vector3(60, -20));
        }

        int extraRotation = 20;

        Sequence t = DOTween.Sequence();
        t.Append(gameObject.transform.DOMove(handCardInWorld, duration));
        // Turns back to a 20 degree tilt on Z during the same 0.5 s move.
        t.Insert(0, gameObject.transform.DORotate(new Vector3(0, rotationfix, extraRotation), duration, RotateMode.Fast));
        t.SetDelay(delay);
    }

    /// <summary>
    /// Fades the chosen glow from transparent white to opaque while scaling the hammer object to
    /// 1.2, over 0.2 s per step (0.1 s for yellow). The count * 2 yoyo loops make count full pulses
    /// that end back at transparent and the original scale. With glowVis, the glow then fades back
    /// to opaque and stays; the yellow glow also starts p2's hit animation when its pulses begin.
    /// </summary>
    void glowAnimation(PlayerView p1, PlayerView p2, bool isYellow, int count, float delay, bool glowVis)
    {
        Color endColor;
        float glowDuration = .2f;

        if (isYellow)
        {
            glowDuration = .1f;
        }

        Image imageToGlow = hammerBlueGlow;
        if (isYellow)
        {
            imageToGlow = hammerYellowGlow;
        }

        hammerImage.gameObject.SetActive(true);
        imageToGlow.gameObject.SetActive(true);

        endColor = new Color();
        endColor.r = 1;
        endColor.g = 1;
        endColor.b = 1;
        endColor.a = 1;

        imageToGlow.color = new Color(1, 1, 1, 0);

        hammerImage.transform.DOLocalMoveX(hammerImage.transform.localPosition.x, delay).OnComplete(delegate {

            Sequence s1 = DOTween.Sequence();

            s1.Append(DOTween.To(() => imageToGlow.color, x => imageToGlow.color = x, endColor, glowDuration));
            s1.Insert(0, gameObject.transform.DOScale(new Vector3(1.2f, 1.2f, 1), glowDuration));

            s1.SetLoops(count * 2, LoopType.Yoyo);

            if (glowVis == true)
            {
                s1.OnComplete(delegate
                {
                    DOTween.To(() => imageToGlow.color, x => imageToGlow.color = x, endColor, glowDuration);
                });
            }

            if (isYellow == true)
            {

                p2.showHammerHitAnimation(0);
            }
        });
    }

    /// <summary>
    /// The popup is shown only when an audio player instance exists, the same check as for the
    /// click sound. Tracking sends ForceIcon with the table id and game number joined by an
    /// underscore, or an empty St1 when no table message is stored. It also sends the target's
    /// chair number, which relies on showHammerAnimation having set playerView2.
    /// </summary>
    public void onHammerClick()
    {
        if (AudioPlayer.instance)
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK, 0);
        }

        if (AudioPlayer.instance)
        {
            ActionCards.Instance.showPopup("pTypeForceShow", true);
        }

        TrackingData data = TrackingData.Instance;

        string tableId = string.Empty;

        TeenpattiMessage.TableInfo message = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
        if (message != null)
        {
            tableId = message.tableID + "_" + GameParentController.Instance.getGameNumber();
        }

        data.setSt1(tableId);
        data.setSt2(String.Empty);
        data.setSt3(String.Empty);
        data.setName("ForceIcon");
        data.setValue(playerView2.chairNumber.ToString());

        TrackingUtility.getInstance().trackAction(data);
    }

    void kill(float delay, bool allclear)
    {
        hammerImage.transform.DOLocalMoveX(hammerImage.transform.localPosition.x, delay).OnComplete(delegate { removeHammer(allclear); });
    }
    /// <summary>
    /// Always hides the yellow glow; with allClear, the default, the blue glow and hammer image are
    /// hidden too. kill passes false, so after the animation the hammer and its last blue glow stay
    /// on screen.
    /// </summary>
    public void removeHammer(bool allClear = true)
    {
        hammerYellowGlow.gameObject.SetActive(false);

        if (allClear)
        {
            hammerBlueGlow.gameObject.SetActive(false);
            hammerImage.gameObject.SetActive(false);
        }
    }
}
