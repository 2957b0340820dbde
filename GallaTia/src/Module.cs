/*
 * Declares P/Invoke entry points into the C runtime, Winsock, the IP helper library and kernel32,
 * so unsafe code can pass raw pointers straight through. PreserveSig keeps each native return code
 * as a plain value instead of turning it into an exception. SuppressUnmanagedCodeSecurity skips
 * the per-call permission stack walk. Memory from malloc or realloc must go back through this
 * msvcrt's free, and Winsock calls need a prior successful WSAStartup.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

internal class Module
{
	/// <summary>
	/// Returns zero when both null-terminated strings match; otherwise the sign follows the first
	/// differing byte.
	/// </summary>
	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int strcmp(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Passing null does nothing, per the C standard.
	/// </summary>
	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public extern static unsafe void free(void* p0);

	/// <summary>
	/// p1 holds the buffer size in bytes; if the buffer is too small, the call returns
	/// ERROR_BUFFER_OVERFLOW and writes the size it needs into p1, so a second call with that size
	/// succeeds.
	/// </summary>
	[DllImport("iphlpapi.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U4)]
	public extern static unsafe uint GetAdaptersInfo(_IP_ADAPTER_INFO* p0, uint* p1);

	[DllImport("kernel32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public extern static unsafe void OutputDebugStringA(sbyte* p0);

	/// <summary>
	/// Returns null on failure, so check the result before use; the 32-bit size caps one request
	/// below 4 GiB.
	/// </summary>
	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public extern static unsafe void* malloc([MarshalAs(UnmanagedType.U4)] uint p0);

	/// <summary>
	/// Returns 0 on success or -1, with the reason available from WSAGetLastError; p2 is the byte
	/// length of the address at p1.
	/// </summary>
	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int bind([MarshalAs(UnmanagedType.U4)] uint p0, sockaddr* p1, [MarshalAs(UnmanagedType.I4)] int p2);

	/// <summary>
	/// p1 is the level and p2 the option; p3 and p4 carry the value as raw bytes, so an int option
	/// needs a 4-byte buffer and p4 of 4.
	/// </summary>
	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int setsockopt([MarshalAs(UnmanagedType.U4)] uint p0, [MarshalAs(UnmanagedType.I4)] int p1,
		[MarshalAs(UnmanagedType.I4)] int p2, sbyte* p3, [MarshalAs(UnmanagedType.I4)] int p4);

	/// <summary>
	/// On little-endian x86, port 80 (0x0050) becomes 0x5000 in network order.
	/// </summary>
	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U2)]
	public extern static ushort htons ([MarshalAs(UnmanagedType.U2)] ushort p0);

	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static int WSAGetLastError();

	/// <summary>
	/// p0 is the address family, p1 the type and p2 the protocol; failure returns INVALID_SOCKET,
	/// which has all bits set.
	/// </summary>
	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U4)]
	public extern static uint socket([MarshalAs(UnmanagedType.I4)] int p0, [MarshalAs(UnmanagedType.I4)] int p1, [MarshalAs(UnmanagedType.I4)] int p2);

	/// <summary>
	/// Stops at the first non-digit, so "42abc" gives 42, and text with no digits gives 0, which
	/// looks the same as a real zero.
	/// </summary>
	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int atoi(sbyte* p0);

	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U4)]
	public extern static unsafe uint strlen(sbyte* p0);

	/// <summary>
	/// The low byte of p0 is the major version, so version 2.2 is 0x0202.
	/// </summary>
	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int WSAStartup([MarshalAs(UnmanagedType.U2)] ushort p0, WSAData* p1);

	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int sendto([MarshalAs(UnmanagedType.U4)] uint p0, sbyte* p1,
		[MarshalAs(UnmanagedType.I4)] int p2, [MarshalAs(UnmanagedType.I4)] int p3, sockaddr* p4, [MarshalAs(UnmanagedType.I4)] int p5);

	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.U4)]
	public extern static unsafe uint inet_addr(sbyte* p0);

	/// <summary>
	/// The returned text sits in a per-thread buffer owned by Winsock that the next call reuses;
	/// copy it out before calling again.
	/// </summary>
	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public extern static unsafe sbyte* inet_ntoa(in_addr p0);

	/// <summary>
	/// On entry p5 must hold the size of the buffer at p4; on return it holds the sender's address
	/// length. The result is the number of bytes read, or -1 on error.
	/// </summary>
	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int recvfrom([MarshalAs(UnmanagedType.U4)] uint p0, sbyte* p1, [MarshalAs(UnmanagedType.I4)] int p2,
		[MarshalAs(UnmanagedType.I4)] int p3, sockaddr* p4, int* p5);

	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public extern static unsafe sbyte* strstr(sbyte* p0, sbyte* p1);

	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int memcmp(void* p0, void* p1, [MarshalAs(UnmanagedType.U4)] uint p2);

	/// <summary>
	/// On failure this returns null and leaves the old block allocated, so the original pointer
	/// must stay reachable until the result is checked.
	/// </summary>
	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public extern static unsafe void* realloc(void* p0, [MarshalAs(UnmanagedType.U4)] uint p1);

	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static int closesocket([MarshalAs(UnmanagedType.U4)] uint p0);

	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int recv([MarshalAs(UnmanagedType.U4)] uint p0, sbyte* p1,
		[MarshalAs(UnmanagedType.I4)] int p2, [MarshalAs(UnmanagedType.I4)] int p3);

	/// <summary>
	/// p1 selects receive, send or both (0, 1, 2); the handle stays open until closesocket.
	/// </summary>
	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static int shutdown([MarshalAs(UnmanagedType.U4)] uint p0, [MarshalAs(UnmanagedType.I4)] int p1);

	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static int isdigit([MarshalAs(UnmanagedType.I4)] int p0);

	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public extern static unsafe void __CxxUnregisterExceptionObject(void* p0, [MarshalAs(UnmanagedType.I4)] int p1);

	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// p0 must have room for both strings plus one terminating null byte.
	/// </summary>
	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public extern static unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public extern static unsafe hostent* gethostbyname(sbyte* p0);

	/// <summary>
	/// Returns -1 when the p1-byte buffer at p0 is too small for the name and its null terminator.
	/// </summary>
	[DllImport("ws2_32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int gethostname(sbyte* p0, [MarshalAs(UnmanagedType.I4)] int p1);

	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static int __CxxQueryExceptionSize();

	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("msvcrt.dll")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [return: MarshalAs(UnmanagedType.I4)]
	public extern static unsafe int __CxxExceptionFilter(void* p0, void* p1, [MarshalAs(UnmanagedType.I4)] int p2, void* p3);
}
