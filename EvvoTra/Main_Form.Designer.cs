namespace EvvoTra
{
    partial class Main_Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main_Form));
            this.B_Gen_Ok = new System.Windows.Forms.Button();
            this.B_Gen_Cancel = new System.Windows.Forms.Button();
            this.B_Gen_Apply = new System.Windows.Forms.Button();
            this.Tab_Control = new System.Windows.Forms.TabControl();
            this.T_Compass = new System.Windows.Forms.TabPage();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.Cal_Mess_Bar = new System.Windows.Forms.ProgressBar();
            this.Cal_Mess_Desc = new System.Windows.Forms.Label();
            this.Cal_Mess_Title = new System.Windows.Forms.Label();
            this.EnableDisable_CompassAdv = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Compass_Degree = new System.Windows.Forms.Label();
            this.Compass_L_MagHead = new System.Windows.Forms.Label();
            this.Compass_Image = new System.Windows.Forms.PictureBox();
            this.T_DisplayRotation = new System.Windows.Forms.TabPage();
            this.EnableDisable_DisplayRotation = new System.Windows.Forms.CheckBox();
            this.DisplayRotation_Status = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Display_Image = new System.Windows.Forms.PictureBox();
            this.T_FreeFall = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.AZ = new System.Windows.Forms.Label();
            this.AY = new System.Windows.Forms.Label();
            this.AX = new System.Windows.Forms.Label();
            this.FreeFall_Descr = new System.Windows.Forms.Label();
            this.EnableDisable_FreeFall = new System.Windows.Forms.CheckBox();
            this.FreeFall_Status = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.barra_V_Z = new Barra_V();
            this.barra_V_Y = new Barra_V();
            this.barra_V_X = new Barra_V();
            this.T_About = new System.Windows.Forms.TabPage();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Tab_Control.SuspendLayout();
            this.T_Compass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass_Image)).BeginInit();
            this.T_DisplayRotation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Display_Image)).BeginInit();
            this.T_FreeFall.SuspendLayout();
            this.T_About.SuspendLayout();
            this.SuspendLayout();
            // 
            // B_Gen_Ok
            // 
            this.B_Gen_Ok.Location = new System.Drawing.Point(152, 336);
            this.B_Gen_Ok.Name = "B_Gen_Ok";
            this.B_Gen_Ok.Size = new System.Drawing.Size(75, 23);
            this.B_Gen_Ok.TabIndex = 0;
            this.B_Gen_Ok.Text = "OK";
            this.B_Gen_Ok.UseVisualStyleBackColor = true;
            this.B_Gen_Ok.Click += new System.EventHandler(this.B_Gen_Ok_Click);
            // 
            // B_Gen_Cancel
            // 
            this.B_Gen_Cancel.Location = new System.Drawing.Point(233, 336);
            this.B_Gen_Cancel.Name = "B_Gen_Cancel";
            this.B_Gen_Cancel.Size = new System.Drawing.Size(75, 23);
            this.B_Gen_Cancel.TabIndex = 1;
            this.B_Gen_Cancel.Text = "Cancel";
            this.B_Gen_Cancel.UseVisualStyleBackColor = true;
            this.B_Gen_Cancel.Click += new System.EventHandler(this.B_Gen_Cancel_Click);
            // 
            // B_Gen_Apply
            // 
            this.B_Gen_Apply.Location = new System.Drawing.Point(314, 336);
            this.B_Gen_Apply.Name = "B_Gen_Apply";
            this.B_Gen_Apply.Size = new System.Drawing.Size(75, 23);
            this.B_Gen_Apply.TabIndex = 2;
            this.B_Gen_Apply.Text = "Apply";
            this.B_Gen_Apply.UseVisualStyleBackColor = true;
            this.B_Gen_Apply.Click += new System.EventHandler(this.B_Gen_Apply_Click);
            // 
            // Tab_Control
            // 
            this.Tab_Control.Controls.Add(this.T_Compass);
            this.Tab_Control.Controls.Add(this.T_DisplayRotation);
            this.Tab_Control.Controls.Add(this.T_FreeFall);
            this.Tab_Control.Controls.Add(this.T_About);
            this.Tab_Control.Location = new System.Drawing.Point(9, 12);
            this.Tab_Control.Name = "Tab_Control";
            this.Tab_Control.SelectedIndex = 0;
            this.Tab_Control.Size = new System.Drawing.Size(380, 318);
            this.Tab_Control.TabIndex = 3;
            // 
            // T_Compass
            // 
            this.T_Compass.BackColor = System.Drawing.Color.White;
            this.T_Compass.Controls.Add(this.pictureBox3);
            this.T_Compass.Controls.Add(this.Cal_Mess_Bar);
            this.T_Compass.Controls.Add(this.Cal_Mess_Desc);
            this.T_Compass.Controls.Add(this.Cal_Mess_Title);
            this.T_Compass.Controls.Add(this.EnableDisable_CompassAdv);
            this.T_Compass.Controls.Add(this.label1);
            this.T_Compass.Controls.Add(this.Compass_Degree);
            this.T_Compass.Controls.Add(this.Compass_L_MagHead);
            this.T_Compass.Controls.Add(this.Compass_Image);
            this.T_Compass.Location = new System.Drawing.Point(4, 22);
            this.T_Compass.Name = "T_Compass";
            this.T_Compass.Padding = new System.Windows.Forms.Padding(3);
            this.T_Compass.Size = new System.Drawing.Size(372, 292);
            this.T_Compass.TabIndex = 0;
            this.T_Compass.Text = "Compass";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.Location = new System.Drawing.Point(10, 10);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(150, 17);
            this.pictureBox3.TabIndex = 8;
            this.pictureBox3.TabStop = false;
            // 
            // Cal_Mess_Bar
            // 
            this.Cal_Mess_Bar.Location = new System.Drawing.Point(10, 237);
            this.Cal_Mess_Bar.Name = "Cal_Mess_Bar";
            this.Cal_Mess_Bar.Size = new System.Drawing.Size(356, 16);
            this.Cal_Mess_Bar.TabIndex = 7;
            this.Cal_Mess_Bar.Visible = false;
            // 
            // Cal_Mess_Desc
            // 
            this.Cal_Mess_Desc.AutoSize = true;
            this.Cal_Mess_Desc.Location = new System.Drawing.Point(7, 210);
            this.Cal_Mess_Desc.Name = "Cal_Mess_Desc";
            this.Cal_Mess_Desc.Size = new System.Drawing.Size(249, 13);
            this.Cal_Mess_Desc.TabIndex = 6;
            this.Cal_Mess_Desc.Text = "Recalibrate compass by rotating and turning system";
            this.Cal_Mess_Desc.Visible = false;
            // 
            // Cal_Mess_Title
            // 
            this.Cal_Mess_Title.AutoSize = true;
            this.Cal_Mess_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Cal_Mess_Title.Location = new System.Drawing.Point(7, 183);
            this.Cal_Mess_Title.Name = "Cal_Mess_Title";
            this.Cal_Mess_Title.Size = new System.Drawing.Size(151, 17);
            this.Cal_Mess_Title.TabIndex = 5;
            this.Cal_Mess_Title.Text = "Calibration Needed!";
            this.Cal_Mess_Title.Visible = false;
            // 
            // EnableDisable_CompassAdv
            // 
            this.EnableDisable_CompassAdv.AutoSize = true;
            this.EnableDisable_CompassAdv.Location = new System.Drawing.Point(10, 269);
            this.EnableDisable_CompassAdv.Name = "EnableDisable_CompassAdv";
            this.EnableDisable_CompassAdv.Size = new System.Drawing.Size(196, 17);
            this.EnableDisable_CompassAdv.TabIndex = 4;
            this.EnableDisable_CompassAdv.Text = "Don't show calibration notices again";
            this.EnableDisable_CompassAdv.UseVisualStyleBackColor = true;
            this.EnableDisable_CompassAdv.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(257, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "degrees";
            // 
            // Compass_Degree
            // 
            this.Compass_Degree.AutoSize = true;
            this.Compass_Degree.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Compass_Degree.ForeColor = System.Drawing.Color.SteelBlue;
            this.Compass_Degree.Location = new System.Drawing.Point(211, 100);
            this.Compass_Degree.Name = "Compass_Degree";
            this.Compass_Degree.Size = new System.Drawing.Size(51, 26);
            this.Compass_Degree.TabIndex = 2;
            this.Compass_Degree.Text = "281";
            this.Compass_Degree.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Compass_L_MagHead
            // 
            this.Compass_L_MagHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Compass_L_MagHead.Location = new System.Drawing.Point(200, 33);
            this.Compass_L_MagHead.Name = "Compass_L_MagHead";
            this.Compass_L_MagHead.Size = new System.Drawing.Size(150, 50);
            this.Compass_L_MagHead.TabIndex = 1;
            this.Compass_L_MagHead.Text = "Magnetic Heading:";
            // 
            // Compass_Image
            // 
            this.Compass_Image.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Compass_Image.InitialImage = null;
            this.Compass_Image.Location = new System.Drawing.Point(10, 27);
            this.Compass_Image.Name = "Compass_Image";
            this.Compass_Image.Size = new System.Drawing.Size(150, 150);
            this.Compass_Image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Compass_Image.TabIndex = 0;
            this.Compass_Image.TabStop = false;
            // 
            // T_DisplayRotation
            // 
            this.T_DisplayRotation.BackColor = System.Drawing.Color.White;
            this.T_DisplayRotation.Controls.Add(this.EnableDisable_DisplayRotation);
            this.T_DisplayRotation.Controls.Add(this.DisplayRotation_Status);
            this.T_DisplayRotation.Controls.Add(this.label8);
            this.T_DisplayRotation.Controls.Add(this.Display_Image);
            this.T_DisplayRotation.Location = new System.Drawing.Point(4, 22);
            this.T_DisplayRotation.Name = "T_DisplayRotation";
            this.T_DisplayRotation.Padding = new System.Windows.Forms.Padding(3);
            this.T_DisplayRotation.Size = new System.Drawing.Size(372, 292);
            this.T_DisplayRotation.TabIndex = 1;
            this.T_DisplayRotation.Text = "Display Rotation";
            // 
            // EnableDisable_DisplayRotation
            // 
            this.EnableDisable_DisplayRotation.AutoSize = true;
            this.EnableDisable_DisplayRotation.Checked = true;
            this.EnableDisable_DisplayRotation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.EnableDisable_DisplayRotation.Location = new System.Drawing.Point(10, 180);
            this.EnableDisable_DisplayRotation.Name = "EnableDisable_DisplayRotation";
            this.EnableDisable_DisplayRotation.Size = new System.Drawing.Size(156, 17);
            this.EnableDisable_DisplayRotation.TabIndex = 12;
            this.EnableDisable_DisplayRotation.Text = "Enable display auto-rotation";
            this.EnableDisable_DisplayRotation.UseVisualStyleBackColor = true;
            this.EnableDisable_DisplayRotation.CheckedChanged += new System.EventHandler(this.EnableDisable_DisplayRotation_CheckedChanged);
            // 
            // DisplayRotation_Status
            // 
            this.DisplayRotation_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DisplayRotation_Status.ForeColor = System.Drawing.Color.SteelBlue;
            this.DisplayRotation_Status.Location = new System.Drawing.Point(200, 100);
            this.DisplayRotation_Status.Name = "DisplayRotation_Status";
            this.DisplayRotation_Status.Size = new System.Drawing.Size(140, 70);
            this.DisplayRotation_Status.TabIndex = 10;
            this.DisplayRotation_Status.Text = "Enabled";
            this.DisplayRotation_Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(200, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 50);
            this.label8.TabIndex = 9;
            this.label8.Text = "Auto Rotation";
            // 
            // Display_Image
            // 
            this.Display_Image.Location = new System.Drawing.Point(10, 10);
            this.Display_Image.Name = "Display_Image";
            this.Display_Image.Size = new System.Drawing.Size(150, 150);
            this.Display_Image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Display_Image.TabIndex = 8;
            this.Display_Image.TabStop = false;
            // 
            // T_FreeFall
            // 
            this.T_FreeFall.BackColor = System.Drawing.Color.White;
            this.T_FreeFall.Controls.Add(this.label15);
            this.T_FreeFall.Controls.Add(this.label14);
            this.T_FreeFall.Controls.Add(this.label13);
            this.T_FreeFall.Controls.Add(this.label12);
            this.T_FreeFall.Controls.Add(this.label7);
            this.T_FreeFall.Controls.Add(this.label3);
            this.T_FreeFall.Controls.Add(this.AZ);
            this.T_FreeFall.Controls.Add(this.AY);
            this.T_FreeFall.Controls.Add(this.AX);
            this.T_FreeFall.Controls.Add(this.FreeFall_Descr);
            this.T_FreeFall.Controls.Add(this.EnableDisable_FreeFall);
            this.T_FreeFall.Controls.Add(this.FreeFall_Status);
            this.T_FreeFall.Controls.Add(this.label5);
            this.T_FreeFall.Controls.Add(this.barra_V_Z);
            this.T_FreeFall.Controls.Add(this.barra_V_Y);
            this.T_FreeFall.Controls.Add(this.barra_V_X);
            this.T_FreeFall.Location = new System.Drawing.Point(4, 22);
            this.T_FreeFall.Name = "T_FreeFall";
            this.T_FreeFall.Size = new System.Drawing.Size(372, 292);
            this.T_FreeFall.TabIndex = 2;
            this.T_FreeFall.Text = "FreeFall Protection";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(13, 113);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 13);
            this.label15.TabIndex = 35;
            this.label15.Text = "0 g   __";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(7, 191);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(49, 13);
            this.label14.TabIndex = 34;
            this.label14.Text = "- 2 g   __";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(46, 13);
            this.label13.TabIndex = 33;
            this.label13.Text = " 2 g   __";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(146, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(14, 13);
            this.label12.TabIndex = 32;
            this.label12.Text = "Z";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(106, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(14, 13);
            this.label7.TabIndex = 31;
            this.label7.Text = "Y";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(65, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "X";
            // 
            // AZ
            // 
            this.AZ.Location = new System.Drawing.Point(297, 9);
            this.AZ.Name = "AZ";
            this.AZ.Size = new System.Drawing.Size(40, 13);
            this.AZ.TabIndex = 29;
            this.AZ.Text = "-";
            this.AZ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AZ.Visible = false;
            // 
            // AY
            // 
            this.AY.Location = new System.Drawing.Point(257, 9);
            this.AY.Name = "AY";
            this.AY.Size = new System.Drawing.Size(40, 13);
            this.AY.TabIndex = 27;
            this.AY.Text = "-";
            this.AY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AY.Visible = false;
            // 
            // AX
            // 
            this.AX.Location = new System.Drawing.Point(217, 9);
            this.AX.Name = "AX";
            this.AX.Size = new System.Drawing.Size(40, 13);
            this.AX.TabIndex = 25;
            this.AX.Text = "-";
            this.AX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AX.Visible = false;
            // 
            // FreeFall_Descr
            // 
            this.FreeFall_Descr.Location = new System.Drawing.Point(10, 227);
            this.FreeFall_Descr.Name = "FreeFall_Descr";
            this.FreeFall_Descr.Size = new System.Drawing.Size(347, 56);
            this.FreeFall_Descr.TabIndex = 17;
            this.FreeFall_Descr.Text = "Free-fall protection helps protect your hard drive from damage by accidental drops. This protection will be re-enabled at next system rebot.";
            // 
            // EnableDisable_FreeFall
            // 
            this.EnableDisable_FreeFall.Location = new System.Drawing.Point(188, 171);
            this.EnableDisable_FreeFall.Name = "EnableDisable_FreeFall";
            this.EnableDisable_FreeFall.Size = new System.Drawing.Size(149, 34);
            this.EnableDisable_FreeFall.TabIndex = 16;
            this.EnableDisable_FreeFall.Text = "Enable Free-fall protection";
            this.EnableDisable_FreeFall.UseVisualStyleBackColor = true;
            this.EnableDisable_FreeFall.CheckedChanged += new System.EventHandler(this.EnableDisable_FreeFall_CheckedChanged);
            // 
            // FreeFall_Status
            // 
            this.FreeFall_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FreeFall_Status.ForeColor = System.Drawing.Color.SteelBlue;
            this.FreeFall_Status.Location = new System.Drawing.Point(200, 100);
            this.FreeFall_Status.Name = "FreeFall_Status";
            this.FreeFall_Status.Size = new System.Drawing.Size(140, 70);
            this.FreeFall_Status.TabIndex = 15;
            this.FreeFall_Status.Text = "Enable";
            this.FreeFall_Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(200, 33);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 50);
            this.label5.TabIndex = 14;
            this.label5.Text = "Free-fall Protection";
            // 
            // barra_V_Z
            // 
            this.barra_V_Z.Location = new System.Drawing.Point(141, 43);
            this.barra_V_Z.Maximum = 4000;
            this.barra_V_Z.Name = "barra_V_Z";
            this.barra_V_Z.Size = new System.Drawing.Size(24, 162);
            this.barra_V_Z.Step = 1;
            this.barra_V_Z.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.barra_V_Z.TabIndex = 23;
            // 
            // barra_V_Y
            // 
            this.barra_V_Y.Location = new System.Drawing.Point(101, 43);
            this.barra_V_Y.Maximum = 4000;
            this.barra_V_Y.Name = "barra_V_Y";
            this.barra_V_Y.Size = new System.Drawing.Size(24, 162);
            this.barra_V_Y.Step = 1;
            this.barra_V_Y.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.barra_V_Y.TabIndex = 22;
            // 
            // barra_V_X
            // 
            this.barra_V_X.Location = new System.Drawing.Point(61, 43);
            this.barra_V_X.Maximum = 4000;
            this.barra_V_X.Name = "barra_V_X";
            this.barra_V_X.Size = new System.Drawing.Size(24, 162);
            this.barra_V_X.Step = 1;
            this.barra_V_X.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.barra_V_X.TabIndex = 21;
            // 
            // T_About
            // 
            this.T_About.BackColor = System.Drawing.Color.White;
            this.T_About.Controls.Add(this.label10);
            this.T_About.Controls.Add(this.label9);
            this.T_About.Location = new System.Drawing.Point(4, 22);
            this.T_About.Name = "T_About";
            this.T_About.Size = new System.Drawing.Size(372, 292);
            this.T_About.TabIndex = 3;
            this.T_About.Text = "About";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(96, 51);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(180, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "DalbeRio Sensors Solution";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(12, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 17);
            this.label9.TabIndex = 15;
            this.label9.Text = "About";
            // 
            // Main_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 369);
            this.ControlBox = false;
            this.Controls.Add(this.Tab_Control);
            this.Controls.Add(this.B_Gen_Apply);
            this.Controls.Add(this.B_Gen_Cancel);
            this.Controls.Add(this.B_Gen_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Main_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Magnetometer and Accelerometer Settings";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Tab_Control.ResumeLayout(false);
            this.T_Compass.ResumeLayout(false);
            this.T_Compass.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass_Image)).EndInit();
            this.T_DisplayRotation.ResumeLayout(false);
            this.T_DisplayRotation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Display_Image)).EndInit();
            this.T_FreeFall.ResumeLayout(false);
            this.T_FreeFall.PerformLayout();
            this.T_About.ResumeLayout(false);
            this.T_About.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button B_Gen_Ok;
        private System.Windows.Forms.Button B_Gen_Cancel;
        private System.Windows.Forms.Button B_Gen_Apply;
        private System.Windows.Forms.TabControl Tab_Control;
        private System.Windows.Forms.TabPage T_Compass;
        private System.Windows.Forms.TabPage T_DisplayRotation;
        private System.Windows.Forms.TabPage T_FreeFall;
        private System.Windows.Forms.TabPage T_About;
        private System.Windows.Forms.Label Compass_L_MagHead;
        private System.Windows.Forms.PictureBox Compass_Image;
        private System.Windows.Forms.Label Compass_Degree;
        private System.Windows.Forms.CheckBox EnableDisable_CompassAdv;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label Cal_Mess_Title;
        private System.Windows.Forms.ProgressBar Cal_Mess_Bar;
        private System.Windows.Forms.Label Cal_Mess_Desc;
        private System.Windows.Forms.CheckBox EnableDisable_DisplayRotation;
        private System.Windows.Forms.Label DisplayRotation_Status;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox Display_Image;
        private System.Windows.Forms.CheckBox EnableDisable_FreeFall;
        private System.Windows.Forms.Label FreeFall_Status;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label FreeFall_Descr;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Barra_V barra_V_X;
        private Barra_V barra_V_Z;
        private Barra_V barra_V_Y;
        private System.Windows.Forms.Label AZ;
        private System.Windows.Forms.Label AY;
        private System.Windows.Forms.Label AX;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label7;
    }
}
