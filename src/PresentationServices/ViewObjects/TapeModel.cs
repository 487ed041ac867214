/*
 * View model for an advertising tape, converting to and from TapeDTO and loading the tape's
 * customer links on demand. Status appears as a labelled string whose leading digit is the stored
 * index. FromDTO copies the product, ad-type and customer codes from the DTO as given, while ToDTO
 * resolves each display value back to an ID through the business-rule lookups and uses Guid.Empty
 * when no record matches. Unlike the other view models here, GetCode and SetCode work on the Code
 * property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using System.Windows.Forms;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class TapeModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID
        {
            get;
            set;
        }

        [Description("Mã")]
        public string Code
        {
            get;
            set;
        }

        [Description("Tên")]
        public string Name
        {
            get;
            set;
        }

        [Description("Thời lượng")]
        public int Duration
        {
            get;
            set;
        }

        [Description("Trạng thái")]
        public string Status
        {
            get;
            set;
        }

        [Description("Hiệu lực từ")]
        public DateTime ValidFrom
        {
            get;
            set;
        }

        [Description("Hiệu lực đến")]
        public DateTime ValidTo
        {
            get;
            set;
        }

        [Description("Sản phẩm")]
        public string ProductCode
        {
            get;
            set;
        }

        [Description("Loại quảng cáo")]
        public string AdTypeCode
        {
            get;
            set;
        }

        [Description("Mô tả")]
        public string Description
        {
            get;
            set;
        }

        [Description("Khách hàng")]
        public string CustomerCode
        {
            get;
            set;
        }

        [Description("Người tạo")]
        public string UserCode
        {
            get;
            set;
        }

        [Description("Campaign")]
        public string Campaign
        {
            get;
            set;
        }

        [Description("ModifiedTime")]
        public DateTime ModifiedTime { 
            get; 
            set; 
        }

        /// <summary>
        /// Four status labels. Each leading digit equals its index, and ToDTO reads it back with
        /// short.Parse.
        /// </summary>
        protected static string[] _status = new string[]{ "0-Ngừng sử dụng",
                                                          "1-Đang sử dụng",
                                                          "2-Băng hỏng",
                                                          "3-Đã trả khách hàng" };
        public static string[] GetStatusDictionary()
        {
            return _status;
        }

        /// <summary>
        /// Refilled on every GetCustomers call. The returned list is this same field, so a later
        /// call also changes the list an earlier caller is holding.
        /// </summary>
        private IList<CustomerModel> _customer = new List<CustomerModel>();

        public IList<CustomerModel> GetCustomers()
        {
            // Makes one customer lookup for each link after the link query, so n links mean n + 1
            // lookup calls. The result follows the link order.
            IList<TVAMS.DataTranslationServices.DataTranslationObjects.Tape_CustomerDTO> tape_Customers = Tape_Customer.GetTape_CustomersOfTape(this.ID);
           
            _customer.Clear();
            for (int i = 0; i < tape_Customers.Count; i++)
            {
                _customer.Add(CustomerModel.FromDTO(Customer.GetCustomerByID(tape_Customers[i].CustomerID)));
            }
            return _customer;
        }

        private IList<Tape_CustomerModel> _tapeCus = new List<Tape_CustomerModel>();

        /// <summary>
        /// Same refresh pattern as GetCustomers, but it keeps the link records themselves. Any
        /// exception during lookup or conversion returns null instead of a list, so callers must
        /// check for null.
        /// </summary>
        public IList<Tape_CustomerModel> GetTapeCustomers()
        {
            try
            {
                IList<TVAMS.DataTranslationServices.DataTranslationObjects.Tape_CustomerDTO> tape_Customers = Tape_Customer.GetTape_CustomersOfTape(this.ID);
               
                _tapeCus.Clear();
                for (int i = 0; i < tape_Customers.Count; i++)
                {
                    _tapeCus.Add(Tape_CustomerModel.FromDTO(tape_Customers[i]));
                }
                return _tapeCus;
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// A new tape is in use (status 1) and valid from today until DateTimeUtil.MaxDate.
        /// ModifiedTime is not set and stays DateTime.MinValue.
        /// </summary>
        public TapeModel()
        {
            this.ID = Guid.NewGuid();
            this.Code = "";
            this.Name = "";
            this.Duration = 0;
            this.Description = "";
            this.Status = _status[1];
            this.ValidFrom = DateTime.Today;
            this.ValidTo = TVAMS.UTIL.DateTimeUtil.MaxDate;
            this.ProductCode = "";
            this.AdTypeCode = "";
            this.CustomerCode = "";
            this.UserCode = "";
            this.Campaign = "";
        }

        public static TapeModel FromDTO(TapeDTO dto)
        {
            TapeModel model = new TapeModel();
            model.ID = dto.ID;
            model.Code = dto.Code;
            model.Name = dto.Name;
            model.Duration = dto.Duration;
            model.Description = dto.Description;
            // A stored status outside 0..3 throws.
            if ((dto.Status < 0) || (dto.Status >= _status.Length))
            {
                throw new Exception("Can't find status of tape");
            }
            model.Status = _status[dto.Status];
            model.ValidFrom = dto.ValidFrom;
            model.ValidTo = dto.ValidTo;
            model.ProductCode = dto.ProductCode;
            model.AdTypeCode = dto.AdTypeCode;
            model.CustomerCode = dto.CustomerCode;
            model.UserCode = dto.UserCode;
            model.Campaign = dto.Campaign;
            model.ModifiedTime = dto.ModifiedTime;
            return model;
        }

        public static TapeDTO ToDTO(TapeModel model)
        {
            TapeDTO dto = new TapeDTO();
            dto.ID = model.ID;
            // Only Code is passed through Util.StandardString; GetCode still returns the
            // unconverted model value.
            dto.Code = TVAMS.UTIL.Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.Duration = model.Duration;
            dto.Description = model.Description;
            // Parses the first character, e.g. a status starting with '2' gives 2. An empty Status
            // or a non-digit first character throws.
            dto.Status = short.Parse(model.Status[0].ToString());
            dto.ValidFrom = model.ValidFrom;
            dto.ValidTo = model.ValidTo;
            // Each of the three lookups reduces the display value to its code with GetCodeFrom. An
            // unknown code maps to Guid.Empty instead of failing, so the tape is saved without
            // that link.
            ProductDTO productDTO = Product.GetProductByCode(ObjectModel.GetCodeFrom(model.ProductCode));
            if (productDTO != null)
            {
                dto.ProductID = productDTO.ID;
            }
            else
            {
                dto.ProductID = Guid.Empty;
            }
            AdTypeDTO adTypeDTO = AdType.GetAdTypeByCode(ObjectModel.GetCodeFrom(model.AdTypeCode));
            if (adTypeDTO != null)
            {
                dto.AddTypeID = adTypeDTO.ID;
            }
            else
            {
                dto.AddTypeID = Guid.Empty;
            }
            CustomerDTO cusDTO = Customer.GetCustomerByCode(ObjectModel.GetCodeFrom(model.CustomerCode));
            if (cusDTO != null)
            {
                dto.CustomerID = cusDTO.ID;
            }
            else
            {
                 dto.CustomerID = Guid.Empty;
            }
            dto.Campaign = model.Campaign;
            // ModifiedTime is copied unchanged; ToDTO does not refresh it.
            dto.ModifiedTime = model.ModifiedTime;
            
            return dto;
        }
        #region ObjectModel Member


        public override Guid GetID()
        {
            return this.ID;
        }

        public override void SetID(Guid id)
        {
            this.ID = id;
        }

        public override string GetCode()
        {
            return this.Code;
        }

        public override void SetCode(string code)
        {
            this.Code = code;
        }
        #endregion 
    }
}
