using System;
using DataAccessServices;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của lưới book: mỗi CUT (block phụ) một dòng.
    /// </summary>
    public static class BookingCUTDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        #endregion

        #region Methods
        /// <summary>
        /// Các dòng (tên buổi, tên in của CUT, tên CUT) theo giờ bắt đầu của buổi, của block, rồi thứ tự và tên CUT.
        /// </summary>
        public static bool GetList(out String[][] table)
        {
            return _dBProvider.DARetrieve(" SELECT ds.[Name], sb.[PrintedName], sb.[Name] FROM [SubBlock] sb"
                + " INNER JOIN [Block] b ON b.[ID] = sb.[BlockID] INNER JOIN [DaySession] ds ON ds.[ID] = b.[DaySessionID]"
                + " ORDER BY ds.[StartTime], b.[StartTime], sb.[Order], sb.[Name]", out table);
        }
        #endregion
    }
}
