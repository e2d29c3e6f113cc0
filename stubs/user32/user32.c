/*
 * Stand-in for Windows' user32.dll, which Mono does not have: SetParent only, which the window
 * calls to bring its settings dialog (an MDI child, hidden behind the window's controls under Mono)
 * on top of itself. Mono's Control.Handle is the X11 window of a form's client area, and its parent
 * is the form's frame: SetParent re-parents that frame onto the new parent, centred in it, and
 * raises it, as SetParent does on Windows. Built by VallaRex/VallaRex.csproj as libuser32.so.
 */
#include <X11/Xlib.h>

static Display *display;

int SetParent(int hWndChild, int hWndNewParent)
{
    Window root, parent, *children;
    unsigned int count, width, height, border, depth, newWidth, newHeight;
    int x, y;

    if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
        return 0;
    if (!XQueryTree(display, (Window)hWndChild, &root, &parent, &children, &count))
        return 0;
    if (children != NULL)
        XFree(children);
    /* The child's frame, unless the client window stands on the root by itself. */
    Window frame = (parent == root) ? (Window)hWndChild : parent;
    XGetGeometry(display, frame, &root, &x, &y, &width, &height, &border, &depth);
    XGetGeometry(display, (Window)hWndNewParent, &root, &x, &y, &newWidth, &newHeight, &border, &depth);
    x = newWidth > width ? (int)(newWidth - width) / 2 : 0;
    y = newHeight > height ? (int)(newHeight - height) / 2 : 0;
    XReparentWindow(display, frame, (Window)hWndNewParent, x, y);
    XMapRaised(display, frame);
    XFlush(display);
    return (int)parent;
}
