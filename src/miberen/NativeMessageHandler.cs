/*
 * Maps integer handles to receivers, so a message coming back from the phone reaches the object
 * that registered it; nothing removes a receiver.
 */
using System.Collections.Generic;

namespace miberen {
	public static class NativeMessageHandler {
		private static Dictionary<int, INativeMessageReceiver> sReceivers = new Dictionary<int, INativeMessageReceiver>();

		//! The returned handle goes to the phone, which calls OnNativeMessage with it.
		public static object CreateNativeDelegate(INativeMessageReceiver receiver) {
			// Count + 1 gives 1, 2, 3 in registration order.
			int handle = sReceivers.Count + 1;
			sReceivers[handle] = receiver;
			return handle;
		}

		public static void OnNativeMessage(int handle, int messageIdentifier, string moduleIdentifier, string[] messageArguments, byte[] binaryData) {
			// A handle that was never returned throws KeyNotFoundException.
			sReceivers[handle].OnNativeMessageReceived(messageIdentifier, moduleIdentifier, messageArguments, binaryData);
		}
	}
}
