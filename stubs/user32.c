/*
 * Stand-in for user32.dll's window calls, for Welbetor.FAM3.Library under Mono off Windows
 * (LibString.CompactPath, LibProcess.WakeupWindow). A plain stand-in of the window manager, not one:
 * a non-null window has a device context, no window is ever minimised, and showing a non-null window
 * or bringing it to the front succeeds.
 */
#include <stddef.h>

void *GetDC(void *hWnd)
{
    return hWnd;
}

void *ReleaseDC(void *hWnd, void *hDC)
{
    (void)hWnd;
    (void)hDC;
    return (void *)1;
}

int IsIconic(void *hWnd)
{
    (void)hWnd;
    return 0;
}

int ShowWindowAsync(void *hWnd, int nCmdShow)
{
    (void)nCmdShow;
    return hWnd != NULL;
}

int SetForegroundWindow(void *hWnd)
{
    return hWnd != NULL;
}
