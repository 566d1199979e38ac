/* Stand-in for the parts of Windows CE coredll.dll that the GPS demo (009, with 013 RawData) calls:
   the raw NMEA port "GPD1:" (CreateFile, ReadFile, CloseHandle) and SystemIdleTimerReset.
   "GPD1:" reads the NMEA sentences of the file named by the environment variable GPS_INPUT, the
   same file the SatelliteData stand-in reads, and paces them as a receiver sends them: a GGA or RMC
   sentence with a new UTC time starts a new second, handed out one second after the one before.
   ReadFile never blocks: it returns true with 0 bytes when nothing is due. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define GPD_HANDLE 0x47504431 /* "GPD1" */

static FILE *gpd;          /* the open GPS_INPUT file, or NULL */
static char epoch[32];     /* UTC time field of the second being handed out */
static char pending[512];  /* next line, held back until its second is due */
static int has_pending;
static double due;         /* when the next second may be handed out */

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

/* The time field of a GGA or RMC sentence (any talker), or "". */
static void sentence_time(const char *s, char *out, size_t n)
{
    size_t i = 0;
    out[0] = 0;
    if (s[0] != '$' || strlen(s) < 7 || (strncmp(s + 3, "GGA,", 4) && strncmp(s + 3, "RMC,", 4)))
        return;
    for (s += 7; s[i] && s[i] != ',' && i < n - 1; i++)
        out[i] = s[i];
    out[i] = 0;
}

int CreateFile(const char *name, unsigned access, int share, int security, int disposition,
               int flags, int template_file)
{
    const char *path = getenv("GPS_INPUT");
    if (!name || strcmp(name, "GPD1:") || !path || gpd)
        return -1; /* INVALID_HANDLE_VALUE */
    gpd = fopen(path, "rb");
    if (!gpd)
        return -1;
    epoch[0] = 0;
    has_pending = 0;
    due = now();
    return GPD_HANDLE;
}

int ReadFile(int handle, char *buffer, int size, int *read, void *overlapped)
{
    int len = 0;
    char t[sizeof epoch];
    *read = 0;
    if (handle != GPD_HANDLE || !gpd)
        return 0;
    for (;;) {
        if (!has_pending) {
            if (!fgets(pending, sizeof pending, gpd))
                break;
            has_pending = 1;
        }
        sentence_time(pending, t, sizeof t);
        if (t[0] && strcmp(t, epoch)) { /* a new second begins */
            if (epoch[0] && now() < due)
                break;
            strcpy(epoch, t);
            due = now() + 1.0;
        }
        if (len + (int)strlen(pending) > size)
            break;
        memcpy(buffer + len, pending, strlen(pending));
        len += strlen(pending);
        has_pending = 0;
    }
    *read = len;
    return 1;
}

/* Closes a handle of this file; other handles are not known here. */
int CloseHandle(intptr_t handle)
{
    if ((int)handle != GPD_HANDLE || !gpd)
        return 0;
    fclose(gpd);
    gpd = NULL;
    return 1;
}

/* The desktop does not suspend: nothing to reset. */
void SystemIdleTimerReset(void)
{
}
