using System.Runtime.InteropServices;

/// <summary>
/// A socket address as Winsock lays out SOCKADDR_IN: family, port in network byte order, IPv4
/// address, eight bytes of padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct sockaddr
{
	public ushort sin_family;
	public ushort sin_port;
	public in_addr sin_addr;
}

/// <summary>An IPv4 address in network byte order.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct in_addr
{
	public uint S_addr;
}

/// <summary>Winsock's host entry.</summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct hostent
{
	public sbyte* h_name;
	public sbyte** h_aliases;
	public short h_addrtype;
	public short h_length;
	public sbyte** h_addr_list;
}

/// <summary>What WSAStartup fills in.</summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct WSAData
{
	public ushort wVersion;
	public ushort wHighVersion;
	public ushort iMaxSockets;
	public ushort iMaxUdpDg;
	public sbyte* lpVendorInfo;
	public fixed sbyte szDescription[257];
	public fixed sbyte szSystemStatus[129];
}

/// <summary>One address and mask of an adapter, as IP Helper lists them.</summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _IP_ADDR_STRING
{
	public _IP_ADDR_STRING* Next;
	public fixed sbyte IpAddress[16];
	public fixed sbyte IpMask[16];
	public uint Context;
}

/// <summary>One network adapter, as IP Helper's GetAdaptersInfo lists them.</summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct _IP_ADAPTER_INFO
{
	public _IP_ADAPTER_INFO* Next;
	public uint ComboIndex;
	public fixed sbyte AdapterName[260];
	public fixed sbyte Description[132];
	public uint AddressLength;
	public fixed byte Address[8];
	public uint Index;
	public uint Type;
	public uint DhcpEnabled;
	public _IP_ADDR_STRING* CurrentIpAddress;
	public _IP_ADDR_STRING IpAddressList;
	public _IP_ADDR_STRING GatewayList;
	public _IP_ADDR_STRING DhcpServer;
	public int HaveWins;
	public _IP_ADDR_STRING PrimaryWinsServer;
	public _IP_ADDR_STRING SecondaryWinsServer;
	public long LeaseObtained;
	public long LeaseExpires;
}
