/*
 * Runs a tabbed settings dialog that shows live readings from the Windows sensor API and keeps two
 * on/off settings. On load it reads localized strings from an embedded text resource into
 * Messaggi, adjusts a few controls for the screen DPI, subscribes to the first accelerometer and
 * the first orientation sensor, and starts a timer. The sensor callbacks only store the latest
 * values in fields; each timer tick reads those fields to rotate the compass picture, show the
 * heading and fill the three bars. The free-fall and display-rotation settings are read from and
 * written to a current-user registry key, and free-fall is also passed to the native driver. A
 * constructor argument or a custom window message picks the visible tab.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Timers;
using Microsoft.Win32;
using System.Reflection;
using System.IO;
using System.Text;
using Windows7.Sensors;
using Windows7.Sensors.Sensors.Motion;

namespace EvvoTra
{
    public partial class Main_Form : Form
    {
        /// <summary>
        /// Custom window message ids; WndProc compares each incoming message with these four and
        /// switches to the matching tab, so a message with one of these ids sent to this window
        /// brings that page to the front.
        /// </summary>
        private const int RF_EVVOTRA_SET_COMPASS = 0xA687;
        private const int RF_EVVOTRA_SET_DISPLAY = 0xA688;
        private const int RF_EVVOTRA_SET_FREEFAL = 0xA689;
        private const int RF_EVVOTRA_SET_ABOUTAP = 0xA690;
        private const int MF_BYPOSITION = 0x400;

        /// <summary>
        /// Working-area size and screen DPI, filled once in Form1_Load; only the horizontal DPI
        /// chooses the layout.
        /// </summary>
        private int X;
        private int Y;
        private float Res_dpi_X;
        private float Res_dpi_Y;
        /// <summary>
        /// Localized strings, one per line of the language resource, stored by 0-based line index;
        /// the code uses fixed indexes, such as 12 and 13 for the status labels and 27 for the
        /// sensor error message.
        /// </summary>
        private string[] Messaggi = new string[30];
        Languages Lang_Sel = new Languages();
        Uts_Registry Registro = new Uts_Registry();
        private string Lingua = "";
        /// <summary>
        /// Holds the compass image that a timer refresh is about to replace.
        /// </summary>
        Image oldImage;
        private string[] Labels = new string[30];
        /// <summary>
        /// Shared state: the sensor callbacks write these latest readings and the timer tick reads
        /// them; until a first report arrives they stay 0.
        /// </summary>
        private float fXAccel;
        private float fYAccel;
        private float fZAccel;
        private float fMagNor;
        /// <summary>
        /// Unrotated compass bitmap; every refresh rotates this same source instead of the previous
        /// rotated frame, so repeated rotations never build on each other.
        /// </summary>
        Bitmap img;

        /// <summary>
        /// Reused for both sensor queries in Form1_Load; Accel and Magne keep the one sensor taken
        /// from each.
        /// </summary>
        private Sensor[] sensorCollection;
        private Sensor Accel;
        private Sensor Magne;

        /// <summary>
        /// Native driver export, called with the free-fall checkbox state on load and on OK and
        /// Apply.
        /// </summary>
        [DllImport("AccMagDriver.dll")]
        private static extern bool FreeFall_Enable(bool Enable);
        [DllImport("AccMagDriver.dll")]
        private static extern int Get_Calibration_Quality();

        private System.Timers.Timer aTimer = new System.Timers.Timer();
        private System.Timers.Timer Timer_Slide_Up = new System.Timers.Timer();
        private System.Timers.Timer Timer_Slide_St = new System.Timers.Timer();
        private System.Timers.Timer Timer_Slide_Dw = new System.Timers.Timer();
        /// <summary>
        /// Property keys naming the data fields read from a sensor report; the three acceleration
        /// keys share one GUID and differ only by property id 2, 3 and 4.
        /// </summary>
        private PropertyKey SENSOR_DATA_TYPE_ACCELERATION_X_G = PropertyKey.Create(new Guid(0x3F8A69A2, 0x07C5, 0x4E48, 0xA9, 0x65, 0xCD, 0x79, 0x7A, 0xAB, 0x56, 0xD5), 2);
        private PropertyKey SENSOR_DATA_TYPE_ACCELERATION_Y_G = PropertyKey.Create(new Guid(0x3F8A69A2, 0x07C5, 0x4E48, 0xA9, 0x65, 0xCD, 0x79, 0x7A, 0xAB, 0x56, 0xD5), 3);
        private PropertyKey SENSOR_DATA_TYPE_ACCELERATION_Z_G = PropertyKey.Create(new Guid(0x3F8A69A2, 0x07C5, 0x4E48, 0xA9, 0x65, 0xCD, 0x79, 0x7A, 0xAB, 0x56, 0xD5), 4);
        /// <summary>
        /// Key of the heading field read in Magnetometer_DataUpdate.
        /// </summary>
        private PropertyKey SENSOR_DATA_TYPE_MAGNETIC_HEADING_COMPENSATED_MAGNETIC_NORTH_DEGREES = PropertyKey.Create(new Guid(0x1637D8A2, 0x4248, 0x4275, 0x86, 0x5D, 0x55, 0x8D, 0xE8, 0x4A, 0xED, 0xFD), 11);

       public Main_Form(String Command)
       {
           InitializeComponent();
           // An empty Command, or any string other than the four names below, leaves the tab
           // chosen in the designer, which is the compass page.
           if (Command.Length != 0)
           {
               switch (Command)
               {
                   case "Compass":
                       this.Tab_Control.SelectedTab = this.T_Compass;
                       break;
                   case "Display":
                       this.Tab_Control.SelectedTab = this.T_DisplayRotation;
                       break;
                   case "FreeFall":
                       this.Tab_Control.SelectedTab = this.T_FreeFall;
                       break;
                   case "About":
                       this.Tab_Control.SelectedTab = this.T_About;
                       break;
               }
           }
       }
        /// <summary>
        /// Tab switches happen before the base call, and base.WndProc still runs for every message,
        /// these four included, so normal window handling is kept.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            if (message.Msg == RF_EVVOTRA_SET_COMPASS )
            {
                this.Tab_Control.SelectedTab = this.T_Compass;
            }
            if (message.Msg == RF_EVVOTRA_SET_DISPLAY)
            {
                this.Tab_Control.SelectedTab = this.T_DisplayRotation;
            }
            if(message.Msg == RF_EVVOTRA_SET_FREEFAL)
            {
                this.Tab_Control.SelectedTab = this.T_FreeFall;
            }
            if (message.Msg == RF_EVVOTRA_SET_ABOUTAP)
            {
                this.Tab_Control.SelectedTab = this.T_About;
            }
            base.WndProc(ref message);
	    }
	     
        // <summary>
        // FORM LOAD: ROUTINE DI INIZIALIZZAZIONE
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Load runs in order: language strings, label texts, DPI layout, sensor subscription,
            // timer start, then the registry-backed settings.
            Assembly _assembly;
            Stream _languageStream;
            Int32 i = 0;

            try
            {
                _assembly = Assembly.GetExecutingAssembly();
                // The resource name is built as assembly name + ".Languages." + selected language
                // + ".txt"; for example, assembly "EvvoTra" with language "English" gives
                // "EvvoTra.Languages.English.txt".
                _languageStream = _assembly.GetManifestResourceStream( _assembly.GetName().Name+".Languages."+ Lang_Sel.Get_Language_Selected() + ".txt");
                // Decodes with the code page returned by Get_Language_ANSI, so non-ASCII letters
                // in the file come out right.
                StreamReader myStream = new StreamReader(_languageStream, Encoding.GetEncoding(Lang_Sel.Get_Language_ANSI()));
                // Peek returns -1 at end of stream; each line read goes to the next Messaggi slot.
                while (myStream.Peek() != -1)
                {
                    Messaggi[i] = myStream.ReadLine();
                    i++;
                }
                myStream.Close();
            }
            catch (IOException dp_ex)
            {
                // Only an IOException is caught here; lines not read leave their Messaggi entries
                // null, and the labels below then get null text.
                Console.WriteLine(dp_ex.Message);
            }

            //CARICA LINGUA
            this.Text = Messaggi[0];
            T_Compass.Text = Messaggi[1];
            T_DisplayRotation.Text = Messaggi[10];
            T_FreeFall.Text = Messaggi[15];
            T_About.Text = Messaggi[22];

            Compass_L_MagHead.Text = Messaggi[2];
            label1.Text = Messaggi[3];

            B_Gen_Ok.Text = Messaggi[24];
            B_Gen_Cancel.Text = Messaggi[25];
            B_Gen_Apply.Text = Messaggi[26];
            label8.Text = Messaggi[11];
            EnableDisable_DisplayRotation.Text = Messaggi[14];
            label5.Text = Messaggi[15];
            EnableDisable_FreeFall.Text = Messaggi[16];
            FreeFall_Descr.Text = Messaggi[17];
            label9.Text = Messaggi[22];

            //AGGIUSTA I CONTROLLI IN RELAZIONE ALLA RISOLUZIONE
            img = Properties.Resources.Compass;
            // The picture box gets a clone because refreshes dispose whatever image the box holds,
            // while img must stay alive as the rotation source.
            Compass_Image.Image = (Image)img.Clone();
            X = Screen.GetWorkingArea(this).Width;
            Y = Screen.GetWorkingArea(this).Height;
            // A temporary Graphics is created just to read the DPI and is disposed at once.
            Graphics g = this.CreateGraphics();
            Res_dpi_X = g.DpiX;
            Res_dpi_Y = g.DpiY;
            g.Dispose();

            // Only 96 and 120 DPI change the layout; any other value keeps the designer sizes and
            // positions.
            switch (Convert.ToInt16(Res_dpi_X))
            {
                // 96 DPI - 100%
                case 96:
                    this.Size = new Size(407, 402);
                    this.pictureBox3.Size = new System.Drawing.Size(150, 17);
                    this.pictureBox3.Location = new System.Drawing.Point(10, 10);
                    this.Compass_Image.Location = new System.Drawing.Point(10, 27);
                    break;
                // 120 DPI - 125%
                case 120:
                    this.Size = new Size(540, 490);
                    this.pictureBox3.Size = new System.Drawing.Size(150, 16);
                    this.pictureBox3.Location = new System.Drawing.Point(27, 10);
                    this.Compass_Image.Location = new System.Drawing.Point(0, 11);
                    break;
            }

            try
            {
                // Only the first accelerometer found is used; if there is none, Accel stays null,
                // the X/Y/Z fields stay 0 and every bar sits at 2000, mid-bar.
                sensorCollection = SensorManager.GetSensorsByType<Accelerometer3D>();
                SensorManager.RequestPermission(IntPtr.Zero, true, sensorCollection);
                if (sensorCollection.Length > 0)
                {
                    sensorCollection[0].DataUpdated += new SensorDataUpdatedEventHandler(Accelerometer_DataUpdate);
                    Accel = sensorCollection[0];
                }
                // The second query replaces the collection; the first orientation-category sensor
                // supplies the heading.
                sensorCollection = SensorManager.GetSensorsByCategory(SensorCategories.Orientation);
                if (sensorCollection.Length > 0)
                {
                    Magne = sensorCollection[0];
                    Magne.DataUpdated += new SensorDataUpdatedEventHandler(Magnetometer_DataUpdate);
                }
            }
            catch
            {
                // Any exception from the sensor API shows message 27 and closes the form; the
                // return skips the timer and registry setup.
                MessageBox.Show(Messaggi[27], "", MessageBoxButtons.OK);
                Close();
                return;
            }


            //BARRA DEI TIMER
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            // About three refreshes per second, raised on the form's own thread, so the ticks
            // never overlap and the controls are changed only on the thread that made them.
            aTimer.Interval = 330;
            aTimer.SynchronizingObject = this;
            aTimer.Enabled = true;

            GC.KeepAlive(aTimer);

            //IMMAGINE DEL SENSOR TAB
            Display_Image.Image = Properties.Resources.ASR_01;

            // CHECK DELLA REGISTRE: SE NON TOVO LA REGISTRE LA CREO
            RegistryKey Magneto_Key = Registry.CurrentUser.OpenSubKey(@"Software\DalbeRio\Magneto");
            // If the key is missing, both settings are written as "Enable" and free-fall is
            // switched on.
            if (Magneto_Key != null)
            {
                // CHECK PER IL DISPLAY ROTATION ONOFF
                if (Registro.Registry_Check(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "Display_Enable", "Enable"))
                {
                    // Setting Checked raises CheckedChanged only when the value actually changes,
                    // and that handler enables the Apply button.
                    EnableDisable_DisplayRotation.Checked = true;
                    DisplayRotation_Status.Text = Messaggi[13];
                }
                else
                {
                    EnableDisable_DisplayRotation.Checked = false;
                    DisplayRotation_Status.Text = Messaggi[12];
                }
                // CHECK PER IL FREEFALL ONOFF
                if (Registro.Registry_Check(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "FreeFall_Enable", "Enable"))
                {
                    EnableDisable_FreeFall.Checked = true;
                    // Passes the stored setting to the driver every time the dialog opens.
                    FreeFall_Enable(true);
                    FreeFall_Status.Text = Messaggi[13];
                    // The description is blanked while free-fall is on and shows message 17 while
                    // it is off, the same rule EnableDisable_FreeFall_CheckedChanged applies.
                    FreeFall_Descr.Text = " ";
                }
                else
                {
                    EnableDisable_FreeFall.Checked = false;
                    FreeFall_Enable(false);
                    FreeFall_Status.Text = Messaggi[12];
                    FreeFall_Descr.Text = Messaggi[17];                    
                }
                Magneto_Key.Close();
            }
            else
            {
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "FreeFall_Enable", "Enable");
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "Display_Enable", "Enable");
                
                EnableDisable_DisplayRotation.Checked = true;
                DisplayRotation_Status.Text = Messaggi[13];
                EnableDisable_FreeFall.Checked = true;
                FreeFall_Enable(true);
                FreeFall_Status.Text = Messaggi[13];
                FreeFall_Descr.Text = " ";
            }
        }
        /// <summary>
        /// Only stores the three readings; if a field is missing or its value does not unbox to
        /// float, the exception is swallowed and the previous values remain.
        /// </summary>
        public void Accelerometer_DataUpdate(Sensor sensor, SensorDataReport newData)
        {
            try
            {
                fXAccel = (float)newData.GetDataField(SENSOR_DATA_TYPE_ACCELERATION_X_G);
                fYAccel = (float)newData.GetDataField(SENSOR_DATA_TYPE_ACCELERATION_Y_G);
                fZAccel = (float)newData.GetDataField(SENSOR_DATA_TYPE_ACCELERATION_Z_G);
            }
            catch (Exception)
            {
            }
        }

        public void Magnetometer_DataUpdate(Sensor sensor, SensorDataReport newData)
        {
            try
            {
                // As with the accelerometer, a failed read keeps the last heading.
                fMagNor = (float)newData.GetDataField(SENSOR_DATA_TYPE_MAGNETIC_HEADING_COMPENSATED_MAGNETIC_NORTH_DEGREES);
            }
            catch (Exception)
            {
            }
        }

        // <summary>
        // On timed event:
        // Questa è la funzione che viene chiamata dal timer
        // </summary>
        // <param name="source"></param>
        // <param name="e"></param>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            // Runs on the form's thread through SynchronizingObject, so it may touch the controls
            // directly.
            Update_Sensor_Tab();
        }

        // <summary>
        // Aggiorna tab sensor
        // </summary>
        public void Update_Sensor_Tab()
        {
            // BUSSOLA
            oldImage = Compass_Image.Image;
            // The picture is rotated by the negated heading; a heading of 90 rotates the image by
            // -90.
            RotateImage(Compass_Image, img, (fMagNor * (-1)));
            // Convert.ToInt16 rounds to the nearest whole number, with ties going to the even one:
            // 281.6 shows "282" and 280.5 shows "280".
            Compass_Degree.Text = Convert.ToString(Convert.ToInt16(fMagNor));
            if (oldImage != null)
            {
                oldImage.Dispose();
            }

            // BARRE DEGLI ACCELEROMETRI
            // Maps acceleration in g onto the 0..4000 range of the bars: -2 g gives 0, 0 g gives
            // 2000 (mid-bar) and +2 g gives 4000, matching the "- 2 g", "0 g" and " 2 g" marks
            // beside the bars. A reading of 0.981 g becomes 2981; readings beyond 2 g stop at the
            // ends of the bars.
            barra_V_X.Value = Math.Min(Math.Max((Int32)(fXAccel * 1000 + 2000), 0), 4000);
            barra_V_Y.Value = Math.Min(Math.Max((Int32)(fYAccel * 1000 + 2000), 0), 4000);
            barra_V_Z.Value = Math.Min(Math.Max((Int32)(fZAccel * 1000 + 2000), 0), 4000);

        }

        // <summary>
        // BOTTONE OK: SALVA E CHIUDE - QUESTA ARRIVA DAL BOTTONE OK
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        private void B_Gen_Ok_Click(object sender, EventArgs e)
        {
            //TRY FreeFall ENABLE
            if (EnableDisable_FreeFall.Checked == true)
            {
                // OK does the same work as Apply (driver call, registry writes, status labels) and
                // then closes the form instead of disabling Apply.
                FreeFall_Enable(true);
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "FreeFall_Enable", "Enable");
            }
            else
            {
                FreeFall_Enable(false);
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "FreeFall_Enable", "Disable");
            }
            // TRY DISPLAY ROTATION ENABLE
            if (EnableDisable_DisplayRotation.Checked == true)
            {
                // Display rotation is only stored in the registry; nothing in this file acts on it
                // beyond the status label.
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "Display_Enable", "Enable");

            }
            else
            {
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "Display_Enable", "Disable");

            }
            // SISTEMA STATUS FREE FALL LABEL
            if (EnableDisable_FreeFall.Checked == true)
            {
                FreeFall_Status.Text = Messaggi[13];
            }
            else
            {
                FreeFall_Status.Text = Messaggi[12];
            }
            // SISTEMA STATUS DISPLAY ROTATION LABEL
            if (EnableDisable_DisplayRotation.Checked == true)
            {
                DisplayRotation_Status.Text = Messaggi[13];
            }
            else
            {
                DisplayRotation_Status.Text = Messaggi[12];
            }
            this.Close();
        }

        // <summary>
        // BOTTONE CANCEL: CLOSE SENZA SALVARE
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        private void B_Gen_Cancel_Click(object sender, EventArgs e)
        {
            // Closes without writing; anything already saved by Apply stays in the registry and in
            // the driver.
            this.Close();
        }

        // <summary>
        // BOTTONE APPLY: APPLICA MODIFICHE E MANTIENE ATTIVO
        // </summary>
        // <param name="sender"></param>
        // <param name="e"></param>
        private void B_Gen_Apply_Click(object sender, EventArgs e)
        {
            // TRY FREEFALL ENABLE
            
            if (EnableDisable_FreeFall.Checked == true)
            {
                // The driver is updated before the registry write, and in the same order as on OK.
                FreeFall_Enable(true);
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "FreeFall_Enable", "Enable");
            }
            else
            {
                FreeFall_Enable(false);
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "FreeFall_Enable", "Disable");
            }
            // TRY DISPLAY ROTATION ENABLE
            if (EnableDisable_DisplayRotation.Checked == true)
            {
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "Display_Enable", "Enable");

            }
            else
            {
                Registro.Registry_Set(Registry.CurrentUser, @"Software\DalbeRio\Magneto", "Display_Enable", "Disable");

            }
            // SISTEMA STATUS FREE FALL LABEL
            if (EnableDisable_FreeFall.Checked == true)
            {
                FreeFall_Status.Text = Messaggi[13];
            }
            else
            {
                FreeFall_Status.Text = Messaggi[12];
            }
            // SISTEMA STATUS DISPLAY ROTATION LABEL
            if (EnableDisable_DisplayRotation.Checked == true)
            {
                DisplayRotation_Status.Text = Messaggi[13];
            }
            else
            {
                DisplayRotation_Status.Text = Messaggi[12];
            }
            // Apply stays disabled until one of the checkboxes changes again.
            B_Gen_Apply.Enabled = false;
        }
        private void EnableDisable_DisplayRotation_CheckedChanged(object sender, EventArgs e)
        {
            // Any change of the display-rotation box makes unsaved changes applicable again.
            B_Gen_Apply.Enabled = true;
        }
        private void EnableDisable_FreeFall_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the description only while the box is unchecked, giving the same text that
            // Form1_Load sets from the stored value.
            if (EnableDisable_FreeFall.Checked == true)
            {
                FreeFall_Descr.Text = " ";
            }
            else
            {
                FreeFall_Descr.Text = Messaggi[17];
            }
            B_Gen_Apply.Enabled = true;
        }
        // <summary>
        // ROUTINE DI ROTAZIONE IMMAGINE
        // </summary>
        // <param name="pb"></param>
        // <param name="img"></param>
        // <param name="angle"></param>
        private void RotateImage(PictureBox pb, Image img, float angle)
        {
            // Does nothing without a source image or when the box holds no image; Form1_Load gives
            // Compass_Image a clone, so timer refreshes do go through.
            if (img == null || pb.Image == null)
                return;
            Image oldImage = pb.Image;
            // Each call builds a new rotated image from the untouched source and then disposes the
            // one it replaces, so only one rotated frame is held at a time.
            pb.Image = Utilities.RotateImage(img, angle);
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }
    }
}
