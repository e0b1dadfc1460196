/* Stands in for the caller-ID modem's control lines when a socat pty pair plays the modem's serial port.
 * Mono's SerialPort sets DTR/RTS when it opens a port; a pty has no modem lines and Linux answers those
 * ioctls with ENOTTY, so Open fails. Preloaded (LD_PRELOAD), this answers them as a port whose lines are
 * all low. Build: gcc -shared -fPIC -o ptymodem.so ptymodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r == -1 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC))
    {
        if (req == TIOCMGET) *(int *)arg = 0;
        return 0;
    }
    return r;
}
