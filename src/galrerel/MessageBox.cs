/*
 * Shows a native system dialog with one or two buttons. Each overload forwards to the full Show,
 * and the short forms supply a localized OK label. Button actions are wrapped in a native
 * callback, which the platform calls with the pressed button's index.
 */
using System;
using miberen;

namespace galrerel {
	public class MessageBox {
		public static void Show(string title, string message) {
			Show(title, message, Language.Get("T_INFO_OK"), null, null, null);
		}

		public static void Show(string title, string message, string buttonText, Action buttonPressed) {
			Show(title, message, buttonText, buttonPressed, null, null);
		}

		public static void Show(string title, string message, string defaultButtonText, Action defaultButtonAction, string cancelButtonText, Action cancelButtonAction) {
			
			object action = null;
			// A native delegate is created only when there is something to call back, otherwise
			// null is passed.
			if(defaultButtonAction != null || cancelButtonAction != null) {
				action = NativeMessageHandler.CreateNativeDelegate(new MessageBoxNativeCallback(defaultButtonAction, cancelButtonAction)); 
			}
			
			Platform.Instance.DisplaySystemDialog(action, title, message, defaultButtonText, cancelButtonText);
		}
	}

	public class MessageBoxNativeCallback : INativeMessageReceiver {
		
		private Action mDefaultAction;
		private Action mCancelAction;
		
		public MessageBoxNativeCallback(Action defaultAction, Action cancelAction) {
			mDefaultAction = defaultAction;
			mCancelAction = cancelAction;
		}

		/// <summary>
		/// The first argument must hold an integer; a non-numeric value makes Convert throw. The
		/// value 0 runs the cancel action and 1 runs the default one. Any other value, or a null
		/// action, does nothing.
		/// </summary>
		public void OnNativeMessageReceived(int messageIdentifier, string moduleIdentifier, string[] messageArguments, byte[] binaryData) {
			int returnedButton = Convert.ToInt32(messageArguments[0]);
			
			if(returnedButton == 0 && mCancelAction != null) {
				mCancelAction();
			} else if(returnedButton == 1 && mDefaultAction != null) {
				mDefaultAction();
			}
		}
	}
}
