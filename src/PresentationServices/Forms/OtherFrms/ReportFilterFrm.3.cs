using System;
using System.Data;
using System.Windows.Forms;
using DataAccessServices;
using TVAMS.MultipleLanguages;
using TVAMS.UTIL;
using System.Xml.Serialization;
using DevExpress.XtraEditors;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    public partial class ReportFilterFrm : Form
    {
        public string BangKeQuangCao
        {
            //Bảng kê quảng cáo
            get
            {
                string query = "SELECT c.CUS_Name AS [Khách hàng], c.C_Code AS [Hợp đồng], c.CS_Code AS [Điều khoản], " +
                "year(b.SP_BookDate) AS [Năm], month(b.SP_BookDate) AS [Tháng], b.SP_BookDate AS [Ngày], dbo.myWeekDay(b.SP_BookDate) AS [Thứ], " +
                "dbo.myQuater(b.SP_BookDate) AS [Quý], b.BS_Code AS [Mã lịch], " +
                "bl.BN_Name AS [Block], bl.B_Code AS [Mã Block], bl.BN_BroadcastTime AS [Vệt giờ], " +
                "t.T_Code AS [Mã băng], t.T_Name AS [Tên băng], t.T_Duration AS [Thời lượng], " +
                "isnull(t.T_Duration, 0)*count(*) AS [Tổng T/L], " +
                "c.CT_Name as [Loại], " + 
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_Amount)*1000.0, 1) AS [Đơn giá], " +
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossAmount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100)*1000.0*(100 - c.CS_BonusDiscount)/100, 0) AS [Thành tiền], " +
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossPriorityAmount)*1000.0, 1) AS [Giá ưu tiên], " +
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossAmount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100)*1000.0*(100 - c.CS_BonusDiscount)/100, 0) + " +
                "[dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossPriorityAmount)*1000.0, 1) AS [Tổng cộng], " +
                "SUM(b.SP_IsPriority) AS [Spot ưu tiên], COUNT(*) AS[Số spot], " +
                "sum(case when b.SP_Position <> 'A' then 1 else 0 end) AS [Số spot ƯT], " +
                "SUM(std.Ratio) AS [Số spot 30s], " +
                "t.P_Name AS [Sản phẩm], " +
                "[dbo].[ToMoney]({12}, c.C_ID, dbo.GetDiscount(c.CS_Discount, b.P_Discount), 0) AS [Chiết khấu], " +
				"[dbo].[ToMoney]({12}, c.C_ID, c.CS_BonusDiscount, 0) AS [Chiết khấu thưởng], " +
                "bl.BG_Name AS [Nhóm Block], SUM(t.T_Duration) AS [T/L sử dụng], bl.SB_MaxDuration AS [T/L tối đa], pg.Name AS [Chương trình], " +
                "b.SP_Position AS [Vị trí], b.SP_Ord AS [Thứ tự], bl.SB_Name as [CUT] " +
                "FROM vwBooking b INNER JOIN vwContract c ON b.BS_ContractSectionID = c.CS_ID " +
                "INNER JOIN vwTape t ON b.BS_TapeID = t.T_ID " +
                "INNER JOIN vwBlock bl ON b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate " +
                "left join Program pg on pg.BlockID = bl.B_ID and \r\n\t\t\t\t\t\t\t\t\t" +
                "((b.S_WeekDay = 1 and pg.Mo = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 2 and pg.Tu = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 3 and pg.We = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 4 and pg.Th = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 5 and pg.Fr = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 6 and pg.Sa = 1) or \r\n\t\t\t\t\t\t\t\t\t" +
				"(b.S_WeekDay = 0 and pg.Su = 1)) and b.SP_BookDate between pg.StartTime and pg.EndTime  " +
                "INNER JOIN Chanel cn ON b.BS_ChanelID = cn.ID, StdDuration std WHERE std.MinDur < t.T_Duration AND t.T_Duration <= std.MaxDur " +
                "and b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}" +
                "GROUP BY c.C_SignSource, c.CUS_Name, c.C_ID, c.C_Code, C.C_Content, C.CS_Code, C.CS_Discount, c.CS_BonusDiscount, b.P_Discount, t.T_Code, t.T_Name, t.T_Duration, t.P_Name, bl.BN_BroadcastTime, bl.B_Code, bl.BN_Name, bl.SB_Name, c.CT_Name, bl.B_Name, bl.BG_PrintedName, pg.Name, bl.BG_Name, bl.SB_Name, bl.SB_MaxDuration, cn.Name, year(b.SP_BookDate),month(b.SP_BookDate), day(b.SP_BookDate), " +
                "b.SP_BookDate,b.BS_Code, dbo.myWeekDay(b.SP_BookDate), b.SP_Position, b.SP_Ord ";

                return string.Format(query,
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    Paramenterized("c.CS_Code", "=", ContractSection),
                    Paramenterized("b.BS_Code", "=", BookSchedule),
                    Paramenterized("t.T_Code", "=", Tape),
                    Paramenterized("t.P_Code", "=", Product),
                    Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                    Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                    Paramenterized("b.SP_BookDate", ">=", FromDate),
                    Paramenterized("b.SP_BookDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                    CType,
                    UserID);
            }
        }

        public string BangKeTheoDoiViTriUUTien
        {
            //Bảng kê theo dõi vị trí ưu tiên
            get
            {
                string query = @"SELECT 
                    c.Cus_Name AS [Khách hàng], 
                    c.C_Code AS [Hợp đồng], 
                    c.CS_Code as [Điều khoản],   
                    c.C_SignSource as [ĐV Ký], 
                    c.CT_Name as [Loại], 
                    YEAR(b.SP_BookDate) as [Năm], 
                    MONTH(b.SP_BookDate) as [Tháng], 
                    b.SP_BookDate AS [Ngày], 
                    dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                    dbo.myQuater(b.SP_BookDate) AS [Quý], 
                    [dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_GrossPriorityAmount), 1) as [Giá ưu tiên], 
                    SUM(case when b.SP_Position <> 'A' then 1 else 0 end) as [Spot ưu tiên], 
                    SUM(case when b.SP_Position <> 'A' then 1 else 0 end) + SUM(case when b.SP_Position = 'A' and b.SP_Pending = 1 then 1 else 0 end) as [Spot ưu tiên-all], 
                    --case when SUM(case when len(b.SP_Note) > 0 or len(b.BS_Note) > 0 then 1 else 0 end) = 0 then -1 else 1.0*SUM(case when b.SP_Position <> 'A' then 1 else 0 end) + SUM(case when b.SP_Position = 'A' and b.SP_Pending = 1 then 1 else 0 end)/SUM(case when len(b.SP_Note) > 0 or len(b.BS_Note) > 0 then 1 else 0 end) end as [Ưu tiên còn lại] ,
                    SUM(case when len(b.SP_Note) > 0 or len(b.BS_Note) > 0 then 1 else 0 end) - SUM(case when b.SP_Position <> 'A' then 1 else 0 end) as [Ưu tiên còn lại] ,
                    SUM(case when len(b.SP_Note) > 0 or len(b.BS_Note) > 0 then 1 else 0 end) as [Số spot ưu tiên yêu cầu],
                    bl.B_Name as [Block], 
                    bl.BG_Name as [Nhóm Block], 
                    bl.SB_Name as [CUT], 
                    t.p_Name as [Tên sản phẩm], 
                    b.SP_Position as [Vị trí], 
                    b.SP_Note as [Ghi chú spot], 
                    b.BS_Note as [Ghi chú book] ,
                    [dbo].[ToMoney]({12}, c.C_ID, SUM(b.SP_Amount), 1) as [Đơn giá],
                    b.BS_Code as [Mã lịch],
                    t.T_Name as [Tên băng]
                FROM    dbo.vwBooking b INNER JOIN 
                        dbo.vwContract c ON b.BS_ContractSectionID = c.CS_ID 
                        --INNER JOIN dbo.vwBlock bl ON b.S_SubBlockID = bl.SB_ID 
                        left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                        inner join vwTape t on t.T_ID = b.BS_TapeID 
                WHERE b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                GROUP BY c.C_SignSource, c.Cus_Name, c.C_ID, c.C_Code, c.CS_Code,  c.CT_Name, 
                        YEAR(b.SP_BookDate), dbo.myQuater(b.SP_BookDate),MONTH(b.SP_BookDate), dbo.myWeekDay(b.SP_BookDate), b.SP_BookDate, bl.B_Name,bl.BG_Name, bl.SB_Name, t.T_Name, t.p_Name, b.BS_Code, b.SP_Position, b.BS_Note, b.SP_Note ";
                return string.Format(query,
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    Paramenterized("c.CS_Code", "=", ContractSection),
                    Paramenterized("b.BS_Code", "=", BookSchedule),
                    Paramenterized("t.T_Code", "=", Tape),
                    Paramenterized("t.P_Code", "=", Product),
                    Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                    Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                    Paramenterized("b.SP_BookDate", ">=", FromDate),
                    Paramenterized("b.SP_BookDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                    CType,
                    UserID);
            }
        }

        public string BangKeTheoDoiThucBookQuaTungThoiKy
        {
            get
            {
                string query = "SELECT c.Cus_Name AS [Khách hàng], c.C_Code AS [Hợp đồng], " +
                    "c.CT_Name as [Loại hợp đồng], " +
                    "C.C_Content as [Nội dung], " +
                    "c.CS_Code as [Điều khoản],  c.C_SignSource as [ĐV Ký], " +                
                    "c.CS_Value as [Giá trị ĐK], c.CS_ExcludeValue as [GT trao đổi], (c.CS_Value + c.CS_ExcludeValue) as [Tổng giá trị], " +
                    "YEAR(b.SP_BookDate) as [Năm], MONTH(b.SP_BookDate) as [Tháng], dbo.myQuater(b.SP_BookDate) AS [Quý], " +
                    "[dbo].[ToMoney]({12}, c.C_ID, SUM(isnull(b.SP_Amount,0) * (100 - isnull(dbo.GetDiscount(c.CS_Discount, b.P_Discount),0))/100*(100 - c.CS_BonusDiscount)/100), 0) AS [Giá trị], " +
                    " [dbo].[ToMoney]({12}, c.C_ID, SUM(isnull(b.SP_GrossAmount,0) * (100 - isnull(dbo.GetDiscount(c.CS_Discount, b.P_Discount),0))/100*(100 - c.CS_BonusDiscount)/100), 0) as [Thành tiền], " +
                    "Count(*) AS [Số spot],  SUM(t.STD_Spot30Ratio) AS [Số spot 30s], " +
                    "bl.BN_Name as [Block], bl.BG_Name as [Nhóm Block] " +

                    "FROM    dbo.vwBooking b INNER JOIN " +
                    "dbo.vwContract c ON b.BS_ContractSectionID = c.CS_ID INNER JOIN " +
                            "dbo.vwBlock bl ON b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate " +
                            "INNER JOIN  " +
                        "dbo.vwTape t ON b.BS_TapeID = t.T_ID\t " +
                    "WHERE b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}" +
                    "GROUP BY c.C_SignSource, c.Cus_Name, c.C_Code, c.C_ID,  c.CS_Code,  c.CT_Name, c.CS_Value,c.CS_ExcludeValue, " +
                    "YEAR(b.SP_BookDate), dbo.myQuater(b.SP_BookDate),MONTH(b.SP_BookDate), " +
                    "bl.BN_Name,bl.BG_Name,c.C_Content ";
                return string.Format(query,
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    Paramenterized("c.CS_Code", "=", ContractSection),
                    Paramenterized("b.BS_Code", "=", BookSchedule),
                    Paramenterized("t.T_Code", "=", Tape),
                    Paramenterized("t.P_Code", "=", Product),
                    Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                    Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                    Paramenterized("b.SP_BookDate", ">=", FromDate),
                    Paramenterized("b.SP_BookDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                    CType,
                    UserID);
            }
        }

        public string BangKeTheoDoiTraQuyenLoi
        {
            get
            {
                string fromDateStr = "";
                if (FromDate == DateTime.MinValue)
                    fromDateStr = DateTimeUtil.MinDate.ToString();
                string toDateStr = "";
                if (ToDate == DateTime.MinValue)
                    toDateStr = DateTimeUtil.MinDate.ToString();

                string query = "SELECT  year(b.SP_BookDate) AS [Năm], month(b.SP_BookDate) AS [Tháng], " +
                    "b.SP_BookDate AS [Ngày], dbo.myWeekDay(b.SP_BookDate) AS [Thứ], dbo.myQuater(b.SP_BookDate) AS [Quý], " +
                    "c.Cus_Name AS [Khách hàng], " +
                    "c.C_Code AS [Hợp đồng], c.CS_Code as [Điều khoản],  c.C_SignSource as [ĐV Ký], c.CT_Name as [Loại], c.C_Content as [Nội dung], " +
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, c.CS_Value/1000, 1) as [Giá trị điều khoản], " +
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, c.CS_ExcludeValue/1000, 1) as [Giá trị trao đổi], " +
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, SUM(case when b.SP_BookDate < {0} THEN 1 ELSE 0 END * b.SP_Amount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100*(100 - c.CS_BonusDiscount)/100), 1) AS [Số đầu kỳ],  " +
                    
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, SUM(case when b.SP_BookDate >= {0} THEN 1 ELSE 0 END * b.SP_Amount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100*(100 - c.CS_BonusDiscount)/100), 1) AS [Thực book trong kỳ],  " +
                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, c.CS_ExcludeValue/1000 - SUM(b.SP_Amount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100*(100 - c.CS_BonusDiscount)/100), 1) as [Còn lại trao đổi], " +

                    "[dbo].[ToMoney](" + UserID + ", c.C_ID, c.CS_Value/1000 - SUM(b.SP_Amount * (100 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100*(100 - c.CS_BonusDiscount)/100), 1) as [Còn lại điều khoản] " +
                    "FROM dbo.vwBooking b INNER JOIN dbo.vwContract c ON b.BS_ContractSectionID = c.CS_ID " +
                    "INNER JOIN dbo.vwBlock bl ON b.S_SubBlockID = bl.SB_ID inner join vwTape t on b.BS_TapeID = t.T_ID  " +
                    string.Format(" WHERE b.SP_Status in (0, 1, 4) and {0} and {1} and {2} and {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}",
                        GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                        Paramenterized("c.CT_Code", "=", Contract),
                        Paramenterized("c.CS_Code", "=", ContractSection),
                        Paramenterized("b.BS_Code", "=", BookSchedule),
                        Paramenterized("t.P_Code", "=", Product),
                        Paramenterized("t.T_Code", "=", Tape),
                        Paramenterized("b.SP_BookDate", ">=", FromDate),
                        Paramenterized("b.SP_BookDate", "<=", ToDate),
                        Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                        Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                        GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                        CType) +
                    "GROUP BY b.SP_BookDate, c.C_SignSource, c.Cus_Name, c.C_ID, c.C_Code, c.CS_Code, c.CT_Name, c.CS_ExcludeValue, c.C_Content, c.CS_Value ";


                return string.Format(query,
                    "'" + fromDateStr + "'",
                    GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                    Paramenterized("c.C_Code", "=", Contract),
                    "'" + toDateStr + "'");

            }

        }

    
        public DataSet GetBangKeGRP()
        {
            string query = @"
select cus.PrintedName as Cus_PrintedName, ct.Code as C_Code
, t.Name as T_Name, p.Name as P_Name
, YEAR(grp.BookMonth)as [Year], MONTH(grp.BookMonth) as [Month], t.Code as T_Code, t.Duration as T_Duration
, sum(grp.RequestGRP) as CS_RequestRating, sum(grp.GPRP) as GPRP, grp.CPRP, e.Name as Emp
, grp.MaxGRP as CS_MaxGRP
--,bs.Code
, CountSpots.SpotNum as Spots
,case when grp.PurchaseGRP <> 0 then grp.PurchaseGRP*grp.CPRP when sum(grp.GPRP) <= grp.MaxGRP then grp.CPRP*sum(grp.GPRP) when grp.PurchaseGRP is null or grp.PurchaseGRP = 0 then grp.CPRP*grp.MaxGRP else grp.PurchaseGRP*grp.CPRP end as GrossValue
,case when grp.PurchaseGRP <> 0 then grp.PurchaseGRP*grp.CPRP when sum(grp.GPRP) <= grp.MaxGRP then sum(grp.GPRP) when grp.PurchaseGRP is null or grp.PurchaseGRP = 0 then grp.MaxGRP else grp.PurchaseGRP end as GrossGRP
,cs.Discount + cs.BonusDiscount as Discount
from GRP grp inner join Tape t on grp.TapeID = t.ID
inner join ContractSection cs on grp.ContractSectionID = cs.ID --and cs.CType = 0
inner join (select bs.ContractSectionID, bs.TapeID, MONTH(bs.ValidFrom) as [Month], count(sp.ID) as SpotNum from 
BookScheduler bs 
inner join Spot sp on sp.BookScheudlerID = bs.ID
where sp.Status in (0, 1, 4)
group by bs.ContractSectionID, bs.TapeID, MONTH(bs.ValidFrom)
) CountSpots on CountSpots.ContractSectionID = cs.ID and CountSpots.TapeID = t.ID and CountSpots.[Month] = MONTH(grp.BookMonth)
inner join Contract ct on cs.ContractID = ct.ID
inner join Customer cus on ct.CustomerID = cus.ID
inner join Product p on t.ProductID = p.ID
inner join Employee e on e.ID = ct.EmployeeID
where {0} AND {1} AND {2} AND {3} and {4} and {5} and {6}
group by YEAR(grp.BookMonth), MONTH(grp.BookMonth), e.Name, cus.PrintedName, ct.Code, cs.Discount, cs.BonusDiscount, t.Code, t.Duration, t.Name, p.Name
, grp.ID, grp.CPRP, grp.MaxGRP, grp.PurchaseGRP, cs.id, CountSpots.SpotNum--, bs.Code--, cs.id,
order by YEAR(grp.BookMonth), MONTH(grp.BookMonth), p.Name, t.Name, t.Duration, t.Code";
            query = string.Format(query,
                            GetCustomersPara(ChooseType.Customer, "cus.Code"),
                            Paramenterized("ct.Code", "=", Contract),
                            Paramenterized("cs.Code", "=", ContractSection),
                            Paramenterized("t.Code", "=", Tape),
                            Paramenterized("p.Code", "=", Product),
                            Paramenterized("grp.BookMonth", ">=", FromDate),
                            Paramenterized("grp.BookMonth", "<=", ToDate));

            DBAccess dA = DBAccess.CreateInstance();
            DataSet result = new DataSet();
            dA.ExecuteQuery(query, out result, getlistChanelChecked());
            return result;

        }

        public DataSet GetTheoDoiDiscountGRP()
        {
            string query = @"select grp.Cus_PrintedName, grp.Cus_Address, grp.Cus_Phone, grp.Cus_Fax, grp.C_Code, grp.CS_Code, SUM(grp.GRP30*grp.CPRP) as [Value], grp.Year as [Year], grp.Month as [Month], grp.CS_Discount, grp.CS_BonusDiscount
from (
select  c.Cus_PrintedName, c.Cus_Address, c.Cus_Phone, c.Cus_Fax, c.CS_Code, c.C_Code, c.CS_Discount, c.CS_BonusDiscount, year(b.SP_BookDate)as [Year], 
	month(b.SP_BookDate) as [Month],t.T_Code, 
	t.T_Name, t.T_Duration, t.P_Name,g.GPRP as GPRP,
	count(*) as Spots, g.RequestGRP as CS_RequestRating, 
	g.MaxGRP as CS_MaxGRP, 
	case when g.GPRP < g.MaxGRP then g.GPRP else g.MaxGRP end as GrossGRP, 
		g.CPRP as CPRP,  (case when g.GPRP < g.MaxGRP then g.GPRP else g.MaxGRP end)*g.CPRP as GrossValue,t.STD_Spot30Ratio*g.GPRP as GRP30, e.Name as Emp 
    from vwContract c inner join vwBooking b on c.CS_ID = b.BS_ContractSectionID                               
		inner join vwTape t on b.BS_TapeID = t.T_ID inner join GRP g on g.ContractSectionID = c.CS_ID and MONTH(g.BookMonth) = MONTH(b.SP_BookDate)
		inner join Employee e on e.ID = c.C_EmployeeID inner join (             
		select contractsectionID, sum(gprp) as gprp from BookScheduler bsch group by contractsectionID) book on book.contractsectionID = c.CS_ID
					where c.C_CType = 1 and b.SP_Status in (0, 1, 4)  AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10}
        group by c.Cus_PrintedName, c.Cus_Address, c.Cus_Phone, c.Cus_Fax, c.C_Code, c.CS_Code, c.CS_Discount, c.CS_BonusDiscount, year(b.SP_BookDate), month(b.SP_BookDate), e.Name, t.P_Name,t.T_Code, t.T_Name, t.T_Duration, t.STD_Spot30Ratio, g.GPRP, g.RequestGRP, g.MaxGRP, g.CPRP--, book.GPRP
                ) grp
                
group by grp.Cus_PrintedName, grp.Cus_Address, grp.Cus_Phone, grp.Cus_Fax, grp.Year, grp.Month, grp.C_Code, grp.CS_Code, grp.CS_Discount, grp.CS_BonusDiscount";
            query = string.Format(query,
                GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                Paramenterized("c.C_Code", "=", Contract),
                Paramenterized("c.CS_Code", "=", ContractSection),
                Paramenterized("b.BS_Code", "=", BookSchedule),
                Paramenterized("t.T_Code", "=", Tape),
                Paramenterized("t.P_Code", "=", Product),
                Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                Paramenterized("b.SP_BookDate", ">=", FromDate),
                Paramenterized("b.SP_BookDate", "<=", ToDate),
                GetCustomersPara(ChooseType.Block, "bl.B_Code")
                );
            DBAccess dA = DBAccess.CreateInstance();
            DataSet result = new DataSet();
            dA.ExecuteQuery(query, out result, getlistChanelChecked());
            return result;
        }
    }
}
