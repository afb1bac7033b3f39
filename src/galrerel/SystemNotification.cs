/*
 * Static wrappers around the platform's scheduling and removal of system notifications. The short
 * overload schedules with no sound, no icon and no badge.
 */
namespace galrerel {
	public class SystemNotification {
		public static void Schedule(string title, string message, int delayInSeconds) {
			Schedule(title, message, null, null, false, delayInSeconds);
		}

		public static void Schedule(string title, string message, string soundName, string iconName, bool displayBadge, int delayInSeconds) {
			Platform.Instance.ScheduleSystemNotification(title, message, soundName, iconName, displayBadge, delayInSeconds);
		}
		
		public static void Clear() {
			Platform.Instance.RemoveAllSystemNotifications();
		}
	}
}
