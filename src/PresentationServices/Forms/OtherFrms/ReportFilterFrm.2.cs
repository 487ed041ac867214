using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    public partial class ReportFilterFrm : Form
    {
        public string BangGiaPS
        {
            get
            {
                string raw = "select CONVERT(varchar(5), sb.StartTime, 14) + '-' + CONVERT(varchar(5), sb.EndTime, 14) as [Thời gian],\r\n                            sb.Name as [Mã giờ quảng cáo], case when sb.[Order] = 0 then N'Trước' when sb.[Order] > 0 and sb.[Order] < 10 then N'Giữa' else N'Sau' end as [Vị trí],\r\n                            dbo.[mySmallIntWeekDay](sl.WeekDay) as [Thứ], bl.PrintedName as [Nội dung],\r\n                            p.Code as [Bảng giá], pd.Unit as [Đơn giá], pd.Amount as [Giá trị],\r\n                            case when pd.PriceType = 0 then N'Bằng đơn giá' else N'Qui tắc tam xuất' end as [Cách tính],\r\n                            sl.StartDate as [Áp dùng từ],  sl.EndDate as [Áp dụng đến]\r\n                        from Price p inner join AdType_Price ap on p.ID = ap.PriceID\r\n                            inner join PriceDetail pd on pd.AdType_PriceID = ap.ID\r\n                            inner join Slot sl on sl.PriceID = p.ID\r\n                            inner join SubBlock sb on sl.SubBlockID = sb.ID\r\n                            inner join Block bl on sb.BlockID = bl.ID\r\n                        --where {0} and {1} and {2}\r\n                        group by sb.StartTime, sb.EndTime, sb.[Order], sb.Name, bl.PrintedName, p.Code, pd.Unit, pd.Amount, pd.PriceType, sl.WeekDay, sl.StartDate, sl.EndDate\r\n                        order by sb.StartTime, sb.EndTime, sb.[Order], sb.Name, bl.PrintedName, pd.Unit, pd.Amount, pd.PriceType, sl.WeekDay\r\n                        ";

                return string.Format(raw,
                    Paramenterized("sl.StartDate", ">=", FromDate),
                    Paramenterized("sl.EndDate", "<=", ToDate),
                    GetCustomersPara(ChooseType.Block, "bl.Code"));
            }
        }

        public string BangTongKetQuangCaoVaViTriUT
        {
            get
            {
                string raw = "select c.Cus_PrintedName as [Khách hàng], c.C_Code as [Mã HĐ],\r\n                    c.C_Content as [Nội dung], \r\n                    --c.CT_Name as [Loại HĐ],\r\n                    c.CS_Code as [Mã ĐK], \r\n                    --c.C_SignSource as [Đơn vị ký], ch.Name as [Kênh],\r\n                    --blockTaiTro.PrintedName as [Block tài trợ], \r\n                    dbo.myWeekDay(b.SP_BookDate) as [Thứ],\r\n                    DAY(b.SP_BookDate) as [Ngày], MONTH(b.SP_BookDate) as [Tháng],\r\n                    YEAR(b.SP_BookDate) as [Năm], b.BS_Code as [Mã book],\r\n                    dbo.myQuater(b.SP_BookDate) AS [Quý], \r\n                    t.T_Duration as [Thời lượng], \r\n                    --SUM(t.T_Duration) as [Tổng T/L],\r\n                    [dbo].[ToMoney]({12}, c.C_ID, b.SP_GrossAmount, 1) as [Giá trị], b.SP_GrossPriorityAmount as [Giá trị ưu tiên],\r\n                    [dbo].[ToMoney]({12}, c.C_ID, b.SP_GrossAmount + b.SP_GrossPriorityAmount, 1) as [Thành tiền],\r\n                    COUNT(b.SP_IsPriority) as [Spot ưu tiên], count(b.IsRepaird) as [Spot trả trước],\r\n                    COUNT(b.SP_ID) as [Số spot], SUM(t.STD_Spot30Ratio) as [Số spot 30s],\r\n                    b.SP_Position as [Vị trí], t.P_Name as [Sản phẩm],\r\n                    t.T_Code as [Mã băng], ds.Name as [Buổi],  bl.BN_Name as [Block],\r\n                    bl.SB_Name as [Block phụ]\r\n                from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID\r\n                inner join vwTape t on b.BS_TapeID = t.T_ID\r\n                left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate\r\n                inner join Chanel ch on b.BS_ChanelID = ch.ID\r\n                inner join DaySession ds on bl.B_DaySessionID = ds.ID\r\n                left join Block blockTaiTro on c.C_BlockID = blockTaiTro.ID\r\n                    --where b.SP_IsBroadcast = 0 and b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}\r\n                    where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}\r\n                    group by\r\n                c.Cus_PrintedName , c.C_Code, c.C_ID,\r\n                c.C_Content, c.CT_Name ,\r\n                c.CS_Code, c.C_SignSource, ch.Name,\r\n                c.C_BlockID, dbo.myWeekDay(b.SP_BookDate),\r\n                t.T_Duration, \r\n                t.T_Code, ds.Name,  bl.BN_Name,\r\n                bl.SB_Name, blockTaiTro.PrintedName,\r\n                b.SP_BookDate, b.BS_Code,\r\n                b.SP_GrossAmount , b.SP_GrossPriorityAmount ,\r\n                b.SP_Position, t.P_Name \r\n                        ";

                return string.Format(raw,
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
                    UserID
                    );
            }
        }

        public string ChiTietDoanhThuGRP
        {
            get
            {
                string raw = "select c.C_Code as [Hợp đồng], bl.BN_BroadcastTime as [Giờ phát sóng], \r\n\tb.SP_GPRP as [GPRP],\r\n\tSUM(b.SP_GrossAmount) as [Giá trị],\r\n\tbl.BN_Name as [Block],\r\n    pg.Name as [Chương trình],\r\n    t.T_Name as [Tên băng], \r\n    COUNT(b.SP_ID) as [Số spot], \r\n    year(b.SP_BookDate) AS [Năm], \r\n    month(b.SP_BookDate) AS [Tháng], \r\n    b.SP_BookDate AS [Ngày], \r\n    dbo.myWeekDay(b.SP_BookDate) AS [Thứ], \r\n    dbo.myQuater(b.SP_BookDate) AS [Quý], \r\n    pc.Name as [Nhóm sản phẩm],\r\n    bl.SB_Name as [CUT], b.SP_Note as [Ghi chú], b.BS_Code as [Lịch book], t.T_Code [Mã băng],\r\n    t.T_Duration as [Thời lượng], t.P_Name as [Tên sản phẩm], c.Cus_PrintedName as [Khách hàng],\r\n    c.CG_Code as [Khách hàng cha] , ch.Code as [Kênh]\r\n    from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID and c.C_CType = 1\r\n    inner join vwTape t on b.BS_TapeID = t.T_ID\r\n    left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate\r\n    inner join ProductCategory pc on pc.ID = t.P_ProductCategoryID\r\nleft join Program pg on pg.BlockID = bl.B_ID and \r\n\t\t\t\t\t\t\t\t\t((b.S_WeekDay = 1 and pg.Mo = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 2 and pg.Tu = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 3 and pg.We = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 4 and pg.Th = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 5 and pg.Fr = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 6 and pg.Sa = 1) or \r\n\t\t\t\t\t\t\t\t\t(b.S_WeekDay = 0 and pg.Su = 1)) and b.SP_BookDate between pg.StartTime and pg.EndTime\r\n    left join Chanel ch on 1=1\r\nwhere b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}\r\ngroup by c.CG_Code, c.C_Code, bl.BN_BroadcastTime, bl.SB_Name, bl.BN_Name, pg.Name, c.Cus_PrintedName, c.C_ID,\r\n    c.CS_Discount, c.CS_PriorityDiscount, b.P_Discount, b.P_PriorityDiscount, pc.Name, t.T_Name, t.T_Duration, t.P_Name, t.T_Code,\r\n    t.P_ProductCategoryID, b.BS_Code, b.SP_BookDate, b.SP_Position, b.SP_Amount, b.SP_PriorityAmount, b.SP_GPRP,\r\n    b.SP_GrossAmount, b.SP_Note , ch.Code\r\n                        ";

                return string.Format(raw,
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
                    CType);
            }
        }

        public string DoanhThuPhatSong
        {
            get
            {
                // Lấy danh sách các kênh được chọn
                IList<string> listChanedSelected = getlistChanelChecked();

                // tạo câu lệnh cho từng db
                string Query = "";

                foreach (var item in ListUserDatabase)
                {
                    string QueryFormat = "select bl.BN_BroadcastTime as BroadcastTime,  ch.Code as [Kênh],\r\n                        case when pg.Name is null then bl.BN_Name else pg.Name end as [B_PrintedName], bl.BG_Code, bl.SB_Name,\r\n                        case when month(bk.SP_BookDate) = 1 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Jan,\r\n\t                    case when month(bk.SP_BookDate) = 1 then count(distinct bk.SP_ID) else 0 end as JanBook,\r\n                        case when month(bk.SP_BookDate) = 2 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Feb,\r\n\t                    case when month(bk.SP_BookDate) = 2 then count(distinct bk.SP_ID) else 0 end as FebBook,\r\n                        case when month(bk.SP_BookDate) = 3 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Mar,\r\n\t                    case when month(bk.SP_BookDate) = 3 then count(distinct bk.SP_ID) else 0 end as MarBook,\r\n                        case when month(bk.SP_BookDate) = 4 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Apr,\r\n\t                    case when month(bk.SP_BookDate) = 4 then count(distinct bk.SP_ID) else 0 end as AprBook,\r\n                        case when month(bk.SP_BookDate) = 5 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as May,\r\n\t                    case when month(bk.SP_BookDate) = 5 then count(distinct bk.SP_ID) else 0 end as MayBook,\r\n                        case when month(bk.SP_BookDate) = 6 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Jun,\r\n\t                    case when month(bk.SP_BookDate) = 6 then count(distinct bk.SP_ID) else 0 end as JunBook,\r\n                        case when month(bk.SP_BookDate) = 7 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Jul,\r\n\t                    case when month(bk.SP_BookDate) = 7 then count(distinct bk.SP_ID) else 0 end as JulBook,\r\n                        case when month(bk.SP_BookDate) = 8 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Aug,\r\n\t                    case when month(bk.SP_BookDate) = 8 then count(distinct bk.SP_ID) else 0 end as AugBook,\r\n                        case when month(bk.SP_BookDate) = 9 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Sep,\r\n\t                    case when month(bk.SP_BookDate) = 9 then count(distinct bk.SP_ID) else 0 end as SepBook,\r\n                        case when month(bk.SP_BookDate) = 10 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Oct,\r\n\t                    case when month(bk.SP_BookDate) = 10 then count(distinct bk.SP_ID) else 0 end as OctBook,\r\n                        case when month(bk.SP_BookDate) = 11 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Nov,\r\n\t                    case when month(bk.SP_BookDate) = 11 then count(distinct bk.SP_ID) else 0 end as NovBook,\r\n                        case when month(bk.SP_BookDate) = 12 then [dbo].[ToMoney]({11}, c.C_ID, sum((bk.SP_GrossAmount*1.0*(100 - dbo.GetDiscount(c.CS_Discount, bk.P_Discount))/100 + SP_GrossPriorityAmount*(100-dbo.GetDiscount(c.CS_PriorityDiscount, bk.P_PriorityDiscount))/100)*1000*(100 - c.CS_BonusDiscount)/100), 1) else 0 end as Dec,\r\n\t                    case when month(bk.SP_BookDate) = 12 then count(distinct bk.SP_ID) else 0 end as DecBook\r\n                        \r\n                    from vwBooking bk inner join vwContract c on bk.BS_ContractSectionID = c.CS_ID\r\n                        left join vwBlock bl on bk.S_SubBlockID = bl.SB_ID and bk.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate\r\n                        inner join vwTape t on bk.BS_TapeID = t.T_ID \r\n                        --left join Program pg on pg.BlockID = bl.B_ID and pg.StartTime <= bk.SP_BookDate and pg.EndTime >= bk.SP_BookDate\r\n                        --left join Program pg on pg.ID = bk.S_ProgramID\r\n                        left join Program pg on pg.BlockID = bl.B_ID and \r\n\t\t\t\t\t\t\t\t\t((bk.S_WeekDay = 1 and pg.Mo = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 2 and pg.Tu = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 3 and pg.We = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 4 and pg.Th = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 5 and pg.Fr = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 6 and pg.Sa = 1) or \r\n\t\t\t\t\t\t\t\t\t(bk.S_WeekDay = 0 and pg.Su = 1)) and bk.SP_BookDate between pg.StartTime and pg.EndTime\r\n                        left join Chanel ch on 1=1\r\n                    Where bk.SP_Status in (0, 1, 4) and bl.B_Status = 2 and {0} and {1} and {2} and {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} \r\n                    group by bl.BN_BroadcastTime, bl.BN_Name, pg.Name, bl.SB_Name,bl.BG_Code, month(bk.SP_BookDate), c.C_ID , ch.Code\r\n                        order by bl.BN_Name, pg.Name ";
                    string item1 = string.Format(QueryFormat,
                        GetCustomersPara(ChooseType.Customer, "c.Cus_Code"),
                        Paramenterized("c.CT_Code", "=", Contract),
                        Paramenterized("c.CS_Code", "=", ContractSection),
                        Paramenterized("bk.BS_Code", "=", BookSchedule),
                        Paramenterized("t.P_Code", "=", Product),
                        Paramenterized("t.T_Code", "=", Tape),
                        Paramenterized("bk.SP_BookDate", ">=", FromDate),
                        Paramenterized("bk.SP_BookDate", "<=", ToDate),
                        Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                        Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                        GetCustomersPara(ChooseType.Block, "bl.B_Code"),
                        "'" + item.Value.ToString() + "'"
                    );

                    if (listChanedSelected.Contains(item.Key)) // Chỉ lấy những kênh được chọn.
                    {
                        // khởi tạo giá trị cho query ở form này
                        if (listNotMainDb[0].Equals(item.Key))
                        {
                            Query = item1;
                        }
                        // tạo dữ liệu cho query trên các db khác
                        ListQueryConnectString.Add(item.Key, item1);
                    }
                }
                return Query;
            }
        }

        private string TinhHinhTraQuyenLoiQuangCaoRpt
        {
            get
            {
                string raw =
                    "SELECT Contract.Code as [Tên], ContractSection.Discount as [Chiết khấu], ContractSection.Value as [Giá trị điều khoản], ContractType.Code as [Loại HĐ], Contract.Content as [Nội dung], ContractSection.ExcludeValue as [Giá trị trao đổi], ContractSection.MaxBookValue as [Giá trị book tối đa] FROM Customer inner join Contract on Contract.CustomerID = Customer.ID inner join ContractSection on ContractSection.ContractID = Contract.ID inner join ContractType on Contract.ContractTypeID = ContractType.ID WHERE " + Paramenterized("Contract.Code", "=", Contract) + " AND " + GetCustomersPara(ChooseType.Customer, "Customer.Code");

                return raw;
            }
        }

        private string CType
        {
            get
            {
                return " (1 = 1) ";
            }
        }


        public string BangKeHopDong
        {
            get
            {
                string bkhd = "SELECT cus.PrintedName as [Tên Khách Hàng], c.Code AS [Mã Số Hợp Đồng], c.SignDate AS [Ngày Ký], CASE WHEN cs.IncomePolicy = 0 THEN N'Không tính doanh thu' WHEN cs.IncomePolicy = 1 THEN N'Tiền Book' WHEN cs.IncomePolicy = 2 THEN N'Giá trị thu của điều khoản' END AS [Tính Doanh Thu],cs.Value AS [Giá Trị Điều Khoản],cs.ExcludeValue AS [Giá trị Trao Đổi],cs.Discount AS [Chiếc Khấu],CASE WHEN c.Status = 0 THEN N'Đang Thực Hiện' WHEN c.Status = 1 THEN N'Kết Thúc' END AS [Tình Trạng],c.Content AS [Nội Dung]\r\n                    ,ct.Name as [Loại hợp đồng], cus.Code as [Mã khách hàng], c.ValidFrom as [Ngày bắt đầu], c.ValidTo as [Ngày kết thúc]\r\n                    ,cs.ValidFrom as [Ngày bắt đầu điều khoản], cs.ValidTo as [Ngày kết thúc điều khoản]\r\n                 FROM Customer cus, Contract c, ContractSection cs inner join vwBooking bk on bk.BS_ContractSectionID = cs.ID inner join vwTape t on bk.BS_TapeID = t.T_ID left join vwBlock bl on bk.S_SubBlockID = bl.SB_ID  and bk.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate\r\n                    inner join ContractType ct on cs.ContractTypeID = ct.ID\r\n                    WHERE c.CustomerID = cus.ID AND cs.ContractID = c.ID AND {0} AND {1} AND {2} AND {3} AND {4} AND {5} AND {6} AND {7} AND {8} AND {9} AND {10}\r\n                    group by cus.PrintedName, cus.Name, c.Code , c.SignDate, c.Code, cs.IncomePolicy, cs.Value, cs.ExcludeValue, cs.Discount, c.Status, c.Content, cs.Code \r\n                    ,ct.Name, cus.Code, c.ValidFrom, c.ValidTo\r\n                    ,cs.ValidFrom, cs.ValidTo\r\n                    ORDER BY c.Code, c.SignDate, cs.Code";

                return string.Format(bkhd,
                        GetCustomersPara(ChooseType.Customer, "cus.Code"),
                        Paramenterized("c.Code", "=", Contract),
                        Paramenterized("cs.Code", "=", ContractSection),
                        Paramenterized("bk.BS_Code", "=", BookSchedule),
                        Paramenterized("t.T_Code", "=", Tape),
                        Paramenterized("t.P_Code", "=", Product),
                        Paramenterized("bl.B_StartTime", ">=", FromBlockTime),
                        Paramenterized("bl.B_EndTime", "<=", ToBlockTime),
                        Paramenterized("c.SignDate", ">=", FromDate),
                        Paramenterized("c.SignDate", "<=", ToDate),
                        GetCustomersPara(ChooseType.Block, "bl.B_Code"));
            }
        }
    }
}
