using System.Net.Sockets;

namespace DeviceManager
{
	/// <summary>
	/// StateObject to implement asynchronous search for network printers
	/// </summary>
	public class StateObject
	{
    // Size of receive buffer.
		public const int bufferSize = 1024;
    
		// The Socket to use.
    public Socket workSocket;
       
    /// Receive buffer.
		public byte[] buffer = new byte[bufferSize];
       
    /// Received data string.
		public System.Text.StringBuilder sb = new System.Text.StringBuilder();
	}
}
