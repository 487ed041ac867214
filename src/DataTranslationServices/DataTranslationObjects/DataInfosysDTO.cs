using System;
using System.Collections;

namespace TVAMS.DataTranslationServices.DataTranslationObjects
{
    /// <summary>
    /// Một dòng của file rating Infosys: một spot đã phát của băng trong một CUT một ngày, với GRP và Gross của nó.
    /// </summary>
    public class DataInfosysDTO : ObjectDTO
    {
        /// <summary>
        /// Xếp theo ngày, rồi mã CUT, rồi mã băng, để các dòng cùng ngày, CUT, băng nằm liền nhau.
        /// </summary>
        public class DataInfosysDTOCompDate : IComparer
        {
            public int Compare(object x, object y)
            {
                DataInfosysDTO a = (DataInfosysDTO)x, b = (DataInfosysDTO)y;
                int result = a.Date.CompareTo(b.Date);
                if (result == 0)
                    result = string.CompareOrdinal(a.AdCode, b.AdCode);
                return result != 0 ? result : string.CompareOrdinal(a.TapeCode, b.TapeCode);
            }
        }

        /// <summary>Ngày phát</summary>
        public DateTime Date { get; set; }
        /// <summary>Mã CUT</summary>
        public string AdCode { get; set; }
        /// <summary>Mã băng</summary>
        public string TapeCode { get; set; }
        /// <summary>GRP của spot</summary>
        public decimal GRP { get; set; }
        /// <summary>Gross của spot</summary>
        public decimal Gross { get; set; }
    }
}
