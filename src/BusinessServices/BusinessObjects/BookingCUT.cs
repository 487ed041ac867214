using System.Collections.Generic;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.BusinessServices.BusinessObjects
{
    /// <summary>
    /// Các dòng của lưới book: mỗi CUT một dòng, theo buổi và block.
    /// </summary>
    public static class BookingCUT
    {
        /// <summary>
        /// Danh sách mới mỗi lần gọi; số spot để trống cho UCBookCtrl.ConstructSlot điền.
        /// </summary>
        public static IList<BookingModel> GetList()
        {
            string[][] table;
            BookingCUTDT.GetList(out table);
            IList<BookingModel> lst = new List<BookingModel>();
            if (table == null)
                return lst;
            foreach (string[] row in table)
                lst.Add(new BookingModel { DaySessionName = row[0], PrintedName = row[1], SubBlockName = row[2], SpotNumber = "" });
            return lst;
        }
    }
}
