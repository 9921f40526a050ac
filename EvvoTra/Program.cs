using System;
using System.Windows.Forms;

namespace EvvoTra
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The first argument names the tab to open.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          Application.Run(new Main_Form(args.Length > 0 ? args[0] : ""));
        }
    }
}
