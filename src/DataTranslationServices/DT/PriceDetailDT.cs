using System;
using System.Collections.Generic;
using System.Data;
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

        /// <summary>
        /// Mức giá của bảng giá priceID theo hình thức quảng cáo và slot dùng bảng giá (như BangGiaPS), cột có tên tiếng Việt.
        /// </summary>
        public static DataTable GetPricesOfPrice(String priceID)
        {
            String query = " SELECT a.[Code] AS [Hình thức quảng cáo], pd." + MINDUR + " AS [Từ (giây)], pd." + MAXDUR + " AS [Đến (giây)],"
                + " pd." + UNIT + " AS [Đơn giá], pd." + AMOUNT + " AS [Giá trị],"
                + " CASE WHEN pd." + PRICETYPE + " = 0 THEN N'Bằng đơn giá' ELSE N'Qui tắc tam xuất' END AS [Cách tính],"
                + " sb.[Name] AS [Mã giờ quảng cáo], dbo.mySmallIntWeekDay(sl.[WeekDay]) AS [Thứ], sl.[StartDate] AS [Áp dụng từ], sl.[EndDate] AS [Áp dụng đến]"
                + " FROM [AdType_Price] ap INNER JOIN [AdType] a ON a.[ID] = ap.[AdTypeID] INNER JOIN " + TABLE_NAME + " pd ON pd." + ADTYPE_PRICEID + " = ap.[ID]"
                + " LEFT JOIN [Slot] sl ON sl.[PriceID] = ap.[PriceID] LEFT JOIN [SubBlock] sb ON sb.[ID] = sl.[SubBlockID]"
                + " WHERE ap.[PriceID] = @PriceID ORDER BY a.[Code], pd." + MINDUR + ", sb.[Name], sl.[WeekDay]";
            DataSet result;
            _dBProvider.ExecuteQuery(query, new Dictionary<string, object> { { "@PriceID", new Guid(priceID) } }, out result);
            return result.Tables[0];
        }
        #endregion
    }
}
