/*
 * Stand-in for shlwapi.dll's path compaction, for Welbetor.FAM3.Library under Mono off Windows
 * (LibString.CompactPath). PathCompactPathEx keeps as much of the path's start as fits, then "...",
 * then the last separator and the last part whole; where even the last part does not fit, it is cut
 * and ended with "...". PathCompactPath does the same in place to fit a width in pixels: the stand-in
 * has no fonts, so it counts every character at CHAR_WIDTH pixels, in place of Windows' text measuring.
 * Mono hands the strings over as UTF-8: lengths count bytes, and cuts fall between characters.
 */
#include <stdlib.h>
#include <string.h>

/* The nominal width of one character, in pixels */
#define CHAR_WIDTH 8

/* The length at most nLength that does not cut a UTF-8 character of s */
static size_t CharBoundary(const char *s, size_t nLength)
{
    while (nLength > 0 && ((unsigned char)s[nLength] & 0xC0) == 0x80) nLength--;
    return nLength;
}

/* Writes into sOut the path compacted to fewer than nMax bytes, nMax > 0 (sOut may be sPath) */
static void Compact(char *sOut, const char *sPath, size_t nMax)
{
    size_t nLength = strlen(sPath), nFit, nLast, nKeep;
    const char *sSlash = strrchr(sPath, '/'), *sBackslash = strrchr(sPath, '\\');
    const char *sLast = (sSlash > sBackslash) ? sSlash : sBackslash;
    char *sBuf;

    if (nLength < nMax)
    {
        memmove(sOut, sPath, nLength + 1);
        return;
    }
    nFit = nMax - 1;
    sBuf = malloc(nLength + 4);
    if (sLast != NULL && strlen(sLast) + 3 <= nFit)
    {
        nLast = strlen(sLast);
        nKeep = CharBoundary(sPath, nFit - 3 - nLast);
        memcpy(sBuf, sPath, nKeep);
        strcpy(sBuf + nKeep, "...");
        strcat(sBuf, sLast);
    }
    else
    {
        if (sLast != NULL) sPath = sLast + 1;
        nKeep = (nFit > 3) ? CharBoundary(sPath, nFit - 3) : 0;
        memcpy(sBuf, sPath, nKeep);
        strcpy(sBuf + nKeep, "...");
        sBuf[nKeep + (nFit < 3 ? nFit : 3)] = '\0';
    }
    strcpy(sOut, sBuf);
    free(sBuf);
}

int PathCompactPathEx(char *sOut, const char *sPath, unsigned int nMax, unsigned long nFlags)
{
    (void)nFlags;
    if (nMax == 0) return 0;
    Compact(sOut, sPath, nMax);
    return 1;
}

int PathCompactPath(void *hDC, char *sPath, unsigned int nWidth)
{
    (void)hDC;
    Compact(sPath, sPath, nWidth / CHAR_WIDTH + 1);
    return 1;
}
