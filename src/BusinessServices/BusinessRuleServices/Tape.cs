/*
 * Tape records are checked, stored, changed, deleted and looked up. Reads go through TapeDT into
 * string tables that UnPack turns into TapeDTOs, and writes flatten a TapeDTO with Pack in the
 * same 18-column order. Save and Update run Validate first, then fill the user and reference
 * codes, and only then open a transaction around the data write and its audit entry. If either
 * call fails, the transaction is rolled back. Static lookups share GetTapesByCol and First, so
 * every single-record lookup returns null when nothing matches.
 */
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
using TVAMS.Context;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ băng hình: kiểm tra, thêm, sửa, xóa (cùng nhật ký trong một giao dịch) và tra cứu.
    /// </summary>
    public class Tape : global::BusinessObjects.BusinessObject
    {
        #region Fields
        /// <summary>
        /// The tape being saved or updated; it is set only by the DTO constructor, so Save, Update
        /// and Validate need an object built that way.
        /// </summary>
        TapeDTO _obj;
        #endregion

        #region Constructors
        public Tape()
        {
        }

        /// <summary>
        /// The cast throws if dto is some other ObjectDTO type. The rules added here are checked by
        /// base.Validate: Code and Name are required, Duration is compared with GreaterThan against
        /// 0, and ValidFrom must not be after ValidTo.
        /// </summary>
        public Tape(ObjectDTO dto)
        {
            _obj = (TapeDTO)dto;
            _dtoObj = dto;
            AddRule(new ValidateRequired("Code", "Mã"));
            AddRule(new ValidateRequired("Name", "Tên"));
            AddRule(new ValidateRange("Duration", "Thời lượng", 0, int.MaxValue, ValidationOperator.GreaterThan, ValidationDataType.Integer));
            AddRule(new ValidateCompare("ValidFrom", "ValidTo", "Ngày hiệu lực phải nhỏ hơn hoặc bằng ngày hết hiệu lực", ValidationOperator.LessThanEqual, ValidationDataType.Date));
        }
        #endregion

        #region Convert
        /// <summary>
        /// Column positions 0 to 17 must match Pack and what TapeDT returns; a null table gives an
        /// empty list, not null.
        /// </summary>
        private static IList<TapeDTO> UnPack(string[][] table)
        {
            IList<TapeDTO> lst = new List<TapeDTO>();
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                TapeDTO obj = new TapeDTO();
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.Code = DBToVarConverter.ToString(table[i][1]);
                obj.Duration = DBToVarConverter.ToInt32(table[i][2]);
                obj.Status = DBToVarConverter.ToInt16(table[i][3]);
                obj.ValidFrom = DBToVarConverter.ToDateTime(table[i][4]);
                obj.ValidTo = DBToVarConverter.ToDateTime(table[i][5]);
                obj.ProductID = DBToVarConverter.ToGuid(table[i][6]);
                obj.AddTypeID = DBToVarConverter.ToGuid(table[i][7]);
                obj.Description = DBToVarConverter.ToString(table[i][8]);
                obj.CustomerID = DBToVarConverter.ToGuid(table[i][9]);
                obj.Name = DBToVarConverter.ToString(table[i][10]);
                obj.CustomerCode = DBToVarConverter.ToString(table[i][11]);
                obj.ProductCode = DBToVarConverter.ToString(table[i][12]);
                obj.AdTypeCode = DBToVarConverter.ToString(table[i][13]);
                obj.UserID = DBToVarConverter.ToGuid(table[i][14]);
                obj.UserCode = DBToVarConverter.ToString(table[i][15]);
                obj.Campaign = DBToVarConverter.ToString(table[i][16]);
                obj.ModifiedTime = DBToVarConverter.ToDateTime(table[i][17]);
                lst.Add(obj);
            }
            return lst;
        }

        /// <summary>
        /// 18 giá trị theo thứ tự TapeColumns, như UnPack đọc.
        /// </summary>
        private static string[] Pack(TapeDTO obj)
        {
            return new string[] { obj.ID.ToString(), obj.Code, obj.Duration.ToString(), obj.Status.ToString(), obj.ValidFrom.ToString(), obj.ValidTo.ToString(), DTUtil.OptionalID(obj.ProductID), DTUtil.OptionalID(obj.AddTypeID), obj.Description, DTUtil.OptionalID(obj.CustomerID), obj.Name, obj.CustomerCode, obj.ProductCode, obj.AdTypeCode, DTUtil.OptionalID(obj.UserID), obj.UserCode, obj.Campaign, obj.ModifiedTime.ToString() };
        }
        #endregion

        #region CommonFunctions
        /// <summary>
        /// A null value is rejected for every column except All, which lists all tapes.
        /// </summary>
        private static IList<TapeDTO> GetTapesByCol(TapeColumns col, string value)
        {
            if (value == null && col != TapeColumns.All)
                throw new Exception("The number of columns and their values is not equal");
            string[][] table;
            TapeDT.GetTapesByCol(col, value, out table);
            return UnPack(table);
        }

        /// <summary>
        /// Returns the first match or null, so a lookup on a missing ID or code gives null rather
        /// than throwing.
        /// </summary>
        private static TapeDTO First(IList<TapeDTO> lst)
        {
            return lst.Count > 0 ? lst[0] : null;
        }
        #endregion

        #region Get Region
        public static TapeDTO GetTapeByID(Guid id)
        {
            return First(GetTapesByCol(TapeColumns.ID, id.ToString()));
        }

        public static TapeDTO GetTapeByCode(string code)
        {
            // Null becomes "" so the null check in GetTapesByCol is not tripped.
            return First(GetTapesByCol(TapeColumns.Code, code ?? ""));
        }

        public static IList<ObjectDTO> GetTapeList()
        {
            // Passing null is allowed only because the column is All.
            return new List<ObjectDTO>(GetTapesByCol(TapeColumns.All, null));
        }

        public static IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            string[][] table;
            TapeDT.Search(filters, out table);
            return new List<ObjectDTO>(UnPack(table));
        }

        /// <summary>
        /// Băng hình có mã đúng bằng mã trong txt ("mã" hoặc "mã - tên"); nếu không có thì băng hình duy
        /// nhất có mã hoặc tên chứa txt; còn lại null.
        /// </summary>
        public static TapeDTO Search(string txt)
        {
            string code = ObjectModel.GetCodeFrom(txt);
            // An empty code returns null before any query runs.
            if (code.Length == 0)
                return null;
            TapeDTO dto = GetTapeByCode(code);
            if (dto != null)
                return dto;
            string[][] table;
            TapeDT.SearchText(code, out table);
            IList<TapeDTO> lst = UnPack(table);
            // The text search answers only when it is unambiguous: 0 matches or 2 or more give
            // null.
            return lst.Count == 1 ? lst[0] : null;
        }

        /// <summary>
        /// Số spot của băng hình trong ngày date.
        /// </summary>
        public static int GetNumberSpotsInDate(Guid tapeID, DateTime date)
        {
            string[][] table;
            // A failed call or an empty table counts as 0 spots; otherwise the first cell of the
            // first row is the count.
            if (TapeDT.GetNumberSpotsInDate(tapeID.ToString(), date.ToString(), out table) && table != null && table.Length > 0)
                return DBToVarConverter.ToInt32(table[0][0]);
            return 0;
        }

        /// <summary>
        /// Gán campaign cho băng hình có mã tapeCode (có ghi nhật ký); false khi không có băng.
        /// </summary>
        public static bool MapCampaign(string campaign, string tapeCode)
        {
            // tape.Campaign is read before the update, so the audit text records the old value and
            // then the new one.
            TapeDTO tape = GetTapeByCode(tapeCode);
            if (tape == null)
                return false;
            DBAccess.BeginTrans();
            // Because of && short-circuiting, the audit entry is written only if the update
            // succeeded, and both must succeed to commit.
            if (TapeDT.UpdateCampaign(tape.ID.ToString(), campaign)
                && SecurityManager.Audit(ObjectCommand.Update, "Tape", tape.ID, string.Format("\r\nCampaign: {0} -> {1}", tape.Campaign, campaign)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            return false;
        }

        /// <summary>
        /// Điền các mã khách hàng, sản phẩm, loại quảng cáo theo ID đã chọn và thời điểm sửa,
        /// để danh sách hiển thị và đọc lại đúng các tham chiếu.
        /// </summary>
        private void FillReferences()
        {
            // A reference ID that no longer resolves leaves an empty code instead of failing the
            // save.
            CustomerDTO customer = Customer.GetCustomerByID(_obj.CustomerID);
            _obj.CustomerCode = customer != null ? customer.Code : "";
            ProductDTO product = Product.GetProductByID(_obj.ProductID);
            _obj.ProductCode = product != null ? product.Code : "";
            AdTypeDTO adType = AdType.GetAdTypeByID(_obj.AddTypeID);
            _obj.AdTypeCode = adType != null ? adType.Code : "";
            // This runs on both Save and Update, so ModifiedTime always shows the latest write.
            _obj.ModifiedTime = TVAMSContext.GetNow();
        }
        #endregion

        #region BusinessObject Members
        public bool Save()
        {
            // Validation comes before any change to _obj, so a rejected tape gets no new ID and
            // touches no data.
            if (!Validate())
                return false;
            // An ID set by the caller is kept, and a new one is made only for Guid.Empty.
            if (_obj.ID == Guid.Empty)
                _obj.ID = Guid.NewGuid();
            // With no logged-in user, UserID and UserCode keep whatever the DTO already held.
            if (TVAMSContext.User != null)
            {
                _obj.UserID = TVAMSContext.User.ID;
                _obj.UserCode = TVAMSContext.User.UserName;
            }
            // Must run before Pack so the stored row carries current reference codes and time.
            FillReferences();
            DBAccess.BeginTrans();
            // Insert and audit share one transaction, so a failed audit also undoes the insert.
            if (TapeDT.Insert(Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Create, "Tape", _obj.ID, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            // Only this general message is added, because validation errors were already returned
            // above.
            ValidationErrors.Add("Thêm băng hình không thành công");
            return false;
        }

        public bool Update()
        {
            if (!Validate())
                return false;
            // The stored row serves two purposes: it proves the tape exists and it is the baseline
            // for AuditDiff.
            TapeDTO old = GetTapeByID(_obj.ID);
            if (old == null)
            {
                ValidationErrors.Add("Không tìm thấy băng hình");
                return false;
            }
            // Owner fields come from the stored row, so editing a tape never reassigns its
            // creator.
            _obj.UserID = old.UserID;
            _obj.UserCode = old.UserCode;
            FillReferences();
            DBAccess.BeginTrans();
            // The audit text is the difference between the new and the stored values, computed
            // before the row changes.
            if (TapeDT.UpdateByID(_obj.ID.ToString(), Pack(_obj)) && SecurityManager.Audit(ObjectCommand.Update, "Tape", _obj.ID, AuditDiff.Of(_obj, old)))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            ValidationErrors.Add("Cập nhật băng hình không thành công");
            return false;
        }

        /// <summary>
        /// Xóa băng hình; từ chối (errs) khi còn dữ liệu khác dùng tới nó.
        /// </summary>
        public static bool DeleteByID(Guid id, ref string errs)
        {
            // The usage check runs outside the transaction, so a refused delete writes no audit
            // entry.
            if (TapeDT.IsUsed(id.ToString()))
            {
                errs = "Không thể xóa băng hình vì đang được sử dụng";
                return false;
            }
            DBAccess.BeginTrans();
            // The delete and its audit entry are committed together or rolled back together.
            if (TapeDT.DeleteByID(id.ToString()) && SecurityManager.Audit(ObjectCommand.Delete, "Tape", id, ""))
            {
                DBAccess.CommitTrans();
                return true;
            }
            DBAccess.RollbackTrans();
            errs = "Xóa băng hình không thành công";
            return false;
        }
        #endregion

        #region Validation
        /// <summary>
        /// Các quy tắc, rồi mã không được trùng với băng hình khác.
        /// </summary>
        public override bool Validate()
        {
            // Base rules run first, so the code lookup below never runs for a tape that already
            // failed them.
            if (!base.Validate())
                return false;
            TapeDTO other = GetTapeByCode(_obj.Code);
            // A match with the same ID is the tape itself, which lets Update keep its code. A new
            // tape with Guid.Empty clashes with any existing tape of that code, since no stored
            // tape has an empty ID.
            if (other != null && other.ID != _obj.ID)
            {
                ValidationErrors.Add("Mã băng hình đã tồn tại");
                return false;
            }
            return true;
        }
        #endregion
    }
}
