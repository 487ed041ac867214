using System;
using System.IO;
using System.Windows.Forms;
using DataAccessServices;
using TVAMS.PresentationServices.Forms.OtherFrms;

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
            // ConfigDatabaseFrm writes its config files in the current folder; DBAccess reads the program folder.
            Directory.SetCurrentDirectory(Application.StartupPath);
            if (!HasDefaultDatabase())
                new ConfigDatabaseFrm().ShowDialog();
            // The database is opened before the login and closed when the program ends.
            DBAccess.StartDB();
            try
            {
                MainFrm main = new MainFrm();
                try
                {
                    Application.Run(main);
                }
                catch (ObjectDisposedException) when (main.IsDisposed)
                {
                    // Without a licence MainFrm_Load closes the window while it is being shown.
                }
            }
            finally
            {
                DBAccess.StopDB();
            }
        }

        /// <summary>
        /// true when a config*.xml of the program folder names a default database.
        /// </summary>
        private static bool HasDefaultDatabase()
        {
            try
            {
                DBAccess.LoadConfigInfoDB();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
