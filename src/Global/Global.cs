using System.IO;
using System.Windows.Forms;

namespace TVAMS.Global
{
    /// <summary>
    /// Program-wide paths.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Folder of the program and its data files.
        /// </summary>
        public static readonly string RefPath = Application.StartupPath;

        /// <summary>
        /// The database config file in the program folder (DBAccess reads every config*.xml there).
        /// </summary>
        public static readonly string Config = Path.Combine(RefPath, "config.xml");
    }
}
