/*
 * Reads the tape–customer links of one tape: GetTape_CustomersOfTape asks the data layer for rows
 * whose TapeID column equals the given ID, and UnPack turns each row of string cells into a
 * Tape_CustomerDTO by column position.
 */
using System;
using System.Collections.Generic;
using DataTranslationServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataTranslationServices.DT;

namespace TVAMS.BusinessServices.BusinessRuleServices
{
    /// <summary>
    /// Nghiệp vụ liên kết băng hình - khách hàng (khách hàng dùng băng trong một khoảng thời gian).
    /// </summary>
    public class Tape_Customer : global::BusinessObjects.BusinessObject
    {
        #region Convert
        private static IList<Tape_CustomerDTO> UnPack(string[][] table)
        {
            IList<Tape_CustomerDTO> lst = new List<Tape_CustomerDTO>();
            // A null table yields an empty list rather than null, so callers can iterate without
            // checking.
            if (table == null)
                return lst;
            for (int i = 0; i < table.Length; i++)
            {
                Tape_CustomerDTO obj = new Tape_CustomerDTO();
                // Cells are read by fixed position (0 ID, 1 TapeID, 2 CustomerID, 3 FromDate, 4
                // ToDate), so every row needs at least five cells in this order.
                obj.ID = DBToVarConverter.ToGuid(table[i][0]);
                obj.TapeID = DBToVarConverter.ToGuid(table[i][1]);
                obj.CustomerID = DBToVarConverter.ToGuid(table[i][2]);
                obj.FromDate = DBToVarConverter.ToDateTime(table[i][3]);
                obj.ToDate = DBToVarConverter.ToDateTime(table[i][4]);
                lst.Add(obj);
            }
            return lst;
        }
        #endregion

        #region Get Region
        /// <summary>
        /// Các liên kết khách hàng của băng hình tapeID.
        /// </summary>
        public static IList<Tape_CustomerDTO> GetTape_CustomersOfTape(Guid tapeID)
        {
            string[][] table;
            // The ID is passed as text and the rows come back through the out parameter.
            Tape_CustomerDT.GetTape_CustomersByCol(Tape_CustomerColumns.TapeID, tapeID.ToString(), out table);
            return UnPack(table);
        }
        #endregion
    }
}
