/*
 * Stand-in for the modem-control lines of a serial port, for a pseudo-terminal (the socat pty pair
 * that takes the place of the scale indicator's serial cable). Mono's SerialPort.Open sets DTR/RTS
 * and reads the lines with ioctls that a pty refuses ("Inappropriate ioctl for device"). Loaded with
 * LD_PRELOAD, this library lets TIOCMBIS, TIOCMBIC and TIOCMSET succeed on a pty and has TIOCMGET
 * report CTS, DSR and CD (plus the DTR/RTS last set); every other call goes to the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

static int lines = TIOCM_DTR | TIOCM_RTS;

static int is_pty(int fd)
{
    struct stat st;
    /* Unix98 pty slaves (/dev/pts/N) have majors 136 to 143. */
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode) && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    r = real_ioctl(fd, request, arg);
    if (r == -1 && (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET || request == TIOCMGET) && is_pty(fd)) {
        int *bits = (int *)arg;
        if (request == TIOCMBIS) lines |= *bits;
        else if (request == TIOCMBIC) lines &= ~*bits;
        else if (request == TIOCMSET) lines = *bits;
        else *bits = (lines & (TIOCM_DTR | TIOCM_RTS)) | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = 0;
        return 0;
    }
    return r;
}
