/*
 * Turns three-axis accelerometer readings into one of four screen angles (0, 90, 180, 270) and
 * rotates the display through native calls in AccMagDriver.dll. Check_ScreenRotation is the polled
 * entry point: when the driver's tablet-mode query returns true, it compares the sensor angle with
 * the current display angle read through EnumDisplaySettings and rotates only after several
 * mismatches in a row. Check_Back_Rotation is polled otherwise and sets the screen to 0 after a
 * few non-upright readings. Both paths share the Come_Back_Rotation flag and the counters, so the
 * reset to 0 happens at most once until tablet mode is reported again.
 */
using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvvoTra
{
    public class AutomaticScreenRotation
    {
        // more info at: http://pinvoke.net/default.aspx/user32.EnumDisplaySettings
        [DllImport("user32.dll")]
        public static extern bool EnumDisplaySettings
        (string lpszDeviceName, int iModeNum, ref DEVMODE lpDevMode);    
        
        /// <summary>
        /// Check_ScreenRotation calls this on every poll, and its result alone chooses between
        /// sensor-driven rotation and the single return to 0.
        /// </summary>
        [DllImport("AccMagDriver.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool Sensor_WaitForTabletModeStateChange();
 
        /// <summary>
        /// Each of the four rotation exports sets one fixed angle; Change_Orientation maps 0, 90,
        /// 180 and 270 onto them.
        /// </summary>
        [DllImport("AccMagDriver.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Screen_Rotation_0();    

        [DllImport("AccMagDriver.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Screen_Rotation_90();    
     
        [DllImport("AccMagDriver.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Screen_Rotation_180();    

        [DllImport("AccMagDriver.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void Screen_Rotation_270();    
  
        /// <summary>
        /// Display form of the Win32 DEVMODE layout, with fields in native order and size so
        /// EnumDisplaySettings can fill them in place; reordering or retyping any field shifts
        /// every later offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DEVMODE
        {
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;
      
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;

            public int dmPositionX;
            public int dmPositionY;
            /// <summary>
            /// The WinForms ScreenOrientation values 0 to 3 match the native orientation codes, so
            /// Get_Scr_Orientation can switch on the enum names.
            /// </summary>
            public ScreenOrientation dmDisplayOrientation;
            public int dmDisplayFixedOutput;

            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;

            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        };

        /// <summary>
        /// Used by Check_ScreenRotation to read Display_Enable on every call, so a change in the
        /// registry takes effect on the next poll.
        /// </summary>
        private Uts_Registry Registro = new Uts_Registry();
        /// <summary>
        /// The last angle computed from the sensor; Get_Acc_Orientation returns it unchanged when
        /// no axis passes 30 degrees, so a device lying flat keeps the previous answer.
        /// </summary>
        private int New_Orientation = 0;
        private int Old_Orientation = 0;
        /// <summary>
        /// Scratch tilt angles in degrees, overwritten by both Check_Screen_Orientation and
        /// Get_Acc_Orientation.
        /// </summary>
        private short AngX = 0;
        private short AngY = 0;
        private short AngZ = 0;
        /// <summary>
        /// Allows one reset to 0; cleared after that reset and set again each time tablet mode is
        /// reported.
        /// </summary>
        private bool Come_Back_Rotation = true;
        /// <summary>
        /// Sample_To_Wait counts consecutive sensor/screen mismatches up to Sample;
        /// Sample_To_Wait_Back counts non-upright polls outside tablet mode up to Sample_Back.
        /// </summary>
        private int Sample_To_Wait = 0;
        private int Sample = 3;
        private int Sample_To_Wait_Back = 0;
        private int Sample_Back = 3;
        private int Acc_Or = 0;
        private int Scr_Or = 0;
        /// <summary>
        /// Returns true only when the Display_Enable value under the current user's subkey reads
        /// exactly "Enable"; comparison is case-sensitive.
        /// </summary>
        public Boolean Check_ScreenRotation_In_Registry()
        {
            String sVal = "";
            RegistryKey AR;
      
            AR = Registry.CurrentUser;
            AR = AR.OpenSubKey(@"Software\DalbeRio\Magneto");
            // The key is closed even when the value is missing.
            using (AR)
            {
                Object oVal = AR.GetValue("Display_Enable");
                sVal = oVal.ToString();
            }

            if (sVal == "Enable") { return true; } else { return false;} 
        }
        
        public void Check_ScreenRotation(float AccX, float AccY, float AccZ)
        {
             if (Registro.Registry_Check(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "Display_Enable", "Enable"))
             {
                // Acc_Or and Scr_Or are fields, so the most recent readings persist between polls.
                Acc_Or = Get_Acc_Orientation(AccX, AccY, AccZ);
                Scr_Or = Get_Scr_Orientation();
                if (Sensor_WaitForTabletModeStateChange())
                {
                    Come_Back_Rotation = true;
                    // The wait for the turn back upright starts anew after tablet mode.
                    Sample_To_Wait_Back = 0;
                    // The debounce counter is reset when orientations match, so only mismatches in
                    // a row count toward the wait.
                    if (Acc_Or != Scr_Or)
                    {
                        // Trace: mismatched polls 1, 2 and 3 raise the counter to 3; on the fourth
                        // consecutive mismatch it equals Sample, the screen rotates, and the
                        // counter returns to 0.
                        if (Sample_To_Wait == Sample)
                        {
                            Change_Orientation(Acc_Or);
                            Sample_To_Wait = 0;
                        }
                        else
                        {
                            Sample_To_Wait = Sample_To_Wait + 1;      
                        }
                    }
                    else
                    {
                        Sample_To_Wait = 0;
                    }
                }
                else
                { 
                  // A -1 from Get_Scr_Orientation (an unknown angle) also counts as not upright.
                  if (Scr_Or != 0)
                  {
                    if (Come_Back_Rotation) 
                    { 
                      Screen_Rotation_0();
                      Come_Back_Rotation = false;
                    }                  
                  }
               
                }
             }
        }

        /// <summary>
        /// Does not read the registry flag, unlike Check_ScreenRotation.
        /// </summary>
        public void Check_Back_Rotation()
        {
            Scr_Or = Get_Scr_Orientation();
            if (Scr_Or != 0)
            {
                // Rotates on the fourth non-upright poll. If the reset has already been used, the
                // counter stays at Sample_Back until tablet mode clears it.
                if (Sample_To_Wait_Back == Sample_Back)
                {
                    if (Come_Back_Rotation)
                    { 
                      Screen_Rotation_0();
                      Sample_To_Wait_Back = 0;
                      Come_Back_Rotation = false;
                    }
                }
                else
                { 
                    Sample_To_Wait_Back = Sample_To_Wait_Back + 1;
                }
            }
        }

        /// <summary>
        /// Rotates as soon as the computed angle changes, with no debounce; the previous result is
        /// kept in Old_Orientation.
        /// </summary>
        public void Check_Screen_Orientation(float AccX, float AccY, float AccZ)
        {
            // Only ratios reach Math.Atan, so the factor cancels out and the angles are the same
            // as with the raw values.
            AccX = AccX * 1000;
            AccY = AccY * 1000;
            AccZ = AccZ * 1000;
            
            // Tilt of the X axis, where 180/3.14 converts radians to approximate degrees. Example:
            // X=0.7, Y=0, Z=0.7 gives atan(1)=0.785 rad, which becomes 45 after the cast and so
            // skips the recompute below.
            AngX = (short)(Math.Atan(AccX / Math.Sqrt(((AccY * AccY) + (AccZ * AccZ)))) * 180 / 3.14);
            // Past 45 degrees the angle is recomputed as the tilt from the Z axis, carrying the
            // sign of X.
            if (Math.Abs(AngX) > 45)
            {
              AngX = (short)(Math.Atan((AccX >= 0 ? 1 : -1) * (Math.Sqrt((AccY * AccY) + (AccX * AccX)) / Math.Abs(AccZ))) * 180 / 3.14);
            }
            AngY = (short)(Math.Atan(AccY / Math.Sqrt(((AccX * AccX) + (AccZ * AccZ)))) * 180 / 3.14);
            if (Math.Abs(AngY) > 45)
            {
              AngY = (short)(Math.Atan((AccY >= 0 ? 1 : -1) * (Math.Sqrt((AccY * AccY) + (AccX * AccX)) / Math.Abs(AccZ))) * 180 / 3.14);
            }
            AngZ = (short)(Math.Atan(AccZ / Math.Sqrt(((AccX * AccX) + (AccY * AccY)))) * 180 / 3.14);
            if (Math.Abs(AngZ) > 45)
            {
              AngZ = (short)(Math.Atan((AccZ >= 0 ? 1 : -1) * (Math.Sqrt((AccY * AccY) + (AccZ * AccZ)) / Math.Abs(AccX))) * 180 / 3.14);
            }
            // Threshold is 30 degrees; when no axis exceeds it, the old orientation is kept.
            New_Orientation = Get_New_Orientation(AngX, AngY, AngZ, 30, Old_Orientation);
            if (New_Orientation != Old_Orientation)
            {
                Change_Orientation(New_Orientation);
            }
            Old_Orientation = New_Orientation;
        }

        /// <summary>
        /// Any other value, including -1, is ignored and leaves the screen as it is.
        /// </summary>
        public void Change_Orientation(int Orientation)
        {
            switch (Orientation)
            {
                case 0: Screen_Rotation_0();
                        break;
                case 90: Screen_Rotation_90();    
                         break;
                case 180: Screen_Rotation_180();
                          break;
                case 270: Screen_Rotation_270();    
                          break;
                default: break;
            }
        }
        
        /// <summary>
        /// Order sets priority: X is tested before Y. Example: AngX=40 and AngY=50 give 270.
        /// AngX=30 does not exceed THS, so Y or Old decides.
        /// </summary>
        public int Get_New_Orientation(short AngX, short AngY, short AngZ, int THS, int Old)
        {
            int New_Orientation;
            if (AngX > THS) { New_Orientation = 270; }
            else if (AngX < -THS) { New_Orientation = 90; }
            else if (AngY > THS) { New_Orientation = 0; }
            else if (AngY < -THS) { New_Orientation = 180; }
            else { New_Orientation = Old; }
            return New_Orientation;
        }

        public void Set_Default_Orientation()
        {
            Screen_Rotation_0();    
        }

        /// <summary>
        /// Same angle math as Check_Screen_Orientation with a fixed threshold of 30; it does not
        /// rotate and only returns the angle.
        /// </summary>
        public int Get_Acc_Orientation(float AccX, float AccY, float AccZ)
        {
            int THS = 30;
            
            AccX = AccX * 1000;
            AccY = AccY * 1000;
            AccZ = AccZ * 1000;

            AngX = (short)(Math.Atan(AccX / Math.Sqrt(((AccY * AccY) + (AccZ * AccZ)))) * 180 / 3.14);
            if (Math.Abs(AngX) > 45)
            {
              AngX = (short)(Math.Atan((AccX >= 0 ? 1 : -1) * (Math.Sqrt((AccY * AccY) + (AccX * AccX)) / Math.Abs(AccZ))) * 180 / 3.14);
            }
            AngY = (short)(Math.Atan(AccY / Math.Sqrt(((AccX * AccX) + (AccZ * AccZ)))) * 180 / 3.14);
            if (Math.Abs(AngY) > 45)
            {
              AngY = (short)(Math.Atan((AccY >= 0 ? 1 : -1) * (Math.Sqrt((AccY * AccY) + (AccX * AccX)) / Math.Abs(AccZ))) * 180 / 3.14);
            }
            AngZ = (short)(Math.Atan(AccZ / Math.Sqrt(((AccX * AccX) + (AccY * AccY)))) * 180 / 3.14);
            if (Math.Abs(AngZ) > 45)
            {
              AngZ = (short)(Math.Atan((AccZ >= 0 ? 1 : -1) * (Math.Sqrt((AccY * AccY) + (AccZ * AccZ)) / Math.Abs(AccX))) * 180 / 3.14);
            }
            // With no axis past THS, the value already in the New_Orientation field is returned.
            if (AngX > THS) { New_Orientation = 270; }
            else if (AngX < -THS) { New_Orientation = 90; }
            else if (AngY > THS) { New_Orientation = 0; }
            else if (AngY < -THS) { New_Orientation = 180; }
            return New_Orientation;
        }

        public int Get_Scr_Orientation()
        {
            int Orientation;
            // Set up the data structure
            int modeNum = -1;
            DEVMODE dm = new DEVMODE();
            // EnumDisplaySettings reads dmSize to know which structure version it was given.
            dm.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
            // Mode -1 (ENUM_CURRENT_SETTINGS) reads the current mode of the current display (a null
            // name); mode 0 and up would read the modes the driver lists.
            EnumDisplaySettings(null, modeNum, ref dm);
            // If the call fails, dm stays zeroed, which reads as Angle0 and returns 0; a value
            // outside the four names gives -1.
            switch (Convert.ToString(dm.dmDisplayOrientation))
            {
                case "Angle0":
                          Orientation = 0;
                          break;
                case "Angle270":
                          Orientation = 270; 
                          break;
                case "Angle180":
                          Orientation = 180; 
                          break;
                case "Angle90":
                          Orientation = 90; 
                          break;
                default: Orientation = -1;
                         break;
            }
            return Orientation;
        }
    }
}
