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
    /// Nghiệp vụ hình thức quảng cáo: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch), tra cứu và kiểu
    /// GẠT.
    /// </summary>
    public class AdType : global::BusinessObjects.BusinessObject
    {
        #region Fields
        AdTypeDTO _obj;
        /// <summary>
        /// Kiểu (Style) của các hình thức quảng cáo GẠT; các kiểu khác là TVAMS.BusinessObject.AdType, 0 là quảng cáo
        /// thường.
        /// </summary>
        public const int GAT = 5;
        #endregion

        #region Constructors
        public AdType()
        {
        }

        public AdType(ObjectDTO dto)
        {
            _obj = (AdTypeDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }
        #endregion

        #region Convert
        private static IList<AdTypeDTO> UnPack(string[][] table)
        {
            IList<AdTypeDTO> lst = new List<AdTypeDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                AdTypeDTO obj = new AdTypeDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Name = DBToVarConverter.ToString(table[i][2]);
                obj.Style = DBToVarConverter.ToInt32(table[i][3]);
                obj.Description = DBToVarConverter.ToString(table[i][4]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 5 giá trị theo thứ tự AdTypeColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(AdTypeDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.Style.ToString(), obj.Description };
        }
        #endregion

        #region CommonFunctions
        private static IList<AdTypeDTO> GetAdTypesByCol(AdTypeColumns col, string value)
        {
            if (value == null && col != AdTypeColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            AdTypeDT.GetAdTypesByCol(col, value, out table);
            return UnPack(table);
        }

        private static AdTypeDTO First(IList<AdTypeDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static AdTypeDTO GetAdTypeByID(Guid id)
        {
            return First(GetAdTypesByCol(AdTypeColumns.ID, id.ToString()));
        }

        public static AdTypeDTO GetAdTypeByCode(string code)
        {
            return First(GetAdTypesByCol(AdTypeColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetAdTypeList()
        {
            return new List<ObjectDTO>(GetAdTypesByCol(AdTypeColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            AdTypeDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Hình thức quảng cáo có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì hình thức quảng
        /// cáo duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static AdTypeDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            AdTypeDTO dto = GetAdTypeByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            AdTypeDT.SearchText(code, out table);
            IList<AdTypeDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// true khi style là kiểu GẠT.
        /// </summary>
        public static bool IsGATType(int style)
        {
            return style == GAT;
        }

        /// <summary>
        /// Kiểu (Style) của hình thức quảng cáo có mã code; 0 khi không có.
        /// </summary>
        public static int GetStyle(string code)
        {
            AdTypeDTO dto = GetAdTypeByCode(code);
            return dto == null ? 0 : dto.Style;
        }

        /// <summary>
        /// true khi hình thức quảng cáo có mã code là kiểu GẠT.
        /// </summary>
        public static bool IsGAT(string code)
        {
            return IsGATType(GetStyle(code));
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
            if (AdTypeDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "AdType", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm hình thức quảng cáo không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            AdTypeDTO old = GetAdTypeByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy hình thức quảng cáo");
                return false;
            }
            DBAccess.BeginTrans();
            if (AdTypeDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "AdType", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật hình thức quảng cáo không thành công");
            return false;
        }

        /// <summary>
        /// Xóa hình thức quảng cáo; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            if (AdTypeDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa hình thức quảng cáo vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (AdTypeDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "AdType", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa hình thức quảng cáo không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với hình thức quảng cáo khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            AdTypeDTO other = GetAdTypeByCode(_obj.Code);
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã hình thức quảng cáo đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
