/* Stand-in for the modem-control lines of a serial port, for a printer stood in by a
 * pseudo-terminal (socat pty pair). Loaded with LD_PRELOAD=libserialpty.so: Mono's SerialPort
 * sets DTR and RTS when it opens a port (TIOCMGET/TIOCMSET), which a Linux pty refuses with
 * ENOTTY; on a terminal such a call here succeeds with no line raised. Every other ioctl, and
 * every other device, goes to the C library's ioctl. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, void *);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, request, arg);
	if (r == -1 && errno == ENOTTY && isatty(fd) &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = 0;
		r = 0;
	}
	return r;
}
