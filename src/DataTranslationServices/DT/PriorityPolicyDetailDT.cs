using System;
using System.Collections.Generic;
using System.Data;
using DataAccessServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [PriorityPolicyDetail] (giá ưu tiên theo vị trí); các dòng trả về theo thứ tự
    /// PriorityPolicyDetailColumns.
    /// </summary>
    public static class PriorityPolicyDetailDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[PriorityPolicyDetail]";
        private const String ID = "[ID]";
        private const String PRIORITYPOLICYID = "[PriorityPolicyID]";
        private const String NAME = "[Name]";
        private const String SPOTPOS = "[SpotPos]";
        private const String UNIT = "[Unit]";
        private const String POLICYTYPE = "[PolicyType]";
        private const String ADDEDPERCENT = "[AddedPercent]";
        private const String ADDEDVALUE = "[AddedValue]";
        private const String DESCRIPTION = "[Description]";
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EscField(String field, String value)
        {
            switch (field)
            {
                case ID: case PRIORITYPOLICYID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case NAME: case DESCRIPTION: return DBVar.EscByVarType(value, DBVar.Type.DBString, DBVar.DBNull.NotAble);
                case SPOTPOS: return DBVar.EscByVarType(value, DBVar.Type.DBAnsiStringFixedLength, DBVar.DBNull.NotAble);
                case UNIT: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
                case POLICYTYPE: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case ADDEDPERCENT: case ADDEDVALUE: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Các dòng có cột col bằng value; mọi dòng với PriorityPolicyDetailColumns.All.
        /// </summary>
        public static bool GetPriorityPolicyDetailsByCol(PriorityPolicyDetailColumns col, String value, out String[][] table)
        {
            return TableDT.GetByCol(TABLE_NAME, col, value, EscField, out table);
        }

        /// <summary>
        /// Thay các dòng của chính sách policyID bằng details (trong giao dịch của nơi gọi).
        /// </summary>
        public static void ReplaceDetails(Guid policyID, IList<PriorityPolicyDetailDTO> details)
        {
            DataSet result;
            _dBProvider.ExecuteQuery(" DELETE FROM " + TABLE_NAME + " WHERE " + PRIORITYPOLICYID + " = @PriorityPolicyID",
                new Dictionary<string, object> { { "@PriorityPolicyID", policyID } }, out result);
            foreach (PriorityPolicyDetailDTO d in details)
                _dBProvider.ExecuteQuery(" INSERT INTO " + TABLE_NAME + " (" + String.Join(", ", ID, PRIORITYPOLICYID, NAME, SPOTPOS, UNIT, POLICYTYPE, ADDEDPERCENT, ADDEDVALUE, DESCRIPTION)
                    + ") VALUES (@ID, @PriorityPolicyID, @Name, @SpotPos, @Unit, @PolicyType, @AddedPercent, @AddedValue, @Description)",
                    new Dictionary<string, object> { { "@ID", d.ID }, { "@PriorityPolicyID", policyID }, { "@Name", d.Name }, { "@SpotPos", d.SpotPos.ToString() },
                    { "@Unit", d.Unit }, { "@PolicyType", d.PolicyType }, { "@AddedPercent", d.AddedPercent }, { "@AddedValue", d.AddedValue },
                    { "@Description", d.Description } }, out result);
        }
        #endregion
    }
}
