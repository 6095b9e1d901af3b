/* Stand-in for Windows' shell32.dll SHGetFolderPath, which WindowsFontUtil calls through
   P/Invoke: Mono resolves shell32.dll to libshell32.so. It answers the fonts folder only. */
#include <string.h>

#define CSIDL_FONTS 0x14

int SHGetFolderPath(void *hwndOwner, int nFolder, void *hToken, unsigned int dwFlags, char *pszPath)
{
    if (nFolder != CSIDL_FONTS)
        return -1;
    strcpy(pszPath, "/usr/share/fonts");
    return 0;
}
