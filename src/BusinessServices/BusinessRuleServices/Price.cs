using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
    /// Nghiệp vụ bảng giá: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch), tra cứu và giá của một spot.
    /// </summary>
    public class Price : global::BusinessObjects.BusinessObject
    {
        #region Fields
        PriceDTO _obj;
        #endregion

        #region Constructors
        public Price()
        {
        }

        public Price(ObjectDTO dto)
        {
            _obj = (PriceDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
        }

        /// <summary>
        /// Bảng giá priceID, để tính giá spot (GetPriceOfSpot).
        /// </summary>
        public Price(Guid priceID)
        {
            _obj = new PriceDTO();
            _obj.ID = priceID;
            _dtoObj = _obj;
        }
        #endregion

        #region Convert
        private static IList<PriceDTO> UnPack(string[][] table)
        {
            IList<PriceDTO> lst = new List<PriceDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                PriceDTO obj = new PriceDTO();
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
        /// 5 giá trị theo thứ tự PriceColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(PriceDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.Code, obj.Name, obj.Status.ToString(), obj.Description };
        }
        #endregion

        #region CommonFunctions
        private static IList<PriceDTO> GetPricesByCol(PriceColumns col, string value)
        {
            if (value == null && col != PriceColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            PriceDT.GetPricesByCol(col, value, out table);
            return UnPack(table);
        }

        private static PriceDTO First(IList<PriceDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static PriceDTO GetPriceByID(Guid id)
        {
            return First(GetPricesByCol(PriceColumns.ID, id.ToString()));
        }

        public static PriceDTO GetPriceByCode(string code)
        {
            return First(GetPricesByCol(PriceColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetPriceList()
        {
            return new List<ObjectDTO>(GetPricesByCol(PriceColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            PriceDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Bảng giá có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì bảng giá duy nhất có mã
        /// hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static PriceDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            if (code.Length == 0)
                return null;
            PriceDTO dto = GetPriceByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            PriceDT.SearchText(code, out table);
            IList<PriceDTO> lst = UnPack(table);
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Các mức giá của bảng giá priceID.
        /// </summary>
        public static IList<PriceDetailDTO> GetDetails(Guid priceID)
        {
            return PriceDetailDT.GetDetailsOfPrice(priceID).Rows.Cast<DataRow>().Select(r => new PriceDetailDTO { ID = (Guid)r[0], AdTypeID = (Guid)r[1],
                Unit = Convert.ToDecimal(r[2]), PriceType = Convert.ToInt16(r[3]), MinDur = Convert.ToInt32(r[4]), MaxDur = Convert.ToInt32(r[5]), Amount = Convert.ToDecimal(r[6]) }).ToList();
        }

        /// <summary>
        /// Thay các mức giá của bảng giá priceID bằng details, trong một giao dịch; false khi không lưu được.
        /// </summary>
        public static bool SaveDetails(Guid priceID, IList<PriceDetailDTO> details)
        {
            return InTransaction(() => PriceDetailDT.ReplaceDetailsOfPrice(priceID, details));
        }

        /// <summary>
        /// Giá spot của băng tapeID theo bảng giá này: mức giá (PriceDetail) của hình thức quảng cáo của băng cho
        /// thời lượng băng, Amount khi PriceType 0, ngược lại Amount × thời lượng / MaxDur; và giá ưu tiên ở vị
        /// trí pos theo chính sách priorityPolicyID. Cả hai bằng 0 khi không có băng hoặc không có mức giá.
        /// </summary>
        public void GetPriceOfSpot(Guid tapeID, char pos, out decimal price, out decimal priorityPrice, Guid priorityPolicyID)
        {
            price = 0;
            priorityPrice = 0;
            TapeDTO tape = Tape.GetTapeByID(tapeID);
            if (tape == null)
                return;
            string[][] table;
            PriceDetailDT.GetPriceDetailOfSpot(_obj.ID.ToString(), tape.AddTypeID.ToString(), tape.Duration.ToString(), out table);
            if (table == null || table.Length == 0)
                return;
            string[] detail = table[0];
            decimal amount = DBToVarConverter.ToDecimal(detail[(int)PriceDetailColumns.Amount]);
            int maxDur = DBToVarConverter.ToInt32(detail[(int)PriceDetailColumns.MaxDur]);
            price = DBToVarConverter.ToInt16(detail[(int)PriceDetailColumns.PriceType]) == 0 || maxDur <= 0 ? amount : amount * tape.Duration / maxDur;
            priorityPrice = PriorityPolicy.GetPriorityPrice(priorityPolicyID, pos, DBToVarConverter.ToDecimal(detail[(int)PriceDetailColumns.Unit]), price);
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
            if (PriceDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Price", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Thêm bảng giá không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            PriceDTO old = GetPriceByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy bảng giá");
                return false;
            }
            DBAccess.BeginTrans();
            if (PriceDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Price", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật bảng giá không thành công");
            return false;
        }

        /// <summary>
        /// Xóa bảng giá; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            if (PriceDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa bảng giá vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            if (PriceDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Price", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa bảng giá không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với bảng giá khác.
        /// </summary>
        public override bool Validate()
        {
            if (!base.Validate())
                return false;
            PriceDTO other = GetPriceByCode(_obj.Code);
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã bảng giá đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
