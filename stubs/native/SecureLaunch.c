/*
 * Stand-in for SecureLaunch.dll, the DRM launcher the agent (001 lorreBex) starts with its main
 * window: SL_Start (starts the protection, returns the pid of its helper), SL_Stop, and the
 * watermark settings. There is no DRM helper on this machine: nothing is started (pid 0) and the
 * watermark choice is only kept.
 * Build: gcc -shared -fPIC -o out/SecureLaunch.so stubs/native/SecureLaunch.c
 */
#include <stdio.h>

static int g_watermark = -1;

unsigned int SL_Start(int nIndex, int bIncludeStarter)
{
    fprintf(stderr, "[SecureLaunch stand-in] SL_Start(%d, %d)\n", nIndex, bIncludeStarter);
    return 0;
}

void SL_Stop(void)
{
    fprintf(stderr, "[SecureLaunch stand-in] SL_Stop\n");
}

int SL_WaterMarkSetting(int nIndex)
{
    g_watermark = nIndex;
    return 1;
}

/* Returns an error code; 0 is success. */
unsigned int SL_ChangeWatermark(int nIndex)
{
    g_watermark = nIndex;
    return 0;
}
