using UnityEngine;

public class LocalNotificationExample : MonoBehaviour
{

	void Start ()
	{

	}
	
	void Update ()
	{

	}

    /// <summary>
    /// Each schedule first cancels pending notifications of the same type so none are duplicated.
    /// </summary>
    public void MegaBonus_Collect()
    {   
       print("nsks_MegaBonus_Collect");
        
         
        CancelMegaBonusNoti((int)NotiTypes.Collect);
        NativeCall.Instance.ScheduleLocalNotification("MegaBonus_1Hour", "This is content Nsk", "10000", ((int)NotiTypes.Collect).ToString(),"MegaBonus_Collect");
    }

     public void ScheduleMegaBonus_IntroNoti()
    {   
       print("nsks_ScheduleMegaBonus_IntroNoti");
        
         
        CancelMegaBonusNoti((int)NotiTypes.Intro);
        NativeCall.Instance.ScheduleLocalNotification("ScheduleMegaBonus_IntroNoti", "This is content Nsk\nhai hellow second line", "10000", ((int)NotiTypes.Intro).ToString(),"MegaBonus_IntroNoti");
    }

      public void ScheduleMegaBonus_1Hour()
    {   
       print("nsks_ScheduleMegaBonus_1Hour");
        
         
        CancelMegaBonusNoti((int)NotiTypes.Reminder);
        NativeCall.Instance.ScheduleLocalNotification("ScheduleMegaBonus_1Hour", "This is content Nsk", "10000", ((int)NotiTypes.Reminder).ToString(),"MegaBonus_1Hour");
    }

    public void Cancel_MegaBonus_Collect()
    {
        CancelMegaBonusNoti((int)NotiTypes.Collect);
    }

    public void Cancel_ScheduleMegaBonus_IntroNoti()
    {
        CancelMegaBonusNoti((int)NotiTypes.Intro);
    }

    public void Cancel_ScheduleMegaBonus_1Hour()
    {
        CancelMegaBonusNoti((int)NotiTypes.Reminder);
    }

    /// <summary>
    /// Only ids 0, 1 and 2 are cancelled; any other value does nothing. The parameter hides the
    /// NotiTypes enum name here.
    /// </summary>
    public void CancelMegaBonusNoti(int NotiTypes)
    {
        switch (NotiTypes)
        {
            case 0:
                NativeCall.Instance.CancelLocalNotifis(NotiTypes.ToString());
                
                break;
            case 1:
                NativeCall.Instance.CancelLocalNotifis(NotiTypes.ToString());
               
                break;
            case 2:
                NativeCall.Instance.CancelLocalNotifis(NotiTypes.ToString());
                
                break;
        }
    }

    public void CancelAllLocalNotifs()
    {

        // Cancels all three types whether or not they were scheduled.
        NativeCall.Instance.CancelLocalNotifis(((int)NotiTypes.Reminder).ToString());
        NativeCall.Instance.CancelLocalNotifis(((int)NotiTypes.Intro).ToString());
        NativeCall.Instance.CancelLocalNotifis(((int)NotiTypes.Collect).ToString());
    }
}
