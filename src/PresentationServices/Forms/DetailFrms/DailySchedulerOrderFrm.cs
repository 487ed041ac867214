using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using DataTranslationServices;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.UCController;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms.BookingFrms;
using TVAMS.PresentationServices.Forms.OtherFrms;
using TVAMS.PresentationServices.UIController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// Lịch phát sóng chi tiết một ngày của một kênh, theo thứ tự phát (block, CUT, spot). Mode 0 sắp lịch:
    /// chuyển spot lên/xuống trong CUT, đổi chỗ hai spot, sắp tự động, lưu thứ tự, chốt/mở chốt ngày, mở lịch
    /// book của spot; mode 1 đối chiếu với báo cáo giám sát TNS rồi lưu spot đã phát, mode 2 đối chiếu với eventlog.
    /// </summary>
    public class DailySchedulerOrderFrm : ToolFrm
    {
        #region Fields
        private readonly UCManageDailyScheduleCtrl _ctrl = new UCManageDailyScheduleCtrl();
        private readonly List<DailySchedulerOrderModel> _rows = new List<DailySchedulerOrderModel>();
        private GridControl gridControl2;
        private GridView gridView2;
        private Label label_Info;
        private TextEdit textEdit_File;
        private DateTime _date;
        private string _chanelCode;
        private int _mode;
        #endregion

        #region Constructors
        public DailySchedulerOrderFrm()
        {
            this.gridControl2 = new GridControl();
            this.gridView2 = new GridView();
            this.label_Info = new Label();
            this.gridControl2.Dock = DockStyle.Bottom;
            this.gridControl2.Height = 180;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridControl2.MainView = this.gridView2;
            this.Controls.Add(this.gridControl2);
            this.label_Info.AutoSize = true;
            this.label_Info.Margin = new Padding(3, 6, 12, 0);
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.DoubleClick += delegate { OpenBooking(); };
            this.gridControl1.DataSource = _rows;
            Columns(gridView1, "Block", "Block", "Start_end_Time", "Giờ", "SubBlockCode", "CUT", "Pos", "Vị trí", "TapeCode", "Mã băng",
                "Campaign", "Chiến dịch", "ProductCategory", "Ngành hàng", "AdStyle", "Hình thức", "Duration", "Thời lượng",
                "BroadcastTime", "Giờ phát", "IsBroadcasted", "Đã phát", "BroadcastStatus", "Kết quả");
            this.Text = "Lịch phát sóng ngày";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Kiểu hình thức quảng cáo được sắp (AdType); 0 là mọi spot.
        /// </summary>
        public int AdType { get; set; }
        #endregion

        #region Display
        /// <summary>
        /// Shows the schedule of the channel (code or name) on date modally: mode 0 orders it, 1 compares it
        /// with a TNS report, 2 with an event log.
        /// </summary>
        public void Display(DateTime date, string chanelCode, int mode)
        {
            Display(date, chanelCode, mode, Guid.Empty);
        }

        /// <summary>
        /// Shows the schedule of the channel (code or name) on date to order, with the spot focused.
        /// </summary>
        public void Display(DateTime date, string chanel, Guid spotID)
        {
            Display(date, chanel, 0, spotID);
        }

        private void Display(DateTime date, string chanel, int mode, Guid spotID)
        {
            ChanelDTO dto = Chanel.Search(chanel);
            _chanelCode = dto == null ? chanel : dto.Code;
            _date = date.Date;
            _mode = mode;
            panel1.Controls.Clear();
            panel1.Controls.Add(label_Info);
            gridControl2.Visible = mode != 0;
            if (mode == 0)
            {
                Command("Lên", delegate { Move(SpotDirection.Up); });
                Command("Xuống", delegate { Move(SpotDirection.Down); });
                Command("Đổi chỗ", delegate { Swap(); });
                Command("Sắp tự động", delegate { SortAutomated(); });
                Command("Chốt", delegate { Lock(true); });
                Command("Mở chốt", delegate { Lock(false); });
                Command("Lịch book", delegate { OpenBooking(); });
            }
            else
            {
                textEdit_File = FileField(mode == 1 ? "Báo cáo TNS" : "Eventlog");
                Command("Đối chiếu", delegate { Compare(); });
            }
            if (mode != 2)
                Command("Lưu", delegate { Save(); });
            LoadRows();
            gridView1.FocusedRowHandle = Math.Max(0, _rows.FindIndex(r => r.SpotID == spotID));
            ShowDialog();
        }

        /// <summary>
        /// Reads the day's spots (of AdType when set) in broadcast order.
        /// </summary>
        private void LoadRows()
        {
            Dictionary<string, string> campaigns = new Dictionary<string, string>();
            _rows.Clear();
            foreach (string[] r in DailySchedule.GetDailySchOrd(_chanelCode, _date))
            {
                int style = DBToVarConverter.ToInt32(r[27]);
                if (AdType != 0 && style != AdType)
                    continue;
                if (!campaigns.ContainsKey(r[21]))
                {
                    TapeDTO tape = Tape.GetTapeByCode(r[21]);
                    campaigns[r[21]] = tape == null ? "" : tape.Campaign ?? "";
                }
                _rows.Add(new DailySchedulerOrderModel
                {
                    Block = r[7],
                    SubBlockCode = r[8],
                    Start_end_Time = string.Format("{0:HH:mm} - {1:HH:mm}", DBToVarConverter.ToDateTime(r[0]), DBToVarConverter.ToDateTime(r[1])),
                    Campaign = campaigns[r[21]],
                    BroadcastTime = r[18].Length > 0 ? DBToVarConverter.ToDateTime(r[18]).ToString("HH:mm:ss") : "",
                    ProductCategory = r[5],
                    TapeCode = r[21],
                    AdStyle = r[4],
                    IntAdStyle = style,
                    Duration = DBToVarConverter.ToInt32(r[19]),
                    Pos = r[14].Length > 0 ? r[14][0] : 'A',
                    SpotID = DBToVarConverter.ToGuid(r[12]),
                    IsBroadcasted = DBToVarConverter.ToBoolean(r[15])
                });
            }
            gridView1.RefreshData();
            label_Info.Text = string.Format("Kênh {0}, ngày {1:dd/MM/yyyy}: {2} spot{3}", _chanelCode, _date, _rows.Count,
                _ctrl.IsThisDateLocked(_chanelCode, _date) ? " (đã chốt)" : "");
        }
        #endregion

        #region Ordering
        /// <summary>
        /// Refuses a change of a locked day, with a message.
        /// </summary>
        private bool Locked()
        {
            if (!_ctrl.IsThisDateLocked(_chanelCode, _date))
                return false;
            XtraMessageBox.Show("Lịch phát sóng ngày này đã chốt, không thể thay đổi");
            return true;
        }

        /// <summary>
        /// Moves the focused spot one place within its CUT (saved by Save).
        /// </summary>
        private void Move(SpotDirection direction)
        {
            int i = gridView1.FocusedRowHandle, j = direction == SpotDirection.Up ? i - 1 : i + 1;
            if (i < 0 || j < 0 || j >= _rows.Count || _rows[i].SubBlockCode != _rows[j].SubBlockCode || Locked())
                return;
            SwapRows(i, j);
            gridView1.FocusedRowHandle = j;
        }

        /// <summary>
        /// Swaps the two selected spots: rows of one CUT change places (saved by Save); spots of two CUTs
        /// change slot and order at once, repriced.
        /// </summary>
        private void Swap()
        {
            int[] rows = gridView1.GetSelectedRows();
            if (rows.Length != 2)
            {
                XtraMessageBox.Show("Chọn hai spot để đổi chỗ");
                return;
            }
            if (Locked())
                return;
            if (_rows[rows[0]].SubBlockCode == _rows[rows[1]].SubBlockCode)
            {
                SwapRows(rows[0], rows[1]);
                return;
            }
            SaveOrder();
            SpotDTO a = Spot.GetSpot(_rows[rows[0]].SpotID), b = Spot.GetSpot(_rows[rows[1]].SpotID);
            _ctrl.SwapSpots(a.ID, a.Ord, a.SlotID, b.ID, b.Ord, b.SlotID);
            LoadRows();
        }

        private void SwapRows(int i, int j)
        {
            DailySchedulerOrderModel row = _rows[i];
            _rows[i] = _rows[j];
            _rows[j] = row;
            gridView1.RefreshData();
        }

        /// <summary>
        /// Keeps spots of one product category apart and GAT spots at the ends of their CUT.
        /// </summary>
        private void SortAutomated()
        {
            if (Locked())
                return;
            SaveOrder();
            _ctrl.SortAutomated(_rows);
            LoadRows();
            _ctrl.SortGat(_rows);
            LoadRows();
        }

        /// <summary>
        /// Stores the shown order: each spot's place in its CUT.
        /// </summary>
        private void SaveOrder()
        {
            for (int i = 0, ord = 1; i < _rows.Count; i++, ord++)
            {
                if (i > 0 && _rows[i].SubBlockCode != _rows[i - 1].SubBlockCode)
                    ord = 1;
                _ctrl.UpdateSpotOrd(_rows[i].SpotID, ord);
            }
        }

        private void Lock(bool locked)
        {
            if (locked)
                _ctrl.LockThisDate(_chanelCode, _date);
            else
                _ctrl.UnLockThisDate(_chanelCode, _date);
            LoadRows();
        }

        /// <summary>
        /// Opens the booking grid of the focused spot, then rereads the day.
        /// </summary>
        private void OpenBooking()
        {
            int i = gridView1.FocusedRowHandle;
            if (i < 0 || i >= _rows.Count)
                return;
            new DetailBookingFrm().DisplaySpot(_rows[i].SpotID, _rows[i].SubBlockCode);
            LoadRows();
        }
        #endregion

        #region Comparison
        /// <summary>
        /// Compares the day with the report (mode 1) or event log (mode 2) of the file box; the report's rows
        /// with their result go to the lower grid.
        /// </summary>
        private void Compare()
        {
            IList lines;
            if (_mode == 1)
            {
                IList<TNSReportModel> report = new UIEventLogCtrl().GetReport(_chanelCode, textEdit_File.Text);
                _ctrl.Compare(_rows, report);
                lines = (IList)report;
                Columns(gridView2, "StartTime", "Giờ phát", "AdCode", "Mã quảng cáo", "Campaign", "Chiến dịch", "BrandName", "Nhãn hiệu",
                    "Dur", "Thời lượng", "PIB", "Vị trí", "BroadcastStatus", "Kết quả");
            }
            else
            {
                IList<EventlogModel> log = new UCEventLogCtrl().GetEventlog(textEdit_File.Text);
                _ctrl.CompareEventlog(_rows, log);
                lines = (IList)log;
                Columns(gridView2, "BroadcastTime", "Giờ phát", "TapeCode", "Mã băng", "TapeName", "Tên băng", "Dur", "Thời lượng",
                    "BroadcastStatus", "Kết quả");
            }
            gridControl2.DataSource = lines;
            gridView1.RefreshData();
        }

        /// <summary>
        /// Mode 0 stores the order; mode 1 stores which spots were broadcast.
        /// </summary>
        private void Save()
        {
            if (_mode != 0)
            {
                _ctrl.SaveSpotBroadcastStatus(_rows);
                XtraMessageBox.Show("Đã lưu kết quả đối chiếu");
                return;
            }
            if (Locked())
                return;
            SaveOrder();
            LoadRows();
        }
        #endregion
    }
}
