using System;
using System.Collections.Generic;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms;
using TVAMS.Security;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nhật ký thay đổi: SecurityManager.Audit ghi, màn hình nhật ký xem, tìm và xóa.
    /// </summary>
    public class Audit : global::BusinessObjects.BusinessObject
    {
        #region Convert
        private static IList<AuditDTO> UnPack(string[][] table)
        {
            IList<AuditDTO> lst = new List<AuditDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                AuditDTO obj = new AuditDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.ResourceID = DBToVarConverter.ToGuid(table[i][1]);
                obj.UserName = DBToVarConverter.ToString(table[i][2]);
                obj.Date = DBToVarConverter.ToDateTime(table[i][3]);
                obj.Command = DBToVarConverter.ToInt16(table[i][4]);
                obj.ObjectType = DBToVarConverter.ToString(table[i][5]);
                obj.ObjectID = DBToVarConverter.ToGuid(table[i][6]);
                obj.Changes = DBToVarConverter.ToString(table[i][7]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// Các giá trị theo thứ tự AuditColumns; tài nguyên trống ghi NULL.
        /// </summary>
        private static string[] Pack(AuditDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.ResourceID == Guid.Empty ? "" : obj.ResourceID.ToString(), obj.UserName,
                obj.Date.ToString(), obj.Command.ToString(), obj.ObjectType, obj.ObjectID.ToString(), obj.Changes };
        }

        private static IList<AuditDTO> GetAuditsByCol(AuditColumns col, string value)
        {
            string[][] table;
            AuditDT.GetAuditsByCol(col, value, out table);
            return UnPack(table);
        }
        #endregion

        #region Get Region
        public static AuditDTO GetAuditByID(Guid id)
        {
            IList<AuditDTO> lst = GetAuditsByCol(AuditColumns.ID, id.ToString());
            return lst.Count > 0 ? lst[0] : null;
        }

        public static IList<ObjectDTO> GetAuditList()
        {
            return new List<ObjectDTO>(GetAuditsByCol(AuditColumns.All, null));
        }

        /// <summary>
        /// Nhật ký của đối tượng objID, theo thời gian.
        /// </summary>
        public static IList<AuditDTO> GetAuditOfObj(Guid objID)
        {
            return GetAuditsByCol(AuditColumns.ObjectID, objID.ToString());
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            AuditDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }
        #endregion

        #region Write Region
        /// <summary>
        /// Ghi một dòng nhật ký (trong giao dịch của nơi gọi).
        /// </summary>
        internal static bool Insert(AuditDTO dto)
        {
            return AuditDT.Insert(Pack(dto));
        }

        /// <summary>
        /// Xóa một dòng nhật ký; việc xóa cũng được ghi nhật ký, trong cùng giao dịch.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            DBAccess.BeginTrans();
            if (AuditDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Audit", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa nhật ký không thành công";
            return false;
        }
        #endregion
    }
}
