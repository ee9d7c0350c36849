/*
 * Animates a UI Text counting from one whole number to another, with optional prefix, suffix and
 * compact formatting above a threshold. setInitialValue fixes the start, setTick sets the target
 * and step, and Update advances the shown number each frame until it reaches the target, which
 * then becomes the new start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelTick : MonoBehaviour
{
    public Text text;

    public string preNumberText         = string.Empty;
    public string postNumberText        = string.Empty;

    public static readonly float DEFAULTSPEED   = 60;
    public static readonly long NOTHRESHOLD     = -1;

    public long thresholdValue  = NOTHRESHOLD;

    long start;
    long end;
    float breakValue;
    bool ticking;
    public static readonly float breakSize = 20;
    float distance;
    float speed = DEFAULTSPEED;

    float baseX;
    float baseY;
    float ogbaseX;
    float ogbaseY;

    public void setSpeed(float speed){
        this.speed  = speed;
    }

	// Update is called once per frame
	void Update () {
        if (!ticking)return;

        distance += Time.deltaTime * speed;
        // Moves a twentieth of the gap per unit of distance, so it arrives after 20/speed seconds:
        // 100 to 300 at speed 60 gives breakValue 10, shows 160 after 0.1 s, and ends after about
        // a third of a second.
        float newCount  = start + breakValue * distance;
        if (start > end){
            if (newCount < end){
                newCount    = end;

                setMyText(end);

                start       = end;
                ticking     = false;
            }
        }else{
        if (newCount > end)
            {
                newCount = end;

                setMyText(end);

                start = end;
                ticking = false;
            }
        }
        if (ticking)
            setMyText((long)newCount);        
    }

    public void setInitialValue(long start, bool startTick= true){
        this.start  = start;
        this.end    = start;

        if (startTick)
            startTicking();
    }

    public void setTick(long end, bool startTick= true, bool later= false){
        this.end    = end;
        // Uses the settled start, so a setTick during a running count restarts from the last
        // settled value, not from the number on screen.
        this.breakValue = (end - start) / breakSize;
        this.distance   = 0;
        ticking         = false;

        if (later)return;

        if (startTick)
            startTicking();
        else
            setMyText(end);
    }

    public long getCurrentChipCount(){
        // Returns the settled value; while ticking it still holds the value from before the count
        // began.
        return this.start;
    }

    public long getEnd(){
        return this.end;
    }

    public void startTicking(){
        ticking     = true;

        // Equal start and end give a zero step, so the value is shown once and ticking stops.
        if (start == end){
            ticking = false;
            setMyText(end);
        }
    }

    public void setThresholdValue(long thresholdValue) {
        this.thresholdValue = thresholdValue;
    }

    void setMyText(long newValue){
        string newCountStr;
        if (this.thresholdValue != NOTHRESHOLD)
        {
            // Values whose size reaches the threshold use the normalized form; smaller ones, and
            // all values when no threshold is set, use the localized form.
            if (Mathf.Abs(newValue) >= this.thresholdValue)
            {
                newCountStr = ConversionUtility.getNormalizedNumber(newValue,2,4);
            }
            else
            {
                newCountStr = ConversionUtility.getLocalizedNumber(newValue);
            }
        }
        else
        {
            newCountStr = ConversionUtility.getLocalizedNumber(newValue);
        }
        text.text = preNumberText + newCountStr + postNumberText;
    }
}
