/*
 * Stand-in for the Windows system DLLs that the suite calls by P/Invoke (kernel32's file, comm and
 * event functions and QueryDosDevice, winspool's EnumPortsA, setupapi's device enumeration,
 * iphlpapi's GetAdaptersInfo, and the Winsock calls that Linux's libc lacks or does differently),
 * doing their work over POSIX. A Windows device name that the code
 * opens (a DefineDosDevice alias such as RALREVEXSerial2, COM3, LPT1, a USB device path) is looked
 * up in the setting WINAPI_DEVICES, an environment variable of entries NAME=HOST:PORT separated
 * by ';', and the handle is a TCP connection to that loopback address (the printer stand-in).
 * Reads, writes and overlapped waits go to that connection; comm state and timeouts are kept and
 * read back; DeviceIoControl answers the parallel port's device-id query and the USB printer's
 * port status query from the status byte that the printer answers to ESC 'h'.
 * Mono finds it through the dllmap in the .config that ships beside each assembly that calls it.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <netinet/in.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <unistd.h>

typedef int BOOL;
typedef uint32_t DWORD;
typedef void *HANDLE;

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_GEN_FAILURE 31
#define ERROR_INVALID_FUNCTION 1
#define INVALID_HANDLE ((HANDLE)(intptr_t)-1)
#define MAX_HANDLES 256
#define HANDLE_BASE 0x100

typedef struct {
    uintptr_t Internal, InternalHigh;
    DWORD Offset, OffsetHigh;
    HANDLE hEvent;
} OVERLAPPED;

typedef struct {
    DWORD ReadIntervalTimeout, ReadTotalTimeoutMultiplier, ReadTotalTimeoutConstant;
    DWORD WriteTotalTimeoutMultiplier, WriteTotalTimeoutConstant;
} COMMTIMEOUTS;

enum kind { FREE, FILE_HANDLE, EVENT_HANDLE };

typedef struct {
    enum kind kind;
    int fd;
    int signaled;
    unsigned char dcb[28];
    COMMTIMEOUTS timeouts;
} object;

static object objects[MAX_HANDLES];

static struct { char name[64]; char target[128]; } aliases[32];

static HANDLE new_handle(enum kind kind)
{
    for (int i = 0; i < MAX_HANDLES; i++)
        if (objects[i].kind == FREE) {
            memset(&objects[i], 0, sizeof objects[i]);
            objects[i].kind = kind;
            objects[i].fd = -1;
            return (HANDLE)(intptr_t)(HANDLE_BASE + i);
        }
    return INVALID_HANDLE;
}

static object *lookup(HANDLE h, enum kind kind)
{
    intptr_t i = (intptr_t)h - HANDLE_BASE;
    if (i < 0 || i >= MAX_HANDLES || objects[i].kind != kind) {
        errno = ERROR_INVALID_HANDLE;
        return NULL;
    }
    return &objects[i];
}

/* The loopback address that WINAPI_DEVICES gives the device name, as a connected socket. */
static int connect_device(const char *name)
{
    const char *devices = getenv("WINAPI_DEVICES");
    size_t len = strlen(name);
    for (const char *p = devices; p && *p; ) {
        const char *end = strchr(p, ';');
        const char *eq = strchr(p, '=');
        if (!end) end = p + strlen(p);
        if (eq && eq < end && (size_t)(eq - p) == len && strncasecmp(p, name, len) == 0) {
            char host[64];
            int port;
            if (sscanf(eq + 1, "%63[^:]:%d", host, &port) != 2) break;
            struct sockaddr_in addr = { .sin_family = AF_INET, .sin_port = htons(port) };
            inet_pton(AF_INET, host, &addr.sin_addr);
            int fd = socket(AF_INET, SOCK_STREAM, 0);
            if (fd >= 0 && connect(fd, (struct sockaddr *)&addr, sizeof addr) == 0) return fd;
            if (fd >= 0) close(fd);
            return -1;
        }
        p = *end ? end + 1 : end;
    }
    return -1;
}

BOOL DefineDosDevice(DWORD flags, const char *name, const char *target)
{
    for (int i = 0; i < 32; i++) {
        if (flags & 2) { /* DDD_REMOVE_DEFINITION */
            if (strcasecmp(aliases[i].name, name) == 0) aliases[i].name[0] = 0;
        } else if (!aliases[i].name[0]) {
            snprintf(aliases[i].name, sizeof aliases[i].name, "%s", name);
            snprintf(aliases[i].target, sizeof aliases[i].target, "%s", target ? target : "");
            return 1;
        }
    }
    return 1;
}

HANDLE CreateFile(const char *fileName, DWORD access, DWORD share, void *security, DWORD disposition,
                  DWORD flags, HANDLE templateFile)
{
    const char *name = fileName;
    if (strncmp(name, "\\\\.\\", 4) == 0) name += 4;
    int fd = connect_device(name);
    if (fd < 0) {
        errno = ERROR_FILE_NOT_FOUND;
        return INVALID_HANDLE;
    }
    HANDLE h = new_handle(FILE_HANDLE);
    if (h == INVALID_HANDLE) {
        close(fd);
        errno = ERROR_GEN_FAILURE;
        return h;
    }
    object *o = lookup(h, FILE_HANDLE);
    o->fd = fd;
    o->dcb[0] = 28;
    return h;
}

BOOL CloseHandle(HANDLE h)
{
    object *o = lookup(h, FILE_HANDLE);
    if (!o) o = lookup(h, EVENT_HANDLE);
    if (!o) return 0;
    if (o->fd >= 0) close(o->fd);
    o->kind = FREE;
    return 1;
}

HANDLE CreateEvent(void *security, BOOL manualReset, BOOL initialState, const char *name)
{
    HANDLE h = new_handle(EVENT_HANDLE);
    if (h != INVALID_HANDLE) lookup(h, EVENT_HANDLE)->signaled = initialState;
    return h;
}

static void complete(OVERLAPPED *ovl, DWORD bytes)
{
    if (!ovl) return;
    ovl->Internal = 0;
    ovl->InternalHigh = bytes;
    object *e = lookup(ovl->hEvent, EVENT_HANDLE);
    if (e) e->signaled = 1;
}

BOOL WriteFile(HANDLE h, const char *buffer, DWORD count, DWORD *written, OVERLAPPED *ovl)
{
    object *o = lookup(h, FILE_HANDLE);
    if (!o) return 0;
    DWORD done = 0;
    while (done < count) {
        ssize_t n = send(o->fd, buffer + done, count - done, MSG_NOSIGNAL);
        if (n <= 0) {
            errno = ERROR_GEN_FAILURE;
            return 0;
        }
        done += n;
    }
    if (written) *written = done;
    complete(ovl, done);
    return 1;
}

/* Waits up to the read timeout for the first byte, then takes what has arrived. */
static ssize_t read_some(object *o, char *buffer, DWORD count)
{
    int timeout = o->timeouts.ReadTotalTimeoutConstant ? (int)o->timeouts.ReadTotalTimeoutConstant : 1000;
    struct pollfd p = { .fd = o->fd, .events = POLLIN };
    if (poll(&p, 1, timeout) <= 0) return 0;
    ssize_t n = recv(o->fd, buffer, count, 0);
    return n < 0 ? 0 : n;
}

BOOL ReadFile(HANDLE h, char *buffer, DWORD count, DWORD *read, OVERLAPPED *ovl)
{
    object *o = lookup(h, FILE_HANDLE);
    if (!o) return 0;
    ssize_t n = read_some(o, buffer, count);
    if (read) *read = (DWORD)n;
    complete(ovl, (DWORD)n);
    return 1;
}

DWORD WaitForSingleObject(HANDLE h, DWORD milliseconds)
{
    object *e = lookup(h, EVENT_HANDLE);
    if (e && !e->signaled) {
        usleep(milliseconds * 1000);
        return 0x102; /* WAIT_TIMEOUT */
    }
    return 0; /* WAIT_OBJECT_0: the operations here complete before they return */
}

BOOL GetOverlappedResult(HANDLE h, OVERLAPPED *ovl, DWORD *transferred, BOOL wait)
{
    if (!lookup(h, FILE_HANDLE)) return 0;
    if (transferred) *transferred = (DWORD)ovl->InternalHigh;
    return 1;
}

/* The operations here complete before they return, so there is nothing left to cancel. */
BOOL CancelIo(HANDLE h)
{
    return lookup(h, FILE_HANDLE) != NULL;
}

BOOL GetCommState(HANDLE h, void *dcb)
{
    object *o = lookup(h, FILE_HANDLE);
    if (!o) return 0;
    memcpy(dcb, o->dcb, sizeof o->dcb);
    return 1;
}

BOOL SetCommState(HANDLE h, const void *dcb)
{
    object *o = lookup(h, FILE_HANDLE);
    if (!o) return 0;
    memcpy(o->dcb, dcb, sizeof o->dcb);
    return 1;
}

BOOL GetCommTimeouts(HANDLE h, COMMTIMEOUTS *timeouts)
{
    object *o = lookup(h, FILE_HANDLE);
    if (!o) return 0;
    *timeouts = o->timeouts;
    return 1;
}

BOOL SetCommTimeouts(HANDLE h, const COMMTIMEOUTS *timeouts)
{
    object *o = lookup(h, FILE_HANDLE);
    if (!o) return 0;
    o->timeouts = *timeouts;
    return 1;
}

/* Asks the printer for its status byte (ESC 'h'), dropping stale answers first; -1 if none. */
static int status_byte(object *o)
{
    char stale[256];
    while (recv(o->fd, stale, sizeof stale, MSG_DONTWAIT) > 0) {}
    if (send(o->fd, "\x1b" "h", 2, MSG_NOSIGNAL) != 2) return -1;
    struct pollfd p = { .fd = o->fd, .events = POLLIN };
    unsigned char b;
    if (poll(&p, 1, 1000) <= 0 || recv(o->fd, &b, 1, 0) != 1) return -1;
    return b;
}

BOOL DeviceIoControl(HANDLE h, DWORD code, void *in, DWORD inSize, void *out, DWORD outSize,
                     DWORD *returned, OVERLAPPED *ovl)
{
    object *o = lookup(h, FILE_HANDLE);
    if (!o) return 0;
    int status = status_byte(o);
    if (status < 0) {
        errno = ERROR_GEN_FAILURE;
        return 0;
    }
    char id[128];
    snprintf(id, sizeof id, "MFG:Printer stand-in;CMD:CPCL;STATUS:%02X;", status);
    DWORD n = 0;
    switch (code) {
    case 0x160010: /* IOCTL_PAR_QUERY_DEVICE_ID_SIZE */
        if (outSize >= 4) { *(DWORD *)out = (DWORD)strlen(id) + 2; n = 4; }
        break;
    case 0x16000C: /* IOCTL_PAR_QUERY_DEVICE_ID: two length bytes, then the IEEE 1284 id */
        n = (DWORD)strlen(id) + 2;
        if (n > outSize) n = outSize;
        if (n >= 2) {
            ((unsigned char *)out)[0] = (unsigned char)((strlen(id) + 2) >> 8);
            ((unsigned char *)out)[1] = (unsigned char)(strlen(id) + 2);
            memcpy((char *)out + 2, id, n - 2);
        }
        break;
    case 0x220030: /* IOCTL_USBPRINT_GET_LPT_STATUS: selected, no error unless the cover is open,
                      paper empty; read from ESC 'h': 0x20 cover open, 0x10 paper out */
        if (outSize >= 1) {
            *(unsigned char *)out = 0x10 | ((status & 0x20) ? 0 : 0x08) | ((status & 0x10) ? 0x20 : 0);
            n = 1;
        }
        break;
    default:
        errno = ERROR_INVALID_FUNCTION;
        return 0;
    }
    if (returned) *returned = n;
    complete(ovl, n);
    return 1;
}

/* ---- winspool and kernel32 port lists: the setting WINAPI_PORTS names the ports, e.g.
   "COM1,COM3,LPT1" ---- */

typedef struct { char *pPortName, *pMonitorName, *pDescription; DWORD fPortType, Reserved; } PORT_INFO_2;

static int port_names(char names[][32], int max)
{
    const char *ports = getenv("WINAPI_PORTS");
    int n = 0;
    for (const char *p = ports; p && *p && n < max; ) {
        const char *end = strchr(p, ',');
        if (!end) end = p + strlen(p);
        snprintf(names[n], 32, "%.*s", (int)(end - p), p);
        if (names[n][0]) n++;
        p = *end ? end + 1 : end;
    }
    return n;
}

BOOL EnumPortsA(const char *server, DWORD level, unsigned char *buffer, DWORD size, DWORD *needed, DWORD *returned)
{
    char names[64][32];
    int n = port_names(names, 64);
    DWORD total = n * sizeof(PORT_INFO_2);
    for (int i = 0; i < n; i++) total += strlen(names[i]) * 2 + 5 + 14;
    *needed = total;
    *returned = 0;
    if (!buffer || size < total) {
        errno = 122; /* ERROR_INSUFFICIENT_BUFFER */
        return 0;
    }
    PORT_INFO_2 *info = (PORT_INFO_2 *)buffer;
    char *strings = (char *)(info + n);
    for (int i = 0; i < n; i++) {
        info[i].pPortName = strings; /* named as winspool names them: "COM1:", "LPT1:" */
        strings += sprintf(strings, "%s:", names[i]) + 1;
        info[i].pMonitorName = strings;
        strings += sprintf(strings, "Local Port") + 1;
        info[i].pDescription = strings;
        strings += sprintf(strings, "%s", names[i]) + 1;
        info[i].fPortType = 3; /* write | read */
        info[i].Reserved = 0;
    }
    *returned = n;
    return 1;
}

DWORD QueryDosDevice(const char *name, char *target, DWORD max)
{
    char names[64][32];
    int n = port_names(names, 64);
    for (int i = 0; i < n; i++)
        if (name && strcasecmp(name, names[i]) == 0) {
            int len = snprintf(target, max, "\\Device\\%s", names[i]);
            if (len + 2 > (int)max) return 0;
            target[len + 1] = 0;
            return len + 2;
        }
    errno = ERROR_FILE_NOT_FOUND;
    return 0;
}

void OutputDebugStringA(const char *text)
{
    fputs(text, stderr);
}

/* ---- setupapi: the USB printers it reports come from the setting WINAPI_USB, entries
   DEVICEPATH|HARDWAREID separated by ';' (each device path also mapped in WINAPI_DEVICES) ---- */

typedef struct { DWORD cbSize; unsigned char InterfaceClassGuid[16]; DWORD Flags; uintptr_t Reserved; } SP_DEVICE_INTERFACE_DATA;
typedef struct { DWORD cbSize; unsigned char ClassGuid[16]; DWORD DevInst; uintptr_t Reserved; } SP_DEVINFO_DATA;

static int usb_entry(int index, char *path, char *id)
{
    const char *usb = getenv("WINAPI_USB");
    int n = 0;
    for (const char *p = usb; p && *p; ) {
        const char *end = strchr(p, ';');
        if (!end) end = p + strlen(p);
        const char *bar = memchr(p, '|', end - p);
        if (bar && n++ == index) {
            snprintf(path, 256, "%.*s", (int)(bar - p), p);
            snprintf(id, 256, "%.*s", (int)(end - bar - 1), bar + 1);
            return 1;
        }
        p = *end ? end + 1 : end;
    }
    return 0;
}

static DWORD put_utf16(const char *text, unsigned char *out, DWORD size, int terminators)
{
    DWORD need = (strlen(text) + terminators) * 2;
    if (out && size >= need) {
        memset(out, 0, need);
        for (size_t i = 0; text[i]; i++) out[i * 2] = (unsigned char)text[i];
    }
    return need;
}

HANDLE SetupDiGetClassDevs(const void *guid, const char *enumerator, HANDLE parent, DWORD flags)
{
    return (HANDLE)(intptr_t)0x7000;
}

BOOL SetupDiEnumDeviceInterfaces(HANDLE set, void *info, const void *guid, DWORD index, SP_DEVICE_INTERFACE_DATA *data)
{
    char path[256], id[256];
    if (!usb_entry(index, path, id)) {
        errno = 259; /* ERROR_NO_MORE_ITEMS */
        return 0;
    }
    memcpy(data->InterfaceClassGuid, guid, 16);
    data->Flags = 1;
    data->Reserved = index;
    return 1;
}

BOOL SetupDiGetDeviceInterfaceDetail(HANDLE set, SP_DEVICE_INTERFACE_DATA *data, unsigned char *detail, DWORD size,
                                     DWORD *required, SP_DEVINFO_DATA *info)
{
    char path[256], id[256];
    if (!usb_entry((int)data->Reserved, path, id)) return 0;
    /* The caller's cbSize is the size of the detail record's fixed part, which Windows checks: 8 in
       a 64-bit process, with single-byte characters (Mono's default character size here). In a
       32-bit one it tells the character size, as between the A and W forms: 4 + 1 asks for
       single-byte characters, 4 + 2 for UTF-16. */
    DWORD cb = detail && size >= 4 ? *(DWORD *)detail : 0;
    int narrow = sizeof(void *) == 8 || cb == 5;
    DWORD need = 4 + (narrow ? (DWORD)strlen(path) + 1 : put_utf16(path, NULL, 0, 1));
    if (required) *required = need;
    if (info) info->DevInst = (DWORD)data->Reserved;
    if (!detail || size < need) {
        errno = 122;
        return 0;
    }
    if (cb != (sizeof(void *) == 8 ? 8 : narrow ? 5 : 6)) {
        errno = 1784; /* ERROR_INVALID_USER_BUFFER */
        return 0;
    }
    if (narrow) memcpy(detail + 4, path, strlen(path) + 1);
    else put_utf16(path, detail + 4, size - 4, 1);
    return 1;
}

BOOL SetupDiGetDeviceRegistryProperty(HANDLE set, SP_DEVINFO_DATA *info, DWORD property, DWORD *type,
                                      unsigned char *buffer, DWORD size, DWORD *required)
{
    char path[256], id[256];
    if (property != 1 /* SPDRP_HARDWAREID */ || !usb_entry((int)info->DevInst, path, id)) return 0;
    DWORD need = put_utf16(id, buffer, size, 2);
    if (type) *type = 7; /* REG_MULTI_SZ */
    if (required) *required = need;
    return size >= need;
}

/* ---- Winsock and IP Helper where Linux lacks them or does them differently ---- */

#include <ifaddrs.h>
#include <sys/time.h>

int WSAStartup(unsigned short version, void *data)
{
    return 0;
}

int WSAGetLastError(void)
{
    return errno;
}

int closesocket(unsigned int s)
{
    return close((int)s);
}

/* Winsock's SOL_SOCKET (0xffff) options, as Linux numbers them; SO_RCVTIMEO in milliseconds. */
int ws_setsockopt(unsigned int s, int level, int name, const char *value, int length)
{
    if (level != 0xffff) return setsockopt((int)s, level, name, value, length);
    switch (name) {
    case 0x0020: return setsockopt((int)s, SOL_SOCKET, SO_BROADCAST, value, length);
    case 0x0004: return setsockopt((int)s, SOL_SOCKET, SO_REUSEADDR, value, length);
    case 0x1006:
    case 0x1005: {
        int ms = *(const int *)value;
        struct timeval tv = { ms / 1000, (ms % 1000) * 1000 };
        return setsockopt((int)s, SOL_SOCKET, name == 0x1006 ? SO_RCVTIMEO : SO_SNDTIMEO, &tv, sizeof tv);
    }
    default:
        errno = 10042; /* WSAENOPROTOOPT */
        return -1;
    }
}

typedef struct IP_ADDR_STRING { struct IP_ADDR_STRING *Next; char IpAddress[16], IpMask[16]; DWORD Context; } IP_ADDR_STRING;
typedef struct IP_ADAPTER_INFO {
    struct IP_ADAPTER_INFO *Next; DWORD ComboIndex; char AdapterName[260]; char Description[132];
    DWORD AddressLength; unsigned char Address[8]; DWORD Index, Type, DhcpEnabled; IP_ADDR_STRING *CurrentIpAddress;
    IP_ADDR_STRING IpAddressList, GatewayList, DhcpServer; int HaveWins; IP_ADDR_STRING PrimaryWinsServer, SecondaryWinsServer;
    int64_t LeaseObtained, LeaseExpires;
} IP_ADAPTER_INFO;

/* The machine's IPv4 interfaces, loopback left out, as IP Helper lists adapters. */
DWORD GetAdaptersInfo(IP_ADAPTER_INFO *info, DWORD *size)
{
    struct ifaddrs *all, *a;
    if (getifaddrs(&all) != 0) return 31;
    DWORD n = 0;
    for (a = all; a; a = a->ifa_next)
        if (a->ifa_addr && a->ifa_addr->sa_family == AF_INET && !(a->ifa_flags & 0x8 /* IFF_LOOPBACK */)) n++;
    if (n == 0) { freeifaddrs(all); return 232; /* ERROR_NO_DATA */ }
    if (!info || *size < n * sizeof(IP_ADAPTER_INFO)) {
        *size = n * sizeof(IP_ADAPTER_INFO);
        freeifaddrs(all);
        return 111; /* ERROR_BUFFER_OVERFLOW */
    }
    memset(info, 0, n * sizeof(IP_ADAPTER_INFO));
    DWORD i = 0;
    for (a = all; a; a = a->ifa_next) {
        if (!a->ifa_addr || a->ifa_addr->sa_family != AF_INET || (a->ifa_flags & 0x8)) continue;
        snprintf(info[i].AdapterName, sizeof info[i].AdapterName, "%s", a->ifa_name);
        inet_ntop(AF_INET, &((struct sockaddr_in *)a->ifa_addr)->sin_addr, info[i].IpAddressList.IpAddress, 16);
        inet_ntop(AF_INET, &((struct sockaddr_in *)a->ifa_netmask)->sin_addr, info[i].IpAddressList.IpMask, 16);
        info[i].Next = i + 1 < n ? &info[i + 1] : NULL;
        i++;
    }
    freeifaddrs(all);
    return 0;
}
