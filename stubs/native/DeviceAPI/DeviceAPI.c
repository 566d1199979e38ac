/* Stand-in for the handheld's DeviceAPI.dll (barcode and 125 kHz RFID reader), as 004_app's
   hardware calls it. There is no reader here: each read takes the next line of the text file named
   by the environment variable SCAN_INPUT (no file, or no line left: nothing is read).
   - Barcode1D_scan: the line as it stands (its byte count, or 0).
   - EM125k_read: the line as hex digits, the tag ID: buf[0] = ID length, the ID bytes follow;
     0 = read, 1 = nothing. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static FILE *input;

/* The next line without its line end; 0 when there is none. */
static int next_line(char *buf, int size)
{
    int n;
    if (!input) {
        const char *name = getenv("SCAN_INPUT");
        if (!name || !(input = fopen(name, "r")))
            return 0;
    }
    if (!fgets(buf, size, input))
        return 0;
    n = (int)strcspn(buf, "\r\n");
    buf[n] = 0;
    return n;
}

int Barcode1D_init(void) { return 1; }
void Barcode1D_free(void) { }

int Barcode1D_scan(unsigned char *buf, int len)
{
    return next_line((char *)buf, len);
}

int EM125k_init(void) { return 1; }
int EM125k_free(void) { return 1; }

int EM125k_read(int mode, unsigned char *buf)
{
    char line[512];
    int n = next_line(line, sizeof line), i;
    if (n < 2)
        return 1;
    for (i = 0; i + 1 < n && i / 2 < 254; i += 2) {
        char hex[3] = { line[i], line[i + 1], 0 };
        buf[1 + i / 2] = (unsigned char)strtol(hex, NULL, 16);
    }
    buf[0] = (unsigned char)(i / 2);
    return 0;
}
