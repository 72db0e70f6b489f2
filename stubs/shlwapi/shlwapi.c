/*
 * Stand-in for Windows' shlwapi (a host): StrCmpLogicalW, the natural order the device tree sorts
 * by. Letters compare without case, runs of digits compare as numbers, so "cam2" comes before "cam10".
 */
#include <stdint.h>
#include <wctype.h>

int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
    while (*a && *b)
    {
        if (*a >= '0' && *a <= '9' && *b >= '0' && *b <= '9')
        {
            const uint16_t *x, *y;
            while (*a == '0') a++;
            while (*b == '0') b++;
            for (x = a; *x >= '0' && *x <= '9'; x++) ;
            for (y = b; *y >= '0' && *y <= '9'; y++) ;
            if (x - a != y - b) return x - a < y - b ? -1 : 1;
            for (; a < x; a++, b++)
                if (*a != *b) return *a < *b ? -1 : 1;
            continue;
        }
        wint_t ca = towlower(*a++), cb = towlower(*b++);
        if (ca != cb) return ca < cb ? -1 : 1;
    }
    return *a ? 1 : *b ? -1 : 0;
}
