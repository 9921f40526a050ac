/*
 * Drives the pop-up program's compass-calibration notice and its screen-rotation polling through
 * that program's Main_Form. The extern alias keeps that form's type apart from EvvoTra's
 * Main_Form. Open holds the poll and slide timers so the tests step them: Poll calls Check_Sensors
 * as each 330 ms tick would, and Up and Down repeat Timer_Up or Timer_Down while the form keeps
 * that timer enabled. Each test starts with tablet mode off, one magnetometer client, quality 80,
 * acceleration 1 0 0, both choices Enable and the screen at 0 degrees. Rotations and other driver
 * calls are read from stdout through Host.Driver.
 */
extern alias PopUp;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvvoTra;
using Xunit;
using Notice = PopUp::PopUp_DM.Main_Form;

/// <summary>
/// The jobs of PopUp_DM.exe, run through its Main_Form, whose 330 ms poll the tests step
/// by calling Check_Sensors as the timer does; one test lets the form run its own timers.
/// </summary>
public class PopUpJobs : IDisposable
{
    Notice Form;
    /// <summary>
    /// Sets and reads the screen orientation around the form.
    /// </summary>
    AutomaticScreenRotation Display = new AutomaticScreenRotation();

    public PopUpJobs()
    {
        Host.Device("tablet_mode 0;mag_clients 1;calibration_quality 80;acceleration 1 0 0");
        Host.Stored("Enable", "Enable");
        // Resets the orientation so that a screen one test left turned doesn't carry into the
        // next.
        Display.Change_Orientation(0);
    }

    public void Dispose()
    {
        if (Form != null) Host.Close(Form);
    }

    void Open()
    {
        Form = new Notice();
        Form.Show();
        // With their interval at int.MaxValue these timers don't fire on their own, so only Poll
        // and Tick advance them.
        Host.Hold(Form, "aTimer", "Timer_Slide_Up", "Timer_Slide_Dw");
    }

    void Poll(int times = 1)
    {
        for (int i = 0; i < times; i++) Form.Check_Sensors();
    }

    /// <summary>
    /// A form whose Location.Y is at or past this value is taken as the notice still lying below.
    /// </summary>
    int Bottom => Screen.GetWorkingArea(Form).Height;
    /// <summary>Slides the notice up as its timer does; true when it then stands at the bottom right.</summary>
    bool Up()
    {
        Host.Tick(Form, "Timer_Slide_Up", Form.Timer_Up);
        // Up to 5 pixels of overshoot below the working area are allowed; the right edge must meet
        // it exactly.
        return Form.Visible && Form.Bottom <= Bottom + 5 && Form.Right == Screen.GetWorkingArea(Form).Width;
    }

    /// <summary>Slides the notice down as its timer does; true when it is then hidden.</summary>
    bool Down()
    {
        Host.Tick(Form, "Timer_Slide_Dw", Form.Timer_Down);
        return !Form.Visible;
    }
    string Text(string name) => Host.Find<Control>(Form, name).Text;

    [Fact]
    public void Start_Loads_Texts_Seeds_Registry_Turns_Upright_And_Stays_Below()
    {
        Host.Stored("Disable", "Disable");
        // Both choices are stored as Disable and the screen is at 90 before start, to see what the
        // form overrides.
        Display.Change_Orientation(90);
        Open();
        Assert.Equal("Recalibrate Compass", Text("L_Title"));
        Assert.Equal("Recalibrate compass by rotating and turning system", Text("L_Description"));
        Assert.Equal("Compass Settings", Text("LL_OpenCompass"));
        Assert.Equal("Don't show this message again", Text("CHK_NoMessage"));
        // Start forces FreeFall_Enable to Enable but leaves an existing Display_Enable alone.
        Assert.Equal("Enable", Host.Stored("FreeFall_Enable"));
        Assert.Equal("Disable", Host.Stored("Display_Enable"));
        // The form turns the screen upright on start.
        Assert.Equal(0, Display.Get_Scr_Orientation());
        Assert.True(Form.Location.Y >= Bottom);
        Host.Close(Form);
        // With the key removed, start writes Display_Enable as Enable.
        Host.Stored(null, null);
        Open();
        Assert.Equal("Enable", Host.Stored("Display_Enable"));
    }

    [Fact]
    public void Poor_Calibration_Slides_The_Notice_Up_Once_Per_Drop()
    {
        Open();
        // With no magnetometer clients, poor quality alone does not raise the notice.
        Host.Device("mag_clients 0;calibration_quality 30");
        Poll();
        Assert.True(Form.Location.Y >= Bottom);
        Host.Device("mag_clients 1;calibration_quality 30");
        Poll();
        Assert.True(Up());
        // Stepping the stay timer until it stops starts the slide down, which Down then finishes.
        Host.Tick(Form, "Timer_Slide_St", Form.Timer_Stay);
        Assert.True(Down());
        // Quality is still 30: the same drop brings no second notice.
        Poll();
        Assert.False(Form.Visible);
        // Quality 50 rearms the notice and 49 counts as poor again, so the boundary lies between
        // them.
        Host.Device("mag_clients 1;calibration_quality 50");
        Poll();
        Host.Device("mag_clients 1;calibration_quality 49");
        Poll();
        Assert.True(Up());
    }

    [Fact]
    public void X_Button_Slides_The_Notice_Down_At_Once()
    {
        Open();
        Host.Device("mag_clients 1;calibration_quality 30");
        Poll();
        Assert.True(Up());
        // The X button starts the slide down without the stay timer running first.
        Host.Find<Button>(Form, "button1").PerformClick();
        Assert.True(Down());
    }

    [Fact]
    public void Link_Starts_EvvoTra_From_The_PopUps_Folder_And_Slides_Down()
    {
        Open();
        Host.Device("mag_clients 1;calibration_quality 30;heading 0");
        Poll();
        Assert.True(Up());
        LinkLabel link = Host.Find<LinkLabel>(Form, "LL_OpenCompass");
        // OnClick is protected; invoking it raises the link's Click event.
        MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
        // The working directory is moved away, so EvvoTra.exe has to be found through the pop-up's
        // own folder.
        Environment.CurrentDirectory = Path.GetTempPath();
        try
        {
            // The started program writes its start-up driver line to the same redirected stdout,
            // and Driver waits until that line appears.
            Assert.Contains("FreeFall_Enable(1)", Host.Driver(() => onClick.Invoke(link, new object[] { EventArgs.Empty }), "FreeFall_Enable(1)"));
            Assert.True(Down());
        }
        finally
        {
            // Kills every running EvvoTra.exe, so the started program doesn't outlive the test.
            Process.Start("pkill", "-9 -f EvvoTra.exe").WaitForExit();
        }
    }

    [Fact]
    public void Ticked_Box_Stops_Further_Notices()
    {
        Open();
        // While the box is ticked, a poor reading leaves the notice below. Once it is unticked,
        // the same reading raises it, so the box suppressed the drop without using it up.
        Host.Find<CheckBox>(Form, "CHK_NoMessage").Checked = true;
        Host.Device("mag_clients 1;calibration_quality 30");
        Poll();
        Assert.True(Form.Location.Y >= Bottom);
        Host.Find<CheckBox>(Form, "CHK_NoMessage").Checked = false;
        Poll();
        Assert.True(Up());
    }

    [Fact]
    public void Tablet_Mode_Turns_The_Screen_To_The_Accelerometer_After_4_Polls()
    {
        Host.Device("tablet_mode 1;acceleration 1 0 0");
        Open();
        Poll();
        Thread.Sleep(300);
        Poll(3);
        Assert.Equal(0, Display.Get_Scr_Orientation());
        // Acceleration 1 0 0 maps to 270.
        Assert.Equal("Screen_Rotation_270\n", Host.Driver(() => Poll()));
        // Five more agreeing polls print nothing, since the screen already matches.
        Assert.Equal("", Host.Driver(() => Poll(5)));
    }

    [Fact]
    public void Outside_Tablet_Mode_Turns_Upright_After_4_Polls_Once()
    {
        Open();
        // Outside tablet mode, a turned screen goes back to 0 on the fourth poll.
        Display.Change_Orientation(90);
        Poll(3);
        Assert.Equal(90, Display.Get_Scr_Orientation());
        Assert.Equal("Screen_Rotation_0\n", Host.Driver(() => Poll()));
        // Turned again, the screen stays through eight polls: the back rotation acts once until
        // tablet mode is seen.
        Display.Change_Orientation(90);
        Assert.Equal("", Host.Driver(() => Poll(8)));
    }

    /// <summary>
    /// The notice, the X button and tablet mode on the program's own timers, in an application
    /// domain of its own: a frozen form there holds that domain's X11 driver, not the one the other
    /// tests use.
    /// </summary>
    [Fact]
    public void Notice_X_Button_And_Rotation_Run_On_The_Programs_Own_Timers()
    {
        // The new domain is set up like this one, so a frozen form there cannot block the forms of
        // the other tests.
        AppDomain domain = AppDomain.CreateDomain("PopUp", null, AppDomain.CurrentDomain.SetupInformation);
        // OwnTimers is a MarshalByRefObject, so Steps runs inside the new domain and only its
        // string comes back.
        OwnTimers run = (OwnTimers)domain.CreateInstanceAndUnwrap(typeof(OwnTimers).Assembly.FullName, typeof(OwnTimers).FullName);
        Assert.Equal("up, hidden, up, Screen_Rotation_270", run.Steps());
    }

    /// <summary>
    /// Runs the form on its own thread as Program.Main does; the test only waits and steers the
    /// device file, and returns the steps that it saw, so a freeze ends the list.
    /// </summary>
    public class OwnTimers : MarshalByRefObject
    {
        public string Steps()
        {
            // Poor calibration from the start, so the notice rises on the form's own poll.
            Host.Device("tablet_mode 0;mag_clients 1;calibration_quality 30;acceleration 1 0 0");
            System.Drawing.Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Notice form = new Notice();
            // A background thread, so a frozen UI thread can't keep the test process alive; STA is
            // set before Start, as Application.Run needs.
            Thread ui = new Thread(() => Application.Run(form)) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Top > area bottom − height means the bottom edge lies below the area's bottom, by 1
            // to 5 pixels: the notice at rest after sliding up.
            Func<bool> up = () => form.Visible && form.Top > area.Bottom - form.Height && form.Bottom <= area.Bottom + 5;
            try
            {
                if (!SpinWait.SpinUntil(up, 10000)) return "";
                // The click is posted to the UI thread, which owns the form's controls.
                form.BeginInvoke((MethodInvoker)Host.Find<Button>(form, "button1").PerformClick);
                if (!SpinWait.SpinUntil(() => !form.Visible, 10000)) return "up";
                // A second of good quality rearms the notice before poor quality is written again.
                Host.Device("tablet_mode 0;mag_clients 1;calibration_quality 80;acceleration 1 0 0");
                Thread.Sleep(1000);
                Host.Device("tablet_mode 0;mag_clients 1;calibration_quality 30;acceleration 1 0 0");
                if (!SpinWait.SpinUntil(up, 10000)) return "up, hidden";
                // Tablet mode with acceleration 1 0 0 rotates the screen to 270, and Driver waits
                // for that line.
                return "up, hidden, up, " + Host.Driver(() => Host.Device("tablet_mode 1;acceleration 1 0 0"), "Screen_Rotation_270").Trim();
            }
            finally
            {
                // Closing the form and ending the message loop run on the UI thread. Join waits at
                // most 5 s, so a frozen thread can't hold up the test.
                form.BeginInvoke((MethodInvoker)delegate { Host.Close(form); Application.ExitThread(); });
                ui.Join(5000);
            }
        }
    }

    [Fact]
    public void Failing_Registration_Advises_Once_And_Is_Retried()
    {
        // sensor_platform 0 makes the sensor lookups throw on the poll that registers them in
        // tablet mode.
        Host.Device("tablet_mode 1;sensor_platform 0;acceleration 1 0 0");
        Open();
        var advice = Host.Answer(() => Poll());
        // The advice box has the caption Advise and carries the platform text.
        Assert.Equal("Advise", advice[0]);
        Assert.Contains("The sensors can't be used: no sensor platform was found on this system.", advice);
        // The next poll shows no box: the advice comes once, though registration is tried again.
        Assert.Empty(Host.Answer(() => Poll()));
        Host.Device("tablet_mode 1;acceleration 1 0 0");
        // With the platform back, the retried registration succeeds, and the four polls after the
        // wait turn the screen to 270.
        Poll();
        Thread.Sleep(300);
        Poll(4);
        Assert.Equal(270, Display.Get_Scr_Orientation());
    }
}
