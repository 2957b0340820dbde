/*
 * Counts the machine's serial and parallel ports through two Win32 calls. Each method calls the
 * print spooler's EnumPorts at level 2 twice: first with no buffer to learn the byte size, then
 * with an unmanaged buffer of that size. It copies the returned PORT_INFO_2 records into an array
 * and tests their names for a COM or LPT prefix. GetAvailablePorts keeps the LPT numbers parsed
 * from those names, but it finds COM numbers by probing COM0 to COM255 with QueryDosDevice. It
 * publishes its results only through public fields, so callers read them after it returns 0.
 */
using System;
using System.Runtime.InteropServices;

namespace DeviceManager
{

	/// <summary>
	/// A Port Enumerator class using Win32 API's
	/// </summary>
	public class PortEnumerator
	{
		//The following are useful Win32 declarations
		//Enumerate Ports structure.
		public struct PORT_INFO_2 
		{
			 /// <summary>
			 /// PtrToStructure fills these fields in declaration order, so their order and types
			 /// must match the native record.
			 /// </summary>
			 public string pPortName;
			 public string pMonitorName;
			 public string pDescription;
			 public PortType fPortType;
			 /// <summary>
			 /// Keeps the managed size equal to the native record, which the read loops use as the
			 /// stride between records.
			 /// </summary>
			 internal int Reserved;
		}

		//Port Type flags.
		[FlagsAttribute]
		public enum PortType 
		{
			write = 0x0001,
			read = 0x0002,
			redirected = 0x0004,
			net_attached = 0x0008
		}

		//Error code returned by Win32 API call
		public const int Success = 0;


		/// <summary>
		/// Only GetAvailablePorts assigns these two fields; the two GetNoOf methods leave them
		/// untouched.
		/// </summary>
		public int noSerialPorts = 0;
		public int noParallelPorts = 0;

		/// <summary>
		/// Win32 API definition for enumerating ports.
		/// </summary>
		[DllImport("winspool.drv",EntryPoint="EnumPortsA",SetLastError=true)]
		private static extern int EnumPorts(string pName,int Level,IntPtr lpbPorts,int cbBuf,
			ref int pcbNeeded,ref int pcReturned); 



		/// <summary>
		/// Win32 definition for QueryDosDevice definition. Used in obtaining
		/// real DOS device associated with COMx label
		/// </summary>
		[DllImport("kernel32.dll",EntryPoint="QueryDosDevice")]
		private static extern UInt32 QueryDosDevice(string lpDeviceName,IntPtr lpTargetPath,UInt32 ucchMax);



		/// <summary>
		/// Method to get the total number of serial ports.
		/// </summary>
		/// <returns>The Total Number of serial ports</returns>
		public int GetNoOfSerialPort()
		{
			int ret,no_of_ports=0,buf_size=0;
			IntPtr port_buf_ptr=IntPtr.Zero;
			string name = string.Empty;
			int serPortCount=0;
			int parPortCount=0;
		
			PORT_INFO_2[] port_buf=null;

			// With a zero-size buffer this call is expected to fail and only fills buf_size with
			// the bytes required.
			ret = EnumPorts(name,2,port_buf_ptr,0,ref buf_size ,ref no_of_ports);
		
			try 
			{

				port_buf_ptr = Marshal.AllocHGlobal(buf_size+1);
				ret = EnumPorts(name,2,port_buf_ptr,buf_size,ref buf_size ,ref no_of_ports);
			
				int error = Marshal.GetLastWin32Error();

				// EnumPorts returns nonzero on success, so a result different from Success (0)
				// marks the success branch.
				if(ret!=PortEnumerator.Success)
				{
					IntPtr tmp_port_ptr=port_buf_ptr;
					port_buf = new PORT_INFO_2[no_of_ports];
				
					for(int i=0;i<no_of_ports;i++)
					{	
						// Records lie end to end, so each step advances the pointer by the managed
						// struct size.
						port_buf[i]=(PORT_INFO_2)Marshal.PtrToStructure(tmp_port_ptr,typeof(PORT_INFO_2));
						tmp_port_ptr=IntPtr.Add(tmp_port_ptr, 
							Marshal.SizeOf(typeof(PORT_INFO_2)));
					}
				
					tmp_port_ptr = IntPtr.Zero;
				
					for (int j = 0 ; j < no_of_ports ; j++)
					{
						// Names shorter than three characters are skipped so Substring(0,3) cannot
						// throw.
						if(port_buf[j].pPortName.Length >= 3)
						{
							// The prefix test is case-sensitive: "COM1:" counts, "com1:" does not.
							if ( port_buf[j].pPortName.Substring(0,3) == "COM")
							{
								serPortCount++;
							}
							if ( port_buf[j].pPortName.Substring(0,3) == "LPT")
							{
								parPortCount++;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		
			// Only the COM tally is returned, and it is 0 if the second call fails.
			return (serPortCount);
		}

		/// <summary>
		/// Method to get the total number of parallel Ports.
		/// </summary>
		/// <returns>The Total Number of Parallal ports</returns>
		public int GetNoOfParallalPort()
		{
			int ret,no_of_ports=0,buf_size=0;
			IntPtr port_buf_ptr=IntPtr.Zero;
			string name = string.Empty;
			int serPortCount=0;
			int parPortCount=0;
			PORT_INFO_2[] port_buf=null;

			// Same two-call enumeration as GetNoOfSerialPort; only the returned tally differs.
			ret = EnumPorts(name,2,port_buf_ptr,0,ref buf_size ,ref no_of_ports);
		
			try 
			{

				port_buf_ptr = Marshal.AllocHGlobal(buf_size+1);
				ret = EnumPorts(name,2,port_buf_ptr,buf_size,ref buf_size ,ref no_of_ports);
			
				int error = Marshal.GetLastWin32Error();

				if(ret!=PortEnumerator.Success)
				{
					IntPtr tmp_port_ptr=port_buf_ptr;
					port_buf = new PORT_INFO_2[no_of_ports];
				
					for(int i=0;i<no_of_ports;i++)
					{	
						port_buf[i]=(PORT_INFO_2)Marshal.PtrToStructure(tmp_port_ptr,typeof(PORT_INFO_2));
						tmp_port_ptr=IntPtr.Add(tmp_port_ptr, 
							Marshal.SizeOf(typeof(PORT_INFO_2)));
					}
				
					tmp_port_ptr = IntPtr.Zero;
				
					for (int j = 0 ; j < no_of_ports ; j++)
					{
						if(port_buf[j].pPortName.Length >= 3)
						{
							if ( port_buf[j].pPortName.Substring(0,3) == "COM")
							{
								serPortCount++;
							}
							if ( port_buf[j].pPortName.Substring(0,3) == "LPT")
							{
								parPortCount++;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		
			// Only the LPT tally is returned.
			return (parPortCount);
		}


		/// <summary>
		/// Hold port numbers; only the first spCount and ppCount entries are filled on each run.
		/// </summary>
		public int[] serialPortArray;
		public int[] parallelPortArray;
		public int spCount=0;
		public int ppCount=0;
		/// <summary>
		/// The main C# wrapper Function used in the application to get the available Ports
		/// </summary>
		/// <returns>0 for success ,-1 for Failure</returns>
		public int GetAvailablePorts(string servername)
		{
			int ret,no_of_ports=0,buf_size=0;
			IntPtr port_buf_ptr=IntPtr.Zero;
			PORT_INFO_2[] port_buf=null;

			// servername is passed through as the machine whose ports are enumerated.
			ret = EnumPorts(servername,2,port_buf_ptr,0,ref buf_size ,ref no_of_ports);
		
			try {

				port_buf_ptr = Marshal.AllocHGlobal(buf_size+1);
				ret = EnumPorts(servername,2,port_buf_ptr,buf_size,ref buf_size ,ref no_of_ports);
			
				int error = Marshal.GetLastWin32Error();

				if(ret!=PortEnumerator.Success)
				{
					IntPtr tmp_port_ptr=port_buf_ptr;
					port_buf = new PORT_INFO_2[no_of_ports];
				
					for(int i=0;i<no_of_ports;i++)
					{	
						port_buf[i]=(PORT_INFO_2)Marshal.PtrToStructure(tmp_port_ptr,typeof(PORT_INFO_2));
						tmp_port_ptr=IntPtr.Add(tmp_port_ptr, 
											Marshal.SizeOf(typeof(PORT_INFO_2)));
					}
				
					tmp_port_ptr = IntPtr.Zero;

					// Room for 256 numbers each; the COM probe below finds at most 256, so
					// serialPortArray cannot overflow.
					serialPortArray = new int[256];
					parallelPortArray = new int[256];
					// A second call counts afresh into the new arrays.
					spCount = 0;
					ppCount = 0;
					for (int j = 0 ; j < no_of_ports ; j++)
					{
						if(port_buf[j].pPortName.Length >= 3)
						{
							if ( port_buf[j].pPortName.Substring(0,3) == "LPT")
							{
								string portName = port_buf[j].pPortName;
								// Drops "LPT" and the last character, so "LPT1:" gives "1" and
								// "LPT12:" gives "12".
								string portNo = port_buf[j].pPortName.Substring(3,port_buf[j].pPortName.Length-4);
								// A non-numeric remainder makes this throw; the catch below then
								// turns that into -1.
								parallelPortArray[ppCount]=Convert.ToInt32(portNo,10);
								ppCount++;
							}

						}
					}

					int maxPorts=256;
					UInt32 ucchMax=256;
					int k=0;
					// Serial numbers come from probing, not from the enumeration: each COMk name
					// that resolves to a DOS device is recorded.
					for(k=0;k<maxPorts;k++)
					{
						// A fresh 256-byte buffer per probe, freed at once; only the character
						// count that QueryDosDevice returns matters.
						IntPtr targetPath=Marshal.AllocHGlobal(maxPorts);
						string deviceName = "COM" + k.ToString();
						UInt32 res =  QueryDosDevice(deviceName,targetPath,ucchMax);
						Marshal.FreeHGlobal(targetPath);
						// A nonzero count means the name maps to a device, e.g. COM3 present
						// stores 3.
						if(res>0)
						{
							serialPortArray[spCount]=k;
							spCount++;
						}
					}

				}
				
				// If the second EnumPorts call failed, the branch above is skipped and these take
				// whatever counts remain from an earlier run, yet 0 is still returned.
				noParallelPorts = ppCount;
				noSerialPorts = spCount;
				return 0;
				
			}
			catch(Exception ex)
			{
				ex.ToString();
				// Any exception, including a failed port-number parse, yields -1.
				return -1;
			}
			finally
			{
				// Frees the enumeration buffer on both the success and the exception paths.
				if(port_buf_ptr!=IntPtr.Zero)
				{
					Marshal.FreeHGlobal(port_buf_ptr);
					port_buf_ptr = IntPtr.Zero;
				}
			}
		}

	}
}
