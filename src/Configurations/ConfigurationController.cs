using System;
using System.Collections.Generic;
using System.Linq;
using DataAccessServices;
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

        /// <summary>
        /// Ghi các quy tắc book của Settings vào bảng Configuration (thêm dòng còn thiếu), trong một
        /// giao dịch.
        /// </summary>
        public static bool SaveConfigs()
        {
            IDictionary<string, string> values = new Dictionary<string, string> {
                { "MaxTimeOfADay", Settings.MaxTimeOfADay.ToString() }, { "MaxSpotsOfATapeInADay", Settings.MaxSpotsOfATapeInADay.ToString() },
                { "Range1", Settings.Range1.ToString() }, { "Range2", Settings.Range2.ToString() }, { "NextSpot1", Settings.NextSpot1.ToString() },
                { "NextSpot2", Settings.NextSpot2.ToString() }, { "MaxGATINCUT", Settings.MaxGATINCUT.ToString() },
                { "ShowDailySchedule", Settings.ShowDailySchedule.ToString() } };
            string[][] table;
            ConfigurationDT.GetConfigurationsByCol(ConfigurationColumns.All, null, out table);
            bool ok = true;
            DBAccess.BeginTrans();
            foreach (KeyValuePair<string, string> value in values)
            {
                string[] row = (table ?? new string[0][]).FirstOrDefault(r => r[(int)ConfigurationColumns.Code] == BOOK_RULES + value.Key);
                ok = ok && (row == null ? ConfigurationDT.Insert(new string[] { Guid.NewGuid().ToString(), BOOK_RULES + value.Key, "", value.Value })
                    : ConfigurationDT.UpdateByID(row[0], new string[] { row[0], row[1], row[2], value.Value }));
            }
            if (ok)
                DBAccess.CommitTrans();
            else
                DBAccess.RollbackTrans();
            return ok;
        }

        private static int GetInt(IDictionary<string, string> values, string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? DBToVarConverter.ToInt32(value) : 0;
        }
        #endregion
    }
}
