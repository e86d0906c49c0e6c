/* Stand-in for the Windows winmm.dll timer calls: timeGetTime is milliseconds from the monotonic
 * clock; timeBeginPeriod has no resolution to change here and succeeds. */
#include <time.h>

void *timeBeginPeriod(unsigned period) { return 0; /* TIMERR_NOERROR */ }

unsigned timeGetTime(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (unsigned)(ts.tv_sec * 1000u + ts.tv_nsec / 1000000);
}
