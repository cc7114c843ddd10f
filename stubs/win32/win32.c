/*
 * Stand-in for the Win32 DLLs the program declares (Gdi32, user32, setupapi, kernel32), which
 * do not exist under Mono. RenlaNex.exe.config maps those DLL names to this library; Windows
 * ignores the map and uses the real DLLs. Only the functions the code declares are here:
 * - Gdi32 CreateRoundRectRgn: a rounded region that Mono's Region.FromHrgn takes (a GDI+ region);
 *   DeleteObject frees it (FromHrgn keeps a copy);
 * - user32 FindWindow/SendMessage: finds an X11 window by title and asks it to close (WM_CLOSE),
 *   so an auto-closing message box closes; other messages (the progress bar colour) do nothing;
 * - setupapi SetupDi*: lists one USB printing device, the label printer, which is not here;
 * - kernel32 CreateFile/WriteFile/ReadFile: the device path of that printer is a file,
 *   usbprinter/label.prn under the program folder (or $RENLANEX_USB_PRINTER), and what the
 *   program prints is appended to it.
 */
#include <stdint.h>
#include <stddef.h>
#include <string.h>
#include <stdlib.h>
#include <fcntl.h>
#include <unistd.h>
#include <sys/stat.h>
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>

/* ---- Gdi32 ---------------------------------------------------------------------------- */

/* libgdiplus, already loaded by System.Drawing under Mono. */
typedef void GpPath;
typedef void GpRegion;
extern int GdipCreatePath(int fillMode, GpPath **path);
extern int GdipAddPathArcI(GpPath *path, int x, int y, int w, int h, float start, float sweep);
extern int GdipClosePathFigure(GpPath *path);
extern int GdipCreateRegionPath(GpPath *path, GpRegion **region);
extern int GdipDeletePath(GpPath *path);
extern int GdipDeleteRegion(GpRegion *region);

void *CreateRoundRectRgn(int left, int top, int right, int bottom, int wEllipse, int hEllipse)
{
    GpPath *path = NULL;
    GpRegion *region = NULL;
    int w = wEllipse > right - left ? right - left : wEllipse;
    int h = hEllipse > bottom - top ? bottom - top : hEllipse;
    if (w < 1) w = 1;
    if (h < 1) h = 1;
    if (GdipCreatePath(0, &path) != 0)
        return NULL;
    GdipAddPathArcI(path, left, top, w, h, 180, 90);
    GdipAddPathArcI(path, right - w, top, w, h, 270, 90);
    GdipAddPathArcI(path, right - w, bottom - h, w, h, 0, 90);
    GdipAddPathArcI(path, left, bottom - h, w, h, 90, 90);
    GdipClosePathFigure(path);
    GdipCreateRegionPath(path, &region);
    GdipDeletePath(path);
    return region;
}

int DeleteObject(void *region)
{
    return region && GdipDeleteRegion(region) == 0;
}

/* ---- user32 --------------------------------------------------------------------------- */

#define WM_CLOSE 0x0010

/* Xlib's error handler is one for the whole process, and Mono's is installed. A window that
 * closes while this library walks the tree raises BadWindow on this library's own connection:
 * such errors are dropped here, the others still go to Mono's handler. */
static Display *walking;
static XErrorHandler mono_handler;

static int on_error(Display *d, XErrorEvent *e)
{
    if (d == walking || !mono_handler)
        return 0;
    return mono_handler(d, e);
}

static Display *open_display(void)
{
    Display *d = XOpenDisplay(NULL);
    if (d && !mono_handler) {
        mono_handler = XSetErrorHandler(on_error);
        if (mono_handler == on_error)
            mono_handler = NULL;
    }
    walking = d;
    return d;
}

static void close_display(Display *d)
{
    XSync(d, False);
    walking = NULL;
    XCloseDisplay(d);
}

static int title_is(Display *d, Window w, const char *title)
{
    Atom utf8 = XInternAtom(d, "UTF8_STRING", False);
    Atom netName = XInternAtom(d, "_NET_WM_NAME", False);
    Atom type;
    int format, same = 0;
    unsigned long n, after;
    unsigned char *value = NULL;
    char *name = NULL;

    if (XGetWindowProperty(d, w, netName, 0, 1024, False, utf8, &type, &format, &n, &after, &value) == Success && value) {
        same = strcmp((char *)value, title) == 0;
        XFree(value);
    }
    if (!same && XFetchName(d, w, &name) && name) {
        same = strcmp(name, title) == 0;
        XFree(name);
    }
    return same;
}

static Window find_titled(Display *d, Window w, const char *title)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int i, count = 0;

    if (title_is(d, w, title))
        return w;
    if (!XQueryTree(d, w, &root, &parent, &children, &count))
        return 0;
    for (i = 0; i < count && !found; i++)
        found = find_titled(d, children[i], title);
    if (children)
        XFree(children);
    return found;
}

void *FindWindow(const char *className, const char *windowName)
{
    Display *d;
    Window w = 0;
    (void)className;
    if (!windowName || !*windowName || !(d = open_display()))
        return NULL;
    w = find_titled(d, DefaultRootWindow(d), windowName);
    close_display(d);
    return (void *)(uintptr_t)w;
}

void *SendMessage(void *hwnd, unsigned int msg, void *wParam, void *lParam)
{
    Display *d;
    XEvent ev;
    (void)wParam;
    (void)lParam;
    if (msg != WM_CLOSE || !hwnd || !(d = open_display()))
        return NULL;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = (Window)(uintptr_t)hwnd;
    ev.xclient.message_type = XInternAtom(d, "WM_PROTOCOLS", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = XInternAtom(d, "WM_DELETE_WINDOW", False);
    ev.xclient.data.l[1] = CurrentTime;
    XSendEvent(d, ev.xclient.window, False, NoEventMask, &ev);
    close_display(d);
    return NULL;
}

/* ---- setupapi: one USB printing device ------------------------------------------------- */

#define DEVICE_SET ((void *)0x5e7)

static const char *device_path(void)
{
    const char *p = getenv("RENLANEX_USB_PRINTER");
    return p && *p ? p : "usbprinter/label.prn";
}

void *SetupDiGetClassDevsA(void *guid, const char *enumerator, void *hwnd, unsigned int flags)
{
    (void)guid; (void)enumerator; (void)hwnd; (void)flags;
    return DEVICE_SET;
}

void *SetupDiGetClassDevs(void *guid, const char *enumerator, void *hwnd, unsigned int flags)
{
    return SetupDiGetClassDevsA(guid, enumerator, hwnd, flags);
}

int SetupDiDestroyDeviceInfoList(void *set)
{
    return set == DEVICE_SET;
}

int SetupDiEnumDeviceInterfaces(void *set, void *info, void *guid, unsigned int index, void *data)
{
    (void)info; (void)guid; (void)data;
    return set == DEVICE_SET && index == 0;
}

int SetupDiEnumDeviceInfo(void *set, unsigned int index, void *data)
{
    (void)data;
    return set == DEVICE_SET && index == 0;
}

/* The detail block is a DWORD cbSize, then the path, at the offset the caller reads it. */
int SetupDiGetDeviceInterfaceDetail(void *set, void *iface, void *detail, unsigned int size, unsigned int *required, void *info)
{
    size_t offset = sizeof(void *) == 8 ? 8 : 4;
    size_t need = offset + strlen(device_path()) + 1;
    (void)iface; (void)info;
    if (required)
        *required = (unsigned int)need;
    if (set != DEVICE_SET || !detail || size < need)
        return 0;
    strcpy((char *)detail + offset, device_path());
    return 1;
}

int SetupDiGetDeviceInterfaceDetailA(void *set, void *iface, void *detail, unsigned int size, unsigned int *required, void *info)
{
    return SetupDiGetDeviceInterfaceDetail(set, iface, detail, size, required, info);
}

/* Registry properties are read back as UTF-16. */
int SetupDiGetDeviceRegistryProperty(void *set, void *info, unsigned int property, unsigned int *type, unsigned char *buffer, unsigned int size, unsigned int *required)
{
    const char *text = property == 1 ? "USB\\VID_0000&PID_0000" : "USB Printing Support (TSPL stand-in)";
    unsigned int i, n = (unsigned int)strlen(text);
    (void)info;
    if (type)
        *type = property == 1 ? 7 : 1;
    if (required)
        *required = (n + 1) * 2;
    if (set != DEVICE_SET || !buffer || size < (n + 1) * 2)
        return 0;
    for (i = 0; i <= n; i++) {
        buffer[2 * i] = (unsigned char)text[i];
        buffer[2 * i + 1] = 0;
    }
    return 1;
}

int SetupDiGetDeviceRegistryPropertyA(void *set, void *info, unsigned int property, unsigned int *type, unsigned char *buffer, unsigned int size, unsigned int *required)
{
    return SetupDiGetDeviceRegistryProperty(set, info, property, type, buffer, size, required);
}

int SetupDiGetDeviceInstanceId(void *set, void *info, char *id, unsigned int size, unsigned int *required)
{
    const char *text = "USBPRINT\\VID_0000&PID_0000\\STANDIN0001";
    (void)info;
    if (required)
        *required = (unsigned int)strlen(text) + 1;
    if (set != DEVICE_SET || !id || size < strlen(text) + 1)
        return 0;
    strcpy(id, text);
    return 1;
}

int SetupDiGetDeviceInstanceIdA(void *set, void *info, char *id, unsigned int size, unsigned int *required)
{
    return SetupDiGetDeviceInstanceId(set, info, id, size, required);
}

/* ---- kernel32: the printer's device path is a file ------------------------------------- */

/* The file name arrives as UTF-16 (CharSet.Unicode). */
intptr_t CreateFile(const uint16_t *name, unsigned int access, unsigned int share, void *security,
                    unsigned int disposition, unsigned int flags, void *templ)
{
    char path[1024];
    char *slash;
    size_t i;
    int fd;
    (void)access; (void)share; (void)security; (void)disposition; (void)flags; (void)templ;
    for (i = 0; name && name[i] && i < sizeof path - 1; i++)
        path[i] = name[i] < 0x80 ? (char)name[i] : '_';
    path[i] = 0;
    if (strcmp(path, device_path()) != 0)
        return -1;
    if ((slash = strrchr(path, '/')) != NULL) {
        *slash = 0;
        mkdir(path, 0777);
        *slash = '/';
    }
    fd = open(path, O_RDWR | O_CREAT | O_APPEND, 0666);
    return fd < 0 ? -1 : fd;
}

intptr_t CreateFileW(const uint16_t *name, unsigned int access, unsigned int share, void *security,
                     unsigned int disposition, unsigned int flags, void *templ)
{
    return CreateFile(name, access, share, security, disposition, flags, templ);
}

int WriteFile(intptr_t fd, const void *buffer, unsigned int count, unsigned int *written, void *overlapped)
{
    ssize_t n = write((int)fd, buffer, count);
    (void)overlapped;
    if (written)
        *written = n < 0 ? 0 : (unsigned int)n;
    return n == (ssize_t)count;
}

/* The printer never answers: a read finds nothing. */
int ReadFile(intptr_t fd, void *buffer, unsigned int count, unsigned int *read, void *overlapped)
{
    (void)fd; (void)buffer; (void)count; (void)overlapped;
    if (read)
        *read = 0;
    return 1;
}
