/*
 * STAND-IN for Windows' user32.dll EnumDisplaySettings, which can't be had here. Built as
 * libuser32.so, linked against libAccMagDriver.so, whose display orientation it reports.
 */
extern int AccMag_Display_Orientation;

/* The head of AutomaticScreenRotation.DEVMODE as Mono marshals it, up to dmDisplayOrientation. */
struct DEVMODE_Head
{
    char dmDeviceName[32];
    short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
    int dmFields, dmPositionX, dmPositionY, dmDisplayOrientation;
};

int EnumDisplaySettings(const char *name, int mode, struct DEVMODE_Head *devmode)
{
    devmode->dmDisplayOrientation = AccMag_Display_Orientation;
    return 1;
}
