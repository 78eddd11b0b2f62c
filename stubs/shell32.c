/*
 * Stand-in for shell32.dll's SHGetFileInfo, for Welbetor.FAM3.Library under Mono off Windows
 * (LibDrawing.GetIconFromPath). A plain stand-in of the shell's icon lookup, not one: for a path that
 * exists, with SHGFI_ICON, it gives a blank 32x32 placeholder icon and nonzero; else 0. Mono's
 * Icon.FromHandle takes a libgdiplus bitmap as an icon's handle, so the icon is one, made by libgdiplus.
 */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>
#include <sys/stat.h>

#define SHGFI_ICON 0x100
#define PIXEL_FORMAT_32BPP_ARGB 0x26200A
#define ICON_SIZE 32

/* LibDrawing's SHFILEINFO */
typedef struct
{
    void *hIcon;
    void *iIcon;
    uint32_t dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} FileInfo;

/* libgdiplus's GdiplusStartupInput */
typedef struct
{
    uint32_t nVersion;
    void *pDebugEventCallback;
    int bSuppressBackgroundThread;
    int bSuppressExternalCodecs;
} GdiplusStartupInput;

void *SHGetFileInfo(const char *sPath, uint32_t nAttributes, FileInfo *oInfo, uint32_t nSize, uint32_t nFlags)
{
    static void *hGdiplus;
    static int bStarted;
    int (*GdiplusStartup)(uintptr_t *, const GdiplusStartupInput *, void *);
    int (*GdipCreateBitmapFromScan0)(int, int, int, int, unsigned char *, void **);
    GdiplusStartupInput oInput = { 1, NULL, 0, 0 };
    uintptr_t nToken;
    struct stat oStat;
    void *hBitmap = NULL;

    (void)nAttributes;
    (void)nSize;
    if (sPath == NULL || stat(sPath, &oStat) != 0 || (nFlags & SHGFI_ICON) == 0) return NULL;
    if (hGdiplus == NULL && (hGdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY)) == NULL) return NULL;

    GdiplusStartup = (int (*)(uintptr_t *, const GdiplusStartupInput *, void *))dlsym(hGdiplus, "GdiplusStartup");
    GdipCreateBitmapFromScan0 = (int (*)(int, int, int, int, unsigned char *, void **))dlsym(hGdiplus, "GdipCreateBitmapFromScan0");
    if (GdiplusStartup == NULL || GdipCreateBitmapFromScan0 == NULL) return NULL;
    if (!bStarted && GdiplusStartup(&nToken, &oInput, NULL) != 0) return NULL;
    bStarted = 1;

    if (GdipCreateBitmapFromScan0(ICON_SIZE, ICON_SIZE, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &hBitmap) != 0) return NULL;
    oInfo->hIcon = hBitmap;
    return (void *)1;
}
