/*
 * Shows a downtime popup that counts down the received duration on a TimeTicker, registering
 * itself as the timer callback, and records a SawDowntimePage tracking action; the Okay button
 * quits the application.
 */
using UnityEngine;

public class MaintanancePopup : BasePopup, TimeTicker.MyTimerCallback
{
	public TimeTicker duration;

	private long startTime;

	public void setMaintananceData(CommonMessage.DownTimePage downTimePage)
	{
		base.transform.gameObject.SetActive(true);
		// A null page still leaves the popup visible, but starts no countdown and sends no
		// tracking.
		if (downTimePage == null)
		{
			return;
		}
		this.duration.setTime(downTimePage.duration);
		this.duration.setMyTimerCallback(this);
		this.duration.start();

		TrackingData trackingData = TrackingData.Instance;
		trackingData.setSt1("Downtime");
		trackingData.setSt2(string.Empty);
		trackingData.setSt3(string.Empty);
		string name = "SawDowntimePage";
		trackingData.setName(name);
		trackingData.setValue(string.Empty);
		TrackingUtility.getInstance().trackAction(trackingData);
	}

	public void timerEnded()
	{
	}

	public void OkayBtnClicked()
	{
		Application.Quit();
	}
}
