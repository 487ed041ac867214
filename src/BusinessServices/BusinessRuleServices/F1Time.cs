using System;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Thời gian của chương trình: giờ của máy chủ cơ sở dữ liệu, chung cho mọi máy trạm.
    /// </summary>
    public static class F1Time
    {
        /// <summary>
        /// Ngày và ngày giờ hiện tại của máy chủ.
        /// </summary>
        public static F1TimeDTO GetTime()
        {
            string[][] table;
            if (!F1TimeDT.GetTime(out table) || table == null || table.Length == 0)
                throw new InvalidOperationException("Không lấy được thời gian của máy chủ cơ sở dữ liệu");
            F1TimeDTO dto = new F1TimeDTO();
            dto.Date = DBToVarConverter.ToDateTime(table[0][(int)F1TimeColumns.Date]).Date;
            dto.Now = DBToVarConverter.ToDateTime(table[0][(int)F1TimeColumns.Now]);
            return dto;
        }
    }
}
