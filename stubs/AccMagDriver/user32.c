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

/*
 * Mode -1 (ENUM_CURRENT_SETTINGS) reports the display's current orientation. The modes that the
 * display lists, 0 and up, are one mode at the default orientation; past it there is none.
 */
int EnumDisplaySettings(const char *name, int mode, struct DEVMODE_Head *devmode)
{
    if (mode != -1 && mode != 0) return 0;
    devmode->dmDisplayOrientation = mode == -1 ? AccMag_Display_Orientation : 0;
    return 1;
}
