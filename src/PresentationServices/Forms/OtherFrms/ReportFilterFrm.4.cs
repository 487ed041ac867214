using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataAccessServices;
using DevExpress.XtraEditors;
using TVAMS.ApplicationServices;
using TVAMS.BusinessServices;
using TVAMS.PresentationServices.Forms.UserControls;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    public partial class ReportFilterFrm : Form
    {
        /// <summary>
        /// Runs the monthly per-block tracking query and returns its DataSet, with one row per
        /// year, month, block, broadcast time and MaxBlock. Every {n} placeholder is joined with
        /// AND, so each argument must render as a complete boolean condition. A filter that is off
        /// must yield an always-true term. The twelve arguments must stay in step with the twelve
        /// placeholders.
        /// </summary>
        public DataSet GetBangTheoDoiTLPS()
        {
            // The inner query makes one row per booking date and block. Its CASE on day() puts
            // that row's totals into exactly one of the 31 day columns and zeros into the rest, so
            // the outer SUM per year, month and block folds a whole month into one row. In shorter
            // months the columns for days 29 to 31 stay 0. Example: 90 units booked on the 5th in
            // a block whose b_MaxBookDuration is 120 give date5 = 1.5, sdate5 = the number of
            // spots, pdate5 = 75 and MaxBlock = 2. The 1.0* factor forces decimal division, so
            // integer durations are not truncated. A b_MaxBookDuration of zero makes the pdate
            // division raise a divide-by-zero error in SQL Server, and a NULL one gives NULL.
            string query = string.Format(@"select TLPS.Block as [Block], TLPS.BN_BroadcastTime as [BroadcastTime], TLPS.[MaxBlock] as [MaxBlock],
        month( TLPS.SpotDate) as SpotDate,
        year( TLPS.SpotDate) as [Year],
		SUM(TLPS.date1) as date1, 
        SUM(TLPS.date2) as date2, 
        SUM(TLPS.date3) as date3,
        SUM(TLPS.date4) as date4,
        SUM(TLPS.date5) as date5, 
        SUM(TLPS.date6) as date6, 
        SUM(TLPS.date7) as date7,
        SUM(TLPS.date8) as date8,
        SUM(TLPS.date9) as date9, 
        SUM(TLPS.date10) as date10, 
        SUM(TLPS.date11) as date11, 
        SUM(TLPS.date12) as date12, 
        SUM(TLPS.date13) as date13, 
        SUM(TLPS.date14) as date14,
        SUM(TLPS.date15) as date15, 
        SUM(TLPS.date16) as date16, 
        SUM(TLPS.date17) as date17, 
        SUM(TLPS.date18) as date18, 
        SUM(TLPS.date19) as date19, 
        SUM(TLPS.date20) as date20, 
        SUM(TLPS.date21) as date21, 
        SUM(TLPS.date22) as date22, 
        SUM(TLPS.date23) as date23, 
        SUM(TLPS.date24) as date24, 
        SUM(TLPS.date25) as date25, 
        SUM(TLPS.date26) as date26, 
        SUM(TLPS.date27) as date27, 
        SUM(TLPS.date28) as date28, 
        SUM(TLPS.date29) as date29, 
        SUM(TLPS.date30) as date30, 
        SUM(TLPS.date31) as date31,
        
        SUM(TLPS.sdate1) as sdate1, 
        SUM(TLPS.sdate2) as sdate2, 
        SUM(TLPS.sdate3) as sdate3,
        SUM(TLPS.sdate4) as sdate4,
        SUM(TLPS.sdate5) as sdate5, 
        SUM(TLPS.sdate6) as sdate6, 
        SUM(TLPS.sdate7) as sdate7,
        SUM(TLPS.sdate8) as sdate8,
        SUM(TLPS.sdate9) as sdate9, 
        SUM(TLPS.sdate10) as sdate10, 
        SUM(TLPS.sdate11) as sdate11, 
        SUM(TLPS.sdate12) as sdate12, 
        SUM(TLPS.sdate13) as sdate13, 
        SUM(TLPS.sdate14) as sdate14,
        SUM(TLPS.sdate15) as sdate15, 
        SUM(TLPS.sdate16) as sdate16, 
        SUM(TLPS.sdate17) as sdate17, 
        SUM(TLPS.sdate18) as sdate18, 
        SUM(TLPS.sdate19) as sdate19, 
        SUM(TLPS.sdate20) as sdate20, 
        SUM(TLPS.sdate21) as sdate21, 
        SUM(TLPS.sdate22) as sdate22, 
        SUM(TLPS.sdate23) as sdate23, 
        SUM(TLPS.sdate24) as sdate24, 
        SUM(TLPS.sdate25) as sdate25, 
        SUM(TLPS.sdate26) as sdate26, 
        SUM(TLPS.sdate27) as sdate27, 
        SUM(TLPS.sdate28) as sdate28, 
        SUM(TLPS.sdate29) as sdate29, 
        SUM(TLPS.sdate30) as sdate30, 
        SUM(TLPS.sdate31) as sdate31,
        
        SUM(TLPS.pdate1) as pdate1, 
        SUM(TLPS.pdate2) as pdate2, 
        SUM(TLPS.pdate3) as pdate3,
        SUM(TLPS.pdate4) as pdate4,
        SUM(TLPS.pdate5) as pdate5, 
        SUM(TLPS.pdate6) as pdate6, 
        SUM(TLPS.pdate7) as pdate7,
        SUM(TLPS.pdate8) as pdate8,
        SUM(TLPS.pdate9) as pdate9, 
        SUM(TLPS.pdate10) as pdate10, 
        SUM(TLPS.pdate11) as pdate11, 
        SUM(TLPS.pdate12) as pdate12, 
        SUM(TLPS.pdate13) as pdate13, 
        SUM(TLPS.pdate14) as pdate14,
        SUM(TLPS.pdate15) as pdate15, 
        SUM(TLPS.pdate16) as pdate16, 
        SUM(TLPS.pdate17) as pdate17, 
        SUM(TLPS.pdate18) as pdate18, 
        SUM(TLPS.pdate19) as pdate19, 
        SUM(TLPS.pdate20) as pdate20, 
        SUM(TLPS.pdate21) as pdate21, 
        SUM(TLPS.pdate22) as pdate22, 
        SUM(TLPS.pdate23) as pdate23, 
        SUM(TLPS.pdate24) as pdate24, 
        SUM(TLPS.pdate25) as pdate25, 
        SUM(TLPS.pdate26) as pdate26, 
        SUM(TLPS.pdate27) as pdate27, 
        SUM(TLPS.pdate28) as pdate28, 
        SUM(TLPS.pdate29) as pdate29, 
        SUM(TLPS.pdate30) as pdate30, 
        SUM(TLPS.pdate31) as pdate31
from (
select 
        bl.B_Code as Block, bl.BN_BroadcastTime,
        case when day(bk.SP_BookDate) = 1 then 1.0*SUM(t.T_Duration)/60 else 0 end as date1, 
        case when day(bk.SP_BookDate) = 2 then 1.0*SUM(t.T_Duration)/60 else 0 end as date2, 
        case when day(bk.SP_BookDate) = 3 then 1.0*SUM(t.T_Duration)/60 else 0 end as date3,
        case when day(bk.SP_BookDate) = 4 then 1.0*SUM(t.T_Duration)/60 else 0 end as date4,
        case when day(bk.SP_BookDate) = 5 then 1.0*SUM(t.T_Duration)/60 else 0 end as date5, 
        case when day(bk.SP_BookDate) = 6 then 1.0*SUM(t.T_Duration)/60 else 0 end as date6, 
        case when day(bk.SP_BookDate) = 7 then 1.0*SUM(t.T_Duration)/60 else 0 end as date7, 
        case when day(bk.SP_BookDate) = 8 then 1.0*SUM(t.T_Duration)/60 else 0 end as date8,
        case when day(bk.SP_BookDate) = 9 then 1.0*SUM(t.T_Duration)/60 else 0 end as date9, 
        case when day(bk.SP_BookDate) = 10 then 1.0*SUM(t.T_Duration)/60 else 0 end as date10, 
        case when day(bk.SP_BookDate) = 11 then 1.0*SUM(t.T_Duration)/60 else 0 end as date11, 
        case when day(bk.SP_BookDate) = 12 then 1.0*SUM(t.T_Duration)/60 else 0 end as date12, 
        case when day(bk.SP_BookDate) = 13 then 1.0*SUM(t.T_Duration)/60 else 0 end as date13, 
        case when day(bk.SP_BookDate) = 14 then 1.0*SUM(t.T_Duration)/60 else 0 end as date14,
        case when day(bk.SP_BookDate) = 15 then 1.0*SUM(t.T_Duration)/60 else 0 end as date15, 
        case when day(bk.SP_BookDate) = 16 then 1.0*SUM(t.T_Duration)/60 else 0 end as date16, 
        case when day(bk.SP_BookDate) = 17 then 1.0*SUM(t.T_Duration)/60 else 0 end as date17, 
        case when day(bk.SP_BookDate) = 18 then 1.0*SUM(t.T_Duration)/60 else 0 end as date18, 
        case when day(bk.SP_BookDate) = 19 then 1.0*SUM(t.T_Duration)/60 else 0 end as date19, 
        case when day(bk.SP_BookDate) = 20 then 1.0*SUM(t.T_Duration)/60 else 0 end as date20, 
        case when day(bk.SP_BookDate) = 21 then 1.0*SUM(t.T_Duration)/60 else 0 end as date21, 
        case when day(bk.SP_BookDate) = 22 then 1.0*SUM(t.T_Duration)/60 else 0 end as date22, 
        case when day(bk.SP_BookDate) = 23 then 1.0*SUM(t.T_Duration)/60 else 0 end as date23, 
        case when day(bk.SP_BookDate) = 24 then 1.0*SUM(t.T_Duration)/60 else 0 end as date24, 
        case when day(bk.SP_BookDate) = 25 then 1.0*SUM(t.T_Duration)/60 else 0 end as date25, 
        case when day(bk.SP_BookDate) = 26 then 1.0*SUM(t.T_Duration)/60 else 0 end as date26, 
        case when day(bk.SP_BookDate) = 27 then 1.0*SUM(t.T_Duration)/60 else 0 end as date27, 
        case when day(bk.SP_BookDate) = 28 then 1.0*SUM(t.T_Duration)/60 else 0 end as date28, 
        case when day(bk.SP_BookDate) = 29 then 1.0*SUM(t.T_Duration)/60 else 0 end as date29, 
        case when day(bk.SP_BookDate) = 30 then 1.0*SUM(t.T_Duration)/60 else 0 end as date30, 
        case when day(bk.SP_BookDate) = 31 then 1.0*SUM(t.T_Duration)/60 else 0 end as date31, 
        
        case when day(bk.SP_BookDate) = 1 then count(bk.SP_ID) else 0 end as sdate1, 
        case when day(bk.SP_BookDate) = 2 then count(bk.SP_ID) else 0 end as sdate2, 
        case when day(bk.SP_BookDate) = 3 then count(bk.SP_ID) else 0 end as sdate3,
        case when day(bk.SP_BookDate) = 4 then count(bk.SP_ID) else 0 end as sdate4,
        case when day(bk.SP_BookDate) = 5 then count(bk.SP_ID) else 0 end as sdate5, 
        case when day(bk.SP_BookDate) = 6 then count(bk.SP_ID) else 0 end as sdate6, 
        case when day(bk.SP_BookDate) = 7 then count(bk.SP_ID) else 0 end as sdate7, 
        case when day(bk.SP_BookDate) = 8 then count(bk.SP_ID) else 0 end as sdate8,
        case when day(bk.SP_BookDate) = 9 then count(bk.SP_ID) else 0 end as sdate9, 
        case when day(bk.SP_BookDate) = 10 then count(bk.SP_ID) else 0 end as sdate10, 
        case when day(bk.SP_BookDate) = 11 then count(bk.SP_ID) else 0 end as sdate11, 
        case when day(bk.SP_BookDate) = 12 then count(bk.SP_ID) else 0 end as sdate12, 
        case when day(bk.SP_BookDate) = 13 then count(bk.SP_ID) else 0 end as sdate13, 
        case when day(bk.SP_BookDate) = 14 then count(bk.SP_ID) else 0 end as sdate14,
        case when day(bk.SP_BookDate) = 15 then count(bk.SP_ID) else 0 end as sdate15, 
        case when day(bk.SP_BookDate) = 16 then count(bk.SP_ID) else 0 end as sdate16, 
        case when day(bk.SP_BookDate) = 17 then count(bk.SP_ID) else 0 end as sdate17, 
        case when day(bk.SP_BookDate) = 18 then count(bk.SP_ID) else 0 end as sdate18, 
        case when day(bk.SP_BookDate) = 19 then count(bk.SP_ID) else 0 end as sdate19, 
        case when day(bk.SP_BookDate) = 20 then count(bk.SP_ID) else 0 end as sdate20, 
        case when day(bk.SP_BookDate) = 21 then count(bk.SP_ID) else 0 end as sdate21, 
        case when day(bk.SP_BookDate) = 22 then count(bk.SP_ID) else 0 end as sdate22, 
        case when day(bk.SP_BookDate) = 23 then count(bk.SP_ID) else 0 end as sdate23, 
        case when day(bk.SP_BookDate) = 24 then count(bk.SP_ID) else 0 end as sdate24, 
        case when day(bk.SP_BookDate) = 25 then count(bk.SP_ID) else 0 end as sdate25, 
        case when day(bk.SP_BookDate) = 26 then count(bk.SP_ID) else 0 end as sdate26, 
        case when day(bk.SP_BookDate) = 27 then count(bk.SP_ID) else 0 end as sdate27, 
        case when day(bk.SP_BookDate) = 28 then count(bk.SP_ID) else 0 end as sdate28, 
        case when day(bk.SP_BookDate) = 29 then count(bk.SP_ID) else 0 end as sdate29, 
        case when day(bk.SP_BookDate) = 30 then count(bk.SP_ID) else 0 end as sdate30, 
        case when day(bk.SP_BookDate) = 31 then count(bk.SP_ID) else 0 end as sdate31, 
        
        case when day(bk.SP_BookDate) = 1 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate1, 
        case when day(bk.SP_BookDate) = 2 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate2, 
        case when day(bk.SP_BookDate) = 3 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate3,
        case when day(bk.SP_BookDate) = 4 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate4,
        case when day(bk.SP_BookDate) = 5 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate5, 
        case when day(bk.SP_BookDate) = 6 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate6, 
        case when day(bk.SP_BookDate) = 7 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate7, 
        case when day(bk.SP_BookDate) = 8 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate8,
        case when day(bk.SP_BookDate) = 9 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate9, 
        case when day(bk.SP_BookDate) = 10 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate10, 
        case when day(bk.SP_BookDate) = 11 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate11, 
        case when day(bk.SP_BookDate) = 12 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate12, 
        case when day(bk.SP_BookDate) = 13 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate13, 
        case when day(bk.SP_BookDate) = 14 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate14,
        case when day(bk.SP_BookDate) = 15 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate15, 
        case when day(bk.SP_BookDate) = 16 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate16, 
        case when day(bk.SP_BookDate) = 17 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate17, 
        case when day(bk.SP_BookDate) = 18 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate18, 
        case when day(bk.SP_BookDate) = 19 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate19, 
        case when day(bk.SP_BookDate) = 20 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate20, 
        case when day(bk.SP_BookDate) = 21 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate21, 
        case when day(bk.SP_BookDate) = 22 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate22, 
        case when day(bk.SP_BookDate) = 23 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate23, 
        case when day(bk.SP_BookDate) = 24 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate24, 
        case when day(bk.SP_BookDate) = 25 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate25, 
        case when day(bk.SP_BookDate) = 26 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate26, 
        case when day(bk.SP_BookDate) = 27 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate27, 
        case when day(bk.SP_BookDate) = 28 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate28, 
        case when day(bk.SP_BookDate) = 29 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate29, 
        case when day(bk.SP_BookDate) = 30 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate30, 
        case when day(bk.SP_BookDate) = 31 then 1.0*SUM(t.T_Duration)/bl.b_MaxBookDuration*100 else 0 end as pdate31, 
        1.0*bl.b_MaxBookDuration/60 [MaxBlock],
        bk.SP_BookDate as SpotDate 
         from vwBooking bk left join vwBlock bl on bk.S_SubBlockID = bl.SB_ID and bk.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                            inner join vwTape t on bk.BS_TapeID = t.T_ID
                            inner join vwContract c on bk.BS_ContractSectionID = c.CS_ID
	 where bk.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11} 
        group by bk.SP_BookDate, 
            bl.B_StartTime, bl.B_EndTime, bl.BN_BroadcastTime, bl.B_Code, bl.b_MaxBookDuration
            ) TLPS
            
group by year( TLPS.SpotDate), month( TLPS.SpotDate), TLPS.Block, TLPS.BN_BroadcastTime, TLPS.[MaxBlock]
order by year( TLPS.SpotDate), month( TLPS.SpotDate), TLPS.BN_BroadcastTime"
                    , Paramenterized("c.C_Code", "=", this.Contract)
                    , Paramenterized("c.CS_Code", "=", this.ContractSection)
                    , Paramenterized("bk.BS_Code", "=", this.BookSchedule)
                    , Paramenterized("t.T_Code", "=", this.Tape)
                    , Paramenterized("t.P_Code", "=", this.Product)
                    , Paramenterized("bl.B_StartTime", ">=", this.FromBlockTime)
                    , Paramenterized("bl.B_EndTime", "<=", this.ToBlockTime)
                    , Paramenterized("bk.SP_BookDate", ">=", this.FromDate)
                    , Paramenterized("bk.SP_BookDate", "<=", this.ToDate)
                    , GetCustomersPara(ChooseType.Block, "bl.B_Code")
                    , GetCustomersPara(ChooseType.Customer, "c.Cus_Code")
                    ,CType);
            DBAccess ins = DBAccess.CreateInstance();
            DataSet data = new DataSet();
            
            ins.ExecuteQuery(query, out data, getlistChanelChecked());
            return data;
        }
        /// <summary>
        /// Only builds and returns the SQL text for the per-day block summary; it does not execute
        /// it. Here the customer filter is {0} and the block list is {10}, unlike the other
        /// queries. All terms are ANDed, so the order does not change the result, but each argument
        /// must match its placeholder index.
        /// </summary>
        public string ThoiLuongTongHop()
        {
            // Tỷ lệ Book is a fraction, not a percentage: 90 used of 120 gives 0.75, and Thời
            // lượng còn lại gives 30. The remainder turns negative when usage exceeds
            // SB_MaxDuration. The join to Chanel on 1=1 pairs every row with every Chanel row, and
            // ch.Code is grouped, so each block and day appears once per channel row. If Chanel is
            // empty, the left join still keeps the rows, with a NULL Kênh.
            string query = string.Format(@"select 
                bl.BN_Name as [Block],
                bl.B_Code as [Mã Block],
                bl.SB_Name as [Khung chương trình],
                year(b.SP_BookDate) AS [Năm], 
                month(b.SP_BookDate) AS [Tháng], 
                b.SP_BookDate AS [Ngày], 
                dbo.myWeekDay(b.SP_BookDate) AS [Thứ],
                dbo.myQuater(b.SP_BookDate) AS [Quý]
                ,COUNT(b.SP_ID) as [Số spot]
                ,bl.SB_MaxDuration as [Thời lượng tối đa]
                ,SUM(t.T_Duration) as [Thời lượng sử dụng]
                ,bl.SB_MaxDuration - SUM(t.T_Duration) as [Thời lượng còn lại]
                ,SUM(1.0*t.T_Duration)/bl.SB_MaxDuration as [Tỷ lệ Book] , ch.Code as [Kênh]
                from vwBooking b left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                inner join vwTape t on b.BS_TapeID = t.T_ID
                inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                left join Chanel ch on 1=1
                where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                group by bl.BN_Name, bl.B_Code, bl.SB_Name, b.SP_BookDate,bl.SB_MaxDuration , ch.Code
                ", GetCustomersPara(ChooseType.Customer, "c.Cus_Code")
                    , Paramenterized("c.C_Code", "=", this.Contract)
                    , Paramenterized("c.CS_Code", "=", this.ContractSection)
                    , Paramenterized("b.BS_Code", "=", this.BookSchedule)
                    , Paramenterized("t.T_Code", "=", this.Tape)
                    , Paramenterized("t.P_Code", "=", this.Product)
                    , Paramenterized("bl.B_StartTime", ">=", this.FromBlockTime)
                    , Paramenterized("bl.B_EndTime", "<=", this.ToBlockTime)
                    , Paramenterized("b.SP_BookDate", ">=", this.FromDate)
                    , Paramenterized("b.SP_BookDate", "<=", this.ToDate)
                    , GetCustomersPara(ChooseType.Block, "bl.B_Code")
                    , CType);
            return query;
        }
        /// <summary>
        /// Rebuilds the spot-detail query text on every read; nothing is cached or executed here.
        /// </summary>
        public string ThoiLuong
        {
            get
            {
                // T/L sử dụng multiplies the spot count by T_Duration. That is valid because
                // T_Duration is in the GROUP BY and so is the same for every row of a group: 4
                // spots of a 30-unit tape give 120. Spot ưu tiên counts positions other than 'A'.
                // A NULL SP_Position compares as unknown and adds 0. The Program join maps
                // S_WeekDay 0 to Su and 1 through 6 to Mo through Sa, and also requires the
                // booking date to fall inside the program's range. If several programs match, the
                // booking is counted once per program name. The inner joins to ProductCategory and
                // Product drop tapes that lack either. SB_Order can appear in ORDER BY without
                // being selected because it is in the GROUP BY.
                string query = string.Format(@"select
                            bl.BN_BroadcastTime as [T/g PS],
                            year(b.SP_BookDate) AS [Năm], 
                            month(b.SP_BookDate) AS [Tháng], 
                            b.SP_BookDate AS [Ngày], 
                            dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                            dbo.myQuater(b.SP_BookDate) AS [Quý], 
                            c.Cus_Name as [Khách hàng], bl.SB_Name as [CUT],
                            bl.SB_MaxDuration as [T/L tối đa], 
                            t.T_Duration as [T/L băng], COUNT(*) as [Số spot], 
                            count(b.SP_ID)*t.T_Duration as [T/L sử dụng],
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end) as[Spot ưu tiên], 
                            sum(b.SpotFree) as[Spot free], 
                            b.SP_Position as [Vị trí],
                            b.BS_Code as [Lịch book], t.T_Code as [Mã băng],
                            t.T_Name as [Tên băng],
                            t.P_Name as [Sản phẩm],
                            pc.Name as [Nhóm sản phẩm],
                            bl.B_Code as [Mã Block],
                            bl.BN_Name as [Tên Block],
                            pg.Name as [Chương trình],
                            b.SP_Note as [Ghi chú spot],
                            b.BS_Note as [Ghi chú book],
                            c.CS_Code as [Điều khoản],
                            pro.BrandName as [Brand],
                            ch.Code as [Kênh],
                            em.Name as [Nhân viên quản lý]
                        from vwBooking b left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                            inner join vwTape t on b.BS_TapeID = t.T_ID
                            inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                            --left join Program pg on pg.BlockID = bl.B_ID and pg.StartTime <= b.SP_BookDate and pg.EndTime >= b.SP_BookDate
                            --left join Program pg on pg.ID = b.S_ProgramID
                            left join Program pg on pg.BlockID = bl.B_ID and 
								((b.S_WeekDay = 1 and pg.Mo = 1) or 
								(b.S_WeekDay = 2 and pg.Tu = 1) or 
								(b.S_WeekDay = 3 and pg.We = 1) or 
								(b.S_WeekDay = 4 and pg.Th = 1) or 
								(b.S_WeekDay = 5 and pg.Fr = 1) or 
								(b.S_WeekDay = 6 and pg.Sa = 1) or 
								(b.S_WeekDay = 0 and pg.Su = 1)) and b.SP_BookDate between pg.StartTime and pg.EndTime
                            inner join ProductCategory pc on pc.ID = t.P_ProductCategoryID
                            inner join Product pro on pro.ID = t.P_ID
                            left join Chanel ch on 1=1
                            left join Employee em on em.ID = c.C_EmployeeID
                        where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                        group by c.CS_Code, b.SP_BookDate, bl.BN_BroadcastTime, bl.B_Code, bl.BN_Name,
                            bl.SB_Name,bl.SB_Order , pg.Name, pc.Name,
                            bl.SB_MaxDuration, c.Cus_Name, b.BS_Code, t.T_Code,
                            t.T_Name, t.T_Duration, t.P_Name, b.SP_Position, b.BS_Note, b.SP_Note, pro.BrandName, ch.Code, em.Name
                        order by b.SP_BookDate, bl.BN_BroadcastTime,bl.SB_Order
                        "
                        , Paramenterized("c.C_Code", "=", this.Contract)
                        , Paramenterized("c.CS_Code", "=", this.ContractSection)
                        , Paramenterized("b.BS_Code", "=", this.BookSchedule)
                        , Paramenterized("t.T_Code", "=", this.Tape)
                        , Paramenterized("t.P_Code", "=", this.Product)
                        , Paramenterized("bl.B_StartTime", ">=", this.FromBlockTime)
                        , Paramenterized("bl.B_EndTime", "<=", this.ToBlockTime)
                        , Paramenterized("b.SP_BookDate", ">=", this.FromDate)
                        , Paramenterized("b.SP_BookDate", "<=", this.ToDate)
                        , GetCustomersPara(ChooseType.Block, "bl.B_Code")
                        , GetCustomersPara(ChooseType.Customer, "c.Cus_Code")
                        , CType);
                return query;
            }
        }
        /// <summary>
        /// Builds the SQL condition for the customer or block list chosen in the form, used as one
        /// ANDed placeholder. It returns "(1 = 1)" in three cases: the matching check box is off,
        /// the list is empty, or type is neither Customer nor Block. In each case the term does not
        /// narrow the result.
        /// </summary>
        private string GetCustomersPara(ChooseType type , string name)
        {
            string tmp = " (";

            // Stays empty when type matches no case below, which leads to the neutral return.
            IList<ChoosenObj> objs=new List<ChoosenObj>();
            switch (type)
            {
                case ChooseType.Customer:
                    if (!checkEdit_Customer.Checked)
                    {
                        // The template ANDs every placeholder, so an always-true term removes this
                        // filter without breaking the SQL syntax.
                        return "(1 = 1)";
                    }
                    objs = listChooseObjCtrl_Customers.Objs;
                    break;
                case ChooseType.Block:
                    if (!checkEdit_BlockList.Checked)
                    {
                        return "(1 = 1)";
                    }
                    objs = listChooseObjCtrl_Blocks.Objs;
                    break;

            }

            // An enabled filter with nothing chosen is treated as no filter, not as one that
            // matches nothing.
            if (objs.Count==0)
            {
                return "(1 = 1)";
            }

            if (objs.Count == 1)
            {
                // Example: the single code K1 with name "c.Cus_Code" gives " (c.Cus_Code = 'K1')
                // ".
                return " (" + name + " = '" + EscapeSqlLiteral(objs[0].Code) + "') ";
            }

            // Every code except the last gets a trailing "or", and the last is appended without
            // one. For K1, K2, K3 the result is " ( name = 'K1' or name = 'K2' or name = 'K3' ) ".
            // The surrounding parentheses are required. Inside the ANDed WHERE clause an unwrapped
            // OR binds looser than AND and would let rows bypass every other filter. A duplicated
            // code only repeats the same comparison.
            for (int i = 0; i < objs.Count - 1; i++)
            {
                tmp += string.Format(" {0} = '{1}' or", name, EscapeSqlLiteral(objs[i].Code));
            }
            tmp += string.Format(" {0} = '{1}'", name, EscapeSqlLiteral(objs[objs.Count - 1].Code));
            tmp += " ) ";
            return tmp;
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal: a'b becomes
        /// a''b. Null passes through as null. C# concatenation and string.Format render null as
        /// nothing, so a null code produces a comparison against an empty literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
