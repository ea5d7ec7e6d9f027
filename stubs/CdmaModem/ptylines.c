/* Part of the CDMA modem stand-in (see cdma_modem.py). A pseudo-terminal has no modem lines, and
 * Linux (5.13 on) refuses TIOCMGET/TIOCMSET on it with ENOTTY, which Mono 6.8's SerialPort.Open
 * (SerialPortStream sets DTR and RTS) turns into an IOException. Preloaded into the server
 * (LD_PRELOAD=bin/libptylines.so), this gives a terminal without lines the answer "no line set"
 * and takes line changes as done; every other ioctl goes through unchanged.
 * Built by CdmaModem.csproj: gcc -shared -fPIC -o bin/libptylines.so ptylines.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <sys/ioctl.h>
#include <unistd.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, void *);
    __builtin_va_list ap;
    void *arg;
    int r;

    __builtin_va_start(ap, req);
    arg = __builtin_va_arg(ap, void *);
    __builtin_va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    r = real(fd, req, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL) && isatty(fd) &&
        (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
        if (req == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return r;
}
