/* Stand-in for the version calls of the scan engine's decoder.dll that the MiveRix library's
   DecodeVersionInfo makes (scan demo, File > Write Config Log). There is no decoder here: the
   texts name the stand-in's own revision, in the "$Revision: x.y $" form the caller parses.
   Strings are UTF-16, as on Windows CE. */
#include <stdint.h>

static void put(uint16_t *out, const char *s)
{
    while ((*out++ = (unsigned char)*s++))
        ;
}

void decGetAPIRevision(uint16_t *rev) { put(rev, "$Revision: 1.0 $"); }
void decGetDecoderRevision(uint16_t *rev) { put(rev, "$Revision: 1.0 $"); }
int decGetScanDriverRevision(uint16_t *rev) { put(rev, "$Revision: 1.0 $"); return 1; }
