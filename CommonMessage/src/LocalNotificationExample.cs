/*
 * Schedules and cancels three kinds of local notification through NativeCall.Instance, each kind
 * keyed by a GameConstants integer that is sent as its string form. Every schedule method cancels
 * its kind through CancelMegaBonusNoti before calling ScheduleLocalNotification with a title, a
 * body, the value "10000", the id string and a name. The per-kind cancel methods use the same
 * switch, while CancelAllLocalNotifs calls the native cancel directly. Start and Update are empty.
 */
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
        
         
        CancelMegaBonusNoti(GameConstants.MegaBonus_Collect);
        // The fourth argument is the same string CancelMegaBonusNoti sends for this kind, since
        // both come from GameConstants.MegaBonus_Collect.ToString().
        NativeCall.Instance.ScheduleLocalNotification("MegaBonus_1Hour", "This is content Nsk", "10000", GameConstants.MegaBonus_Collect.ToString(),"MegaBonus_Collect");
    }

     public void ScheduleMegaBonus_IntroNoti()
    {   
       print("nsks_ScheduleMegaBonus_IntroNoti");
        
         
        CancelMegaBonusNoti(GameConstants.MegaBonus_IntroNoti);
        // The body holds a newline, so it is passed as two lines of text.
        NativeCall.Instance.ScheduleLocalNotification("ScheduleMegaBonus_IntroNoti", "This is content Nsk\nhai hellow second line", "10000", GameConstants.MegaBonus_IntroNoti.ToString(),"MegaBonus_IntroNoti");
    }

      public void ScheduleMegaBonus_1Hour()
    {   
       print("nsks_ScheduleMegaBonus_1Hour");
        
         
        CancelMegaBonusNoti(GameConstants.MegaBonus_1Hour);
        NativeCall.Instance.ScheduleLocalNotification("ScheduleMegaBonus_1Hour", "This is content Nsk", "10000", GameConstants.MegaBonus_1Hour.ToString(),"MegaBonus_1Hour");
    }

    public void Cancel_MegaBonus_Collect()
    {
        CancelMegaBonusNoti(GameConstants.MegaBonus_Collect);
    }

    public void Cancel_ScheduleMegaBonus_IntroNoti()
    {
        CancelMegaBonusNoti(GameConstants.MegaBonus_IntroNoti);
    }

    public void Cancel_ScheduleMegaBonus_1Hour()
    {
        CancelMegaBonusNoti(GameConstants.MegaBonus_1Hour);
    }

    /// <summary>
    /// Only ids 0, 1 and 2 are cancelled; any other value does nothing.
    /// </summary>
    public void CancelMegaBonusNoti(int NotiTypes)
    {
        // The three cases do the same thing: the int is turned into its decimal string, so a value
        // of 1 is sent as "1".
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
        NativeCall.Instance.CancelLocalNotifis(GameConstants.MegaBonus_1Hour.ToString());
        // These direct calls skip the switch, so no check on the value being 0, 1 or 2 is made
        // here.
        NativeCall.Instance.CancelLocalNotifis(GameConstants.MegaBonus_IntroNoti.ToString());
        NativeCall.Instance.CancelLocalNotifis(GameConstants.MegaBonus_Collect.ToString());
    }
}
