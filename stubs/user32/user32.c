/*
 * Stand-in for the Windows user32 entry points that PriveLio calls (ClassMSN, and Win32Native
 * for SkinLib's system menu and NCBorder). This host has no user32; PriveLio.dll.config maps
 * "user32" and "user32.dll" to this library, built by gcc beside PriveLio.dll.
 * It stands in for a desktop on which no messenger runs and no window can be drawn into
 * directly: FindWindowExA finds no window, so nothing is sent; a window's system menu is
 * reached through the window's handle and items are appended to it; there is no device
 * context to draw into.
 */
#include <stdint.h>

typedef intptr_t HANDLE;

/* No window of any class (MsnMsgrUIManager included) is found. */
int FindWindowExA(int hWndParent, int hWndChildAfter, const char *lpszClass, const char *lpszWindow)
{
    return 0;
}

/* Only reached with a window FindWindowExA found; there is none, so nothing is delivered. */
int SendMessageA(int hWnd, int msg, int wParam, int lParam)
{
    return 0;
}

/* Every window has a system menu; the window's own handle stands for it. */
HANDLE GetSystemMenu(HANDLE hWnd, int bRevert)
{
    return hWnd;
}

/* Appending to a menu handle succeeds (non-zero). */
int AppendMenuW(HANDLE hMenu, int flags, int newId, const uint16_t *item)
{
    return hMenu != 0;
}

/* No window rectangle is known here: the call fails and leaves the rectangle as it is. */
int GetWindowRect(HANDLE hWnd, void *rect)
{
    return 0;
}

/* There is no device context for a window. */
HANDLE GetWindowDC(HANDLE hWnd)
{
    return 0;
}

/* Nothing to draw into: the call fails. */
int DrawFrameControl(HANDLE hdc, void *rect, int type, int state)
{
    return 0;
}

/* No device context was handed out, so none is released. */
int ReleaseDC(HANDLE hWnd, HANDLE hdc)
{
    return 0;
}
