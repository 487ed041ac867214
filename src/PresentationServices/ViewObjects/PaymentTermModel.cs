/*
 * View model for one payment term of a section, converting to and from PaymentTermDTO. The
 * currency appears on screen as an entry of _currencies, such as "1-USD", and on the DTO as that
 * entry's index. FromDTO maps the index to the string and rejects values outside the array, while
 * ToDTO reads the index back from the string's leading digit. GetCode and SetCode throw
 * NotSupportedException, so only the ID part of the ObjectModel contract is usable.
 */
using System;
using System.ComponentModel;

using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.Context;
namespace TVAMS.PresentationServices.ViewObjects
{
    public class PaymentTermModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID
        {
            get;
            set;
        }

        [Description("SectionID")]
        public Guid SectionID
        {
            get;
            set;
        }

        [Description("Ngày thanh toán")]
        public DateTime PaymentDate
        {
            get;
            set;
        }

        [Description("Số tiền")]
        public decimal Amount
        {
            get;
            set;
        }

        [Description("Tiền tệ")]
        public string Currency
        {
            get;
            set;
        }

        /// <summary>
        /// Display strings for each currency. The digit before the dash must equal the array index,
        /// because ToDTO recovers the index from the first character alone, so this scheme holds
        /// only single-digit indexes.
        /// </summary>
        protected static string[] _currencies = new string[] { 
                                                              "0-Đồng",
                                                              "1-USD"};
        public static string[] GetCurrenciesDictionary()
        {
            return _currencies;
        }

        /// <summary>
        /// A new term gets a fresh ID, no section (Guid.Empty), a zero amount and the first
        /// currency.
        /// </summary>
        public PaymentTermModel()
        {
            this.ID = Guid.NewGuid();
            this.SectionID = Guid.Empty;
            this.PaymentDate = TVAMSContext.GetNow();
            this.Amount = 0;
            this.Currency = _currencies[0];
        }

        public static PaymentTermModel FromDTO(PaymentTermDTO dto)
        {
            PaymentTermModel model = new PaymentTermModel();
            model.ID = dto.ID;
            model.SectionID = dto.SectionID;
            model.PaymentDate = dto.PaymentDate;
            model.Amount = dto.Amount;
            // Range check on the stored index: with two currencies, a stored 2 or -1 throws here
            // instead of indexing past the array.
            if ((dto.Currency < 0) || (dto.Currency >= _currencies.Length))
            {
                throw new Exception("Can't find correct value of ContractSection's Currency");
            }
            model.Currency = _currencies[dto.Currency];
            return model;
        }

        public static PaymentTermDTO ToDTO(PaymentTermModel model)
        {
            PaymentTermDTO dto = new PaymentTermDTO();
            dto.ID = model.ID;
            dto.SectionID = model.SectionID;
            dto.PaymentDate = model.PaymentDate;
            dto.Amount = model.Amount;
            // Char arithmetic turns the leading digit into the index, e.g. "1-USD" gives '1' - '0'
            // = 1. An empty Currency string throws here.
            dto.Currency = (short)((model.Currency[0]) - '0');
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
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
