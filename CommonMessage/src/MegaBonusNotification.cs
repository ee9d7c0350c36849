/*
 * Schedules and cancels three device-local mega bonus reminders through NativeCall, using the
 * bonus details last stored in GameData. Each schedule method re-reads those details and returns
 * early when there are none. Otherwise it cancels the pending notification with its own fixed id,
 * builds the title and body, and passes the delay to ScheduleLocalNotification as a string. Ids
 * are fixed: 0 is the one-hour-left reminder, 1 the start reminder and 2 the collect reminder.
 */
using UnityEngine;

public class MegaBonusNotification
{
	/// <summary>
	/// Created once by the static constructor the first time the class is used; that constructor
	/// already reads GameData, so GameData.Instance must be available by then.
	/// </summary>
	private static readonly MegaBonusNotification instance;
	/// <summary>
	/// getGameName and getBonusAmount read this field without a null check, so they are only
	/// reached after a schedule method has found it non-null.
	/// </summary>
	private CommonMessage.MegaBonusDetails megaBonusDetails;

	static MegaBonusNotification()
	{
		instance = new MegaBonusNotification();
	}

	public static MegaBonusNotification Instance
    {
		get { return instance; }
	}

	private MegaBonusNotification()
	{
		// Details are read at construction and read again before each schedule call, so later
		// server updates are seen by this instance.
		megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
	}

	public void ScheduleMegaBonusStartNotif(long scheduleAfterTime)
	{
		megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
		if (megaBonusDetails == null) {
			return;
		}
		// Clears any pending start reminder so the new one can take id 1.
		CancelMegaBonusNoti (1);
		string title = "Win " + getBonusAmount() + " " + getGameName() + " Chips!";
		string body = "Play " + megaBonusDetails.targetedGCount + " " + getGameName() + " games and win a MEGA BONUS of "
		                 + getBonusAmount() + " " + getGameName() + " Chips!";
        NativeCall.Instance.ScheduleLocalNotification (title, body, scheduleAfterTime + string.Empty, 1.ToString (), "C_ReminderNoPlayMB");
    }

	public void ScheduleMegaBonus1HourLeftNotif(long scheduleAfterTime)
	{
		megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
		if (megaBonusDetails == null) {
			return;
		}
		CancelMegaBonusNoti (0);
		// The delay is subtracted from the time left, giving the time remaining when the
		// notification fires; e.g. 7,200,000 − 3,600,000 = 3,600,000, which getTimeInHrsAndMins
		// shows as "60 mins!".
		string title = "Your MEGA BONUS will expire in " + getTimeInHrsAndMins (GameData.Instance.megaBonusOriginalTimeLeft - scheduleAfterTime);

		string body = "Play " + megaBonusDetails.targetedGCount + " " + getGameName() + " games now and win " + getBonusAmount()
						 + " " + getGameName() + " Chips!";
        NativeCall.Instance.ScheduleLocalNotification (title, body, scheduleAfterTime + string.Empty, 0.ToString (), "C_ReminderOneHourLeftMB");
    }

	public void ScheduleMegaBonusCollectNotif(long scheduleAfterTime)
	{
		megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
        if (megaBonusDetails == null) {
			return;
		}
		CancelMegaBonusNoti (2);
        string title = "Collect your MEGA BONUS now!";
        string body = "You have won " + getBonusAmount() + " " + getGameName() + " Chips! Don't miss it!";
		NativeCall.Instance.ScheduleLocalNotification (title, body, scheduleAfterTime + string.Empty, 2.ToString (), "C_ReminderCollectMB");
	}

	public void CancelMegaBonusCollectNotif()
	{
		CancelMegaBonusNoti (2);
	}

	public void CancelMegaBonusStartNotif()
	{
		CancelMegaBonusNoti (1);
	}

	public void CancelMegaBonus1HourLeftNotif()
	{
		CancelMegaBonusNoti (0);
	}

	/// <summary>
	/// Only ids 0, 1 and 2 reach NativeCall; any other value is ignored.
	/// </summary>
	public void CancelMegaBonusNoti(int NotiTypes)
	{
		switch (NotiTypes) {
		case 0:
			NativeCall.Instance.CancelLocalNotifis(NotiTypes.ToString ());
			break;
		case 1:
			NativeCall.Instance.CancelLocalNotifis(NotiTypes.ToString ());
			break;
		case 2:
			NativeCall.Instance.CancelLocalNotifis(NotiTypes.ToString ());
			break;
		}
	}

	public void CancelAllLocalNotifs()
	{
              NativeCall.Instance.CancelLocalNotifis(0.ToString());
              NativeCall.Instance.CancelLocalNotifis(1.ToString());
              NativeCall.Instance.CancelLocalNotifis(2.ToString());
    }

    /// <summary>
    /// Game ids other than the three listed fall back to the generic "Mega Bonus" label.
    /// </summary>
    private string getGameName()
    {
		string gameNamebase = "Mega Bonus";
		if (megaBonusDetails.gid == GameConstants.UTP_GAME_ID) {
			gameNamebase = "Teenpatti";
		} else if (megaBonusDetails.gid == GameConstants.UR_GAME_ID) {
			gameNamebase = "Rummy";
		} else if (megaBonusDetails.gid == GameConstants.POKER_GAME_ID) {
			gameNamebase = "Poker";
		}
		return gameNamebase;
	}

	private string getBonusAmount()
	{
		// Amounts above 9,999,999 use the normalized form and smaller ones the localized form.
		string bonusAmount = (this.megaBonusDetails.bonusAmount > 9999999) ? ConversionUtility.getNormalizedNumber (this.megaBonusDetails.bonusAmount)
		                            : ConversionUtility.getLocalizedNumber (this.megaBonusDetails.bonusAmount);
		return bonusAmount;
	}

    /// <summary>
    /// Truncates milliseconds to whole minutes and switches to hours only above MinsThreshold (90
    /// by default). For example, 5,400,000 ms is 90 minutes, which is not above the threshold,
    /// giving "90 mins!". 6,000,000 ms gives "1 hr 40 mins!", and 7,260,000 ms gives "2 hrs 1
    /// mins!". One minute or less, including zero and negatives, uses "min!".
    /// </summary>
    public string getTimeInHrsAndMins(long miliSeconds, int MinsThreshold = 90)
    {
		long timeLeftInSeconds = miliSeconds / (1000);
		int timerInMins = (int)(timeLeftInSeconds / 60);
		if (timerInMins > MinsThreshold) {
			int houres = (timerInMins / 60);

			if(houres > 1 ) {
				return houres + " hrs " + (timerInMins - (houres * 60)) + " mins!";
			} else {
				return houres + " hr " + (timerInMins - (houres * 60)) + " mins!";
			}
		} else if (timerInMins > 1) {
			return timerInMins + " mins!";
		} else {
			return timerInMins + " min!";
		}
	}

}
