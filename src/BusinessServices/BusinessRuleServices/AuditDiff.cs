using System;
using System.Reflection;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nội dung nhật ký của một lần sửa.
    /// </summary>
    internal static class AuditDiff
    {
        /// <summary>
        /// Một dòng "\r\nCột: cũ -> mới" cho mỗi thuộc tính khác nhau của hai DTO cùng kiểu; "" khi không đổi.
        /// </summary>
        internal static string Of(ObjectDTO newObj, ObjectDTO oldObj)
        {
            string diff = "";
            foreach (PropertyInfo p in newObj.GetType().GetProperties())
            {
                string oldValue = Convert.ToString(p.GetValue(oldObj, null)), newValue = Convert.ToString(p.GetValue(newObj, null));
                if (oldValue != newValue)
                    diff += string.Format("\r\n{0}: {1} -> {2}", p.Name, oldValue, newValue);
            }
            return diff;
        }
    }
}
