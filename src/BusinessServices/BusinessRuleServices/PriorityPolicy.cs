using System;
using System.Collections.Generic;
using BusinessObjects.BusinessRules;
using DataAccessServices;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms;
using TVAMS.PresentationServices.ViewObjects;
using TVAMS.Security;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ chính sách giá ưu tiên: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch), tra cứu và giá
    /// ưu tiên theo vị trí.
    /// </summary>
    public class PriorityPolicy : global::BusinessObjects.BusinessObject
    {
        #region Fields
        PriorityPolicyDTO _obj;
        #endregion

        #region Constructors
        public PriorityPolicy()
        {
        }

        public PriorityPolicy(ObjectDTO dto)
        {
            _obj = (PriorityPolicyDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        private static IList<PriorityPolicyDTO> UnPack(string[][] table)
        {
            IList<PriorityPolicyDTO> lst = new List<PriorityPolicyDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                PriorityPolicyDTO obj = new PriorityPolicyDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.Status = DBToVarConverter.ToInt16(table[i][3]);
                obj.Description = DBToVarConverter.ToString(table[i][4]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 5 giá trị theo thứ tự PriorityPolicyColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(PriorityPolicyDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.Status.ToString(), obj.Description };
        }
        #endregion

        #region CommonFunctions
        private static IList<PriorityPolicyDTO> GetPriorityPoliciesByCol(PriorityPolicyColumns col, string value)
        {
            if (value == null && col != PriorityPolicyColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            PriorityPolicyDT.GetPriorityPoliciesByCol(col, value, out table);
            return UnPack(table);
        }

        private static PriorityPolicyDTO First(IList<PriorityPolicyDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static PriorityPolicyDTO GetPriorityPolicyByID(Guid id)
        {
            return First(GetPriorityPoliciesByCol(PriorityPolicyColumns.ID, id.ToString()));
        }

        public static PriorityPolicyDTO GetPriorityPolicyByCode(string code)
        {
            return First(GetPriorityPoliciesByCol(PriorityPolicyColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetPriorityPolicyList()
        {
            return new List<ObjectDTO>(GetPriorityPoliciesByCol(PriorityPolicyColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            PriorityPolicyDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Chính sách giá ưu tiên có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì chính sách
        /// giá ưu tiên duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static PriorityPolicyDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            PriorityPolicyDTO dto = GetPriorityPolicyByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            PriorityPolicyDT.SearchText(code, out table);
            IList<PriorityPolicyDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Như GetPriorityPolicyByID.
        /// </summary>
        public static PriorityPolicyDTO GetPriorityByID(Guid id)
        {
            return GetPriorityPolicyByID(id);
        }

        /// <summary>
        /// Các mức giá ưu tiên theo vị trí của chính sách policyID.
        /// </summary>
        public static IList<PriorityPolicyDetailDTO> GetDetails(Guid policyID)
        {
            string[][] table;
            PriorityPolicyDetailDT.GetPriorityPolicyDetailsByCol(PriorityPolicyDetailColumns.PriorityPolicyID, policyID.ToString(), out table);
            IList<PriorityPolicyDetailDTO> lst = new List<PriorityPolicyDetailDTO>();
            foreach (string[] row in table ?? new string[0][])
            {
                string spotPos = DBToVarConverter.ToString(row[3]);
                lst.Add(new PriorityPolicyDetailDTO { ID = DBToVarConverter.ToGuid(row[0]), PriorityPolicyID = DBToVarConverter.ToGuid(row[1]),
                    Name = DBToVarConverter.ToString(row[2]), SpotPos = spotPos.Length > 0 ? spotPos[0] : ' ', Unit = DBToVarConverter.ToInt32(row[4]),
                    PolicyType = DBToVarConverter.ToInt16(row[5]), AddedPercent = DBToVarConverter.ToDecimal(row[6]),
                    AddedValue = DBToVarConverter.ToDecimal(row[7]), Description = DBToVarConverter.ToString(row[8]) });
            }
            return lst;
        }

        /// <summary>
        /// Thay các mức giá ưu tiên của chính sách policyID bằng details, trong một giao dịch; false khi không lưu được.
        /// </summary>
        public static bool SaveDetails(Guid policyID, IList<PriorityPolicyDetailDTO> details)
        {
            return InTransaction(() => PriorityPolicyDetailDT.ReplaceDetails(policyID, details));
        }

        /// <summary>
        /// Giá ưu tiên ở vị trí pos theo chính sách policyID, cho spot có mức giá priceLevel và giá spotPrice:
        /// PolicyType 0 là AddedPercent × mức giá chỉ định (Unit), 1 là AddedPercent × priceLevel, 2 là
        /// AddedPercent × spotPrice, 3 là AddedValue; 0 khi chính sách không có vị trí này.
        /// </summary>
        internal static decimal GetPriorityPrice(Guid policyID, char pos, decimal priceLevel, decimal spotPrice)
        {
            string[][] table;
            PriorityPolicyDetailDT.GetPriorityPolicyDetailsByCol(PriorityPolicyDetailColumns.PriorityPolicyID, policyID.ToString(), out table);
            if (table == null)
                return 0;
            foreach (string[] detail in table)
            {
                string spotPos = DBToVarConverter.ToString(detail[(int)PriorityPolicyDetailColumns.SpotPos]);
                if (spotPos.Length == 0 || spotPos[0] != pos)
                    continue;
                decimal percent = DBToVarConverter.ToDecimal(detail[(int)PriorityPolicyDetailColumns.AddedPercent]);
                switch (DBToVarConverter.ToInt16(detail[(int)PriorityPolicyDetailColumns.PolicyType]))
                {
                    case 0: return percent * DBToVarConverter.ToInt32(detail[(int)PriorityPolicyDetailColumns.Unit]);
                    case 1: return percent * priceLevel;
                    case 2: return percent * spotPrice;
                    default: return DBToVarConverter.ToDecimal(detail[(int)PriorityPolicyDetailColumns.AddedValue]);
                }
            }
            return 0;
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            if (!Validate())
                return false;
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            DBAccess.BeginTrans();
            if (PriorityPolicyDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "PriorityPolicy", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm chính sách giá ưu tiên không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            PriorityPolicyDTO old = GetPriorityPolicyByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy chính sách giá ưu tiên");
                return false;
            }
            DBAccess.BeginTrans();
            if (PriorityPolicyDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "PriorityPolicy", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật chính sách giá ưu tiên không thành công");
            return false;
        }

        /// <summary>
        /// Xóa chính sách giá ưu tiên; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            if (PriorityPolicyDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa chính sách giá ưu tiên vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (PriorityPolicyDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "PriorityPolicy", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa chính sách giá ưu tiên không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với chính sách giá ưu tiên khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            PriorityPolicyDTO other = GetPriorityPolicyByCode(_obj.Code);
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã chính sách giá ưu tiên đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
