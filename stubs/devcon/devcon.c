/*
 * Stand-in for devcon_32.dll and devcon_64.dll, the native Windows libraries that drive devices
 * for Run32App. It drives nothing: DevCon_Cmd writes the three UTF-16 strings it receives to
 * standard output as UTF-8, on one line separated by spaces, and returns 0.
 */
#include <stdint.h>
#include <stdio.h>

static void put_utf8(const uint16_t *s)
{
    for (; *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (c < 0x80) {
            putchar(c);
        } else if (c < 0x800) {
            putchar(0xC0 | c >> 6);
            putchar(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            putchar(0xE0 | c >> 12);
            putchar(0x80 | (c >> 6 & 0x3F));
            putchar(0x80 | (c & 0x3F));
        } else {
            putchar(0xF0 | c >> 18);
            putchar(0x80 | (c >> 12 & 0x3F));
            putchar(0x80 | (c >> 6 & 0x3F));
            putchar(0x80 | (c & 0x3F));
        }
    }
}

intptr_t DevCon_Cmd(const uint16_t *szCommand, const uint16_t *param, const uint16_t *szParamB)
{
    put_utf8(szCommand);
    putchar(' ');
    put_utf8(param);
    putchar(' ');
    put_utf8(szParamB);
    putchar('\n');
    fflush(stdout);
    return 0;
}
