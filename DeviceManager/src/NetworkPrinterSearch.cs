using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;

namespace DeviceManager
{
	/// <summary>
	/// NetworkPrinterSearch Class is to search the network printer using Extended network commands
	/// </summary>
	internal class NetworkPrinterSearch
	{      
		#region private members
		/// <summary>
		/// The socket, group address and port are static, so every instance shares them, and the
		/// last constructor called with arguments sets them.
		/// </summary>
		private static Socket mcastSocket;
		private static IPAddress mcastAddress;
		private static int mcastPort;
		public int noOfPrinters;
		/// <summary>
		/// printIPList belongs to the instance and is filled from the static receivediparray at the
		/// end of SearchPrinter. Both hold at most 100 entries.
		/// </summary>
		public string[] printIPList= new string[100];
		public static int ipcount;
		public static string tempip;
		public static string[] receivediparray = new string[100];

		// ManualResetEvent instances signal completion
		public static ManualResetEvent receiveDone = new ManualResetEvent(true);
		public static ManualResetEvent sendDone = new ManualResetEvent(true);
		/// <summary>
		/// allDone starts signalled. SearchPrinter resets it before each receive, so WaitOne blocks
		/// until ReceiveCallback sets it or a second passes.
		/// </summary>
		public static ManualResetEvent allDone = new ManualResetEvent(true);
      
    // The response from the remote callback
    public static string RecvDataFromCallback;
		#endregion
        
		#region Constructors
		/// <summary>
		/// This constructor joins no group, so SearchPrinter then uses whatever static socket an
		/// earlier instance set up.
		/// </summary>
		public NetworkPrinterSearch()
		{
		}

		/// <summary>
		/// Constructor for NetWorkPrinterSearch Class, it takes Subnet IP address and Port Number as input
		/// </summary>
		/// <param name="multicastip"> Subnet IP address</param>
		/// <param name="portno"> Port Number</param>
		public NetworkPrinterSearch(string multicastip,int portno)
		{
			// IPAddress.Parse throws FormatException on bad text, before any socket is created.
			mcastAddress = IPAddress.Parse(multicastip);
			mcastPort = portno;
			JoinMulticastGroup();			
		}
		#endregion

		#region private Methods
		/// <summary>
		/// JoinMulticast method to create the multicast UDP socket
		/// </summary>
		private static void JoinMulticastGroup()
		{
			// Errors are only written to the console and not rethrown, so construction returns
			// even when the socket setup failed.
			try 
			{
				// Create a multicast socket...
				mcastSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram ,ProtocolType.Udp);
                
				//Get the host name of the local machine
				string HostName = Dns.GetHostName();
				//Get the no of IP Addresses associated with the local machine
				int NoOfIPAddreses = Dns.GetHostByName(HostName).AddressList.Length;
                
				//To start search process through all the available IP addresses
				for(int i=0;i<NoOfIPAddreses;i++)
				{
					//Retrives the string of IP address 
					string IPAddr = Dns.GetHostByName(HostName).AddressList[i].ToString();
					//Create an IP address based on the retrieved IP address 
					IPAddress LocalIPAddress = IPAddress.Parse(IPAddr);
					//Create an IP end point for the IP address and port number
					IPEndPoint LocalIPEndPoint = new IPEndPoint(LocalIPAddress, 0);
					//Bind the socket once, to the end point of the first address
					if(i==0)
					{
						mcastSocket.Bind(LocalIPEndPoint);
					}
					//Specify options for the multi cast 
					MulticastOption mcastOption;
					// Membership is added on the interface of this local address. The end point
					// bound above uses port 0, so the system picks a free port.
					mcastOption = new MulticastOption(mcastAddress, LocalIPAddress);
					//To specify the socket options
					mcastSocket.SetSocketOption(SocketOptionLevel.IP,
						SocketOptionName.AddMembership,
						mcastOption);
				}  
			}
			catch(Exception e)
			{
				Console.WriteLine("\n" +e.ToString());
			}
		}
		
		private string Generatingip(string generated_response)
		{
			string printerip = string.Empty;
			//splitting the response by using comma as a separator
			string[] stringarray = generated_response.Split(',');
			for(int i=0;i<=stringarray.Length;i++)
			{
				if(i>=2 && i<=5)
				{
					if(i==5)
					{
						printerip = printerip + stringarray[i];
					}
					else
					{
						printerip = printerip+ stringarray[i]+ ".";
					}
				}
			}
			return printerip;
		}
		/// <summary>
		/// GetIPAddress function is to get the system IP address
		/// </summary>
		/// <param name="dnsName">DNS name of the system for which IP address is required</param>
		/// <returns> IP address as string value</returns>
		public string GetIPAddress(string dnsName)
		{
			string ipAddr = string.Empty;
			try
			{
				IPHostEntry ipHostInfo = Dns.Resolve(dnsName);
				IPAddress [] addr = ipHostInfo.AddressList;
				// Only the first resolved address is returned. Any failure, including an empty
				// address list, gives an empty string.
				ipAddr = addr[0].ToString();
				return ipAddr;
			}
			catch (Exception e)
			{
				Console.WriteLine (e.Message.ToString());
				return string.Empty;
			}			
		}
		#endregion
        
		#region public Methods
		/// <summary>
		/// SearchPrinter function is to search the network printer
		/// </summary>
		public void SearchPrinter()
		{
			//The below byte array is to retrieve the hard ware path of the printer
			byte[] message = new byte[] { (byte)'.', (byte)',', (byte)':', 0x01, 0x00, 0x00 };
            // Reset so that each search fills the responder list from the first slot.
            ipcount = 0;
          
			try
			{
				// Send multicast packets to the listener.			
				IPEndPoint endPoint = new IPEndPoint(mcastAddress, mcastPort);
				// The send completes on its own, and receiving starts without waiting for
				// sendDone.
				mcastSocket.BeginSendTo(
					message,
					0,
					message.Length,
					SocketFlags.None,
					endPoint,
					new AsyncCallback(SendCallback),
					mcastSocket);

				// receive datagram from remote device
				IPEndPoint originatelPort = new IPEndPoint(IPAddress.Any, 0);
				EndPoint senderIdentification = originatelPort;

				// Wait for search for the device response
				try
				{
					string data;

					do
					{
						allDone.Reset();                        
						StateObject state = new StateObject();
						state.workSocket = mcastSocket;

						// Begin receiving the data from the remote device.
						mcastSocket.BeginReceiveFrom(state.buffer, 0, StateObject.bufferSize, SocketFlags.None,
							ref senderIdentification, new AsyncCallback(ReceiveCallback), state);                        
						// Wait until a Receive operation completes; stop when no reply arrives
						// within a second.
						if(!allDone.WaitOne(1000, false))
						{
							break;
						}
						// The buffer is read once the receive has finished.
						data = Encoding.ASCII.GetString(state.buffer);
						//To check exit of the Search Printer
						if(data[0] == 0)
						{
							// The loop ends when the first byte of the received buffer is zero.
							// Otherwise another receive is posted.
							break;
						}
					}
					while ( true );
				}
				catch(Exception e)
				{
					Console.WriteLine (e.ToString());
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("\n" +e.ToString());
			}
			// Gives pending callbacks a second to record responders before the count is copied.
			System.Threading.Thread.Sleep(1000);
			noOfPrinters = ipcount;
			for (int k = 0; k < ipcount; k++ )
			{
				printIPList[k] = Generatingip(receivediparray[k]);
			}
		}
		/// <summary>
		/// ReceiveCallback function is used to get the response from the network printer
		/// </summary>
		/// <param name="ar">IAsyncResult instance</param>
		public static void ReceiveCallback(IAsyncResult ar)
		{
			try 
			{
				// Retrieve the state object and the client socket 
				// from the asynchronous state object.
				StateObject state = (StateObject) ar.AsyncState;
				Socket client = state.workSocket;
          
				IPEndPoint originatelPort = new IPEndPoint(IPAddress.Any, 0);
				EndPoint senderIdentification = originatelPort;
				// Read data from the remote device.
				client.EndReceiveFrom(ar,ref senderIdentification);
				// The sender's address text is stored here and later split on commas by
				// Generatingip.
				tempip = senderIdentification.Serialize().ToString();
				// Replies beyond the array length are dropped, so ipcount never exceeds 100.
				if (ipcount < receivediparray.Length)
				{
					receivediparray[ipcount]  =tempip;
					ipcount = ipcount + 1;
				}
				// Only the text of the latest reply is kept.
				RecvDataFromCallback = Encoding.ASCII.GetString(state.buffer);
           
				// Signal that all bytes have been received.
				allDone.Set();
			}

			catch (Exception e) 
			{
				Console.WriteLine(e.ToString());
			}
		}

		/// <summary>
		/// SendCallback function is to send the extended network command to the network printer
		/// </summary>
		/// <param name="ar">IAsyncResult instance</param>
    public static void SendCallback(IAsyncResult ar) 
    {
			try 
			{                         
				// Signal that all bytes have been sent.
				Socket client = (Socket) ar.AsyncState;             
				client.EndSend(ar);              
				sendDone.Set();
			} 
			catch (Exception e) 
			{
				Console.WriteLine(e.ToString());
			}
			}		
		#endregion
	}
}
