using System;
using DataAccessServices;

namespace TVAMS.DataTranslationServices.DT
{
    /// <summary>
    /// Câu lệnh SQL của bảng [PriceDetail] (mức giá theo thời lượng); các dòng trả về theo thứ tự PriceDetailColumns.
    /// </summary>
    public static class PriceDetailDT
    {
        #region Fields
        static DBAccess _dBProvider = DBAccess.CreateInstance();
        private const String TABLE_NAME = "[PriceDetail]";
        private const String ID = "[ID]";
        private const String UNIT = "[Unit]";
        private const String PRICETYPE = "[PriceType]";
        private const String MINDUR = "[MinDur]";
        private const String MAXDUR = "[MaxDur]";
        private const String AMOUNT = "[Amount]";
        private const String ADTYPE_PRICEID = "[AdType_PriceID]";
        #endregion

        #region Methods
        /// <summary>
        /// Giá trị đã thoát theo kiểu của cột (tên cột có ngoặc vuông); null với cột lạ.
        /// </summary>
        public static String EcsField(String field, String value)
        {
            switch (field)
            {
                case ID: case ADTYPE_PRICEID: return DBVar.EscByVarType(value, DBVar.Type.DBGuid, DBVar.DBNull.NotAble);
                case UNIT: case AMOUNT: return DBVar.EscByVarType(value, DBVar.Type.DBDecimal, DBVar.DBNull.NotAble);
                case PRICETYPE: return DBVar.EscByVarType(value, DBVar.Type.DBInt16, DBVar.DBNull.NotAble);
                case MINDUR: case MAXDUR: return DBVar.EscByVarType(value, DBVar.Type.DBInt32, DBVar.DBNull.NotAble);
            }
            return null;
        }

        /// <summary>
        /// Mức giá của bảng giá priceID cho hình thức quảng cáo adTypeID, áp cho băng dài duration giây
        /// (MinDur &lt; duration &lt;= MaxDur).
        /// </summary>
        public static bool GetPriceDetailOfSpot(String priceID, String adTypeID, String duration, out String[][] table)
        {
            String query = " SELECT pd.* FROM " + TABLE_NAME + " pd INNER JOIN [AdType_Price] ap ON ap.[ID] = pd." + ADTYPE_PRICEID
                + " WHERE ap.[PriceID] = " + EcsField(ID, priceID) + " AND ap.[AdTypeID] = " + EcsField(ID, adTypeID)
                + " AND pd." + MINDUR + " < " + EcsField(MINDUR, duration) + " AND pd." + MAXDUR + " >= " + EcsField(MAXDUR, duration);
            return _dBProvider.DARetrieve(query, out table);
        }
        #endregion
    }
}
