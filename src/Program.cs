using System;
using System.Windows.Forms;
using DataAccessServices;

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
            // The database is opened before the login and closed when the program ends.
            DBAccess.StartDB();
            DBAccess.StopDB();
        }
    }
}
