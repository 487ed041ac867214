/*
 * Holds one row of a contract listing report as a plain property bag, and turns a query result
 * into a list of such rows. Fill reads the first table of a DataSet by column position and builds
 * a new object for each row. It never touches the instance it is called on, so a blank instance
 * can serve as the factory.
 */
using System;
using System.Collections.Generic;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ReportController.BusinessObjectReports
{
    public class BangKeHopDong
    {
        string customerName;
        string contractCode;
        string tinhDoanhThu;
        string tinhTrang;
        string contractContent;
        DateTime contractSignDate;
        /// <summary>
        /// The discount is held as a whole number, while the two section values are doubles.
        /// </summary>
        int contractSectionDiscount;
        double contractSectionValue;
        double contractSectionExcludeValue;

        public string ContractContent
        {
            get { return contractContent; }
            set { contractContent = value; }
        }

        public string TinhTrang
        {
            get { return tinhTrang; }
            set { tinhTrang = value; }
        }

        public string TinhDoanhThu
        {
            get { return tinhDoanhThu; }
            set { tinhDoanhThu = value; }
        }


        public string ContractCode
        {
            get { return contractCode; }
            set { contractCode = value; }
        }

        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        public int ContractSectionDiscount
        {
            get { return contractSectionDiscount; }
            set { contractSectionDiscount = value; }
        }

        public double ContractSectionExcludeValue
        {
            get { return contractSectionExcludeValue; }
            set { contractSectionExcludeValue = value; }
        }

        public double ContractSectionValue
        {
            get { return contractSectionValue; }
            set { contractSectionValue = value; }
        }
        public DateTime ContractSignDate
        {
            get { return contractSignDate; }
            set { contractSignDate = value; }
        }

        /// <summary>
        /// Builds and returns one row per record of ds's first table (as ReportFilterFrm.BangKeHopDong
        /// selects it), reading columns by position: 0 customer, 1 code, 2 sign date, 3 revenue flag,
        /// 4 value, 5 excluded value, 6 discount, 7 status, 8 content.
        /// </summary>
        public List<BangKeHopDong> Fill(System.Data.DataSet ds)
        {
            List<BangKeHopDong> rows = new List<BangKeHopDong>();

            // An empty first table gives an empty list. A DataSet with no tables makes the
            // Tables[0] lookup throw.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                BangKeHopDong hopdong = new BangKeHopDong();
                hopdong.CustomerName = ds.Tables[0].Rows[i].ItemArray[0].ToString();
                hopdong.ContractCode = ds.Tables[0].Rows[i].ItemArray[1].ToString();
                // The cell is turned into a string and then parsed, so parsing follows the current
                // culture's date format. A DBNull cell becomes an empty string, Convert.ToDateTime
                // then throws FormatException, and the whole fill stops with no partial list
                // returned.
                hopdong.ContractSignDate = Convert.ToDateTime(ds.Tables[0].Rows[i].ItemArray[2].ToString());
                hopdong.TinhDoanhThu = ds.Tables[0].Rows[i].ItemArray[3].ToString();
                // The same string round trip applies here: the decimal separator is read by the
                // current culture's rules, and an empty or DBNull cell throws FormatException.
                hopdong.ContractSectionValue = Convert.ToDouble(ds.Tables[0].Rows[i].ItemArray[4].ToString());
                hopdong.ContractSectionExcludeValue = Convert.ToDouble(ds.Tables[0].Rows[i].ItemArray[5].ToString());
                // Convert.ToInt32 on a string rejects any decimal part, so "10" parses but "10.0"
                // throws. Column 6 must therefore hold whole numbers.
                hopdong.ContractSectionDiscount = Convert.ToInt32(ds.Tables[0].Rows[i].ItemArray[6].ToString());
                hopdong.TinhTrang = ds.Tables[0].Rows[i].ItemArray[7].ToString();
                hopdong.ContractContent= ds.Tables[0].Rows[i].ItemArray[8].ToString();

                rows.Add(hopdong);
            }
            return rows;
        }

    }
}
