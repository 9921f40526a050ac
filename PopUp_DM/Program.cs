using System;
using System.Windows.Forms;

namespace PopUp_DM
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
          // Visual styles must be enabled before any control is created, so this runs before the
          // form is constructed.
          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          Application.Run(new Main_Form());
        }
    }
}
