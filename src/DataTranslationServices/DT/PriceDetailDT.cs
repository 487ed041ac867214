using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataAccessServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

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
        public static String EscField(String field, String value)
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
                + " WHERE ap.[PriceID] = " + EscField(ID, priceID) + " AND ap.[AdTypeID] = " + EscField(ID, adTypeID)
                + " AND pd." + MINDUR + " < " + EscField(MINDUR, duration) + " AND pd." + MAXDUR + " >= " + EscField(MAXDUR, duration);
            return _dBProvider.DARetrieve(query, out table);
        }

        /// <summary>
        /// Các mức giá của bảng giá priceID: ID, AdTypeID, Unit, PriceType, MinDur, MaxDur, Amount.
        /// </summary>
        public static DataTable GetDetailsOfPrice(Guid priceID)
        {
            DataSet result;
            _dBProvider.ExecuteQuery(" SELECT pd.[ID], ap.[AdTypeID], pd." + UNIT + ", pd." + PRICETYPE + ", pd." + MINDUR + ", pd." + MAXDUR + ", pd." + AMOUNT
                + " FROM [AdType_Price] ap INNER JOIN " + TABLE_NAME + " pd ON pd." + ADTYPE_PRICEID + " = ap.[ID] WHERE ap.[PriceID] = @PriceID ORDER BY pd." + MINDUR,
                new Dictionary<string, object> { { "@PriceID", priceID } }, out result);
            return result.Tables[0];
        }

        /// <summary>
        /// Thay các mức giá của bảng giá priceID bằng details: một dòng AdType_Price cho mỗi hình thức quảng cáo và
        /// các dòng PriceDetail dưới nó (trong giao dịch của nơi gọi).
        /// </summary>
        public static void ReplaceDetailsOfPrice(Guid priceID, IList<PriceDetailDTO> details)
        {
            DataSet result;
            Dictionary<string, object> price = new Dictionary<string, object> { { "@PriceID", priceID } };
            _dBProvider.ExecuteQuery(" DELETE FROM " + TABLE_NAME + " WHERE " + ADTYPE_PRICEID + " IN (SELECT [ID] FROM [AdType_Price] WHERE [PriceID] = @PriceID)", price, out result);
            _dBProvider.ExecuteQuery(" DELETE FROM [AdType_Price] WHERE [PriceID] = @PriceID", price, out result);
            foreach (IGrouping<Guid, PriceDetailDTO> adType in details.GroupBy(d => d.AdTypeID))
            {
                Guid adTypePriceID = Guid.NewGuid();
                _dBProvider.ExecuteQuery(" INSERT INTO [AdType_Price] ([ID], [AdTypeID], [PriceID]) VALUES (@ID, @AdTypeID, @PriceID)",
                    new Dictionary<string, object> { { "@ID", adTypePriceID }, { "@AdTypeID", adType.Key }, { "@PriceID", priceID } }, out result);
                foreach (PriceDetailDTO d in adType)
                    _dBProvider.ExecuteQuery(" INSERT INTO " + TABLE_NAME + " (" + ID + ", " + UNIT + ", " + PRICETYPE + ", " + MINDUR + ", " + MAXDUR + ", " + AMOUNT + ", " + ADTYPE_PRICEID
                        + ") VALUES (@ID, @Unit, @PriceType, @MinDur, @MaxDur, @Amount, @AdType_PriceID)", new Dictionary<string, object> { { "@ID", d.ID },
                        { "@Unit", d.Unit }, { "@PriceType", d.PriceType }, { "@MinDur", d.MinDur }, { "@MaxDur", d.MaxDur }, { "@Amount", d.Amount },
                        { "@AdType_PriceID", adTypePriceID } }, out result);
            }
        }
        #endregion
    }
}
