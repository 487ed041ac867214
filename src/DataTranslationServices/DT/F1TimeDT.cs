using System;
using DataAccessServices;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL lấy thời gian của máy chủ cơ sở dữ liệu; dòng trả về theo thứ tự F1TimeColumns.
    /// </summary>
    public static class F1TimeDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        #endregion

        #region Methods
        /// <summary>
        /// Một dòng: ngày và ngày giờ hiện tại của máy chủ.
        /// </summary>
        public static bool GetTime(out String[][] table)
        {
            return _dBProvider.DARetrieve(" SELECT GETDATE() AS [Date], GETDATE() AS [Now]", out table);
        }
        #endregion
    }
}
