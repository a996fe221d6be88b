// Stand-in for the VoxelBusters Cross Platform Native Plugins (notifications, badge, rate-my-app, share sheet); not the real plug-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    /// <summary>Entry point the game calls. Each device-side action prints one line and is recorded for tests.</summary>
    public static class NPBinding
    {
        /// <summary>Every line printed by this stand-in, in order.</summary>
        public static readonly List<string> Log = new List<string>();

        internal static void Print(string line)
        {
            Log.Add(line);
            UnityEngine.Debug.Log(line);
        }

        /// <summary>Forgets everything recorded (for tests).</summary>
        public static void Reset()
        {
            Log.Clear();
            NotificationService.Scheduled.Clear();
            NotificationService.CancelAllCount = 0;
            NotificationService.ClearCount = 0;
            NotificationService.RegisteredTypes = null;
            NotificationService.RemoteUnregistered = false;
            Utility.BadgeNumber = null;
            Utility.RateMyApp.AskCount = 0;
            UI.PopoverPointAtLastTouch = false;
            Sharing.LastShared = null;
            Sharing.LastResult = null;
            Sharing.ShownCount = 0;
        }

        public static class NotificationService
        {
            /// <summary>Local notifications scheduled and not cancelled since.</summary>
            public static readonly List<CrossPlatformNotification> Scheduled = new List<CrossPlatformNotification>();
            public static int CancelAllCount;
            public static int ClearCount;
            /// <summary>Types last passed to RegisterNotificationTypes; null if never called.</summary>
            public static NotificationType? RegisteredTypes;
            public static bool RemoteUnregistered;

            public static void ScheduleLocalNotification(CrossPlatformNotification notification)
            {
                if (notification == null) return;
                Scheduled.Add(notification);
                Print("[Notification] scheduled "
                    + notification.FireDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                    + " \"" + notification.AlertBody + "\"");
            }

            public static void CancelAllLocalNotification()
            {
                Scheduled.Clear();
                CancelAllCount++;
                Print("[Notification] cancelled all");
            }

            /// <summary>Removes delivered notifications from the tray; pending ones stay scheduled.</summary>
            public static void ClearNotifications()
            {
                ClearCount++;
                Print("[Notification] cleared delivered");
            }

            public static void RegisterNotificationTypes(NotificationType types)
            {
                RegisteredTypes = types;
                Print("[Notification] registered types " + types);
            }

            public static void UnregisterForRemoteNotifications()
            {
                RemoteUnregistered = true;
                Print("[Notification] unregistered for remote notifications");
            }
        }

        public static class Utility
        {
            /// <summary>Last app-icon badge number set; null if never set.</summary>
            public static int? BadgeNumber;

            public static void SetApplicationIconBadgeNumber(int number)
            {
                BadgeNumber = number;
                Print("[Badge] set " + number.ToString(CultureInfo.InvariantCulture));
            }

            public static class RateMyApp
            {
                public static int AskCount;

                public static void AskForReviewNow()
                {
                    AskCount++;
                    Print("[Rate] store review asked");
                }
            }
        }

        public static class UI
        {
            /// <summary>Set when the (iPad) popover anchor was moved to the last touch; nothing is shown, so nothing is printed.</summary>
            public static bool PopoverPointAtLastTouch;

            public static void SetPopoverPointAtLastTouchPosition()
            {
                PopoverPointAtLastTouch = true;
            }
        }

        public static class Sharing
        {
            public static ShareSheet LastShared;
            public static eShareResult? LastResult;
            public static int ShownCount;

            /// <summary>Opens the sheet, prints one line, then completes at once with eShareResult.CLOSED.</summary>
            public static void ShowView(ShareSheet sheet, Action<eShareResult> onCompletion)
            {
                LastShared = sheet;
                ShownCount++;
                Print("[Share] share sheet opened: \"" + (sheet == null ? "" : sheet.Text) + "\"");
                LastResult = eShareResult.CLOSED;
                if (onCompletion != null) onCompletion(eShareResult.CLOSED);
            }
        }
    }

    public class CrossPlatformNotification
    {
        public string AlertBody { get; set; }
        public DateTime FireDate { get; set; }
        public eNotificationRepeatInterval RepeatInterval { get; set; }
        public AndroidSpecificProperties AndroidProperties { get; set; }

        public class AndroidSpecificProperties
        {
            public string ContentTitle { get; set; }
            public int BadgeCount { get; set; }
        }
    }

    [Flags]
    public enum NotificationType
    {
        Alert = 1,
        Badge = 2,
        Sound = 4
    }

    public enum eNotificationRepeatInterval
    {
        NONE
    }

    public class ShareSheet
    {
        public string Text { get; set; }
        public string URL { get; set; }
        /// <summary>Image passed to AttachImage (may be null).</summary>
        public Texture2D Image { get; private set; }

        public void AttachImage(Texture2D texture)
        {
            Image = texture;
        }
    }

    public enum eShareResult
    {
        CLOSED
    }
}
