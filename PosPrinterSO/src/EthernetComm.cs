using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PosPrinterSO
{
    /// <summary>
    /// Sync mode uses its own blocking socket; async mode delegates to the static
    /// AsynchronousClient, so two async instances share a connection.
    /// </summary>
    public class EthernetComm
    {
        #region Socket Ety Comm Codings

        private Socket s;
        private bool asyncFlag;
        private int portNo;

        /* Code to use default port 9100 for opening the printer 09Jul09_onEthernet/ETy/USB */
        private int defaultPort = 9100;

        /* Code to use Common error code for all Communication media 09Jul09_onEthernet/ETy/USB */
        private int SUCCESS = 0, FAILURE = -1, SEND_DATA_FAILURE = -3,
                RECV_DATA_FAILURE = -4, CLOSE_PRINTER_FAILED = -5;

        /* Constructor to use default port when a port number is not provided */
        public EthernetComm()
        {
            portNo = defaultPort;
        }
        /* Constructor to use the provided port number for opening the printer */
        public EthernetComm(int pNo)
        {
            portNo = pNo;
        }
        public int OpenPrinter(String ipAddress, bool aSynchronous)
        {
            /* preferences from user to use Asynchronous mode of comm vs Synchronous mode */
            asyncFlag = aSynchronous;

            /* when user wants to use Async flag switched OFF (to false) this flow will work */
            if (asyncFlag == false)
            {
                ipAddress = RemoveLeadingZeros(ipAddress);

                // Connect to a remote device.
                // Determining IP Address from string given as input
                IPAddress ipAddr = System.Net.IPAddress.Parse(ipAddress);
                // Forming IP End Point class instance from the IP address and port no.
                IPEndPoint remoteEP = new IPEndPoint(ipAddr, portNo);

                // Create a TCP/IP socket.
                s = new Socket(remoteEP.Address.AddressFamily,
                    SocketType.Stream, ProtocolType.Tcp);
                //Add socket option like readtimeout
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 1000);

                // Connect the socket to the remote endpoint.
                /* Code to use error code 09Jul09_onEthernet/ETy/USB */
                try
                {
                    s.Connect(remoteEP);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Thrown: " + ex.ToString());
                    return FAILURE;
                }
            }
            /* when user wants to use Async flag switched ON (to true) this flow will work */
            else
            {
                // Async opening reports FAILURE when parsing or connecting fails.
                return AsynchronousClient.OpenPrinter(ipAddress, portNo);
            }
            /* Code to use error code 09Jul09_onEthernet/ETy/USB */
            return SUCCESS;

        }
        /// <summary>
        /// Closes the Ethernet Connection
        /// </summary>
        /// <returns>
        /// SUCCESS - when connection is closed successfully
        /// CLOSE_PRINTER_FAILED - when connection is not closed properly
        /// </returns>
        public int ClosePrinter()
        {
            /* when user wants to use Async flag switched OFF (to false) this flow will work */
            if (asyncFlag == false)
            {
                try
                {
                    // Throws, and so returns CLOSE_PRINTER_FAILED, when the printer was never
                    // opened in sync mode and s is null.
                    s.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Thrown: " + ex.ToString());
                    return CLOSE_PRINTER_FAILED;
                }
            }
            /* when user wants to use Async flag switched ON (to true) this flow will work */
            else
            {
                try
                {
                    AsynchronousClient.client.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Thrown: " + ex.ToString());
                    return CLOSE_PRINTER_FAILED;
                }
            }
            return SUCCESS;
        }

        /// <summary>
        /// Send string type data to printer through ethernet connection
        /// </summary>
        /// <param name="printData"> - data to be sent</param>
        /// <returns>Indicates success or failure of data transfer</returns>
        public int SendDataToPrinter(string printData)
        {
            // Convert the string data to byte data
            char[] charArray = printData.ToCharArray(0, printData.Length);
            // Narrows each char to a byte, so characters above 255 lose their high byte, the same
            // as in AsynchronousClient.Send.
            byte[] byteData = new byte[printData.Length];

            for (int count = 0; count < printData.Length; count++)
            {
                byteData[count] = (byte)charArray[count];
            }

            // Business Logic - Using Synchronous mode for normal mode of comm
            // and Asynchronous mode when asyncFlag is true during OpenPrinter
            if (asyncFlag == false)
            {
                // Send the data through the socket.{s.Send(byteData) method}
                // Using overload method Send(buffer,off,size,soketflag) method
                /* Code to use error code 09Jul09_onEthernet/ETy/USB */
                try
                {
                    s.Send(byteData, 0, byteData.Length, SocketFlags.None);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Thrown: SendDataToPrinter " + ex.ToString());
                    return SEND_DATA_FAILURE;
                }
            }
            else
            {
                // The async send returns before completion, so SUCCESS only means the send was
                // queued.
                AsynchronousClient.Send(AsynchronousClient.client, printData);
            }
            /* Code to use error code 09Jul09_onEthernet/ETy/USB */
            return SUCCESS;
        }

        /// <summary>
        /// Send byte type data to printer through ethernet connection
        /// </summary>
        /// <param name="byteData"> - data to be sent</param>
        /// <returns>Indicates success or failure of data transfer</returns>
        public int SendByteDataToPrinter(byte[] byteData)
        {
            // Business Logic - Using Synchronous mode for normal mode of comm
            // and Asynchronous mode when asyncFlag is true during OpenPrinter
            if (asyncFlag == false)
            {
                // Send the data through the socket.{s.Send(byteData) method}
                // Using overload method Send(buffer,off,size,soketflag) method

                /* Code to use error code 09Jul09_onEthernet/ETy/USB */
                try
                {
                    s.Send(byteData, 0, byteData.Length, SocketFlags.None);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Thrown: SendDataToPrinter " + ex.ToString());
                    return SEND_DATA_FAILURE;
                }
            }
            else
            {
                AsynchronousClient.SendByte(AsynchronousClient.client, byteData);
            }
            /* Code to use error code 09Jul09_onEthernet/ETy/USB */
            return SUCCESS;
        }

        /// <summary>
        /// Receive string type of data printer through ethernet connection using normal synchronous socket
        /// </summary>
        /// <param name="recvData">- received string data address</param>
        /// <returns>Indicates success or failure of data received</returns>
        public int RecvDataFromPrinter(ref string recvData)
        {
            // Business Logic - Using Synchronous for normal mode of comm
            // and Asynchronous mode when asyncFlag is true during OpenPrinter
            if (asyncFlag == false)
            {
                try
                {
                    // Receive data from the printer
                    byte[] byteRecvData = new byte[1024];

                    // Reads only what is already buffered; with nothing available it reads zero
                    // bytes and returns an empty string.
                    int bytesRead = s.Receive(byteRecvData, 0, s.Available, SocketFlags.None);

                    // Converting the byte array to string
                    recvData = Encoding.ASCII.GetString(byteRecvData, 0, bytesRead);

                }

                /* Code to use error code 09Jul09_onEthernet/ETy/USB */
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Thrown: RecvDataFromPrinter " + ex.ToString());
                    /* Returning RECV_DATA_FAILURE also added Extra catch brackets  */
                    return RECV_DATA_FAILURE;
                }

            }
            else
            {
                AsynchronousClient.Receive(AsynchronousClient.client, ref recvData);
            }
            /* Code to use error code 09Jul09_onEthernet/ETy/USB */
            return SUCCESS;
        }

		//----17Sep09--6.8.8.10----//
		#region RemoveLeadingZeros
        /// <summary>
        /// "This function will parse the ip address and remove the leading Zeros in each octect" 
        ///  Ex: 010.002.003.004 to 10.2.3.4
        /// </summary>
        /// <param name="iPAddress"> - ip address to be parsed</param>
        /// <returns>returns parsed ip address</returns>
        private string RemoveLeadingZeros(string iPAddress)
        {
            //Intialize char array with delimiter
            string charArr = ".";
            //split the Ip address based on "."
            string[] SplitArr = iPAddress.Split(charArr.ToCharArray());

            string dupIpaddress = string.Empty;
            string tmpOct = string.Empty;
            //iterate through each octet and remove leading zeros
            foreach (string item in SplitArr)
            {
                //Remove leading zeroes
                tmpOct = item.TrimStart("0".ToCharArray()).Trim();
                //if some octect contains only zeros then use 0
                if (tmpOct.Length < 1)
                { tmpOct = "0"; }
                //concat each octet seperated by delimiter
                dupIpaddress += tmpOct; dupIpaddress += charArr;

            }
            //Remove trailing delimiter
            dupIpaddress = dupIpaddress.TrimEnd(charArr.ToCharArray());
            //return ip address
            return dupIpaddress;
        }
		#endregion RemoveLeadingZeros

        /// <summary>
        /// Receive byte type of data printer through ethernet connection using normal synchronous socket
        /// </summary>
        /// <param name="byteData">- received byte data address</param>
        /// <returns>Indicates success or failure of data received</returns>
        public int RecvByteDataFromPrinter(ref byte[] byteData)
        {
            // Data buffer received
            /* Byte array length should be set to 1024 based on 22Jul08 changes */
            byte[] recvByteData = new byte[1024];

            /* Receive time out is modified from 110 seconds toc 1 second */
            int nWaitTime = 1000;
            // Polls every 100 ms for up to 1000 ms, so at most 10 sleeps before reading whatever
            // has arrived.
            int nInc = 100;

            // Business Logic - Using Synchronous mode for normal mode of comm
            // and Asynchronous mode when asyncFlag is true during OpenPrinter
            if (asyncFlag == false)
            {
                // Receive the response from the remote device.
                /* Code to use error code 09Jul09_onEthernet/ETy/USB */
                try
                {
                    // Introduced Receive retry mechanism for ETy, 18Sep09
                    int nTotalWaitTime = 0;
                    nTotalWaitTime = 0;
                    while (s.Available == 0 && nTotalWaitTime < nWaitTime)
                    {
                        System.Threading.Thread.Sleep(nInc);
                        nTotalWaitTime += nInc;
                    }
                    // S.Receive API reads the status of the data in the connection
                    s.Receive(recvByteData, 0, s.Available, SocketFlags.None);

                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception Thrown: RecvDataFromPrinter " + ex.ToString());
                    // Rethrows instead of returning RECV_DATA_FAILURE, so callers must catch;
                    // throw ex also resets the stack trace.
                    throw ex;
                }

            }
            else
            {
                AsynchronousClient.ReceiveByteData(AsynchronousClient.client, ref recvByteData);
            }
            /*Assigning receiving data to the out parameter byteData */
            byteData = recvByteData;
            /* Code to use error code 09Jul09_onEthernet/ETy/USB */
            return SUCCESS;
        }
		#endregion Socket Ety Comm Codings
    }
}
