using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TVAMS.UTIL
{
    /// <summary>
    /// Common helpers: code normalisation and opening the help file.
    /// </summary>
    public static class Util
    {
        #region Methods
        /// <summary>
        /// A code as it is stored: trimmed, runs of blanks made one space, upper case; null gives "".
        /// </summary>
        public static string StandardString(string text)
        {
            if (text == null)
                return "";
            return Regex.Replace(text.Trim(), @"\s+", " ").ToUpperInvariant();
        }

        /// <summary>
        /// Opens the help of a screen (Help\&lt;screen&gt;.htm) or else TVAMS.chm / TVAMS.htm of the program
        /// folder; tells the user when no help file is there.
        /// </summary>
        /// <param name="screenOrLink">screen name or help page name, may be empty</param>
        /// <param name="title">caption of the message</param>
        /// <returns>the file opened, "" when there is none</returns>
        public static string CallHelpProvider(string screenOrLink, string title)
        {
            string folder = Application.StartupPath;
            string[] files = {
                string.IsNullOrEmpty(screenOrLink) ? null : Path.Combine(Path.Combine(folder, "Help"), screenOrLink + ".htm"),
                Path.Combine(folder, "TVAMS.chm"),
                Path.Combine(folder, "TVAMS.htm") };
            foreach (string file in files)
            {
                if (file != null && File.Exists(file))
                {
                    Process.Start(file);
                    return file;
                }
            }
            MessageBox.Show("Không tìm thấy tệp hướng dẫn sử dụng trong thư mục chương trình.",
                string.IsNullOrEmpty(title) ? "Hướng dẫn sử dụng" : title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return "";
        }
        #endregion
    }
}
