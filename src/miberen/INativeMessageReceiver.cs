/*
 * Callback that NativeMessageHandler invokes for each phone message sent to a registered handle.
 */
namespace miberen {
	public interface INativeMessageReceiver {
		void OnNativeMessageReceived(int messageIdentifier, string moduleIdentifier, string[] messageArguments, byte[] binaryData);
	}
}
