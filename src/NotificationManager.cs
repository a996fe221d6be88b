using VoxelBusters.NativePlugins;
using UnityEngine;

/// <summary>
/// Controls the bunny wake up notifications.
/// </summary>
public class NotificationManager : MonoBehaviour
{
    /// <summary>
    /// Schedules local reminder notifications when the app pauses and clears them when it resumes.
    /// </summary>
    public NotificationManager() { }

    /// <summary>
    /// Initializes the class
    /// </summary>
    public void Init()
    {
        RegisterNotificationTypes();
    }

    /// <summary>
    /// Registers the notifications types, ask for user permissions and sets the application badge to 0.
    /// </summary>
    public void RegisterNotificationTypes()
    {
        NPBinding.NotificationService.RegisterNotificationTypes(NotificationType.Alert | NotificationType.Badge | NotificationType.Sound);
        NPBinding.Utility.SetApplicationIconBadgeNumber(0);
    }

    /// <summary>
    /// Unregisters the notifications.
    /// </summary>
    public void UnRegisterFromNotifications()
    {
        NPBinding.NotificationService.UnregisterForRemoteNotifications();
    }

    /// <summary>
    /// Creates a notification
    /// </summary>
    /// <param name="secondsToWait">Seconds to wait until the notification will be show.</param>
    /// <param name="message">Message to show in the notification center.</param>
    /// <param name="title">Title of the notification</param>
    public void CreateNotification(int secondsToWait, string message, string title)
    {
        // Converts a delay into an absolute fire time; a negative delay gives a past time, which
        // the overload below drops.
        CreateNotification(System.DateTime.Now.AddSeconds(secondsToWait), message, title, string.Empty);
    }

    /// <summary>
    /// Creates a notification.
    /// </summary>
    /// <param name="returnTime">Date when the notification will be shown.</param>
    /// <param name="message">Message to show in the notification center.</param>
    /// <param name="title">Tile of the notification.</param>
    /// <param name="soundName">Sound to play when the notification goes off.</param>
    private void CreateNotification(System.DateTime returnTime, string message, string title, string soundName = "")
    {

        // An empty message is replaced so the scheduled notification never has an empty body.
        if (string.IsNullOrEmpty(message))
        {
            message = "ti tiri tiri ti ri... umh!";
        }

        // A stored NOTIFLOCK of 1 blocks all scheduling through this method.
        if (PlayerPrefs.HasKey("NOTIFLOCK") && PlayerPrefs.GetInt("NOTIFLOCK") == 1)
        {
            return;
        }

        // Past fire times are skipped rather than firing immediately.
        if (returnTime < System.DateTime.Now)
        {
            return;
        }

        CrossPlatformNotification m_notification = new CrossPlatformNotification();
        CrossPlatformNotification.AndroidSpecificProperties m_androidProperties = new CrossPlatformNotification.AndroidSpecificProperties();
        m_androidProperties.ContentTitle = title;
        m_androidProperties.BadgeCount = 1;
        m_notification.AndroidProperties = m_androidProperties;
        m_notification.AlertBody = message;
        m_notification.FireDate = returnTime;
        m_notification.RepeatInterval = eNotificationRepeatInterval.NONE;
        NPBinding.NotificationService.ScheduleLocalNotification(m_notification);
    }

    /// <summary>
    /// Cancels all the scheduled notifications.
    /// </summary>
    public void CancelNotifications()
    {
        NPBinding.NotificationService.ClearNotifications();
        NPBinding.NotificationService.CancelAllLocalNotification();
    }

    /// <summary>
    /// Schedules a wake up notification sequence
    /// </summary>
    private void ScheduleNextLineNotification()
    {
        // Only schedules when a next client time is still in the future; otherwise no reminders
        // are set at all.
        if (SoundSettings.CanNotify() && ClientsManager.NextClientTime > System.DateTime.Now)
        {
            // Seconds until the next client, e.g. 90 minutes ahead gives 5400 seconds; the int
            // cast drops fractions.
            System.TimeSpan nextClientTS = ClientsManager.NextClientTime - System.DateTime.Now;

            string[] possibleMessages = {	"Notification_Wakeup_0",	// in the morning...
                                            "Notification_Wakeup_1",
                                            "Notification_Wakeup_2",	// must be cold...
                                            "Notification_Wakeup_3",	// I've got this funny feeling...
                                            "Notification_Wakeup_4",	// Are you awake?
                                            "Notification_Wakeup_5",	// Alert! Bunnycops...
                                            "Notification_Wakeup_6",	// I know you hate missing a day...
                                            "Notification_Wakeup_7"     // Only an hour to fill...
            };

            string msg = possibleMessages[UnityEngine.Random.Range(0, possibleMessages.Length)];
            Hyper.Notifications.CreateNotification((int)nextClientTS.TotalSeconds, LanguageWizard.GetGameText(msg), "Bunny Buns");

            // Now().AddHours(h) minus Now() is roughly h hours, e.g. 6 h gives 21600 seconds; the
            // two separate Now() reads can differ slightly.
            Hyper.Notifications.CreateNotification((int)UnbiasedTime.Instance.Now().AddHours(6).Subtract(UnbiasedTime.Instance.Now()).TotalSeconds, LanguageWizard.GetGameText("Notification_Wakeup_8"), "Bunny Buns");
            Hyper.Notifications.CreateNotification((int)UnbiasedTime.Instance.Now().AddHours(12).Subtract(UnbiasedTime.Instance.Now()).TotalSeconds, LanguageWizard.GetGameText("Notification_Wakeup_9"), "Bunny Buns");
            Hyper.Notifications.CreateNotification((int)UnbiasedTime.Instance.Now().AddHours(24).Subtract(UnbiasedTime.Instance.Now()).TotalSeconds, LanguageWizard.GetGameText("Notification_Wakeup_10"), "Bunny Buns");
            // One week is 7 * 24 = 168 hours, i.e. 604800 seconds, and reuses the 24-hour message.
            Hyper.Notifications.CreateNotification((int)UnbiasedTime.Instance.Now().AddHours(7 * 24).Subtract(UnbiasedTime.Instance.Now()).TotalSeconds, LanguageWizard.GetGameText("Notification_Wakeup_10"), "Bunny Buns");
        }
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // Reminders are set on pause and all cleared on resume, so pending ones never fire
            // while the game is in front.
            ScheduleNextLineNotification();
        }
        else
        {
            Hyper.Notifications.CancelNotifications();
        }
    }
}
