/*
 * Stand-in for kernel32.dll's INI profile calls, for Welbetor.FAM3.Library under Mono off Windows.
 * Welbetor.FAM3.Library.dll.config maps kernel32.dll to libwinapi.so, which Stubs.targets builds
 * from the .c files here. Only the entries that LibIniFile calls, each doing the real work on the file.
 * The file's text is UTF-8. Mono hands CharSet.Auto strings over as UTF-8 and a StringBuilder one byte
 * a character, so GetPrivateProfileString's size counts bytes. The two section calls are CharSet.Unicode,
 * so Mono looks for their W names and hands over UTF-16 strings and a UTF-16 char[] buffer: their sizes
 * count UTF-16 characters, and iconv converts. Section and key names match without regard to case;
 * spaces around names and values are trimmed.
 */
#include <ctype.h>
#include <iconv.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* A file's text, split into lines in place */
typedef struct
{
    char *sText;
    char **sLines;
    int nCount;
    const char *sEol;
} IniFile;

/* A UTF-16 buffer of "text\0text\0\0" */
typedef struct
{
    uint16_t *sBuf;
    uint32_t nSize;
    uint32_t nPos;
    int bFull;
} MultiString;

/* Reads the file into lines; a missing file gives no lines */
static void ReadIni(const char *sFile, IniFile *oIni)
{
    FILE *oFile;
    long nLength;
    char *p;

    memset(oIni, 0, sizeof *oIni);
    oIni->sEol = "\n";
    if (sFile == NULL || (oFile = fopen(sFile, "rb")) == NULL) return;

    fseek(oFile, 0, SEEK_END);
    nLength = ftell(oFile);
    fseek(oFile, 0, SEEK_SET);
    oIni->sText = malloc(nLength + 1);
    oIni->sLines = malloc(sizeof(char *) * (nLength + 1));
    nLength = (long)fread(oIni->sText, 1, nLength, oFile);
    fclose(oFile);
    oIni->sText[nLength] = '\0';
    if (strstr(oIni->sText, "\r\n") != NULL) oIni->sEol = "\r\n";

    for (p = oIni->sText; *p != '\0';)
    {
        char *e = strchr(p, '\n');
        oIni->sLines[oIni->nCount++] = p;
        if (e == NULL) break;
        *e = '\0';
        if (e > p && e[-1] == '\r') e[-1] = '\0';
        p = e + 1;
    }
}

static void FreeIni(IniFile *oIni)
{
    free(oIni->sText);
    free(oIni->sLines);
}

/* Leaves out the spaces around s[0..*pn) and gives its start */
static const char *Trim(const char *s, size_t *pn)
{
    while (*pn > 0 && isspace((unsigned char)s[0])) { s++; (*pn)--; }
    while (*pn > 0 && isspace((unsigned char)s[*pn - 1])) (*pn)--;
    return s;
}

/* Whether s[0..n) is the name, without regard to case or the spaces around either */
static int SameName(const char *s, size_t n, const char *sName)
{
    size_t m = strlen(sName);
    sName = Trim(sName, &m);
    s = Trim(s, &n);
    return n == m && strncasecmp(s, sName, n) == 0;
}

/* Whether the line holds nothing but spaces */
static int IsBlank(const char *sLine)
{
    size_t n = strlen(sLine);
    Trim(sLine, &n);
    return n == 0;
}

/* The name of a "[name]" line, or NULL for any other line */
static const char *SectionName(const char *sLine, size_t *pn)
{
    size_t n = strlen(sLine);
    const char *s = Trim(sLine, &n);
    const char *e;

    if (n < 2 || s[0] != '[' || (e = memchr(s, ']', n)) == NULL) return NULL;
    *pn = (size_t)(e - s - 1);
    return Trim(s + 1, pn);
}

/* The line of the section's header, or -1 */
static int FindSection(const IniFile *oIni, const char *sApp)
{
    int i;
    size_t n;
    const char *s;

    for (i = 0; i < oIni->nCount; i++)
    {
        if ((s = SectionName(oIni->sLines[i], &n)) != NULL && SameName(s, n, sApp)) return i;
    }
    return -1;
}

/* The line after the section that starts at iHeader */
static int SectionEnd(const IniFile *oIni, int iHeader)
{
    size_t n;
    int i = iHeader + 1;

    while (i < oIni->nCount && SectionName(oIni->sLines[i], &n) == NULL) i++;
    return i;
}

/* The line of the key in the section, or -1; its value in *psValue, *pnValue */
static int FindKey(const IniFile *oIni, int iHeader, const char *sKey, const char **psValue, size_t *pnValue)
{
    int i, iEnd = SectionEnd(oIni, iHeader);

    for (i = iHeader + 1; i < iEnd; i++)
    {
        const char *sLine = oIni->sLines[i];
        const char *sEqual = strchr(sLine, '=');
        if (sEqual == NULL || !SameName(sLine, (size_t)(sEqual - sLine), sKey)) continue;

        *pnValue = strlen(sEqual + 1);
        *psValue = Trim(sEqual + 1, pnValue);
        return i;
    }
    return -1;
}

/* Converts n bytes of s from one character set to another through the C library's iconv; the bytes written to sOut */
static size_t Convert(const char *sTo, const char *sFrom, const void *s, size_t n, void *sOut, size_t nOut)
{
    iconv_t oConv = iconv_open(sTo, sFrom);
    char *pIn = (char *)s, *pOut = sOut;
    size_t nLeft = nOut;

    iconv(oConv, &pIn, &n, &pOut, &nLeft);
    iconv_close(oConv);
    return nOut - nLeft;
}

/* The UTF-8 text of a UTF-16 text, to free; NULL for NULL */
static char *Utf16ToUtf8(const uint16_t *s)
{
    size_t n = 0;
    char *sOut;

    if (s == NULL) return NULL;
    while (s[n] != 0) n++;
    sOut = malloc(n * 3 + 1);
    sOut[Convert("UTF-8", "UTF-16LE", s, n * 2, sOut, n * 3)] = '\0';
    return sOut;
}

/* Adds one UTF-8 text as UTF-16; where it does not fit, what fits, and the buffer is full */
static void AddString(MultiString *oOut, const char *sText, size_t nText)
{
    uint16_t *s;
    size_t n;

    if (oOut->bFull) return;
    s = malloc(sizeof(uint16_t) * (nText + 1));
    n = Convert("UTF-16LE", "UTF-8", sText, nText, s, nText * 2) / 2;
    if (oOut->nPos + n + 2 > oOut->nSize)
    {
        if (oOut->nPos + 2 <= oOut->nSize) memcpy(oOut->sBuf + oOut->nPos, s, sizeof(uint16_t) * (oOut->nSize - oOut->nPos - 2));
        oOut->bFull = 1;
    }
    else
    {
        memcpy(oOut->sBuf + oOut->nPos, s, sizeof(uint16_t) * n);
        oOut->nPos += (uint32_t)n;
        oOut->sBuf[oOut->nPos++] = 0;
    }
    free(s);
}

/* Closes the texts with a NUL: the characters written without it, or nSize - 2 where they did not fit */
static uint32_t EndStrings(MultiString *oOut)
{
    if (oOut->nSize < 2) return 0;
    if (oOut->bFull)
    {
        oOut->sBuf[oOut->nSize - 2] = oOut->sBuf[oOut->nSize - 1] = 0;
        return oOut->nSize - 2;
    }
    if (oOut->nPos == 0)
    {
        oOut->sBuf[0] = oOut->sBuf[1] = 0;
        return 0;
    }
    oOut->sBuf[oOut->nPos] = 0;
    return oOut->nPos;
}

/* Writes the lines back, with "[sApp]" (where not NULL) and "sKey=sValue" at iAt in place of the lines up to iSkipTo */
static uint32_t WriteIni(const char *sFile, const IniFile *oIni, int iAt, int iSkipTo, const char *sApp, const char *sKey, const char *sValue)
{
    FILE *oFile = fopen(sFile, "wb");
    int i, bError;

    if (oFile == NULL) return 0;
    for (i = 0; i < iAt; i++) fprintf(oFile, "%s%s", oIni->sLines[i], oIni->sEol);
    if (sApp != NULL) fprintf(oFile, "[%s]%s", sApp, oIni->sEol);
    fprintf(oFile, "%s=%s%s", sKey, sValue, oIni->sEol);
    for (i = iSkipTo; i < oIni->nCount; i++) fprintf(oFile, "%s%s", oIni->sLines[i], oIni->sEol);
    bError = ferror(oFile);
    return (fclose(oFile) == 0 && !bError) ? 1 : 0;
}

uint32_t GetPrivateProfileString(const char *sApp, const char *sKey, const char *sDefault, char *sBuf, uint32_t nSize, const char *sFile)
{
    IniFile oIni;
    const char *sValue = (sDefault != NULL) ? sDefault : "";
    size_t nValue = strlen(sValue);
    int iHeader;

    ReadIni(sFile, &oIni);
    if (sApp != NULL && sKey != NULL && (iHeader = FindSection(&oIni, sApp)) >= 0)
    {
        FindKey(&oIni, iHeader, sKey, &sValue, &nValue);
    }
    if (nSize > 0)
    {
        if (nValue > nSize - 1) nValue = nSize - 1;
        memcpy(sBuf, sValue, nValue);
        sBuf[nValue] = '\0';
    }
    else
    {
        nValue = 0;
    }
    FreeIni(&oIni);
    return (uint32_t)nValue;
}

uint32_t GetPrivateProfileSectionW(const uint16_t *sAppW, uint16_t *sBuf, uint32_t nSize, const uint16_t *sFileW)
{
    char *sApp = Utf16ToUtf8(sAppW), *sFile = Utf16ToUtf8(sFileW);
    IniFile oIni;
    MultiString oOut = { sBuf, nSize, 0, 0 };
    int i, iEnd, iHeader;

    ReadIni(sFile, &oIni);
    if (sApp != NULL && (iHeader = FindSection(&oIni, sApp)) >= 0)
    {
        iEnd = SectionEnd(&oIni, iHeader);
        for (i = iHeader + 1; i < iEnd; i++)
        {
            if (!IsBlank(oIni.sLines[i])) AddString(&oOut, oIni.sLines[i], strlen(oIni.sLines[i]));
        }
    }
    FreeIni(&oIni);
    free(sApp);
    free(sFile);
    return EndStrings(&oOut);
}

uint32_t GetPrivateProfileSectionNamesW(uint16_t *sBuf, uint32_t nSize, const uint16_t *sFileW)
{
    char *sFile = Utf16ToUtf8(sFileW);
    IniFile oIni;
    MultiString oOut = { sBuf, nSize, 0, 0 };
    const char *s;
    size_t n;
    int i;

    ReadIni(sFile, &oIni);
    for (i = 0; i < oIni.nCount; i++)
    {
        if ((s = SectionName(oIni.sLines[i], &n)) != NULL) AddString(&oOut, s, n);
    }
    FreeIni(&oIni);
    free(sFile);
    return EndStrings(&oOut);
}

uint32_t WritePrivateProfileString(const char *sApp, const char *sKey, const char *sValue, const char *sFile)
{
    IniFile oIni;
    const char *sOld;
    size_t nOld;
    int iHeader, iLine, iEnd;
    uint32_t nResult;

    if (sApp == NULL || sKey == NULL || sFile == NULL) return 0;
    if (sValue == NULL) sValue = "";

    ReadIni(sFile, &oIni);
    iHeader = FindSection(&oIni, sApp);
    if (iHeader < 0)
    {
        nResult = WriteIni(sFile, &oIni, oIni.nCount, oIni.nCount, sApp, sKey, sValue);
    }
    else if ((iLine = FindKey(&oIni, iHeader, sKey, &sOld, &nOld)) >= 0)
    {
        nResult = WriteIni(sFile, &oIni, iLine, iLine + 1, NULL, sKey, sValue);
    }
    else
    {
        /* after the section's last line that is not blank */
        iEnd = SectionEnd(&oIni, iHeader);
        while (iEnd - 1 > iHeader && IsBlank(oIni.sLines[iEnd - 1])) iEnd--;
        nResult = WriteIni(sFile, &oIni, iEnd, iEnd, NULL, sKey, sValue);
    }
    FreeIni(&oIni);
    return nResult;
}
