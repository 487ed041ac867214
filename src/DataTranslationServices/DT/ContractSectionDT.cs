/*
 * Builds the SQL for contract sections by handing the [ContractSection] table name, the 36-entry
 * COLUMNS order and EscField to the shared TableDT helpers, which call EscField back to turn each
 * raw string into a typed SQL literal. Every method here, reads included, works on the plain
 * table, so rows and filters use only these 36 columns. USED_BY lists the six tables that may
 * point to a section and feeds IsUsed. IsUsed is separate from DeleteByID, and the delete does not
 * consult it.
 */
using System;
using System.Collections.Generic;
using DataAccessServices;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [ContractSection] (điều khoản hợp đồng); các dòng trả về theo thứ tự ContractSectionColumns.
    /// </summary>
    public static class ContractSectionDT
    {
        #region Fields
        /// <summary>
        /// TABLE_NAME is followed by one constant per column, all in brackets, which is the form
        /// that the switch in EscField compares against.
        /// </summary>
        private const String TABLE_NAME = "[ContractSection]";
        private const String ID = "[ID]";
        private const String CODE = "[Code]";
        private const String NAME = "[Name]";
        private const String CONTRACTID = "[ContractID]";
        private const String STATUS = "[Status]";
        private const String DISCOUNT = "[Discount]";
        private const String CURRENCY = "[Currency]";
        private const String VALUE = "[Value]";
        private const String EXCLUDEVALUE = "[ExcludeValue]";
        private const String VALIDFROM = "[ValidFrom]";
        private const String VALIDTO = "[ValidTo]";
        private const String TYPE = "[Type]";
        private const String BOOKPOLICY = "[BookPolicy]";
        private const String INCOMEPOLICY = "[IncomePolicy]";
        private const String INVOICEPOLICY = "[InvoicePolicy]";
        private const String PRIORITYPOLICY = "[PriorityPolicy]";
        private const String INVOICEDAY = "[InvoiceDay]";
        private const String PAYMENTDAY = "[PaymentDay]";
        private const String MAXBOOKSPOT = "[MaxBookSpot]";
        private const String MAXBOOKVALUE = "[MaxBookValue]";
        private const String MAXBOOKPRIORITY = "[MaxBookPriority]";
        private const String MAXPRIORITYVALUE = "[MaxPriorityValue]";
        private const String MAXPRIORITYPERCENT = "[MaxPriorityPercent]";
        private const String MAXGOLDENVALUE = "[MaxGoldenValue]";
        private const String MAXGOLDENPERCENT = "[MaxGoldenPercent]";
        private const String DESCRIPTION = "[Description]";
        private const String CONTRACTTYPEID = "[ContractTypeID]";
        private const String MAXPRIORITYSPOT = "[MaxPrioritySpot]";
        private const String MAXGOLDENSPOT = "[MaxGoldenSpot]";
        private const String CTYPE = "[CType]";
        private const String REQUESTRATING = "[RequestRating]";
        private const String CPRP = "[CPRP]";
        private const String MAXGRP = "[MaxGRP]";
        private const String MAXPERCENT = "[MaxPercent]";
        private const String BONUSDISCOUNT = "[BonusDiscount]";
        private const String PRIORITYDISCOUNT = "[PriorityDiscount]";
        /// <summary>
        /// Các cột theo thứ tự ContractSectionColumns, cũng là thứ tự của mảng dữ liệu Insert/UpdateByID.
        /// </summary>
        private static readonly String[] COLUMNS = { ID, CODE, NAME, CONTRACTID, STATUS, DISCOUNT, CURRENCY, VALUE, EXCLUDEVALUE, VALIDFROM, VALIDTO, TYPE, BOOKPOLICY, INCOMEPOLICY, INVOICEPOLICY, PRIORITYPOLICY, INVOICEDAY, PAYMENTDAY, MAXBOOKSPOT, MAXBOOKVALUE, MAXBOOKPRIORITY, MAXPRIORITYVALUE, MAXPRIORITYPERCENT, MAXGOLDENVALUE, MAXGOLDENPERCENT, DESCRIPTION, CONTRACTTYPEID, MAXPRIORITYSPOT, MAXGOLDENSPOT, CTYPE, REQUESTRATING, CPRP, MAXGRP, MAXPERCENT, BONUSDISCOUNT, PRIORITYDISCOUNT };
        /// <summary>
        /// Các bảng tham chiếu tới dòng này (kiểm tra trước khi xóa).
        /// </summary>
        private static readonly String[] USED_BY = { "[BookScheduler] WHERE [ContractSectionID]", "[ContractType] WHERE [ContractSectionID]", "[GRP] WHERE [ContractSectionID]", "[PaymentTerm] WHERE [SectionID]", "[Promotion] WHERE [SectionID]", "[Promotion_ContractSection] WHERE [ContractSectionID]" };
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EscField(String field, String value)
        {
            // Compares the bracketed name exactly, so a bare or misspelled name falls through to
            // the null at the end; each case decides the literal type and whether DBNull is
            // allowed.
            switch (field)
            {
                case ID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case CODE: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case NAME: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case CONTRACTID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                // Status, Currency, Type, the four policy columns, InvoiceDay and PaymentDay are
                // all escaped as Int16, so each value must fit that range: 365 fits, but 40000
                // does not.
                case STATUS: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case DISCOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case CURRENCY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case VALUE: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case EXCLUDEVALUE: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case VALIDFROM: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case VALIDTO: return DBVar.EscByVarType(value, DBVar.Type.DBDateTime, DBVar.DBNull.NotAble);
                case TYPE: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case BOOKPOLICY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case INCOMEPOLICY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case INVOICEPOLICY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case PRIORITYPOLICY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case INVOICEDAY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case PAYMENTDAY: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                // The spot limits MaxBookSpot, MaxBookPriority, MaxPrioritySpot and MaxGoldenSpot
                // are Int32 counts, while the money and percent limits around them are decimals.
                case MAXBOOKSPOT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case MAXBOOKVALUE: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case MAXBOOKPRIORITY: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case MAXPRIORITYVALUE: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case MAXPRIORITYPERCENT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case MAXGOLDENVALUE: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case MAXGOLDENPERCENT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                // ContractTypeID is the only column here passed DBNull.Able; every other column,
                // ContractID included, is passed NotAble.
                case CONTRACTTYPEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.Able);
                case MAXPRIORITYSPOT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case MAXGOLDENSPOT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case CTYPE: return DBVar.EscByVarType(value, DBVar.Type.DBBoolean, DBVar.DBNull.NotAble);
                case REQUESTRATING: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case CPRP: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case MAXGRP: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                // MaxPercent is escaped as Int32, while MaxPriorityPercent and MaxGoldenPercent
                // are decimals, so a value such as 12.5 fits those two columns but not this one.
                case MAXPERCENT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case BONUSDISCOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case PRIORITYDISCOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với ContractSectionColumns.All.
        /// </summary>
        public static bool GetContractSectionsByCol(ContractSectionColumns col, String value, out String[][] table)
        {
            // Reads straight from the table with no joins, so rows carry only the base columns and
            // no display codes.
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table);
        }

        /// <summary>
        /// Thêm một dòng; data theo thứ tự COLUMNS.
        /// </summary>
        public static bool Insert(String[] data)
        {
            // Each data entry is paired by position with COLUMNS, so a shifted index writes a
            // value into the wrong column; for example, data[5] lands in [Discount].
            return TableDT.Insert(TABLE_NAME, COLUMNS, EscField, data);
        }

        /// <summary>
        /// Ghi mọi cột trừ ID (data[0] không dùng) của dòng iD.
        /// </summary>
        public static bool UpdateByID(String iD, String[] data)
        {
            // Uses the same positional layout as Insert; for example, data[29] is written to
            // [CType] and data[35] to [PriorityDiscount].
            return TableDT.UpdateByID(TABLE_NAME, COLUMNS, EscField, iD, data);
        }

        /// <summary>
        /// Removes the row from the table without consulting IsUsed; a caller that needs the
        /// USED_BY check must call IsUsed first.
        /// </summary>
        public static bool DeleteByID(String iD)
        {
            return TableDT.DeleteByID(TABLE_NAME, EscField, iD);
        }

        /// <summary>
        /// Filters may name only the base columns, since the query runs on the table itself and
        /// EscField knows no other names.
        /// </summary>
        public static bool Search(IList<SearchFilter> filters, out String[][] table)
        {
            return TableDT.Search(TABLE_NAME, EscField, filters, out table);
        }

        /// <summary>
        /// true khi dòng iD còn được bảng khác dùng, hoặc khi không đếm được.
        /// </summary>
        public static bool IsUsed(String iD)
        {
            // Checks the six USED_BY entries, whose key column differs by table: [PaymentTerm] and
            // [Promotion] use [SectionID], and the others use [ContractSectionID]. A reference in
            // any one of them is enough.
            return TableDT.IsUsed(USED_BY, EscField, iD);
        }
        #endregion
    }
}
