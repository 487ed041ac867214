using System.Collections.Generic;
using DataTranslationServices;
using TVAMS.Configurations.BookRules;
using TVAMS.DataTranslationServices.DT;

namespace TVAMS.Configurations
{
    /// <summary>
    /// Nạp cấu hình của chương trình từ cơ sở dữ liệu.
    /// </summary>
    public static class ConfigurationController
    {
        #region Fields
        /// <summary>
        /// Đầu mã (cột Code) của các dòng quy tắc book trong bảng Configuration; phần sau là tên thuộc
        /// tính của Settings, cột Value là giá trị (số nguyên, hoặc True/False / 1/0).
        /// </summary>
        private const string BOOK_RULES = "BookRules.";
        #endregion

        #region Methods
        /// <summary>
        /// Đọc các quy tắc book vào Settings; quy tắc không có dòng nào thì về mặc định (0, false).
        /// </summary>
        public static void LoadConfigs()
        {
            string[][] table;
            ConfigurationDT.GetConfigurationsByCol(ConfigurationColumns.All, null, out table);
            IDictionary<string, string> values = new Dictionary<string, string>();
            if (table != null)
            {
                foreach (string[] row in table)
                {
                    string code = row[(int)ConfigurationColumns.Code];
                    if (code != null && code.StartsWith(BOOK_RULES))
                        values[code.Substring(BOOK_RULES.Length)] = row[(int)ConfigurationColumns.Value];
                }
            }
            Settings.MaxTimeOfADay = GetInt(values, "MaxTimeOfADay");
            Settings.MaxSpotsOfATapeInADay = GetInt(values, "MaxSpotsOfATapeInADay");
            Settings.Range1 = GetInt(values, "Range1");
            Settings.Range2 = GetInt(values, "Range2");
            Settings.NextSpot1 = GetInt(values, "NextSpot1");
            Settings.NextSpot2 = GetInt(values, "NextSpot2");
            Settings.MaxGATINCUT = GetInt(values, "MaxGATINCUT");
            string show;
            Settings.ShowDailySchedule = values.TryGetValue("ShowDailySchedule", out show) && DBToVarConverter.ToBoolean(show);
        }

        private static int GetInt(IDictionary<string, string> values, string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? DBToVarConverter.ToInt32(value) : 0;
        }
        #endregion
    }
}
