/* Stand-in for the parts of Windows CE coredll.dll that the GPS demo (009, with 013 RawData) calls:
   the raw NMEA port "GPD1:" (CreateFile, ReadFile, CloseHandle) and SystemIdleTimerReset.
   "GPD1:" reads the NMEA sentences of the file named by the environment variable GPS_INPUT, the
   same file the SatelliteData stand-in reads, and paces them as a receiver sends them: a GGA or RMC
   sentence with a new UTC time starts a new second, and second n is handed out n seconds after
   the receiver started (see start_time), as the SatelliteData stand-in hands them out. The port
   opens at the second that is due (or the file's last), as a port opened late gets what the
   receiver sends now. Sentences pass as they are, checksum unchecked, as a port passes them.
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
static double start;       /* when the file's first second is due (wall clock) */
static long second;        /* index of the second being handed out */

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_REALTIME, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

/* When the receiver started: at the first opening of the file in the program, by this port or by
   the SatelliteData stand-in, which share the moment through GPS_START (milliseconds since 1970). */
static double start_time(void)
{
    char ms[32];
    const char *s = getenv("GPS_START");
    if (!s) {
        snprintf(ms, sizeof ms, "%lld", (long long)(now() * 1000));
        setenv("GPS_START", s = ms, 1);
    }
    return atof(s) / 1000;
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

/* Takes the next line into pending, unless none is left or it begins a second not yet due. */
static int next_due(void)
{
    char t[sizeof epoch];
    if (!has_pending && !fgets(pending, sizeof pending, gpd))
        return 0;
    has_pending = 1;
    sentence_time(pending, t, sizeof t);
    if (t[0] && strcmp(t, epoch)) { /* a new second begins */
        if (epoch[0] && now() < start + second + 1)
            return 0;
        second += epoch[0] != 0;
        strcpy(epoch, t);
    }
    return 1;
}

int CreateFile(const char *name, unsigned access, int share, int security, int disposition,
               int flags, int template_file)
{
    const char *path = getenv("GPS_INPUT");
    long at = 0, pos = 0, s = 0;
    if (!name || strcmp(name, "GPD1:") || !path || gpd)
        return -1; /* INVALID_HANDLE_VALUE */
    gpd = fopen(path, "rb");
    if (!gpd)
        return -1;
    epoch[0] = 0;
    has_pending = 0;
    start = start_time();
    second = 0;
    /* Skips the seconds already sent: reads on to the start of the last one due. */
    while (next_due()) {
        if (second != s)
            at = pos, s = second;
        has_pending = 0;
        pos = ftell(gpd);
    }
    fseek(gpd, at, SEEK_SET);
    has_pending = 0;
    return GPD_HANDLE;
}

int ReadFile(int handle, char *buffer, int size, int *read, void *overlapped)
{
    int len = 0;
    *read = 0;
    if (handle != GPD_HANDLE || !gpd)
        return 0;
    while (next_due()) {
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
