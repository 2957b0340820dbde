using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PosPrinterSO
{
    /// <summary>
    /// Receive object to pass data to/from the client
    /// </summary>
    public class StateObject
    {
        // Size of receive buffer in bytes.
        public const int BufferSize = 1024;

        // Actual buffer.
        public byte[] buffer = new byte[BufferSize];

        public System.Text.StringBuilder sb = new System.Text.StringBuilder();

        // Socket connection state.
        public Socket workSocket = null;



    }

    /// <summary>
    /// All state is static, so every EthernetComm in async mode shares one socket and one set of
    /// events.
    /// </summary>
    public class AsynchronousClient
    {
        /* Port to connect by default */
        public const int port = 9100;

        public static int SUCCESS = 0;

        public static int FAILURE = -1;

        // ManualResetEvent instances signal completion.
        public static ManualResetEvent connectDone = new ManualResetEvent(true);
        public static ManualResetEvent sendDone = new ManualResetEvent(true);
        public static ManualResetEvent receiveDone = new ManualResetEvent(true);

        // Socket client

        public static Socket client;

        // String data to receive.
        public static string recvDataFromCallback;

        // Byte Array data to receive.
        public static byte[] byteRecvData;

        /// <summary>
        /// Opens a connection to the printer with the given IP address and Port No.
        /// </summary>
        /// <param name="ipAddressArg"></param>
        /// <param name="portNo"></param>
        /// <returns></returns>
        public static int OpenPrinter(string ipAddressArg, int portNo)
        {
            // Waits for the connect to complete and returns FAILURE if the socket did not connect.
            try
            {
                // Determining IP Address from string given as input
                IPAddress ipAddress = System.Net.IPAddress.Parse(ipAddressArg);

                // Forming IP End Point class instance from the IP address and port no.
                IPEndPoint remoteEP = new IPEndPoint(ipAddress, portNo);

                // Create a TCP/IP socket.
                client = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);

                // Connect to the remote endpoint.
                connectDone.Reset();
                client.BeginConnect(remoteEP, new AsyncCallback(ConnectCallback), client);
                connectDone.WaitOne();
                if (!client.Connected)
                {
                    return FAILURE;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return FAILURE;
            }
            return SUCCESS;
        }

        /// <summary>
        /// Call back method invoked after connection is initiated using socket.BeginConnect
        /// in OpenPrinter function.
        /// </summary>
        /// <param name="ar"></param>
        public static void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                Socket client = (Socket)ar.AsyncState;

                // Complete the connection.
                client.EndConnect(ar);

                Console.WriteLine("Socket connected to {0}",
                    client.RemoteEndPoint.ToString());

                // Signal that the connection has been made.
                connectDone.Set();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                connectDone.Set();
            }
        }

        /// <summary>
        /// Calls receiveCallback to receive the data from the connection endpoint for the string data type
        /// </summary>
        /// <param name="client"></param>
        /// <param name="recvData"></param>
        public static void Receive(Socket client, ref string recvData)
        {
            try
            {
                //Receive Data from the given endpoint
                StateObject state = new StateObject();
                state.workSocket = client;

                receiveDone.Reset();
                client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                    new AsyncCallback(ReceiveCallback), state);
                receiveDone.WaitOne();

                recvData = recvDataFromCallback;

                byteRecvData = state.buffer;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Calls receiveCallback to receive the data from the connection endpoint for the byte data type
        /// </summary>
        /// <param name="client"></param>
        /// <param name="recvData"></param>
        public static void ReceiveByteData(Socket client, ref byte[] byteRecvData)
        {
            try
            {
                //Receive Data from the given endpoint
                StateObject state = new StateObject();
                state.workSocket = client;

                receiveDone.Reset();
                client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                    new AsyncCallback(ReceiveCallback), state);
                receiveDone.WaitOne();

                // Hands out the buffer once the receive has completed.
                byteRecvData = state.buffer;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Call back method invoked after client receives data using socket.BeginReceive
        /// in Receive/ReceiveByteData function.
        /// </summary>
        /// <param name="ar"></param>
        public static void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the state object and the client socket 
                // from the asynchronous state object.
                StateObject state = (StateObject)ar.AsyncState;
                Socket client = state.workSocket;

                // Read data from the remote device.
                int bytesRead = client.EndReceive(ar);
                // Decodes only the bytes EndReceive reports as received.
                recvDataFromCallback = Encoding.ASCII.GetString(state.buffer, 0, bytesRead); // Receive String data

                // Signal that all bytes have been received.
                receiveDone.Set();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                receiveDone.Set();
            }
        }

        /// <summary>
        /// Calls SendCallback to send data from given endpoint for string data type
        /// </summary>
        /// <param name="client"></param>
        /// <param name="data"></param>
        public static void Send(Socket client, string data)
        {
            // Convert the string data to byte data
            char[] charArray = data.ToCharArray(0, data.Length);
            byte[] byteData = new byte[data.Length];

            // Keeps only the low byte of each char; characters above 255 lose their high byte.
            for (int count = 0; count < data.Length; count++)
            {
                byteData[count] = (byte)charArray[count];
            }

            // Begin sending the data to the remote device.
            try
            {
                // Returns before the data is sent; send errors after this point are only logged in
                // SendCallback.
                client.BeginSend(byteData, 0, byteData.Length, 0,
                    new AsyncCallback(SendCallback), client);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exceptin Thrown = " + e.ToString());
            }
        }

        /// <summary>
        /// Calls SendCallback to send data from given endpoint for byte data type
        /// </summary>
        /// <param name="client"></param>
        /// <param name="byteData"></param>
        public static void SendByte(Socket client, byte[] byteData)
        {
            // Begin sending the data to the remote device.
            try
            {
                client.BeginSend(byteData, 0, byteData.Length, 0,
                    new AsyncCallback(SendCallback), client);
            }
            catch (Exception e)
            {
                Console.WriteLine("Exceptin Thrown = " + e.ToString());
            }
        }

        /// <summary>
        /// Call back method invoked after client sends data using socket.BeginSend
        /// in Send/SendByte function.
        /// </summary>
        /// <param name="ar"></param>
        public static void SendCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                Socket client = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                int bytesSent = client.EndSend(ar);
                Console.WriteLine("Sent {0} bytes to server.", bytesSent);

                // Signal that all bytes have been sent.
                sendDone.Set();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

    }
}
