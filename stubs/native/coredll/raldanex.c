/* Stand-in for the parts of Windows CE coredll.dll that the handheld program (001_raldanex, with
   010_Grid) calls: window calls of the CE full-screen code (run only on a CE device), the
   single-instance event, the locale, the message queue flush, sounds and the key state.
   - PeekMessage: Mono's Windows Forms keeps its own queue, nothing is left here: always 0.
   - CreateEvent: a named event is a lock file; a second process asking for the same name gets a
     handle with last error 183 (ERROR_ALREADY_EXISTS), as on the device.
   - PlaySound: the wav files are short and silent; nothing is played, 1 is returned.
   - GetAsyncKeyState: from the X display's real key state (XQueryKeymap). */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <sys/file.h>
#include <unistd.h>

intptr_t FindWindowW(const void *cls, const void *name) { return 0; }
int ShowWindow(intptr_t hwnd, int cmd) { return 1; }
int EnableWindow(intptr_t hwnd, int enabled) { return 1; }
int SetWindowPos(intptr_t hwnd, intptr_t after, int x, int y, int cx, int cy, int flags) { return 1; }
intptr_t MoveWindow(intptr_t hwnd, int x, int y, int w, int h, int repaint) { return 1; }
int DispatchMessage(void *msg) { return 0; }
int PeekMessage(void *msg, unsigned hwnd, unsigned min, unsigned max, unsigned remove) { return 0; }
int PlaySound(const void *sound, int hmod, int flags) { return 1; }

static int lcid = 1033;
int SetUserDefaultLCID(int id) { lcid = id; return 1; }
int GetUserDefaultLCID(void) { return lcid; }

/* The name comes as UTF-8 (CharSet.Ansi under Mono). */
intptr_t CreateEvent(void *attributes, int manual, int initial, const char *name)
{
    char path[64];
    unsigned long h = 5381;
    int fd;
    if (name)
        for (; *name; name++)
            h = h * 33 + (unsigned char)*name;
    snprintf(path, sizeof path, "/tmp/coredll-event-%lx", h);
    fd = open(path, O_CREAT | O_RDWR, 0666);
    if (fd < 0)
        return 0;
    errno = flock(fd, LOCK_EX | LOCK_NB) == 0 ? 0 : 183;
    return fd + 0x10000;
}

/* Windows virtual-key code -> X keysym. */
static KeySym keysym(int vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 112 && vk <= 135) return XK_F1 + (vk - 112);
    switch (vk) {
    case 8: return XK_BackSpace;
    case 9: return XK_Tab;
    case 13: return XK_Return;
    case 16: return XK_Shift_L;
    case 17: return XK_Control_L;
    case 27: return XK_Escape;
    case 32: return XK_space;
    case 37: return XK_Left;
    case 38: return XK_Up;
    case 39: return XK_Right;
    case 40: return XK_Down;
    case 44: return XK_Print;
    case 46: return XK_Delete;
    }
    return NoSymbol;
}

int GetAsyncKeyState(int vk)
{
    static Display *d;
    char keys[32];
    KeySym s = keysym(vk);
    KeyCode c;
    if (s == NoSymbol)
        return 0;
    if (!d && !(d = XOpenDisplay(NULL)))
        return 0;
    c = XKeysymToKeycode(d, s);
    if (!c)
        return 0;
    XQueryKeymap(d, keys);
    return (keys[c / 8] >> (c % 8)) & 1 ? 0x8000 : 0;
}
