/*
 * Stand-in for the functions the suite imports from Windows' user32.dll and kernel32.dll, over X11
 * (the display named by DISPLAY) and XTest:
 * SendMessage / SendMessageA, ReleaseCapture, ShowWindowAsync, SetForegroundWindow, BringWindowToTop,
 * keybd_event, SetEnvironmentVariableA.
 * A window handle is what Mono's Control.Handle gives on X11: the X window of the control's client
 * area. Window calls act on its top-level window (the one the window manager manages, or the
 * child of the root window when there is none).
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>

typedef int BOOL;
#define TRUE 1
#define FALSE 0

#define WM_SETCURSOR 0x0020
#define WM_NCLBUTTONDOWN 0x00A1
#define HTCAPTION 2
#define KEYEVENTF_KEYUP 0x0002
#define NET_WM_MOVERESIZE_MOVE 8

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;
static int failed;
static int (*previousHandler)(Display *, XErrorEvent *);

/* Errors on this library's connection (a window gone meanwhile) fail the call instead of ending the process. */
static int OnError(Display *d, XErrorEvent *e)
{
    if (d == display)
    {
        failed = 1;
        return 0;
    }
    return previousHandler ? previousHandler(d, e) : 0;
}

/* Takes the lock and the display connection; FALSE when there is no display. */
static int Begin(void)
{
    pthread_mutex_lock(&lock);
    if (!display)
        display = XOpenDisplay(NULL);
    if (!display)
    {
        pthread_mutex_unlock(&lock);
        return FALSE;
    }
    failed = 0;
    previousHandler = XSetErrorHandler(OnError);
    return TRUE;
}

/* Waits for the server's answer to the requests made; TRUE when none of them failed. */
static int End(void)
{
    int ok;
    XSync(display, False);
    ok = !failed;
    XSetErrorHandler(previousHandler);
    pthread_mutex_unlock(&lock);
    return ok;
}

/* The window the window manager manages for this handle (it carries WM_STATE), else the child of the root. */
static Window TopLevel(Window w)
{
    Atom wmState = XInternAtom(display, "WM_STATE", False);
    while (w)
    {
        Window root, parent, *children = NULL;
        unsigned int n;
        Atom type = None;
        int format;
        unsigned long items, after;
        unsigned char *data = NULL;
        if (XGetWindowProperty(display, w, wmState, 0, 0, False, AnyPropertyType, &type, &format, &items, &after, &data) == Success)
        {
            if (data)
                XFree(data);
            if (type != None)
                return w;
        }
        if (!XQueryTree(display, w, &root, &parent, &children, &n) || failed)
            return 0;
        if (children)
            XFree(children);
        if (parent == root)
            return w;
        w = parent;
    }
    return 0;
}

/* TRUE when a window manager runs that announces the EWMH hint. */
static int WmSupports(const char *name)
{
    Atom supported = XInternAtom(display, "_NET_SUPPORTED", False), hint = XInternAtom(display, name, False);
    Atom type;
    int format, found = FALSE;
    unsigned long items = 0, after, i;
    unsigned char *data = NULL;
    if (XGetWindowProperty(display, DefaultRootWindow(display), supported, 0, 4096, False, XA_ATOM,
                           &type, &format, &items, &after, &data) == Success && data)
    {
        for (i = 0; i < items; i++)
            if (((Atom *)data)[i] == hint)
                found = TRUE;
        XFree(data);
    }
    return found;
}

static void SendToRoot(Window w, const char *message, long l0, long l1, long l2, long l3, long l4)
{
    XEvent e;
    memset(&e, 0, sizeof e);
    e.xclient.type = ClientMessage;
    e.xclient.window = w;
    e.xclient.message_type = XInternAtom(display, message, False);
    e.xclient.format = 32;
    e.xclient.data.l[0] = l0;
    e.xclient.data.l[1] = l1;
    e.xclient.data.l[2] = l2;
    e.xclient.data.l[3] = l3;
    e.xclient.data.l[4] = l4;
    XSendEvent(display, DefaultRootWindow(display), False, SubstructureRedirectMask | SubstructureNotifyMask, &e);
}

/*
 * A press on the caption: the window manager is asked to move the window with the pointer
 * (_NET_WM_MOVERESIZE). With none, the window follows the pointer here until the left button is
 * up, as Windows' own move loop does; with the button already up it returns at once.
 */
static void CaptionDrag(Window handle)
{
    Window top = TopLevel(handle), root, child;
    int rootX, rootY, x, y, startX, startY, winX, winY;
    unsigned int mask;
    XWindowAttributes a;

    if (!top || !XQueryPointer(display, top, &root, &child, &startX, &startY, &x, &y, &mask))
        return;
    if (WmSupports("_NET_WM_MOVERESIZE"))
    {
        XUngrabPointer(display, CurrentTime);
        SendToRoot(top, "_NET_WM_MOVERESIZE", startX, startY, NET_WM_MOVERESIZE_MOVE, Button1, 1);
        return;
    }
    if (!XGetWindowAttributes(display, top, &a) || failed)
        return;
    winX = a.x;
    winY = a.y;
    while ((mask & Button1Mask) && !failed)
    {
        usleep(10000);
        if (!XQueryPointer(display, top, &root, &child, &rootX, &rootY, &x, &y, &mask))
            break;
        XMoveWindow(display, top, winX + rootX - startX, winY + rootY - startY);
        XSync(display, False);
    }
}

intptr_t SendMessage(intptr_t hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    intptr_t result = 0;
    (void)lParam;
    if (!hWnd || !Begin())
        return 0;
    if (msg == WM_NCLBUTTONDOWN && wParam == HTCAPTION)
        CaptionDrag((Window)hWnd);
    else if (msg == WM_SETCURSOR)
    {
        /* The X server shows the cursor the toolkit defined on the window as soon as it is set: nothing is left to apply. */
        XWindowAttributes a;
        result = XGetWindowAttributes(display, (Window)hWnd, &a) ? 1 : 0;
    }
    return End() ? result : 0;
}

int SendMessageA(int hWnd, int msg, int wParam, int lParam)
{
    return (int)SendMessage((intptr_t)(unsigned int)hWnd, msg, wParam, lParam);
}

/* The pointer grab of this library's connection; Mono holds its own capture in its own connection. */
int ReleaseCapture(void)
{
    if (!Begin())
        return FALSE;
    XUngrabPointer(display, CurrentTime);
    return End();
}

BOOL BringWindowToTop(intptr_t hWnd)
{
    Window top;
    if (!hWnd || !Begin())
        return FALSE;
    top = TopLevel((Window)hWnd);
    if (top)
        XRaiseWindow(display, top);
    return End() && top;
}

BOOL SetForegroundWindow(intptr_t hWnd)
{
    Window top;
    XWindowAttributes a;
    if (!hWnd || !Begin())
        return FALSE;
    top = TopLevel((Window)hWnd);
    if (top && XGetWindowAttributes(display, top, &a) && a.map_state == IsViewable)
    {
        if (WmSupports("_NET_ACTIVE_WINDOW"))
            SendToRoot(top, "_NET_ACTIVE_WINDOW", 2, CurrentTime, 0, 0, 0);
        else
        {
            XRaiseWindow(display, top);
            XSetInputFocus(display, top, RevertToParent, CurrentTime);
        }
    }
    else
        top = 0;
    return End() && top;
}

/* SW_HIDE hides, SW_SHOWMINIMIZED / SW_MINIMIZE / SW_SHOWMINNOACTIVE / SW_FORCEMINIMIZE iconify, the others show and raise. */
BOOL ShowWindowAsync(intptr_t hWnd, int nCmdShow)
{
    Window top;
    if (!hWnd || !Begin())
        return FALSE;
    top = TopLevel((Window)hWnd);
    if (top)
    {
        if (nCmdShow == 0)
            XUnmapWindow(display, top);
        else if (nCmdShow == 2 || nCmdShow == 6 || nCmdShow == 7 || nCmdShow == 11)
            XIconifyWindow(display, top, DefaultScreen(display));
        else
            XMapRaised(display, top);
    }
    return End() && top;
}

/* Windows virtual-key codes to X keysyms. */
static KeySym VkToKeySym(unsigned char vk)
{
    if (vk >= 'A' && vk <= 'Z')
        return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9')
        return XK_0 + (vk - '0');
    if (vk >= 0x70 && vk <= 0x7B)
        return XK_F1 + (vk - 0x70);
    if (vk >= 0x60 && vk <= 0x69)
        return XK_KP_0 + (vk - 0x60);
    switch (vk)
    {
    case 0x08: return XK_BackSpace;
    case 0x09: return XK_Tab;
    case 0x0D: return XK_Return;
    case 0x10: case 0xA0: return XK_Shift_L;
    case 0xA1: return XK_Shift_R;
    case 0x11: case 0xA2: return XK_Control_L;
    case 0xA3: return XK_Control_R;
    case 0x12: case 0xA4: return XK_Alt_L;
    case 0xA5: return XK_Alt_R;
    case 0x14: return XK_Caps_Lock;
    case 0x1B: return XK_Escape;
    case 0x20: return XK_space;
    case 0x21: return XK_Prior;
    case 0x22: return XK_Next;
    case 0x23: return XK_End;
    case 0x24: return XK_Home;
    case 0x25: return XK_Left;
    case 0x26: return XK_Up;
    case 0x27: return XK_Right;
    case 0x28: return XK_Down;
    case 0x2D: return XK_Insert;
    case 0x2E: return XK_Delete;
    case 0x5B: return XK_Super_L;
    case 0x5C: return XK_Super_R;
    default: return NoSymbol;
    }
}

/* Presses (or with KEYEVENTF_KEYUP releases) the key in the window that has the keyboard focus. */
void keybd_event(unsigned char bVk, unsigned char bScan, unsigned int dwFlags, uintptr_t dwExtraInfo)
{
    KeySym sym = VkToKeySym(bVk);
    KeyCode code;
    (void)bScan;
    (void)dwExtraInfo;
    if (sym == NoSymbol || !Begin())
        return;
    code = XKeysymToKeycode(display, sym);
    if (code)
        XTestFakeKeyEvent(display, code, (dwFlags & KEYEVENTF_KEYUP) ? False : True, CurrentTime);
    XFlush(display);
    End();
}

/* A null value removes the variable. */
int SetEnvironmentVariableA(const char *lpName, const char *lpValue)
{
    if (!lpName || !*lpName || strchr(lpName, '='))
        return FALSE;
    return (lpValue ? setenv(lpName, lpValue, 1) : unsetenv(lpName)) == 0;
}
