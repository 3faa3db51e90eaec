/*
 * Stand-in for the Windows API (kernel32.dll and user32.dll) on machines without Windows.
 *
 * Borland.Vcl.Units.Windows imports seven Windows functions; Mono loads this library in their
 * place through the <dllmap> entries of CyvoLin.exe.config. Each function answers from this
 * machine as Windows would for the arguments that the program passes. Built by the build with gcc.
 */
#define _GNU_SOURCE
#include <langinfo.h>
#include <locale.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/utsname.h>

#define FORMAT_MESSAGE_FROM_SYSTEM 0x1000
#define LOCALE_IDEFAULTANSICODEPAGE 0x1004
#define VER_PLATFORM_WIN32_NT 2

typedef struct {
    uint32_t dwOSVersionInfoSize;
    uint32_t dwMajorVersion;
    uint32_t dwMinorVersion;
    uint32_t dwBuildNumber;
    uint32_t dwPlatformId;
    char szCSDVersion[128];
} OSVERSIONINFO;

typedef struct {
    uint32_t MaxCharSize;
    uint8_t DefaultChar[2];
    uint8_t LeadByte[12];
} CPINFO;

/* The version of the running system (the kernel's release), on the NT platform */
int GetVersionEx(OSVERSIONINFO *info)
{
    struct utsname name;
    unsigned major = 0, minor = 0, build = 0;

    if (uname(&name) != 0)
        return 0;
    sscanf(name.release, "%u.%u.%u", &major, &minor, &build);
    info->dwMajorVersion = major;
    info->dwMinorVersion = minor;
    info->dwBuildNumber = build;
    info->dwPlatformId = VER_PLATFORM_WIN32_NT;
    info->szCSDVersion[0] = '\0';
    return 1;
}

/* The Windows code page of the character set of the process's locale (from its environment) */
uint32_t GetACP(void)
{
    static const struct { const char *codeset; uint32_t codepage; } known[] = {
        { "UTF-8", 65001 }, { "ANSI_X3.4-1968", 20127 }, { "SHIFT_JIS", 932 }, { "GBK", 936 },
        { "GB2312", 936 }, { "EUC-KR", 949 }, { "BIG5", 950 }, { "KOI8-R", 20866 },
    };
    locale_t locale = newlocale(LC_CTYPE_MASK, "", (locale_t)0);
    const char *codeset;
    uint32_t result = 1252;
    unsigned number;
    size_t i;

    if (locale == (locale_t)0)
        locale = newlocale(LC_CTYPE_MASK, "C", (locale_t)0);
    codeset = nl_langinfo_l(CODESET, locale);
    for (i = 0; i < sizeof known / sizeof known[0]; i++)
        if (strcasecmp(codeset, known[i].codeset) == 0)
            result = known[i].codepage;
    if (sscanf(codeset, "ISO-8859-%u", &number) == 1)
        result = 28590 + number;
    else if (sscanf(codeset, "CP%u", &number) == 1)
        result = number;
    freelocale(locale);
    return result;
}

/* What Windows knows of a code page: the longest character, '?' for the unknown, the lead bytes */
int GetCPInfo(uint32_t codepage, CPINFO *info)
{
    memset(info, 0, sizeof *info);
    info->MaxCharSize = 1;
    info->DefaultChar[0] = '?';
    switch (codepage) {
    case 932:
        info->MaxCharSize = 2;
        info->LeadByte[0] = 0x81; info->LeadByte[1] = 0x9F;
        info->LeadByte[2] = 0xE0; info->LeadByte[3] = 0xFC;
        break;
    case 936: case 949: case 950:
        info->MaxCharSize = 2;
        info->LeadByte[0] = 0x81; info->LeadByte[1] = 0xFE;
        break;
    case 65001:
        info->MaxCharSize = 4;
        break;
    }
    return 1;
}

/* Only the locale's ANSI code page is known here, as digits; the length counts the ending zero */
int GetLocaleInfo(uint32_t locale, uint32_t type, char *data, int size)
{
    char digits[16];
    int length;

    (void)locale;
    if ((type & 0xFFFF) != LOCALE_IDEFAULTANSICODEPAGE)
        return 0;
    length = snprintf(digits, sizeof digits, "%u", GetACP()) + 1;
    if (size == 0)
        return length;
    if (size < length)
        return 0;
    memcpy(data, digits, length);
    return length;
}

/* The system's text for an error code; the length of the text, 0 where it does not fit */
uint32_t FormatMessage(uint32_t flags, const void *source, uint32_t id, uint32_t language,
                       char *buffer, uint32_t size, void *arguments)
{
    char text[256];
    const char *message;
    size_t length;

    (void)source; (void)language; (void)arguments;
    if (!(flags & FORMAT_MESSAGE_FROM_SYSTEM))
        return 0;
    message = strerror_r((int)id, text, sizeof text);
    length = strlen(message);
    if (length + 1 > size)
        return 0;
    memcpy(buffer, message, length + 1);
    return (uint32_t)length;
}

/* No metric asked for (DBCS, Middle East) is enabled here */
int GetSystemMetrics(int index)
{
    (void)index;
    return 0;
}

/* No window of the program is a raw Win32 one, so no message reaches this */
int DefWindowProc(uint32_t window, uint32_t message, int wparam, int lparam)
{
    (void)window; (void)message; (void)wparam; (void)lparam;
    return 0;
}
