using System;
using System.Windows.Forms;

namespace TVAMS.Launcher
{
    /// <summary>
    /// Start of TVAMS.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
