/*
 * Stand-in for user32.dll's window calls, for Welbetor.FAM3.Library under Mono off Windows
 * (LibString.CompactPath, LibProcess.WakeupWindow, LibDrawing.GetIconFromPath). A plain stand-in of the
 * window manager, not one: a non-null window has a device context, no window is ever minimised, and showing
 * a non-null window or bringing it to the front succeeds. An icon of the shell32 stand-in is a libgdiplus
 * bitmap, so DestroyIcon disposes that bitmap.
 */
#include <dlfcn.h>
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

int DestroyIcon(void *hIcon)
{
    static void *hGdiplus;
    int (*GdipDisposeImage)(void *);

    if (hIcon == NULL) return 0;
    if (hGdiplus == NULL && (hGdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY)) == NULL) return 0;
    GdipDisposeImage = (int (*)(void *))dlsym(hGdiplus, "GdipDisposeImage");
    return GdipDisposeImage != NULL && GdipDisposeImage(hIcon) == 0;
}
