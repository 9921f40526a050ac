using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using EvvoTra;
using Microsoft.Win32;
using Xunit;

/// <summary>The shared classes' public calls and the rules that the jobs rest on.</summary>
public class Rules
{
    AutomaticScreenRotation Rotation = new AutomaticScreenRotation();
    Uts_Registry Registro = new Uts_Registry();

    public Rules()
    {
        Host.Device("tablet_mode 1");
        Host.Stored("Enable", "Enable");
        Rotation.Change_Orientation(0);
    }

    [Fact]
    public void Check_Screen_Orientation_Turns_At_Once_Past_30_Degrees()
    {
        // Only changes print. (1,0,0) turns the screen to 270, the second call leaves it as it is,
        // and (0,-1,0) turns it to 180, each at once without waiting for more polls.
        Assert.Equal("Screen_Rotation_270\nScreen_Rotation_180\n", Host.Driver(() =>
        {
            Rotation.Check_Screen_Orientation(1, 0, 0);
            Rotation.Check_Screen_Orientation(0.4f, 0, 1);
            Rotation.Check_Screen_Orientation(0, -1, 0);
        }));
    }

    [Fact]
    public void Registry_Values_Are_Written_Read_And_Compared_As_They_Are()
    {
        Registro.Registry_Set(Registry.CurrentUser, Host.Key, "Display_Enable", "Disable");
        Assert.Equal("Disable", Registro.Registry_Get(Registry.CurrentUser, Host.Key, "Display_Enable", ""));
        Assert.False(Rotation.Check_ScreenRotation_In_Registry());
        Registro.Registry_Set(Registry.CurrentUser, Host.Key, "Display_Enable", "Enable");
        // Check compares case by case, so enable doesn't match Enable.
        Assert.True(Registro.Registry_Check(Registry.CurrentUser, Host.Key, "Display_Enable", "Enable"));
        Assert.False(Registro.Registry_Check(Registry.CurrentUser, Host.Key, "Display_Enable", "enable"));
        Assert.True(Rotation.Check_ScreenRotation_In_Registry());
        Host.Stored(null, null);
        // With the key removed, the check throws NullReferenceException.
        Assert.Throws<NullReferenceException>(() => Rotation.Check_ScreenRotation_In_Registry());
    }

    [Fact]
    public void Tilt_Maps_Each_Axis_And_Sign_X_First_And_Flat_Keeps_The_Last()
    {
        // Positive y gives 0, negative y gives 180, and negative x gives 90.
        Assert.Equal(0, Rotation.Get_Acc_Orientation(0, 1, 0));
        Assert.Equal(180, Rotation.Get_Acc_Orientation(0, -1, 0));
        Assert.Equal(90, Rotation.Get_Acc_Orientation(-1, 0, 0));
        // x and y are equal here; x is tested first, so positive x gives 270.
        Assert.Equal(270, Rotation.Get_Acc_Orientation(0.8f, 0.8f, 0));
        // Lying flat on z, no axis decides, so the last result, 270, is returned.
        Assert.Equal(270, Rotation.Get_Acc_Orientation(0, 0, 1));
    }

    [Fact]
    public void New_Orientation_Keeps_The_Old_One_Within_The_Threshold()
    {
        // The fourth argument is the threshold: 30 equals it and keeps 90, while 31 passes it.
        Assert.Equal(90, Rotation.Get_New_Orientation(0, 30, 0, 30, 90));
        Assert.Equal(90, Rotation.Get_New_Orientation(-30, 0, 0, 30, 90));
        Assert.Equal(0, Rotation.Get_New_Orientation(0, 31, 0, 30, 90));
        Assert.Equal(180, Rotation.Get_New_Orientation(0, -31, 0, 30, 90));
        // With both values past the threshold, x decides, as in Get_Acc_Orientation.
        Assert.Equal(270, Rotation.Get_New_Orientation(31, -31, 0, 30, 90));
        Assert.Equal(90, Rotation.Get_New_Orientation(-31, 31, 0, 30, 0));
    }

    [Fact]
    public void Check_ScreenRotation_Waits_For_4_Disagreeing_Polls_In_A_Row_Only_With_Display_Enable()
    {
        Host.Stored("Enable", "Disable");
        // With Display_Enable set to Disable, six disagreeing polls change nothing.
        for (int poll = 0; poll < 6; poll++) Rotation.Check_ScreenRotation(1, 0, 0);
        Assert.Equal(0, Rotation.Get_Scr_Orientation());
        Host.Stored("Enable", "Enable");
        for (int poll = 0; poll < 3; poll++) Rotation.Check_ScreenRotation(1, 0, 0);
        // One agreeing poll resets the count, so three disagreeing polls before it and three after
        // are not enough; the fourth in a row turns the screen.
        Rotation.Check_ScreenRotation(0, 1, 0);
        for (int poll = 0; poll < 3; poll++) Rotation.Check_ScreenRotation(1, 0, 0);
        Assert.Equal(0, Rotation.Get_Scr_Orientation());
        Rotation.Check_ScreenRotation(1, 0, 0);
        Assert.Equal(270, Rotation.Get_Scr_Orientation());
    }

    [Fact]
    public void Back_Rotation_Acts_Once_Until_Tablet_Mode_Is_Seen_Again()
    {
        Rotation.Change_Orientation(90);
        // Four polls turn 90 back to 0.
        for (int poll = 0; poll < 4; poll++) Rotation.Check_Back_Rotation();
        Assert.Equal(0, Rotation.Get_Scr_Orientation());
        Rotation.Change_Orientation(90);
        // Eight more do nothing, because the back rotation acts only once.
        for (int poll = 0; poll < 8; poll++) Rotation.Check_Back_Rotation();
        Assert.Equal(90, Rotation.Get_Scr_Orientation());
        // This call re-arms the back rotation as tablet mode seen again; one disagreeing poll
        // alone doesn't turn the screen.
        Rotation.Check_ScreenRotation(-1, 0, 0);
        for (int poll = 0; poll < 4; poll++) Rotation.Check_Back_Rotation();
        Assert.Equal(0, Rotation.Get_Scr_Orientation());
    }

    [Fact]
    public void Language_Falls_Back_To_English_Read_With_Its_Ansi_Code_Page()
    {
        CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
        // Italian, the parent of it-IT, has no embedded file, so English is chosen, with ANSI code
        // page 1252. The culture is restored in finally for later tests on this thread.
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("it-IT");
        try
        {
            Assert.Equal("English", new Languages().Get_Language_Selected());
            Assert.Equal(1252, new Languages().Get_Language_ANSI());
        }
        finally { Thread.CurrentThread.CurrentUICulture = ui; }
    }

    [Fact]
    public void Compass_Image_Turns_About_Its_Centre_And_Leaves_The_Master()
    {
        using (Bitmap master = new Bitmap(20, 20))
        {
            using (Graphics g = Graphics.FromImage(master))
            {
                g.Clear(Color.White);
                // A black band across rows 0 to 4.
                g.FillRectangle(Brushes.Black, 0, 0, 20, 5);
            }
            // A 90 degree turn about the centre moves (10,2) to (18,10), so the band becomes the
            // right-hand columns.
            using (Bitmap turned = (Bitmap)Utilities.RotateImage(master, 90))
            {
                Assert.Equal(master.Size, turned.Size);
                Assert.True(turned.GetPixel(17, 10).R < 100);
                Assert.True(turned.GetPixel(10, 2).R > 150);
            }
            // The master still has its band, so RotateImage drew into a new bitmap.
            Assert.True(master.GetPixel(10, 2).R < 100);
        }
    }
}
