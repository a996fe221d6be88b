/*
 * Schedules a local reminder for the next client's arrival through the VoxelBusters NPBinding
 * notification service. This happens when the app pauses or this object is destroyed; when the app
 * resumes, pending reminders are cancelled and delivered ones cleared. Scheduling always clears
 * first, so this class leaves at most one reminder pending.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;


public class HyperNotifications : MonoBehaviour
{
    void OnApplicationPause (bool isPaused)
    {
        if (isPaused)
        {
            // Going into pause schedules the reminder, and resuming clears it.
            ScheduleNotifications();
        }
        else
        {
            ClearNotifications();
        }
    }

    private void OnDestroy()
    {
        ScheduleNotifications();
    }

    void ClearNotifications()
    {
        NPBinding.NotificationService.CancelAllLocalNotification();
        NPBinding.NotificationService.ClearNotifications();
    }

    void ScheduleNotifications()
    {
        ClearNotifications();

        // Only arrival times still ahead of the device clock are scheduled.
        if (ClientsManager.NextClientTime > System.DateTime.Now)
        {
            Schedule("Your have clients ready to buy bunny buns!", ClientsManager.NextClientTime);
        }
    }

    public static void Schedule(string Message, System.DateTime TriggerDate)
    {        
        CrossPlatformNotification localNotification         = new CrossPlatformNotification();       
        localNotification.AlertBody                         = Message;
        localNotification.FireDate                          = TriggerDate;

        NPBinding.NotificationService.ScheduleLocalNotification(localNotification);
    }
}
