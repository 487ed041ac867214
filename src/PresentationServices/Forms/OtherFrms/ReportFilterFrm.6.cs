using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using TVAMS.BusinessLogicServices;
using TVAMS.DataAccessServices;
using TVAMS.UTIL;
using TVAMS.BusinessEntities;
using TVAMS.PresentationServices.Forms.ListFrms;
using TVAMS.Report;
using TVAMS.PresentationServices.Forms.UserControls;
using System.Data.OleDb;
using System.Data.SqlClient;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.PresentationServices.Forms.ListFrms.LoadForm;
using TVAMS.PresentationServices.Forms.ReportFrms;
namespace TVAMS.PresentationServices.Forms.OtherFrms
{
    public partial class ReportFilterFrm : Form
    {
        #region Load dánh sách check
        static void PrintCNPS(DataSet ds){
            rptCNPS report = new rptCNPS();
            DataTable source = ds.Tables[0];
            DataTable dt = new DataTable();
            CopyTable(source, dt);
            Int32 cnt;
            Int32 i;

            for (Int32 r = 0; r < source.Rows.Count; r++)
            {
                
                DataRow row0 = dt.NewRow();
                dt.Rows.Add(row0);
                Int32 rowCount = dt.Rows.Count - 1;

                for (Int32 c = 0; c < source.Columns.Count; c++)
                {
                    dt.Rows[rowCount][c] = source.Rows[r][c];
                }//end: for c


               
                for (cnt = r+1; cnt < source.Rows.Count;cnt++)
                {
                    if (source.Rows[cnt]["Customer"].ToString() == dt.Rows[rowCount]["Customer"].ToString() &&
                        source.Rows[cnt]["SectionCode"].ToString() == dt.Rows[rowCount]["SectionCode"].ToString() &&
                        source.Rows[cnt]["Product"].ToString() == dt.Rows[rowCount]["Product"].ToString() &&
                        source.Rows[cnt]["TapeName"].ToString() == dt.Rows[rowCount]["TapeName"].ToString() &&
                        source.Rows[cnt]["TapeCode"].ToString() == dt.Rows[rowCount]["TapeCode"].ToString() &&
                        source.Rows[cnt]["CUT"].ToString() == dt.Rows[rowCount]["CUT"].ToString())
                    {   
                        for (i = 1; i < 31; i++)
                        {
                            var dateVar = "date" + i;
                            dt.Rows[rowCount][dateVar] = dt.Rows[rowCount][dateVar].ToString() + source.Rows[cnt][dateVar].ToString();
                            
                        }
                    }
                    else break;
                }
                r = cnt - 1;           
            }
            report.DataSource = dt;
            report.ShowPreview();

        }
        static void CopyTable(DataTable source, DataTable dt)
        {
            for (Int32 c = 0; c < source.Columns.Count; c++)
            {
                dt.Columns.Add(source.Columns[c].ColumnName, source.Columns[c].DataType);
            }
        }
      
        
       
        #endregion

        private void checkEdit_Block_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_BlockCodeFrom.Enabled = checkEdit_Block.Checked;
            buttonEditUserCtrl_BlockCodeTo.Enabled = checkEdit_Block.Checked;
        }

        private void checkEdit_Customer_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_Contract.Enabled = checkEdit_Contract.Checked;
        }

        private void checkEdit_ContractSection_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_ContractSection.Enabled = checkEdit_ContractSection.Checked;
        }

        private void checkEdit_Product_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_ProductCode.Enabled = checkEdit_Product.Checked;
        }

        private void checkEdit_Tape_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_TapeCode.Enabled = checkEdit_Tape.Checked;
        }
        
        private void simpleButton_Up_Click(object sender, EventArgs e)
        {

        }

        private void simpleButton_Down_Click(object sender, EventArgs e)
        {

        }

        private void listBox_Order_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void checkEdit_BookSchedule_CheckedChanged(object sender, EventArgs e)
        {
            buttonEditUserCtrl_BookSchedule.Enabled = checkEdit_BookSchedule.Checked;
        }

        private void ReportFilterFrm_Load(object sender, EventArgs e)
        {
            LoadChanel();
            dateEdit_FromDate.DateTime = DateTimeUtil.GetFirstDateOfMonth(DateTime.Today);
            dateEdit_ToDate.DateTime = DateTime.Today;
            dateEdit_FromMonth.DateTime = DateTime.Today;
            dateEdit_ToMonth.DateTime = DateTime.Today;
            dateEdit_FromYear.DateTime = DateTime.Today;
            dateEdit_ToYear.DateTime = DateTime.Today;
            comboBoxEdit_FromQuarter.Text = String.Format("{0}", (DateTime.Today.Month + 2) / 3);
            comboBoxEdit_ToQuarter.Text = String.Format("{0}", (DateTime.Today.Month + 2) / 3);
            listChooseObjCtrl_Customers.buttonEditUserCtrl1.ListFrm = new CustomerListFrm();
            listChooseObjCtrl_Blocks.buttonEditUserCtrl1.ListFrm = new BlockListFrm();
            getListUserDatabase();
        }

        private void checkEdit_Customer_CheckedChanged_1(object sender, EventArgs e)
        {
            listChooseObjCtrl_Customers.Enabled = checkEdit_Customer.Checked;
        }

        private void checkEdit_BlockList_CheckedChanged(object sender, EventArgs e)
        {
            listChooseObjCtrl_Blocks.Enabled = checkEdit_BlockList.Checked;
        }

        public string Title
        {
            get
            {
                return labelControl_Title.Text;
            }
            set
            {
                labelControl_Title.Text = value;
            }
        }

        private void labelControl_Title_Click(object sender, EventArgs e)
        {

        }

        private void DisplayReports(RadioButton rpt)
        {
            rpt.Location = p;
            p.Y = p.Y + 24;
            rpt.Visible = true;
        }

        public void DisplayFinaceReports()
        {
            Title = "Báo biểu kế toán";
            this.Text = Title;
            DisplayReports(radioButton_BangGiaPS);
            DisplayReports(radioButton_BangKeHD);
            DisplayReports(radioButton_BangKeGRP);
            DisplayReports(radioButton_BangKeTraQuyenLoi);
            DisplayReports(radioButton_BangKeThucBook);
            DisplayReports(radioButton_TheoDoiDiscountGRP);
            DisplayReports(radioButton_BangTongKetQuangCaoVaViTriUT);
            DisplayReports(radioButton_ChiTietDoanhThuGRP);
            DisplayReports(radioButton_CusTape);
            DisplayReports(radioButton_DoanhThuPS);
            DisplayReports(radioButton_DoanhThuPSTH);
            DisplayReports(radioButton_TinhHinhTraQuyenLoi);
            DisplayReports(radioButton_TongHopDoanhThuGRP);
            Show();
        }

        public void DisplayAdvertisingReports()
        {
            Title = "Báo biểu quảng cáo";
            this.Text = Title;
            DisplayReports(radioButton_BangGiaPS);
            DisplayReports(radioButton_NotBroadcastYet);
            DisplayReports(radioButton_BangKeChiTietQCTH);
            DisplayReports(radioButton_BangKeHD);
            DisplayReports(radioButton_BangKeGRP);
            DisplayReports(radioButton_BangKeQC);
            DisplayReports(radioButton_BangKeVTUT);
            DisplayReports(radioButton_BangKeThucBook);
            DisplayReports(radioButton_BangTongKetQuangCaoVaViTriUT);
            DisplayReports(radioButton_ChiTietDoanhThuGRP);
            DisplayReports(radioButton_CusTape);
            DisplayReports(radioButton_DoanhThuPS);
            DisplayReports(radioButton_TinhHinhTraQuyenLoi);
            DisplayReports(radioButton_ThoiLuong);
            DisplayReports(radioButton_TLTongHop);
            Show();
        }

        private void simpleButton_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        public string CusTape
        {
            get
            {
                string query = @"select cus.Name as [Tên khách hàng], cus.Code as [Mã khách hàng], cus.PrintedName as[Khách hàng], 
                            t.Code as [Mã băng], t.Name as [Tên băng], t.Duration as [Thời lượng], 
                            pr.Code as [Mã sản phẩm], pr.Name as [Tên sản phẩm]--, MONTH(bs.ValidFrom) as [Tháng book], YEAR(bs.ValidFrom) as [Năm]
                            from BookScheduler bs inner join Tape t on bs.TapeID = t.ID
                            inner join ContractSection cs on bs.ContractSectionID = cs.ID
                            inner join Contract ct on cs.ContractID = ct.ID
                            inner join Customer cus on ct.CustomerID = cus.ID
                            inner join Product pr on t.ProductID = pr.ID
                            where {0} AND {1} AND {2} AND {3} and {4} and {5} and {6} and {7}
                            group by cus.Name, cus.Code, cus.PrintedName, t.Code, t.Name, t.Duration, pr.Code, pr.Name--, MONTH(bs.ValidFrom), YEAR(bs.ValidFrom)
                        ";
                string sql;
                object[] paras = new object[8];
                paras[0] = GetCustomersPara(ChooseType.Customer, "cus.Code");
                paras[1] = Paramenterized("ct.Code", "=", Contract);
                paras[2] = Paramenterized("cs.Code", "=", ContractSection);
                paras[3] = Paramenterized("bs.Code", "=", BookSchedule);
                paras[4] = Paramenterized("t.Code", "=", Tape);
                paras[5] = Paramenterized("pr.Code", "=", Product);
                paras[6] = Paramenterized("bs.ValidFrom", ">=", FromDate);
                paras[7] = Paramenterized("bs.ValidFrom", "<=", ToDate);
                sql = string.Format(query, paras);
                return sql;
            }
        }

        public DataSet GetTongHopDoanhThuGRP()
        {
            string query = @"
                select 
                    cus.PrintedName as Cus_PrintedName, ct.Code as C_Code
                , t.Name as TapeName, p.Name as P_Name, p.BrandName as P_BrandName
                    , YEAR(grp.BookMonth)as [Year], MONTH(grp.BookMonth) as [Month], t.Code as TapeCode
                    , sum(grp.RequestGRP) as CS_RequestRating, sum(grp.GPRP) as GPRP, grp.CPRP, e.Name as Emp
                    , grp.MaxGRP as CS_MaxGRP
                    , CountSpots.SpotNum as Spots
                    ,case when sum(grp.GPRP) <= grp.MaxGRP then grp.CPRP*sum(grp.GPRP) when grp.PurchaseGRP is null or grp.PurchaseGRP = 0 then grp.CPRP*grp.MaxGRP else grp.PurchaseGRP*grp.CPRP end as GrossValue
                    ,case when sum(grp.GPRP) <= grp.MaxGRP then sum(grp.GPRP) when grp.PurchaseGRP is null or grp.PurchaseGRP = 0 then grp.MaxGRP else grp.PurchaseGRP end as GrossGRP
                    ,cs.Discount + cs.BonusDiscount as Discount, t.Duration, t.Campaign, CountSpots.ChannelCode, CountSpots.JobCode
                    from GRP grp inner join Tape t on grp.TapeID = t.ID
                    inner join ContractSection cs on grp.ContractSectionID = cs.ID
                    inner join (select bs.ContractSectionID, bs.TapeID, MONTH(bs.ValidFrom) as [Month], count(sp.ID) as SpotNum, c.Code as ChannelCode, jb.Code as JobCode from 
                    BookScheduler bs 
                    inner join Spot sp on sp.BookScheudlerID = bs.ID
                    inner join Chanel c on c.ID = bs.ChanelID
                    left join JobCode jb on jb.ID = bs.JobCodeID
                    where sp.Status in (0, 1, 4)
                    group by bs.ContractSectionID, bs.TapeID, MONTH(bs.ValidFrom), c.Code, jb.Code
                    ) CountSpots on CountSpots.ContractSectionID = cs.ID and CountSpots.TapeID = t.ID and CountSpots.[Month] = MONTH(grp.BookMonth)
                    inner join Contract ct on cs.ContractID = ct.ID
                    inner join Customer cus on ct.CustomerID = cus.ID
                    inner join Product p on t.ProductID = p.ID
                    inner join Employee e on e.ID = ct.EmployeeID
                where {0} AND {1} AND {2} AND {3} and {4} and {5} and {6}
                group by 
                    YEAR(grp.BookMonth), MONTH(grp.BookMonth), e.Name, cus.PrintedName, ct.Code, cs.Discount, cs.BonusDiscount, t.Code, t.Duration, t.Name, p.Name
                    , grp.ID, grp.CPRP, grp.MaxGRP, grp.PurchaseGRP, cs.id, CountSpots.SpotNum, t.Campaign, CountSpots.ChannelCode, CountSpots.JobCode, p.BrandName
                order by YEAR(grp.BookMonth), MONTH(grp.BookMonth), p.Name, t.Name, t.Duration, t.Code";
            string sql;
            global::DataAccessServices.DBAccess db;
            DataSet ds;
            object[] paras = new object[7];
            paras[0] = GetCustomersPara(ChooseType.Customer, "cus.Code");
            paras[1] = Paramenterized("ct.Code", "=", Contract);
            paras[2] = Paramenterized("cs.Code", "=", ContractSection);
            paras[3] = Paramenterized("t.Code", "=", Tape);
            paras[4] = Paramenterized("p.Code", "=", Product);
            paras[5] = Paramenterized("grp.BookMonth", ">=", FromDate);
            paras[6] = Paramenterized("grp.BookMonth", "<=", ToDate);
            sql = string.Format(query, paras);
            db = global::DataAccessServices.DBAccess.CreateInstance();
            ds = new DataSet();
            db.ExecuteQuery(sql, out ds, getlistChanelChecked());
            return ds;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
