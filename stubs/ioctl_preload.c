/*
 * Stand-in helper for the LE-01 emulator (not part of the program).
 *
 * Mono's SerialPort.Open reads and sets the port's modem lines (TIOCMGET, TIOCMSET, TIOCMBIS,
 * TIOCMBIC). A CDC-ACM port answers them; the emulator's pseudo-terminal says ENOTTY, and Open
 * throws. Loaded into mono with LD_PRELOAD, this answers those four requests where the kernel
 * says ENOTTY (lines read as all off, settings accepted) and passes every other call through.
 *
 * gcc -shared -fPIC -o stubs/ioctl_preload.so stubs/ioctl_preload.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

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
    if (r == -1 && errno == ENOTTY) {
        switch (request) {
        case TIOCMGET:
            *(int *)arg = 0;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            return 0;
        }
    }
    return r;
}
