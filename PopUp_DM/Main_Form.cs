/*
 * A hidden, borderless, topmost pop-up that polls the AccMagDriver.dll driver every 330 ms. When a
 * client is connected and calibration quality drops below 50, it slides in at the bottom right of
 * the working area, stays 15 s, then slides out. While the driver reports tablet mode, it first
 * subscribes once to the first Windows 7 accelerometer and then passes the latest cached readings
 * to AutomaticScreenRotation; otherwise it asks that class to return the screen to upright. The
 * sensor callback writes fXAccel..fZAccel, and the timer reads them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using Windows7.Sensors;
using Windows7.Sensors.Sensors;
using Windows7.Sensors.Sensors.Motion;
using EvvoTra;

namespace PopUp_DM
{
  public class Main_Form : System.Windows.Forms.Form
    {
    /// <summary>
    /// Values below 50 raise the pop-up; 50 or more re-arm it.
    /// </summary>
    [DllImport("AccMagDriver.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern int Get_Calibration_Quality();

    [DllImport("AccMagDriver.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern int Sensor_WaitForMagClientConnectionEvent();

    [DllImport("AccMagDriver.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern Boolean Sensor_WaitForTabletModeStateChange();

    [DllImport("AccMagDriver.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern Boolean FreeFall_Enable(Boolean Enable);

    /// <summary>
    /// Filled from the language resource, at most 30 lines. Indexes 5, 6, 8 and 9 label the
    /// controls, and 27 is the sensor-API warning.
    /// </summary>
    private string[] Messaggi = new string[30];
    private Languages Lang_Sel = new Languages();
    private AutomaticScreenRotation Schermo = new AutomaticScreenRotation();
    private Uts_Registry Registro = new Uts_Registry();

    /// <summary>
    /// Lets the pop-up show once per low-calibration period; Check_Sensors sets it back to true
    /// when quality reaches 50.
    /// </summary>
    private bool PopUp = true;
    /// <summary>
    /// Set once the sensor subscription succeeds; from then on, tablet-mode polls run rotation
    /// instead of the lookup.
    /// </summary>
    private bool Registration = false;
    private bool Enable_PopUp = true;
    private bool First_Advise = true;
    private bool First_Advise_Tablet_Mode = true;
    private bool First_Advise_API = true;
    private int ContaTentativo = 0;
    private int Num_App_Mag = 1;
    private int X = 0;
    private int Y = 0;
    private int Tmp_Y = 0;
      
    /// <summary>
    /// Latest readings from OnDataUpdated; they stay 0 until the first report arrives.
    /// </summary>
    private float fXAccel = 0;
    private float fYAccel = 0;
    private float fZAccel = 0;

    /// <summary>
    /// The three keys share one GUID and differ only in the field id (2, 3, 4); OnDataUpdated reads
    /// one axis with each.
    /// </summary>
    PropertyKey SENSOR_DATA_TYPE_ACCELERATION_X_G = PropertyKey.Create(new Guid(0x3F8A69A2, 0x07C5, 0x4E48, 0xA9, 0x65, 0xCD, 0x79, 0x7A, 0xAB, 0x56, 0xD5), 2);
    PropertyKey SENSOR_DATA_TYPE_ACCELERATION_Y_G = PropertyKey.Create(new Guid(0x3F8A69A2, 0x07C5, 0x4E48, 0xA9, 0x65, 0xCD, 0x79, 0x7A, 0xAB, 0x56, 0xD5), 3);
    PropertyKey SENSOR_DATA_TYPE_ACCELERATION_Z_G = PropertyKey.Create(new Guid(0x3F8A69A2, 0x07C5, 0x4E48, 0xA9, 0x65, 0xCD, 0x79, 0x7A, 0xAB, 0x56, 0xD5), 4);

    /// <summary>
    /// aTimer polls the driver; the three slide timers run in turn: up, stay, down.
    /// </summary>
    private System.Timers.Timer aTimer = new System.Timers.Timer();
    private System.Timers.Timer Timer_Slide_Up = new System.Timers.Timer();
    private System.Timers.Timer Timer_Slide_St = new System.Timers.Timer();
    private System.Timers.Timer Timer_Slide_Dw = new System.Timers.Timer();

    Sensor[] sensorCollection;
    Sensor Accel;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Label L_Title;
    private System.Windows.Forms.CheckBox CHK_NoMessage;
    private System.Windows.Forms.LinkLabel LL_OpenCompass;
    private System.Windows.Forms.Label L_Description;

    public Main_Form()
    {
      InitializeComponent();
    }

    private void Form1_Load(object sender, EventArgs e)
    {
      Manage_Languages();
      Manage_Timers();
      Manage_WorkingArea();
      RegistryKey Magneto_Key;
      Magneto_Key = Registry.CurrentUser.OpenSubKey("Software\\DalbeRio\\Magneto");
      if(Magneto_Key != null)
      {
        // When the key already exists, only FreeFall_Enable is rewritten, so an existing
        // Display_Enable choice is kept.
        Registro.Registry_Set(Registry.CurrentUser, "Software\\DalbeRio\\Magneto", "FreeFall_Enable", "Enable");
        Magneto_Key.Close();
      }
      else
        {
          Registro.Registry_Set(Registry.CurrentUser, "Software\\DalbeRio\\Magneto", "FreeFall_Enable", "Enable");
          // On first run, Display_Enable is created as "Enable", which Check_ScreenRotation needs
          // in order to rotate.
          Registro.Registry_Set(Registry.CurrentUser, "Software\\DalbeRio\\Magneto", "Display_Enable", "Enable");
        }
      // Outside tablet mode at startup, the screen is set to 0.
      if (Sensor_WaitForTabletModeStateChange()== false)
      {
        Schermo.Set_Default_Orientation();
      }

      this.Hide();
    }

    private void Manage_WorkingArea()
    {
      X = Screen.GetWorkingArea(this).Width;
      Y = Screen.GetWorkingArea(this).Height;
      // Starts below the working area. Example: working area 1366x728 and form 200x130 give (1166,
      // 778), out of sight until Timer_Up moves it.
      Location = new Point(X - Size.Width, Y + 50);
    }

    private void Manage_Languages()
    {
      int i = 0;
      Stream Messages;
      Assembly thisExe;
      thisExe = System.Reflection.Assembly.GetExecutingAssembly();
      String Selected_Language = String.Empty;
      try
      {
        // Resource name is the assembly name, then ".Languages.", the selected language and
        // ".txt"; only an IOException is caught, and the labels below are set either way.
        Messages = thisExe.GetManifestResourceStream(thisExe.GetName().Name + ".Languages." + Lang_Sel.Get_Language_Selected() + ".txt");
        StreamReader File = new StreamReader(Messages, System.Text.Encoding.UTF8);
        while (File.Peek() != -1)
        {
          Messaggi[i++] = File.ReadLine();
        }
        File.Close();
      }
      catch (IOException e)
      {
        Console.WriteLine(e.Message);
      }
      L_Title.Text = Messaggi[6];
      L_Description.Text = Messaggi[5];
      LL_OpenCompass.Text = Messaggi[8];
      CHK_NoMessage.Text = Messaggi[9];
    }

    private void Manage_Timers()
    {
      aTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
      // Poll period; the slide timers below tick every 1 ms and move the form 5 px per tick.
      aTimer.Interval = 330;
      // Each timer raises Elapsed on the form's own thread: Mono's X11 driver deadlocks when Hide,
      // Show or Location are set from a thread-pool thread.
      aTimer.SynchronizingObject = this;
      aTimer.Enabled = true;
      GC.KeepAlive(aTimer);
      Timer_Slide_Up.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent_Up);
      Timer_Slide_Up.Interval = 1;
      Timer_Slide_Up.SynchronizingObject = this;
      Timer_Slide_Up.Enabled = false;
      GC.KeepAlive(Timer_Slide_Up);
      Timer_Slide_St.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent_St);
      Timer_Slide_St.Interval = 15000;
      Timer_Slide_St.SynchronizingObject = this;
      Timer_Slide_St.Enabled = false;
      GC.KeepAlive(Timer_Slide_St);
      Timer_Slide_Dw.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent_Dw);
      Timer_Slide_Dw.Interval = 1;
      Timer_Slide_Dw.SynchronizingObject = this;
      Timer_Slide_Dw.Enabled = false;
      GC.KeepAlive(Timer_Slide_Dw);
    }

    /// <summary>
    /// Any failure to read a field is swallowed, keeping the previous values, so one bad report
    /// does not stop polling.
    /// </summary>
    public void OnDataUpdated(Sensor sensor, SensorDataReport newData)
    { 
      try
      {
        fXAccel = (float)newData.GetDataField(SENSOR_DATA_TYPE_ACCELERATION_X_G);
        fYAccel = (float)newData.GetDataField(SENSOR_DATA_TYPE_ACCELERATION_Y_G);
        fZAccel = (float)newData.GetDataField(SENSOR_DATA_TYPE_ACCELERATION_Z_G);
      }
      catch(Exception)
      {

      }
    } 

    private void OnTimedEvent(object source, ElapsedEventArgs e)
    {
      Check_Sensors();
    }

    private void OnTimedEvent_Up(object source, ElapsedEventArgs e)
    {
      Timer_Up();
    }

    public void Timer_Up()
    {
      // Tmp_Y rises by 5 each tick until it reaches the form height. For a 130 px form that is 26
      // ticks, and the last tick starts the 15 s stay without moving.
      Tmp_Y = Tmp_Y + 5;
      if (Tmp_Y < Size.Height) 
      { 
        Location = new Point(X - Size.Width, Y - Tmp_Y); 
      }
      else
      {
        Timer_Slide_Up.Stop();
        Timer_Slide_Up.Enabled = false;
        Timer_Slide_St.Enabled = true;
        Timer_Slide_St.Start();
      }
    }

    private void OnTimedEvent_St(object source, ElapsedEventArgs e)
    {
      Timer_Stay();
    }
    
    /// <summary>
    /// Also called by the close button and the link, so the 15 s wait is skipped, a slide-up still
    /// running stops and the slide-down starts at once.
    /// </summary>
    public void Timer_Stay()
    {
      Timer_Slide_Up.Enabled = false;
      Timer_Slide_St.Stop();
      Timer_Slide_St.Enabled = false;
      Timer_Slide_Dw.Enabled = true;
      Timer_Slide_Dw.Start();
    }

    private void OnTimedEvent_Dw(object source, ElapsedEventArgs e)
    {
      Timer_Down();
    }
    
    public void Timer_Down()
    {
      // Counts Tmp_Y back to 0 before hiding, so the next slide-up starts from 0; a slide cut
      // short by Timer_Stay starts down from the height already reached.
      Tmp_Y = Tmp_Y - 5;
      if (Tmp_Y > 0) 
      { 
        Location = new Point(X - Size.Width, Y - Tmp_Y);
      }
      else
      {
        Timer_Slide_Dw.Stop();
        Timer_Slide_Dw.Enabled = false;
        this.Hide();
      }
    }
   
    public void Check_Sensors()
    {
      // The timer is paused for the whole check and re-enabled at the end, so a slow native call
      // or the MessageBox below cannot trigger an overlapping poll.
      aTimer.Enabled = false;
      if ((Sensor_WaitForMagClientConnectionEvent() > 0) && (Enable_PopUp))
      {
        if (Get_Calibration_Quality() < 50)
        {
          if (PopUp)
          {
            PopUp = false;
            Manage_WorkingArea();

            Show();
            Timer_Slide_Up.Enabled = true;
            Timer_Slide_Up.Start();
          }
        }
        else 
        { 
          PopUp = true; 
        }
      }
      // The same driver query decides tablet mode here and inside Check_ScreenRotation.
      if (Sensor_WaitForTabletModeStateChange() == true)  // Tablet Mode
      {
        if (!Registration)
        {
          try
          {
            sensorCollection = SensorManager.GetSensorsByType<Accelerometer3D>();
            if (First_Advise_API)
            {
              First_Advise_API = false;
              // Permission is requested only on the first attempt, even if registration later
              // fails and is retried.
              SensorManager.RequestPermission(IntPtr.Zero, true, sensorCollection);
            }
            
            // An empty collection still counts as registered, so the lookup is not retried and the
            // cached zeros are passed on.
            Registration = true;
            if (sensorCollection.Length > 0)
            {
              sensorCollection[0].DataUpdated += new SensorDataUpdatedEventHandler(this.OnDataUpdated);
              Accel = sensorCollection[0];
            }
          }
          catch 
          {
            // A failure leaves Registration false, so the next tablet-mode poll tries again; the
            // warning appears only once.
            Registration = false;
            if (First_Advise)
            {
              First_Advise = false;
              System.Windows.Forms.MessageBox.Show(Messaggi[27], "Advise", MessageBoxButtons.OK);
            }
          }
        }
        else
        {
          Schermo.Check_ScreenRotation(fXAccel, fYAccel, fZAccel);
        }
      }
      else
      {
        Schermo.Check_Back_Rotation();
      }
      aTimer.Enabled = true;
    }

    private void button1_Click(object sender, EventArgs e)
    {
      Timer_Stay();
    }

    private void linkLabel1_Click(object sender, EventArgs e)
    {
      Process EvvoTra = new Process(); // New Process.
      string executablePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);// The executable's directory path.
      try
      {
        // Launches EvvoTra.exe from this executable's folder with the argument "Compass"; a failed
        // start is ignored, and the pop-up still slides away.
        EvvoTra.StartInfo.FileName = Path.Combine(executablePath, "EvvoTra.exe");
        EvvoTra.StartInfo.Arguments = "Compass";
        EvvoTra.Start();
      }
      catch(Exception) 
      { 
      }
      EvvoTra.Dispose();
      Timer_Stay();
    }

    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
      if (CHK_NoMessage.Checked)
      {
        // Only the in-memory flag changes; it is not saved, so pop-ups return on the next launch.
        Enable_PopUp = false;
      }
      else
      {
        Enable_PopUp = true;
      }
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
 	      if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.button1 = new System.Windows.Forms.Button();
      this.L_Title = new System.Windows.Forms.Label();
      this.CHK_NoMessage = new System.Windows.Forms.CheckBox();
      this.LL_OpenCompass = new System.Windows.Forms.LinkLabel();
      this.L_Description = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // button1
      // 
      this.button1.BackColor = SystemColors.ControlText;
      this.button1.FlatAppearance.BorderSize = 0;
      this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.button1.ForeColor = SystemColors.ControlLight;
      this.button1.Location = new System.Drawing.Point(161, 0);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(38, 20);
      this.button1.TabIndex = 1;
      this.button1.Text = "X";
      this.button1.UseVisualStyleBackColor = false;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // L_Title
      // 
      this.L_Title.BackColor = SystemColors.ControlText;
      this.L_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.L_Title.ForeColor = SystemColors.ControlLight;
      this.L_Title.Location = new Point(0, 0);
      this.L_Title.Name = "L_Title";
      this.L_Title.Size = new System.Drawing.Size(163, 20);
      this.L_Title.TabIndex = 2;
      this.L_Title.Text = "Recalibrate Compass";
      this.L_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // CHK_NoMessage
      // 
      this.CHK_NoMessage.AutoSize = true;
      this.CHK_NoMessage.Location = new System.Drawing.Point(12, 101);
      this.CHK_NoMessage.Name = "CHK_NoMessage";
      this.CHK_NoMessage.Size = new System.Drawing.Size(172, 17);
      this.CHK_NoMessage.TabIndex = 3;
      this.CHK_NoMessage.Text = "Don\'t show this message again";
      this.CHK_NoMessage.UseVisualStyleBackColor = true;
      this.CHK_NoMessage.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
      // 
      // LL_OpenCompass
      // 
      this.LL_OpenCompass.AutoSize = true;
      this.LL_OpenCompass.Location = new System.Drawing.Point(9, 73);
      this.LL_OpenCompass.Name = "LL_OpenCompass";
      this.LL_OpenCompass.Size = new System.Drawing.Size(91, 13);
      this.LL_OpenCompass.TabIndex = 4;
      this.LL_OpenCompass.TabStop = true;
      this.LL_OpenCompass.Text = "Compass Settings";
      this.LL_OpenCompass.Click += new System.EventHandler(this.linkLabel1_Click);
      // 
      // L_Description
      // 
      this.L_Description.Location = new System.Drawing.Point(12, 34);
      this.L_Description.Name = "L_Description";
      this.L_Description.Size = new System.Drawing.Size(160, 35);
      this.L_Description.TabIndex = 5;
      this.L_Description.Text = "Recalibrate compass by rotating and turning system";
      // 
      // Main_Form
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(200, 130);
      this.ControlBox = false;
      this.Controls.Add(this.L_Description);
      this.Controls.Add(this.LL_OpenCompass);
      this.Controls.Add(this.CHK_NoMessage);
      this.Controls.Add(this.L_Title);
      this.Controls.Add(this.button1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "Main_Form";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Magnetometer and Accelerometer Settings";
      this.TopMost = true;
      this.Load += new System.EventHandler(this.Form1_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
