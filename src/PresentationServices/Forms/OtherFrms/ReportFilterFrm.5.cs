using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using TVAMS.BusinessServices;
using DataAccessServices;
using DevExpress.XtraEditors;
using TVAMS.PresentationServices.ReportController;
using TVAMS.PresentationServices.Forms.Reports;
using TVAMS.PresentationServices.Forms.SalesManagement;
using System.Data.SqlClient;

using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid.Customization;
using DevExpress.XtraPivotGrid.Localization;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraSplashScreen;
namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    public partial class ReportFilterFrm : Form
    {
        public string DoanhThu
        {
            get
            {
                IList<string> chk = getlistChanelChecked();
                string result = "";
                foreach (KeyValuePair<string, Guid> keyValue in ListUserDatabase)
                {
                    string query = @"select c.C_Code as [Hợp đồng], bl.BN_BroadcastTime as [Giờ phát sóng], [dbo].[ToMoney]({12}, c.C_ID, b.SP_Amount*1000.0, 1) as [Đơn giá], bl.BN_Name as [Chương trình],
                            t.T_Name as [Tên băng], [dbo].[ToMoney]({12}, c.C_ID, b.SP_PriorityAmount*1000.0, 1) as [Giá ưu tiên], [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount + b.SP_PriorityAmount)*1000.0, 1) as [Giá gross], 
                            [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount + b.SP_PriorityAmount - (1.0*CS_Discount*b.SP_GrossAmount)/100)*1000, 0) as [Giá NET], [dbo].[ToMoney]({12}, c.C_ID, dbo.GetDiscount(c.CS_Discount, b.P_Discount), 0) as [Discount]
                            , [dbo].[ToMoney]({12}, c.C_ID, c.CS_BonusDiscount, 0) as [Discount thưởng], SUM(b.SpotFree) as [Spot free],
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end) as [Spot ưu tiên], 
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end)*[dbo].[ToMoney]({12}, c.C_ID, b.SP_GrossPriorityAmount*1000*(100-dbo.GetDiscount(c.CS_PriorityDiscount, b.P_PriorityDiscount))/100*(100 - c.CS_BonusDiscount)/100, 1) as [Thành tiền ưu tiên],
                            COUNT(b.SP_ID) as [Số spot], 
                            [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount + b.SP_PriorityAmount)*1000.0, 1)*COUNT(b.SP_ID) as [Tổng cộng Gross],
                            [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount - (1.0*dbo.GetDiscount(c.CS_Discount, b.P_Discount)*b.SP_GrossAmount)/100)*1000*(100 - c.CS_BonusDiscount)/100, 1)*COUNT(b.SP_ID) as [Thành tiền],
                            [dbo].[ToMoney]({12}, c.C_ID, (b.SP_GrossAmount + b.SP_GrossPriorityAmount - (1.0*dbo.GetDiscount(c.CS_Discount, b.P_Discount)*b.SP_GrossAmount)/100 - b.SP_GrossPriorityAmount*(dbo.GetDiscount(c.CS_PriorityDiscount, b.P_PriorityDiscount))/100)*1000, 0)*COUNT(b.SP_ID)*(100 - c.CS_BonusDiscount)/100 as [Tổng cộng],
--((b.SP_GrossAmount + b.SP_GrossPriorityAmount - (1.0*dbo.GetDiscount(c.CS_Discount, b.P_Discount)*b.SP_GrossAmount)/100 - b.SP_GrossPriorityAmount*(dbo.GetDiscount(c.CS_PriorityDiscount, b.P_PriorityDiscount))/100)*1000)*COUNT(b.SP_ID)*(100 - c.CS_BonusDiscount)/100 as [Tổng cộng],
                            year(b.SP_BookDate) AS [Năm], 
                            month(b.SP_BookDate) AS [Tháng], 
                            b.SP_BookDate AS [Ngày], 
                            dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                            dbo.myQuater(b.SP_BookDate) AS [Quý], 
                            pc.Name as [Nhóm sản phẩm],
                            bl.SB_Name as [CUT], b.SP_Note as [Ghi chú], b.BS_Code as [Lịch book], t.T_Code [Mã băng],
                            t.T_Duration as [Thời lượng], t.P_Name as [Tên sản phẩm], c.Cus_PrintedName as [Khách hàng], c.Cus_Name as [Tên khách hàng], c.Cus_Code as [Mã khách hàng],
                            c.CG_Code as [Khách hàng cha], c.CS_Code as [Điều khoản],
                            pro.BrandName as [Brand], ch.Code as [Kênh]
                        from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                            inner join vwTape t on b.BS_TapeID = t.T_ID
                            left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                            inner join ProductCategory pc on pc.ID = t.P_ProductCategoryID
                            inner join Product pro on pro.ID = t.P_ID
                            left join Chanel ch on 1=1
                        where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                        group by c.CG_Code, c.C_Code, c.CS_Code, bl.BN_BroadcastTime, bl.SB_Name, bl.BN_Name, c.Cus_PrintedName, c.Cus_Code, c.Cus_Name, c.C_ID,
                            c.CS_Discount, c.CS_BonusDiscount, c.CS_PriorityDiscount, b.P_Discount, b.P_PriorityDiscount, pc.Name, t.T_Name, t.T_Duration, t.P_Name, t.T_Code,
                            t.P_ProductCategoryID, b.BS_Code, b.SP_BookDate, b.SP_Position, b.SP_Amount, b.SP_PriorityAmount, b.SP_GrossPriorityAmount,
                            b.SP_GrossAmount, b.SP_Note, pro.BrandName, ch.Code
                        ";

                    var sqlQuery = string.Format(
                        query,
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
                        CType
                        , "'" + keyValue.Value.ToString() + "'"
                        );
                    if (chk.Contains(keyValue.Key))
                    {
                        if (listNotMainDb[0].Equals(keyValue.Key)) result = sqlQuery;
                        ListQueryConnectString.Add(keyValue.Key, sqlQuery);
                    }
                }
                return result;
            }
        }

       
        public string BangKeChiTietQCTH
        {
            get
            {
                

                string query = @"select
		                    year(b.SP_BookDate) AS [Năm], 
                            month(b.SP_BookDate) AS [Tháng], 
                            b.SP_BookDate AS [Ngày], 
                            dbo.myWeekDay(b.SP_BookDate) AS [Thứ], 
                            dbo.myQuater(b.SP_BookDate) AS [Quý], 
                            c.C_Code as [Mã hợp đồng], c.Cus_PrintedName as [Khách hàng],
                            t.P_Name as [Sản phẩm], bl.BN_Name as [Chương trình],
                            t.T_Code as [Mã băng],
                            t.T_Duration as [Thời lượng],
                            [dbo].[ToMoney]({12}, c.C_ID, b.SP_Amount*1000.0, 1) as [Đơn giá],
                            COUNT(b.SP_ID) as [Số kỳ] ,
                            [dbo].[ToMoney]({12}, c.C_ID, dbo.GetDiscount(c.CS_Discount, b.P_Discount), 0) as [Chiết khấu],
                            [dbo].[ToMoney]({12}, c.C_ID, c.CS_BonusDiscount, 0) as [Chiết khấu thưởng],
                            [dbo].[ToMoney]({12}, c.C_ID, (100.0 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100.0*b.SP_Amount*(100 - c.CS_BonusDiscount)/100, 0) as [Đơn giá Offer],
                            [dbo].[ToMoney]({12}, c.C_ID, COUNT(b.SP_ID)*(100.0 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100.0*b.SP_GrossAmount*1000*(100 - c.CS_BonusDiscount)/100, 0) as [Thành tiền],
                            sum(case when b.SP_Position <> 'A' then 1 else 0 end) as [Số spot ƯT],
                            [dbo].[ToMoney]({12}, c.C_ID, b.SP_PriorityAmount*1000.0, 1) as [Đơn giá ƯT],
                            [dbo].[ToMoney]({12}, c.C_ID, b.SP_PriorityAmount * count(b.SP_IsPriority)*1000.0, 1) as [Thành tiền ƯT],
                            [dbo].[ToMoney]({12}, c.C_ID, COUNT(b.SP_ID)*(100 - c.CS_BonusDiscount)/100*(100.0 - dbo.GetDiscount(c.CS_Discount, b.P_Discount))/100.0*b.SP_GrossAmount*1000 + b.SP_PriorityAmount * count(b.SP_IsPriority)*1000.0, 0) as [Tổng cộng]

                            from vwBooking b inner join vwContract c on b.BS_ContractSectionID = c.CS_ID
                            inner join vwTape t on b.BS_TapeID = t.T_ID
                            left join vwBlock bl on b.S_SubBlockID = bl.SB_ID and b.SP_BookDate between bl.BN_StartDate and bl.BN_EndDate
                        where b.SP_Status in (0, 1, 4) AND {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7} and {8} and {9} and {10} and {11}
                            group by b.SP_BookDate, c.Cus_PrintedName, c.C_ID, c.C_Code, c.CS_Discount, c.CS_BonusDiscount, b.P_Discount, t.P_Name, t.T_Code, t.T_Duration, bl.BN_Name,
                            b.SP_Amount, SP_GrossAmount, b.P_Discount, b.SP_IsPriority, b.SP_PriorityAmount
                        ";

                var sqlQuery = string.Format(
                    query,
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
                    CType, UserID
                    );
                return sqlQuery;
            }
        }

        public ReportName CurrentReport { get; set; }
      
        private void simpleButton_View_Click(object sender, EventArgs e)
        {
            ListQueryConnectString.Clear();
            CurrentReport = new ReportName();
            DBAccess dbAccess = DBAccess.CreateInstance();
            DataSet dataSet = new DataSet();

            if (radioButton_BangKeGRP.Checked)
            {
                TestProject.BangKeBanGRP rpt = new TestProject.BangKeBanGRP();
                dataSet = GetBangKeGRP();
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                rpt.DataSource = dataSet.Tables[0];
                rpt.ShowPreview();
                return;
            }
            
                if (radioButton_BangKeHD.Checked)
            {
                
                dbAccess.ExecuteQuery(BangKeHopDong, out dataSet,getlistChanelChecked());
                CurrentReport.ID = "BangKeHopDong";
                CurrentReport.Name = "Bảng kê hợp đồng";
                CurrentReport.Query = BangKeHopDong;

            }
            if (radioButton_BangKeQC.Checked)
            {
               dbAccess.ExecuteQuery(BangKeQuangCao, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeQuangCao";
                CurrentReport.Name = "Bảng kê quảng cáo";
                CurrentReport.Query = BangKeQuangCao;
            }

            if (radioButton_BangKeThucBook.Checked)
            {
                dbAccess.ExecuteQuery(BangKeTheoDoiThucBookQuaTungThoiKy, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeTheoDoiThucBookQuaTungThoiKy";
                CurrentReport.Name = "Bảng kê thực book qua từng thời kỳ";
                CurrentReport.Query = BangKeTheoDoiThucBookQuaTungThoiKy;
            }

            if (radioButton_BangKeTraQuyenLoi.Checked)
            {
                dbAccess.ExecuteQuery(BangKeTheoDoiTraQuyenLoi, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeTheoDoiTraQuyenLoi";
                CurrentReport.Name = "Bảng kê theo dõi trả quyền lợi";
                CurrentReport.Query = BangKeTheoDoiTraQuyenLoi;
            }

            if (radioButton_BangKeVTUT.Checked)
            {
                dbAccess.ExecuteQuery(BangKeTheoDoiViTriUUTien, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeTheoDoiViTriUUTien";
                CurrentReport.Name = "Bảng kê theo dõi vị trí ưu tiên";
                CurrentReport.Query = BangKeTheoDoiViTriUUTien;
            }

            if (radioButton_TinhHinhTraQuyenLoi.Checked)
            {
                dbAccess.ExecuteQuery(TinhHinhTraQuyenLoiQuangCaoRpt, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "TinhHinhTraQuyenLoiQuangCaoRpt";
                CurrentReport.Name = "Tình hình trả quyền lợi quảng cáo";
                CurrentReport.Query = TinhHinhTraQuyenLoiQuangCaoRpt;
            }

            if (radioButton_TLTongHop.Checked)
            {
                dbAccess.ExecuteQuery(ThoiLuongTongHop(), out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "ThoiLuongTongHop";
                CurrentReport.Name = "Thời lượng tổng hợp";
                CurrentReport.Query = ThoiLuongTongHop();
            }

            if (radioButton_ThoiLuong.Checked)
            {
                dbAccess.ExecuteQuery(ThoiLuong, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CreateRemainingDur(dataSet);

                CurrentReport.ID = "ThoiLuong";
                CurrentReport.Name = "Báo cáo thời lượng";
                CurrentReport.Query = ThoiLuong;
            }
            if (radioButton_DoanhThuPS.Checked)
            {
                if (ListInCorrectUsPass.Count > 0)
                {
                    string Messg = "Username và Password không trùng khớp ở các kênh:\n";
                    bool exist = false;
                    foreach (string str in ListInCorrectUsPass)
                    {
                        if (checkedListBox_choseChanel.CheckedItems.Contains(str))
                        {
                            Messg += str + "\n"; exist = true;
                        }    
                    }
                    if (exist)
                       XtraMessageBox.Show(Messg, "Nhắc nhở");
                }

                int idc = 0;
                string ll = DoanhThu;
                DataSet dtset;
                IList<string> lstChnl;
                foreach (KeyValuePair<string, string> keyValue in ListQueryConnectString)
                {
                    dtset = new DataSet();
                    lstChnl = new List<string>();
                    lstChnl.Add(keyValue.Key);
                    dbAccess.ExecuteQuery(keyValue.Value, out dtset, lstChnl);
                    dataSet.Merge(dtset);
                    idc++;
                }
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "DoanhThu";
                CurrentReport.Name = "Báo cáo doanh thu";
                CurrentReport.Query = ll;
            }
            if (radioButton_BangKeChiTietQCTH.Checked)
            {
                dbAccess.ExecuteQuery(BangKeChiTietQCTH, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeChiTietQuangCaoTH";
                CurrentReport.Name = "Bảng kê chi tiêt quảng cáo truyền hình";
                CurrentReport.Query = BangKeChiTietQCTH;
            }
            if (radioButton_BangKeChiTietQCTH.Checked)
            {
                dbAccess.ExecuteQuery(BangKeChiTietQCTH, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeChiTietQuangCaoTH";
                CurrentReport.Name = "Bảng kê chi tiêt quảng cáo truyền hình";
                CurrentReport.Query = BangKeChiTietQCTH;
            }
            if (radioButton_NotBroadcastYet.Checked)
            {
                dbAccess.ExecuteQuery(BangKeSpotKhongPhat, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangKeSpotKhongPhat";
                CurrentReport.Name = "Bảng kê spot không phát";
                CurrentReport.Query = BangKeSpotKhongPhat;
            }

            if (radioButton_BangTongKetQuangCaoVaViTriUT.Checked)
            {
                dbAccess.ExecuteQuery(BangTongKetQuangCaoVaViTriUT, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangTongKetQuangCaoVaViTriUT";
                CurrentReport.Name = "Bảng tổng kết quảng cáo và vị trí ưu tiên";
                CurrentReport.Query = BangTongKetQuangCaoVaViTriUT;
            }

            if (radioButton_BangGiaPS.Checked)
            {
                dbAccess.ExecuteQuery(BangGiaPS, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "BangGiaPS";
                CurrentReport.Name = "Bảng giá phát sóng";
                CurrentReport.Query = BangGiaPS;
            }

            if (radioButton_CusTape.Checked)
            {
                dbAccess.ExecuteQuery(CusTape, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                CurrentReport.ID = "CusTape";
                CurrentReport.Name = "Danh sách khách hàng của băng hình";
                CurrentReport.Query = CusTape;
            }

            if (radioButton_ChiTietDoanhThuGRP.Checked)
            {
                dbAccess.ExecuteQuery(ChiTietDoanhThuGRP, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu"); 
                    return;
                }
                CurrentReport.ID = "ChiTietDoanhThuGRP";
                CurrentReport.Name = "Chi tiết doanh thu phát sóng GRP";
                CurrentReport.Query = ChiTietDoanhThuGRP;
            }


            

            if (radioButton_DoanhThuPSTH.Checked)
            {
                dbAccess.ExecuteQuery(DoanhThuPhatSong, out dataSet,getlistChanelChecked());
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }

                rptDoanhThuPhatSong rpt = new rptDoanhThuPhatSong();
                rpt.DataSource = dataSet.Tables[0];
                if (dataSet.Tables[0].Rows.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                rpt.ShowPreview();
                return;

            }

            

            if (radioButton_TheoDoiDiscountGRP.Checked)
            {
                dataSet = GetTheoDoiDiscountGRP();

                TheoDoiDiscountGRPRpt rpt = new TheoDoiDiscountGRPRpt();
                rpt.DataSource = dataSet.Tables[0];

                if (dataSet.Tables[0].Rows.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                rpt.ShowPreview();
                return;
            }

            if (radioButton_BangTheoDoiTLPS_MelriTra.Checked)
            {
                dataSet = GetBangTheoDoiTLPS();

                BaoCaoThoiLuong_MelriTra rpt = new BaoCaoThoiLuong_MelriTra();
                rpt.DataSource = dataSet.Tables[0];

                if (dataSet.Tables[0].Rows.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }
                rpt.ShowPreview();
                return;
            }

            if (radioButton_TongHopDoanhThuGRP.Checked)
            {
                dataSet = GetTongHopDoanhThuGRP();
                if (dataSet.Tables.Count <= 0)
                {
                    XtraMessageBox.Show("Không có dữ liệu");
                    return;
                }

                rptCPP rpt = new rptCPP();
                rpt.DataSource = dataSet.Tables[0];
                rpt.ShowPreview();
                return;
            }
            GridDataRpt grid = new GridDataRpt();
            grid.Execute(this, dataSet);
        }

        public static void CreateRemainingDur(DataSet ds)
        {
            // Create column @Remaining time added
            ds.Tables[0].Columns.Add("T/L còn lại", typeof(int));
            
            string cut = "";
            int sumBookedSpotsTime = 0;
            for (int cnt = 0; cnt < ds.Tables[0].Rows.Count; cnt++)
            {
                if (cut != ds.Tables[0].Rows[cnt]["CUT"].ToString())
                {
                    cut = ds.Tables[0].Rows[cnt]["CUT"].ToString();
                    sumBookedSpotsTime = 0;
                }
                sumBookedSpotsTime = sumBookedSpotsTime + (int)ds.Tables[0].Rows[cnt]["T/L băng"] * (int)ds.Tables[0].Rows[cnt]["Số spot"];

                ds.Tables[0].Rows[cnt]["T/L còn lại"] = (int)ds.Tables[0].Rows[cnt]["T/L tối đa"] - sumBookedSpotsTime;
            }
        }

        private void PrintPhieuDangKy(DataSet ds)
        {
            rptPhieuDangKyQuangCao rpt = new rptPhieuDangKyQuangCao();
            DataTable dt = ds.Tables[0];

            DataTable newDT = new DataTable();
            CopyTable(dt, newDT);
            newDT.Columns.Add(new DataColumn("STT", typeof(int)));
            newDT.Columns.Add(new DataColumn("SpotNum", typeof(int)));
            newDT.Columns.Add(new DataColumn("PriorityNum", typeof(int)));
            int stt = 1;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = newDT.NewRow();
                newDT.Rows.Add(row);
                int cnt = newDT.Rows.Count - 1;
                for (int j = 0; j < dt.Columns.Count; j++)
                    newDT.Rows[cnt][j] = dt.Rows[i][j];
                // Init value
                newDT.Rows[cnt]["STT"] = stt;
                int next = i + 1;
                for (; next < dt.Rows.Count; next++)
                {
                    if (!(dt.Rows[next]["Product"].ToString() == newDT.Rows[cnt]["Product"].ToString() &&
                        dt.Rows[next]["TapeCode"].ToString() == newDT.Rows[cnt]["TapeCode"].ToString()))
                        break;
                    for (int k = 1; k <= 31; k++)
                    {
                        newDT.Rows[cnt]["date" + k] = newDT.Rows[cnt]["date" + k].ToString() + dt.Rows[next]["date" + k].ToString();
                        string sp = dt.Rows[next]["date" + k].ToString();
                        int priSp = 0;
                        foreach (char c in sp)
                        {
                            if (c != 'A') priSp++;
                        }
                        newDT.Rows[cnt]["PriorityNum"] = GetValue(newDT.Rows[cnt]["PriorityNum"]) + priSp;
                        newDT.Rows[cnt]["SpotNum"] = GetValue(newDT.Rows[cnt]["SpotNum"]) + sp.Length;
                        if (!ExistBook(newDT.Rows[cnt]["Book"].ToString(), dt.Rows[next]["Book"].ToString()))
                            newDT.Rows[cnt]["Book"] = newDT.Rows[cnt]["Book"].ToString() + "," + dt.Rows[next]["Book"].ToString();
                    }
                }
                i = next - 1;
                stt++;
            }

            rpt.DataSource = newDT;
            rpt.ShowPreview();
        }

        private bool ExistBook(string books, string nbook)
        {
            if (books == null) return false;
            string[] bookss = books.Split(',');
            foreach (string book in bookss)
            {
                if (book == nbook) return true;
            }
            return false;
        }

        private void PrintBaoCaoThoiLuong(DataSet ds)
        {
            rptThoiLuongTheoKH rpt = new rptThoiLuongTheoKH();
            DataTable dt = ds.Tables[0];

            DataTable newDT = new DataTable();
            CopyTable(dt, newDT);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow row = newDT.NewRow();
                newDT.Rows.Add(row);
                int cnt = newDT.Rows.Count - 1;
                for (int j = 0; j < dt.Columns.Count; j++)
                    newDT.Rows[cnt][j] = dt.Rows[i][j];

                int next = i + 1;
                for (; next < dt.Rows.Count; next++)
                {
                    if (dt.Rows[next]["Customer"].ToString() != newDT.Rows[cnt]["Customer"].ToString())
                        break;
                    newDT.Rows[cnt]["Spot1800"] = GetValue(newDT.Rows[cnt]["Spot1800"]) + GetValue(dt.Rows[next]["Spot1800"]);
                    newDT.Rows[cnt]["Spot600"] = GetValue(newDT.Rows[cnt]["Spot600"]) + GetValue(dt.Rows[next]["Spot600"]);
                    newDT.Rows[cnt]["Spot300"] = GetValue(newDT.Rows[cnt]["Spot300"]) + GetValue(dt.Rows[next]["Spot300"]);
                    newDT.Rows[cnt]["Spot180"] = GetValue(newDT.Rows[cnt]["Spot180"]) + GetValue(dt.Rows[next]["Spot180"]);
                    newDT.Rows[cnt]["Spot60"] = GetValue(newDT.Rows[cnt]["Spot60"]) + GetValue(dt.Rows[next]["Spot60"]);
                    newDT.Rows[cnt]["Spot45"] = GetValue(newDT.Rows[cnt]["Spot45"]) + GetValue(dt.Rows[next]["Spot45"]);
                    newDT.Rows[cnt]["Spot30"] = GetValue(newDT.Rows[cnt]["Spot30"]) + GetValue(dt.Rows[next]["Spot30"]);
                    newDT.Rows[cnt]["Spot15"] = GetValue(newDT.Rows[cnt]["Spot15"]) + GetValue(dt.Rows[next]["Spot15"]);
                    newDT.Rows[cnt]["Spot5"] = GetValue(newDT.Rows[cnt]["Spot5"]) + GetValue(dt.Rows[next]["Spot5"]);

                    newDT.Rows[cnt]["Popup"] = GetValue(newDT.Rows[cnt]["Popup"]) + GetValue(dt.Rows[next]["Popup"]);
                    newDT.Rows[cnt]["Amount"] = GetValue(newDT.Rows[cnt]["Amount"]) + GetValue(dt.Rows[next]["Amount"]);
                }
                i = next - 1;
            }

            rpt.DataSource = newDT;
            rpt.ShowPreview();
        }

        private string GetCell(int value)
        {
            if (value == 0) return "";
            return value.ToString();
        }

        private int GetValue(object obj)
        {
            if (obj == null) return 0;
            try
            {
                return int.Parse(obj.ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
