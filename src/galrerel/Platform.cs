/*
 * Forwards notification and dialog requests to one Java class, through one AndroidJavaClass owned
 * by the shared instance. Each method passes the Java method name as a string and its arguments in
 * parameter order, with no checks or conversion.
 */
using UnityEngine;

namespace galrerel {
	//! Hands each call on unchanged to the phone's Java side.
	public class Platform {
		public static Platform Instance { get; } = new Platform();

		private AndroidJavaClass mJavaClass = new AndroidJavaClass("com.hg.android.cocos2dx.galrerel.Platform");

		public void ScheduleSystemNotification(string title, string message, string soundName, string iconName, bool displayBadge, int delayInSeconds) {
			mJavaClass.CallStatic("scheduleSystemNotification", title, message, soundName, iconName, displayBadge, delayInSeconds);
		}

		public void RemoveAllSystemNotifications() {
			mJavaClass.CallStatic("removeAllSystemNotifications");
		}

		/// <summary>
		/// The tests read the first argument back as the handle that
		/// NativeMessageHandler.OnNativeMessage takes.
		/// </summary>
		public void DisplaySystemDialog(object action, string title, string message, string defaultButtonText, string cancelButtonText) {
			mJavaClass.CallStatic("displaySystemDialog", action, title, message, defaultButtonText, cancelButtonText);
		}
	}
}
