/*
 * STAND-IN for the vendor's driver AccMagDriver.dll, which can't be had here. Built as
 * libAccMagDriver.so beside the programs, where Mono finds it for DllImport("AccMagDriver.dll").
 * It reads the plain text device file named by the environment variable DEVICE_FILE anew at each
 * call (see stubs/device.txt), prints the calls that would act on the device, and holds the
 * display orientation that user32.c reports.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* 0, 1, 2, 3 for 0, 90, 180 and 270 degrees; set by Screen_Rotation_*, read by user32.c. */
int AccMag_Display_Orientation = 0;
static int FreeFall_State = 0;

/* The value of "key value" in the device file; 0 when it is missing or the file can't be read. */
static int Device_Value(const char *key)
{
    const char *path = getenv("DEVICE_FILE");
    char line[256], name[64];
    int value = 0, found = 0;
    FILE *file = path ? fopen(path, "r") : NULL;
    if (!file) return 0;
    while (!found && fgets(line, sizeof line, file))
        found = sscanf(line, "%63s %d", name, &value) == 2 && strcmp(name, key) == 0;
    fclose(file);
    return found ? value : 0;
}

int Sensor_WaitForTabletModeStateChange(void) { return Device_Value("tablet_mode") == 1; }
int Get_Calibration_Quality(void) { return Device_Value("calibration_quality"); }
int Sensor_WaitForMagClientConnectionEvent(void) { return Device_Value("mag_clients"); }

int FreeFall_Enable(int enable)
{
    FreeFall_State = enable != 0;
    printf("FreeFall_Enable(%d)\n", FreeFall_State);
    fflush(stdout);
    return 1;
}

static void Screen_Rotation(int orientation)
{
    AccMag_Display_Orientation = orientation;
    printf("Screen_Rotation_%d\n", orientation * 90);
    fflush(stdout);
}

void Screen_Rotation_0(void) { Screen_Rotation(0); }
void Screen_Rotation_90(void) { Screen_Rotation(1); }
void Screen_Rotation_180(void) { Screen_Rotation(2); }
void Screen_Rotation_270(void) { Screen_Rotation(3); }
