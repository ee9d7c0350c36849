/*
 * Counts down a set duration each frame and shows the time left in a text label as mm:ss or
 * hh:mm:ss. setTime stores the duration in seconds and start arms the countdown. Update adds up
 * frame time until the duration is reached, then calls reset and the end callback. Before that
 * point, Update may fire one intermediate callback per frame when a listed threshold is crossed,
 * and it refreshes the label. stayOnEnd decides whether the label hides or shows zeros after
 * reset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeTicker : MonoBehaviour
{
	private float time;
	public Text txt_time;
	private List<long> intermediateTimeList;
	private IntermediateTimeCallback intermediateCallback;
	public interface IntermediateTimeCallback
	{
		void intermediateTime(long value);
	}
	private bool stayOnEnd;
	private bool startTimer;
	private bool noHours;
	private float totalTime;
	private MyTimerCallback myTimerCallback;
	public interface MyTimerCallback
	{
		void timerEnded();
	}

	private void Start()
	{
	}

	/// <summary>
	/// Sets the time.(In Seconds)
	/// </summary>
	/// <param name="miliSeconds">Mili seconds.</param>
	public void setTime(long miliSeconds)
	{
		// Stores the duration in seconds, so 90000 ms becomes 90 seconds.
		time = miliSeconds / 1000.00f;
	}

	public float getTime()
	{
		return time;
	}

	public void start()
	{
		// Restarts elapsed time from zero. Any value set earlier through setCurrentTime is lost.
		totalTime = 0;
		startTimer = true;
		txt_time.enabled = true;
	}

	public void reset()
	{
		totalTime = 0;
		startTimer = false;
		// If stayOnEnd is false, the label is hidden when the countdown stops. If it is true, the
		// label stays visible with a zeroed time in the current format.
		if (!stayOnEnd)
		{
			txt_time.enabled = false;
		}
		else
		{
			if (noHours)
			{
				setTimeText("00:00");
			}
			else
			{
				setTimeText("00:00:00");
			}
		}
	}

	public bool isStayOnEnd()
	{
		return stayOnEnd;
	}

	public void setStayOnEnd(bool stayOnEnd)
	{
		this.stayOnEnd = stayOnEnd;
	}

	/// <summary>
	/// Creates the time string from seconds
	/// </summary>
	/// <param name="miliSeconds">Seconds.</param>
	public string createTimeString(long miliSeconds)
	{
		// The value is treated as whole seconds. For example, 3725 gives 1 hour, 125 seconds left
		// over, 2 minutes and 5 seconds, which formats as "01:02:05", or "02:05" when noHours is
		// set.
		long secLeft = miliSeconds;
		int hour = (int)(secLeft / 3600);
		int remainingSec = (int)(secLeft % 3600);
		int min = (int)(remainingSec / 60);
		int sec = (int)(remainingSec % 60);
		string hoursSt = ((hour < 10 ? "0" : string.Empty) + hour);
		string minuteSt = ((min < 10 ? "0" : string.Empty) + min);
		string secSt = ((sec < 10 ? "0" : string.Empty) + sec);
		// In the noHours format, hours are left out and the minutes are not carried over. For
		// example, 3725 shows as "02:05".
		if(noHours){
			return minuteSt + ":" + secSt + string.Empty;
		}else{
			return hoursSt + ":" + minuteSt + ":" + secSt + string.Empty;
		}
	}

	public void setNoHours(bool noHours)
	{
		this.noHours = noHours;
	}

	public void setTimeText(string timeText)
	{
		txt_time.text = timeText;
	}

	public bool isRunningNow()
	{
		return startTimer;
	}

	/// <summary>
	/// Sets the intermediate timer.
	/// </summary>
	/// <param name="intermediateTime">Intermediate time.</param>
	/// <param name="callback">Callback.</param>
	public void setIntermediateTimerCallback(List<long> intermediateTime, IntermediateTimeCallback callback)
	{
		// The list is kept by reference, and entries are removed from it as they fire.
		intermediateTimeList = intermediateTime;
		intermediateCallback = callback;
	}

	// Update is called once per frame
	void Update()
	{
		if (startTimer)
		{
			totalTime += Time.deltaTime;
			// The countdown ends once elapsed time reaches the duration. reset runs before the
			// callback, so the callback sees the timer already stopped.
			if (totalTime >= time)
			{
				reset();
				if (myTimerCallback != null)
				{
					myTimerCallback.timerEnded();
				}
			}
			else
			{
				// Truncates to whole seconds remaining. For example, 90 minus 0.4 gives 89.
				long cuT = (long)(time - totalTime);
				checkForIntermediateCallback(cuT);
				setTimeText(createTimeString(cuT));
			}
		}
	}

	private void checkForIntermediateCallback(long currTime)
	{
		if (intermediateCallback != null)
		{
			// Fires only for the first threshold that the remaining time has reached and then
			// removes it, so at most one threshold fires per frame. For example, with thresholds
			// [30, 10] and 25 seconds left, the callback gets 25 and the 30 entry is removed.
			for (int i = 0; i < intermediateTimeList.Count; i++)
			{
				long l = intermediateTimeList[i];
				if (currTime <= l)
				{
					intermediateCallback.intermediateTime(currTime);
					intermediateTimeList.RemoveAt(i);
					break;
				}
			}
		}
	}

	public float getCurrentTime()
	{
		return totalTime;
	}

	public void setCurrentTime(float totalTime)
	{
		this.totalTime = totalTime;
	}

	public void setMyTimerCallback(MyTimerCallback myTimerCallback)
	{
		this.myTimerCallback = myTimerCallback;
	}

	public string getText()
	{
		return txt_time.text;
	}
}
