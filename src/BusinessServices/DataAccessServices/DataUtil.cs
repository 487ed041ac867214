using System.Globalization;
using System.Text;

namespace TVAMS.BusinessServices.DataAccessServices
{
    /// <summary>
    /// Text helpers for comparing codes.
    /// </summary>
    public static class DataUtil
    {
        /// <summary>
        /// A code made comparable: trimmed, Vietnamese marks removed (đ → d), upper case.
        /// </summary>
        public static string FormatToNormal(string text)
        {
            string decomposed = text.Trim().Replace('đ', 'd').Replace('Đ', 'D').Normalize(NormalizationForm.FormD);
            StringBuilder result = new StringBuilder(decomposed.Length);
            foreach (char c in decomposed)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    result.Append(c);
            }
            return result.ToString().Normalize(NormalizationForm.FormC).ToUpperInvariant();
        }
    }
}
