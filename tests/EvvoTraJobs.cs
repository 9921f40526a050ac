using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>The jobs of EvvoTra.exe's settings window, run through its Main_Form.</summary>
public class EvvoTraJobs : IDisposable
{
    /// <summary>
    /// Set by Open; it stays null in a test that never opens a form, so Dispose then closes
    /// nothing.
    /// </summary>
    EvvoTra.Main_Form Form;

    public EvvoTraJobs()
    {
        Host.Device("acceleration 0.5 -2 2;heading 123.4");
        Host.Stored("Enable", "Enable");
    }

    public void Dispose()
    {
        if (Form != null) Host.Close(Form);
    }

    /// <summary>
    /// An empty command is what Program.Main passes when it is started without arguments.
    /// </summary>
    void Open(string command = "")
    {
        Form = new EvvoTra.Main_Form(command);
        Form.Show();
    }

    string Tab => Host.Find<TabControl>(Form, "Tab_Control").SelectedTab.Name;
    string Text(string label) => Host.Find<Control>(Form, label).Text;
    CheckBox Box(string name) => Host.Find<CheckBox>(Form, name);
    Button Button(string name) => Host.Find<Button>(Form, name);
    /// <summary>
    /// Current Value of the named progress bar, read on the test thread.
    /// </summary>
    int Bar(string name) => Host.Find<ProgressBar>(Form, name).Value;

    [Fact]
    public void Opens_On_The_Named_Tab_In_The_Size_Set_For_The_Dpi()
    {
        // An empty or unknown command, such as Sideways, falls back to the compass tab. The form
        // is closed each round, so each command is tried on a fresh form.
        foreach (var (command, tab) in new[] { ("Display", "T_DisplayRotation"), ("FreeFall", "T_FreeFall"), ("About", "T_About"), ("Compass", "T_Compass"), ("", "T_Compass"), ("Sideways", "T_Compass") })
        {
            Open(command);
            Assert.Equal(tab, Tab);
            Host.Close(Form);
        }
        // The fixed size is expected only at 96 dpi, so the dpi is checked first to tell scaling
        // apart from a size change.
        Open();
        using (Graphics g = Form.CreateGraphics())
            Assert.Equal(96f, g.DpiX);
        Assert.Equal(new Size(407, 402), Form.Size);
    }

    [Fact]
    public void Private_Messages_Switch_The_Tab()
    {
        Open();
        // WndProc is protected, so it is reached by reflection and fed each private message id
        // directly.
        MethodInfo wndProc = Form.GetType().GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
        // Consecutive entries name different tabs, so each assertion sees a real switch away from
        // the tab the one before left.
        foreach (var (message, tab) in new[] { (0xA688, "T_DisplayRotation"), (0xA689, "T_FreeFall"), (0xA690, "T_About"), (0xA687, "T_Compass") })
        {
            wndProc.Invoke(Form, new object[] { Message.Create(Form.Handle, message, IntPtr.Zero, IntPtr.Zero) });
            Assert.Equal(tab, Tab);
        }
    }

    [Fact]
    public void Texts_Come_From_The_Language_File()
    {
        Open();
        // The expected strings are those of the English language file.
        Assert.Equal("Magnetometer and Accelerometer Settings", Form.Text);
        Assert.Equal("Free-fall Protection", Text("T_FreeFall"));
        Assert.Equal("Magnetic Heading:", Text("Compass_L_MagHead"));
        Assert.Equal("Enable display auto-rotation", Text("EnableDisable_DisplayRotation"));
        Assert.Equal("Enabled", Text("FreeFall_Status"));
        Assert.Equal("Apply", Text("B_Gen_Apply"));
        Assert.Equal("About", Text("label9"));
    }

    [Fact]
    public void Compass_Tab_Follows_The_Heading_On_The_Forms_Own_Thread()
    {
        Control.CheckForIllegalCrossThreadCalls = true;
        try
        {
            Open();
            // Kept to show that the picture box gets a different Image object once a heading has
            // arrived.
            Image first = Host.Find<PictureBox>(Form, "Compass_Image").Image;
            // Heading 123.4 shows as 123. Until pumps messages, so updates the form has marshalled
            // to its thread get to run.
            Assert.True(Host.Until(() => Text("Compass_Degree") == "123"));
            Assert.NotSame(first, Host.Find<PictureBox>(Form, "Compass_Image").Image);
            // A new device file is written, and the next report, about 100 ms later, carries 45.
            Host.Device("heading 45");
            Assert.True(Host.Until(() => Text("Compass_Degree") == "45"));
        }
        finally { Control.CheckForIllegalCrossThreadCalls = false; }
    }

    [Fact]
    public void Bars_Map_Minus_2_To_2_G_Onto_0_To_4000_Stop_At_The_Ends_And_Keep_The_Last_Good_Reading()
    {
        Open("FreeFall");
        // Each bar shows (g + 2) × 1000: 0.5 g gives 2500, -2 gives 0, and 2 gives 4000.
        Assert.True(Host.Until(() => Bar("barra_V_X") == 2500 && Bar("barra_V_Y") == 0 && Bar("barra_V_Z") == 4000));
        Host.Device("acceleration 0.5 -2 two");
        Thread.Sleep(500);
        // X still shows 2500, the last good reading.
        Assert.Equal(2500, Bar("barra_V_X"));
        // 3 g maps to 5000 and -2.5 to -500, which end at the bar limits 4000 and 0; 0 g gives
        // 2000.
        Host.Device("acceleration 3 -2.5 0");
        Assert.True(Host.Until(() => Bar("barra_V_X") == 4000 && Bar("barra_V_Y") == 0 && Bar("barra_V_Z") == 2000));
    }

    [Fact]
    public void First_Start_Stores_Both_As_Enable_And_Enables_FreeFall()
    {
        // Removing the key is what makes this a first start.
        Host.Stored(null, null);
        // Only free-fall is pushed to the driver; the display choice is only stored.
        Assert.Equal("FreeFall_Enable(1)\n", Host.Driver(() => Open()));
        Assert.Equal("Enable", Host.Stored("FreeFall_Enable"));
        Assert.Equal("Enable", Host.Stored("Display_Enable"));
        Assert.True(Box("EnableDisable_FreeFall").Checked && Box("EnableDisable_DisplayRotation").Checked);
    }

    [Fact]
    public void Later_Starts_Read_Both_Back_And_Push_FreeFall()
    {
        Host.Stored("Disable", "Disable");
        // With both stored as Disable, the driver gets 0 and both status labels read Disabled.
        Assert.Equal("FreeFall_Enable(0)\n", Host.Driver(() => Open()));
        Assert.False(Box("EnableDisable_FreeFall").Checked || Box("EnableDisable_DisplayRotation").Checked);
        Assert.Equal("Disabled", Text("FreeFall_Status"));
        Assert.Equal("Disabled", Text("DisplayRotation_Status"));
        // Mixed values show that each choice is read on its own: free-fall on, display off.
        Host.Stored("Enable", "Disable");
        Host.Close(Form);
        Assert.Equal("FreeFall_Enable(1)\n", Host.Driver(() => Open()));
        Assert.True(Box("EnableDisable_FreeFall").Checked);
        Assert.False(Box("EnableDisable_DisplayRotation").Checked);
    }

    [Fact]
    public void Apply_Stores_Both_Pushes_FreeFall_And_Greys_Out()
    {
        Open();
        Box("EnableDisable_FreeFall").Checked = false;
        Box("EnableDisable_DisplayRotation").Checked = false;
        // Both boxes changed, but Apply pushes a single driver line, for free-fall.
        Assert.Equal("FreeFall_Enable(0)\n", Host.Driver(() => Button("B_Gen_Apply").PerformClick()));
        Assert.Equal("Disable", Host.Stored("FreeFall_Enable"));
        Assert.Equal("Disable", Host.Stored("Display_Enable"));
        Assert.Equal("Disabled", Text("FreeFall_Status"));
        Assert.Equal("Disabled", Text("DisplayRotation_Status"));
        // Apply greys itself out once the choices are saved.
        Assert.False(Button("B_Gen_Apply").Enabled);
    }

    [Fact]
    public void Ok_Applies_Then_Closes()
    {
        Open();
        Box("EnableDisable_FreeFall").Checked = false;
        // Only free-fall was unticked, so Display_Enable keeps Enable after Ok applies.
        Assert.Equal("FreeFall_Enable(0)\n", Host.Driver(() => Button("B_Gen_Ok").PerformClick()));
        Assert.Equal("Disable", Host.Stored("FreeFall_Enable"));
        Assert.Equal("Enable", Host.Stored("Display_Enable"));
        // The form closes after the click returns, so messages are pumped until it is disposed.
        Assert.True(Host.Until(() => Form.IsDisposed));
    }

    [Fact]
    public void Cancel_Closes_And_Stores_Nothing()
    {
        Open();
        Box("EnableDisable_FreeFall").Checked = false;
        Box("EnableDisable_DisplayRotation").Checked = false;
        // Empty output means Cancel made no driver call.
        Assert.Equal("", Host.Driver(() => Button("B_Gen_Cancel").PerformClick()));
        Assert.Equal("Enable", Host.Stored("FreeFall_Enable"));
        Assert.Equal("Enable", Host.Stored("Display_Enable"));
        Assert.True(Host.Until(() => Form.IsDisposed));
    }

    [Fact]
    public void FreeFall_Box_Blanks_Its_Description_And_Either_Box_Enables_Apply()
    {
        Open();
        // Each Apply click greys the button again, so each later Enabled check shows that the box
        // change alone re-enabled it.
        Button("B_Gen_Apply").PerformClick();
        Box("EnableDisable_FreeFall").Checked = false;
        // Unticking free-fall shows its description; ticking it again sets the label to a single
        // space.
        Assert.StartsWith("Free-fall protection helps", Text("FreeFall_Descr"));
        Assert.True(Button("B_Gen_Apply").Enabled);
        Button("B_Gen_Apply").PerformClick();
        Box("EnableDisable_FreeFall").Checked = true;
        Assert.Equal(" ", Text("FreeFall_Descr"));
        Assert.True(Button("B_Gen_Apply").Enabled);
        Button("B_Gen_Apply").PerformClick();
        Box("EnableDisable_DisplayRotation").Checked = false;
        Assert.True(Button("B_Gen_Apply").Enabled);
    }

    [Fact]
    public void Without_Sensor_Platform_Shows_Line_27_And_Closes_Without_Driver_Calls()
    {
        Environment.SetEnvironmentVariable("DEVICE_FILE", "/nonexistent/device.txt");
        string driver = null;
        // Host.Answer closes the message box on a timer and collects its texts. The driver output
        // captured inside it must stay empty.
        Assert.Contains("The sensors can't be used: no sensor platform was found on this system.", Host.Answer(() => driver = Host.Driver(() => Open())));
        Assert.Equal("", driver);
        Assert.True(Host.Until(() => Form.IsDisposed));
    }
}
