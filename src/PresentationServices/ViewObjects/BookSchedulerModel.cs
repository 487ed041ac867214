/*
 * Two grid view models and their conversions to and from storage DTOs. Tape_CustomerModel links a
 * tape to a customer over a date range, and BookSchedulerModel shows one booking schedule with its
 * codes, dates, counts and a status label. Each FromDTO turns stored IDs into display codes by
 * looking up the related records. Each ToDTO reverses this: it takes a code with GetCodeFrom and
 * looks up its ID, so a code that matches nothing leaves the ID at the DTO's default or at the
 * model's own ID. The Description attributes carry the display captions.
 */
using System;

using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Constant;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.BusinessServices.BusinessObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class Tape_CustomerModel : ObjectModel
    {
        /// <summary>
        /// Id
        /// </summary>
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }

        /// <summary>
        /// Tape
        /// </summary>
        [System.ComponentModel.Description("Băng")]
        public string TapeCode { get; set; }

        /// <summary>
        /// Customer
        /// </summary>
        [System.ComponentModel.Description("Khách hàng")]
        public string CustomerCode { get; set; }

        /// <summary>
        /// FromDate
        /// </summary>
        [System.ComponentModel.Description("Ngày bắt đầu")]
        public DateTime FromDate { get; set; }

        /// <summary>
        /// ToDate
        /// </summary>
        [System.ComponentModel.Description("Ngày kết thúc")]
        public DateTime ToDate { get; set; }


        /// <summary>
        /// TapeId
        /// </summary>
        [System.ComponentModel.Description("TapeID")]
        public Guid TapeID { get; set; }



        /// <summary>
        /// Defaults: a new ID, empty codes, no tape, and dates from today to DateTimeUtil.MaxDate.
        /// </summary>
        public Tape_CustomerModel()
        {
            ID = System.Guid.NewGuid();
            TapeCode = "";
            TapeID = Guid.Empty;
            CustomerCode = "";
            FromDate = DateTime.Today;
            ToDate = DateTimeUtil.MaxDate;
        }

        /// <summary>
        /// Tape and customer codes are looked up by ID and built with ToCode; when a lookup finds
        /// nothing, the code keeps its "" default.
        /// </summary>
        public static Tape_CustomerModel FromDTO(Tape_CustomerDTO dto)
        {
            Tape_CustomerModel ret = new Tape_CustomerModel();
            ret.ID = dto.ID;
            TapeDTO tape = Tape.GetTapeByID(dto.TapeID);
            if (tape != null)
                ret.TapeCode = ToCode(tape.Code, tape.Name);

            CustomerDTO customer = Customer.GetCustomerByID(dto.CustomerID);
            if (customer != null)
                ret.CustomerCode = ToCode(customer.Code, customer.Name);

            ret.TapeID = dto.TapeID;
            ret.FromDate = dto.FromDate;
            ret.ToDate = dto.ToDate;

            return ret;
        }

        public static Tape_CustomerDTO ToDTO(Tape_CustomerModel model)
        {
            Tape_CustomerDTO ret = new Tape_CustomerDTO();
            ret.ID = model.ID;
            // The model's TapeID is kept unless the tape code resolves to a tape.
            ret.TapeID = model.TapeID;
            TapeDTO tape = Tape.GetTapeByCode(GetCodeFrom(model.TapeCode));
            if (tape != null)
                ret.TapeID = tape.ID;

            // When no customer matches, CustomerID stays at the DTO's default.
            CustomerDTO cus = Customer.GetCustomerByCode(GetCodeFrom(model.CustomerCode));
            if (cus != null)
                ret.CustomerID = cus.ID;
            ret.FromDate = model.FromDate;
            ret.ToDate = model.ToDate;
            return ret;
        }

        #region ObjectModel's members
        public override Guid GetID()
        {
            return this.ID;
        }
        public override void SetID(Guid id)
        {
            ID = id;
        }
        /// <summary>
        /// This model has no code, so both GetCode and SetCode throw NotSupportedException, and
        /// callers must not use either.
        /// </summary>
        public override string GetCode()
        {
            throw new NotSupportedException();
        }
        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }
        #endregion
    }


    public class BookSchedulerModel : ObjectModel
    {

        /// <summary>
        /// Trang thai lich book
        /// </summary>
        protected static string[] _status =new string[] {                    
                        "0-Đang đợi xử lý",
                        "1-Xử lý xong",
                        "2-Kiểm tra có lỗi",
                        "3-Kiểm tra không lỗi",
                        "4-Đã thay đổi"};



        /// <summary>
        /// Id
        /// </summary>
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }

        /// <summary>
        /// Số lịch
        /// </summary>
        [System.ComponentModel.Description("Số lịch book")]
        public decimal BookNumber { get; set; }

        /// <summary>
        /// Mã CP
        /// </summary>
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }

        /// <summary>
        /// Tape
        /// </summary>
        [System.ComponentModel.Description("Băng hình")]
        public string TapeCode { get; set; }

        /// <summary>
        /// Chanel
        /// </summary>
        [System.ComponentModel.Description("Kênh")]
        public string ChanelCode { get; set; }

        /// <summary>
        /// Contract
        /// </summary>
        [System.ComponentModel.Description("Hợp đồng")]
        public string ContractCode { get; set; }

        /// <summary>
        /// Contract
        /// </summary>
        [System.ComponentModel.Description("ContractID")]
        public Guid ContractID { get; set; }


        /// <summary>
        /// Contract rule
        /// </summary>
        [System.ComponentModel.Description("Điều khoản")]
        public string ContractSectionCode { get; set; }

        /// <summary>
        /// Ngay dang ky
        /// </summary>
        [System.ComponentModel.Description("Ngày đăng ký")]
        public DateTime RegisterDate { get; set; }

        /// <summary>
        /// Hieu luc tu
        /// </summary>
        [System.ComponentModel.Description("Hiệu lực từ")]
        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// Thang book
        /// </summary>
        [System.ComponentModel.Description("Tháng Book")]
        public string BookMonth { get; set; }

 

        /// <summary>
        /// Hieu luc den ngay
        /// </summary>
        [System.ComponentModel.Description("Hiệu lực đến")]
        public DateTime ValidToDate { get; set; }

        /// <summary>
        /// Trang thai
        /// </summary>
        [System.ComponentModel.Description("Trạng thái")]
        public string Status { get; set; }

        /// <summary>
        /// Ghi chu
        /// </summary>
        [System.ComponentModel.Description("Ghi chú")]
        public string Note { get; set; }

        /// <summary>
        /// Ma chuong trinh
        /// </summary>
        [System.ComponentModel.Description("JobCode")]
        public string JobCodeCode { get; set; }


        /// <summary>
        /// So spot
        /// </summary>
        [System.ComponentModel.Description("Số spot")]
        public int SpotCount { get; set; }

        /// <summary>
        /// Lich da dieu chinh
        /// </summary>
        [System.ComponentModel.Description("Điều chỉnh")]
        public bool Adjusted { get; set; }

        /// <summary>
        /// Lich da in
        /// </summary>
        [System.ComponentModel.Description("Đã in CNPS")]
        public bool PrintedCNPS { get; set; }

        /// <summary>
        /// Product
        /// </summary>
        [System.ComponentModel.Description("Sản phẩm")]
        public string ProductCode { get; set; }

        /// <summary>
        /// User
        /// </summary>
        [System.ComponentModel.Description("Người thực hiện")]
        public string UserCode { get; set; }

        /// <summary>
        /// Khách hàng
        /// </summary>
        [System.ComponentModel.Description("Khách hàng")]
        public string Customer { get; set; }

        /// <summary>
        /// Thoi luong
        /// </summary>
        [System.ComponentModel.Description("Thời lượng")]
        public int TapeDuration { get; set; }

        /// <summary>
        /// Ngay tao
        /// </summary>
        [System.ComponentModel.Description("Ngày tạo")]
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// Thời gian cập nhật
        /// </summary>
        [System.ComponentModel.Description("Cập nhật")]
        public DateTime ModifiedTime { get; set; }

        /// <summary>
        /// Số lịch
        /// </summary>
        [System.ComponentModel.Description("Số lịch")]
        public string BookNum { get; set; }

        /// <summary>
        /// Người đăng ký
        /// </summary>
        [System.ComponentModel.Description("Người đăng ký")]
        public string UserRegister { get; set; }

        /// <summary>
        /// Returns the shared array itself rather than a copy, so changing an element changes the
        /// labels for every model.
        /// </summary>
        public static string[] GetStatusDictionary()
        {
            return _status;
        }
        public BookSchedulerModel()
        {
            ID = System.Guid.NewGuid();
            Code = "";
            TapeCode = "";
            ChanelCode = "";
            ContractCode = "";
            ContractSectionCode = "";
            BookMonth = "";
            RegisterDate = DateTime.Today;
            ValidFrom = DateTime.Today;
            ValidToDate = DateTimeUtil.GetLastDateOfMonth(DateTime.Today);
            // The enum value is used as an index into _status, so the enum and the array order
            // must agree.
            Status = _status[(int)TVAMSConstant.BookSchedulerStatus.Waitting];
            Note = "";
            JobCodeCode = "";
            SpotCount = 0;
            BookNumber = -1;
            Adjusted = false;
            PrintedCNPS = false;
            Customer = "";
            TapeDuration = 0;
            CreateTime = DateTime.Now;
            ModifiedTime = DateTime.Now;
            BookNum = "";
            UserRegister = "";
        }

        public static BookSchedulerModel FromDTO(BookSchedulerDTO dto)
        {
            BookSchedulerModel ret = new BookSchedulerModel();
            ret.ID = dto.ID;
            ret.BookNumber = dto.BookNumber;
            ret.TapeCode = dto.TapeCode;
            ret.ChanelCode = dto.ChanelCode;
            ret.ContractCode = dto.ContractCode;
            ret.ContractSectionCode = dto.ContractSectionCode;
            ret.JobCodeCode = dto.JobCodeCode;
            ret.ProductCode = dto.ProductCode;
            ret.UserCode = dto.UserCode;
            ret.ContractID = dto.ContractID;
            ret.RegisterDate = dto.RegisterDate; ;
            ret.ValidFrom = dto.ValidFrom;
            ret.ValidToDate = dto.ValidToDate;
            // BookMonth comes from ValidFrom, e.g. 15 March 2024 gives "03/2024".
            ret.BookMonth = string.Format("{0:MM/yyyy}", dto.ValidFrom);

            // A stored status outside 0 to 4 throws rather than showing a wrong label; with five
            // labels, 5 is already out of range.
            if (dto.Status < 0 || dto.Status >= _status.Length)
                throw new Exception("Can't find correct value of BookSchedule's status");
            ret.Status = _status[dto.Status];

            ret.Note = dto.Note;
            ret.Code = dto.Code;

            // When the job code record is found by ID, its ToCode form replaces the code copied
            // from the DTO above; otherwise that copy stays.
            JobCodeDTO job = JobCode.GetJobCodeByID(dto.JobCodeID);
            if (job != null)
                ret.JobCodeCode = ObjectModel.ToCode(job.Code, job.Name);

            ret.SpotCount = dto.SpotCount;
            ret.Adjusted = dto.Adjusted;
            ret.PrintedCNPS = dto.PrintedCNPS;
            ret.Customer = dto.CustomerCode;
            ret.TapeDuration = dto.TapeDuration;

            ret.CreateTime = dto.CreateTime;
            ret.ModifiedTime = dto.ModifiedTime;

            // Split always returns at least one part, so BookNum is the text after the last colon:
            // "X:12" gives "12", and a code with no colon is used whole.
            string[] parts = dto.Code.Split(':');
            ret.BookNum = parts.Length >= 1 ? parts[parts.Length - 1] : dto.Code;
            ret.UserRegister = dto.UserRegister;
            return ret;
        }

        #region ObjectModel Members
        public override Guid GetID()
        {
            return this.ID;
        }
        public override void SetID(Guid id)
        {
            ID = id;
        }
        public override string GetCode()
        {
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;
        }
        #endregion


        /// <summary>
        /// IDs for tape, channel, contract section and job code stay at the DTO's defaults when
        /// their codes match nothing; ContractID falls back to the model's ContractID.
        /// </summary>
        public static BookSchedulerDTO ToDTO(BookSchedulerModel model)
        {
            BookSchedulerDTO bookSchedulerDTO = new BookSchedulerDTO();

            bookSchedulerDTO.ID = model.ID;
            bookSchedulerDTO.BookNumber = model.BookNumber;
            TapeDTO tape = Tape.GetTapeByCode(GetCodeFrom(model.TapeCode));
            if (tape != null)
                bookSchedulerDTO.TapeID = tape.ID;
            ChanelDTO chanel = Chanel.GetChanelByCode(GetCodeFrom(model.ChanelCode));
            if (chanel != null)
                bookSchedulerDTO.ChanelID = chanel.ID;

            bookSchedulerDTO.ContractID = model.ContractID;
            ContractDTO contract = Contract.GetContractByCode(GetCodeFrom(model.ContractCode));
            if (contract != null)
                bookSchedulerDTO.ContractID = contract.ID;
            ContractSectionDTO contractSection = ContractSection.GetContractSectionByCode(GetCodeFrom(model.ContractSectionCode));
            if (contractSection != null)
                bookSchedulerDTO.ContractSectionID = contractSection.ID;
            // Name takes the code as typed, while Code goes through Util.StandardString.
            bookSchedulerDTO.Name = model.Code;
            bookSchedulerDTO.RegisterDate = model.RegisterDate;
            bookSchedulerDTO.ValidFrom = model.ValidFrom;
            bookSchedulerDTO.ValidToDate = model.ValidToDate;
            // The status text is turned back into a number by subtracting '0' from its first
            // character, so "3-..." gives 0x33 - 0x30 = 3; an empty Status string throws here.
            bookSchedulerDTO.Status = (short)(model.Status[0] - 0x30);
            bookSchedulerDTO.Note = model.Note;
            bookSchedulerDTO.Code = Util.StandardString(model.Code);
            //Job code phat chuong trinh
            JobCodeDTO jobCode = JobCode.GetJobCodeByCode(GetCodeFrom(model.JobCodeCode));
            if (jobCode != null)
                bookSchedulerDTO.JobCodeID = jobCode.ID;
            bookSchedulerDTO.SpotCount = model.SpotCount;
            bookSchedulerDTO.Adjusted = model.Adjusted;
            bookSchedulerDTO.PrintedCNPS = model.PrintedCNPS;
            bookSchedulerDTO.CreateTime = model.CreateTime;
            bookSchedulerDTO.ModifiedTime = model.ModifiedTime;
            bookSchedulerDTO.UserRegister = model.UserRegister;
            return bookSchedulerDTO;
        }
    }
}
