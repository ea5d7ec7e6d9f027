/* Stand-in for the three window functions of the Windows user32.dll that NSCommon.Common imports:
 * FindWindow, ShowWindow and SetForegroundWindow, on the X display (DISPLAY) that Mono's Windows
 * Forms draws on. A window handle is the X window id. FindWindow finds the first window, top-level
 * first, whose name (WM_NAME, which Mono sets to the form's title) is the given title; the class
 * name is not looked at. ShowWindow maps the window and SetForegroundWindow raises it. Built into
 * libuser32.so with libX11; NSCommon.dll.config maps user32(.dll) to it. */
#include <string.h>
#include <X11/Xlib.h>

static Window find(Display *d, Window w, const char *title)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int n, i;
    char *name = NULL;

    if (XFetchName(d, w, &name) && name)
    {
        if (strcmp(name, title) == 0) found = w;
        XFree(name);
    }
    if (!found && XQueryTree(d, w, &root, &parent, &children, &n))
    {
        for (i = 0; i < n && !found; i++)
            found = find(d, children[i], title);
        if (children) XFree(children);
    }
    return found;
}

void *FindWindow(const char *className, const char *windowName)
{
    Display *d = XOpenDisplay(NULL);
    Window w = 0;

    if (!d) return NULL;
    if (windowName) w = find(d, DefaultRootWindow(d), windowName);
    XCloseDisplay(d);
    return (void *)w;
}

int ShowWindow(void *hWnd, int nCmdShow)
{
    Display *d = XOpenDisplay(NULL);
    XWindowAttributes a;
    int wasVisible = 0;

    if (!d) return 0;
    if (hWnd && XGetWindowAttributes(d, (Window)hWnd, &a))
    {
        wasVisible = a.map_state == IsViewable;
        XMapWindow(d, (Window)hWnd);
    }
    XCloseDisplay(d);
    return wasVisible;
}

int SetForegroundWindow(void *hWnd)
{
    Display *d = XOpenDisplay(NULL);
    int ok = 0;

    if (!d) return 0;
    if (hWnd) ok = XRaiseWindow(d, (Window)hWnd) != 0;
    XCloseDisplay(d);
    return ok;
}
