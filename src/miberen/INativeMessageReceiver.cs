namespace miberen {
	public interface INativeMessageReceiver {
		void OnNativeMessageReceived(int messageIdentifider, string moduleIdentifier, string[] messageArguments, byte[] binaryData);
	}
}
