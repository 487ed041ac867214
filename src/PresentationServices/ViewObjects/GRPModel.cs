/*
 * Shows the GRP figures of one tape for a contract section and month, and converts them to and
 * from GRPDTO. The tape is held on screen as a "code - name" text. FromDTO looks the tape up by
 * TapeID and builds that text with ToCode; ToDTO cuts the code back out with GetCodeFrom and looks
 * the tape up by code to recover its ID. The numeric GRP values and ContractSectionID are copied
 * unchanged in both directions. The model has no code of its own, so the IHasCode members throw.
 */
using System;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// GRP của một băng hình trong một điều khoản và một tháng; băng hình hiện dạng "mã - tên".
    /// </summary>
    public class GRPModel : ObjectModel
    {
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }
        [System.ComponentModel.Description("Băng hình")]
        public string TapeCode { get; set; }
        [System.ComponentModel.Description("ContractSectionID")]
        public Guid ContractSectionID { get; set; }
        [System.ComponentModel.Description("Tháng")]
        public DateTime BookMonth { get; set; }
        [System.ComponentModel.Description("GRP yêu cầu")]
        public decimal RequestGRP { get; set; }
        [System.ComponentModel.Description("GRP thanh toán")]
        public decimal PurchaseGRP { get; set; }
        [System.ComponentModel.Description("Đơn giá GRP")]
        public decimal CPRP { get; set; }
        [System.ComponentModel.Description("GPRP")]
        public decimal GPRP { get; set; }
        [System.ComponentModel.Description("GRP tối đa")]
        public decimal MaxGRP { get; set; }
        [System.ComponentModel.Description("% GRP tối đa")]
        public decimal MaxGRPPercent { get; set; }
        [System.ComponentModel.Description("Ghi chú")]
        public string Note { get; set; }

        public GRPModel()
        {
            ID = Guid.NewGuid();
            TapeCode = "";
            // The month defaults to the date DateTimeUtil.GetFirstDateOfMonth returns for today;
            // ContractSectionID stays Guid.Empty and the decimals stay 0.
            BookMonth = DateTimeUtil.GetFirstDateOfMonth(DateTime.Today);
            Note = "";
        }

        public static GRPModel FromDTO(GRPDTO dto)
        {
            GRPModel model = new GRPModel();
            model.ID = dto.ID;
            model.ContractSectionID = dto.ContractSectionID;
            model.BookMonth = dto.BookMonth;
            model.RequestGRP = dto.RequestGRP;
            model.PurchaseGRP = dto.PurchaseGRP;
            model.CPRP = dto.CPRP;
            model.GPRP = dto.GPRP;
            model.MaxGRP = dto.MaxGRP;
            model.MaxGRPPercent = dto.MaxGRPPercent;
            // A null note becomes an empty string here and again in ToDTO, so Note is never null
            // in the output of either conversion.
            model.Note = dto.Note ?? "";
            // When no tape is found for TapeID, TapeCode keeps the empty constructor value;
            // otherwise a tape with code T01 and name Spring spot gives "T01 - Spring spot".
            TapeDTO tape = Tape.GetTapeByID(dto.TapeID);
            if (tape != null)
                model.TapeCode = ToCode(tape.Code, tape.Name);
            return model;
        }

        public static GRPDTO ToDTO(GRPModel model)
        {
            GRPDTO dto = new GRPDTO();
            dto.ID = model.ID;
            dto.ContractSectionID = model.ContractSectionID;
            dto.BookMonth = model.BookMonth;
            dto.RequestGRP = model.RequestGRP;
            dto.PurchaseGRP = model.PurchaseGRP;
            dto.CPRP = model.CPRP;
            dto.GPRP = model.GPRP;
            dto.MaxGRP = model.MaxGRP;
            dto.MaxGRPPercent = model.MaxGRPPercent;
            dto.Note = model.Note ?? "";
            // GetCodeFrom keeps only the trimmed text before the first " - ", so both "T01 -
            // Spring spot" and a plain "T01" look up code T01; if no tape matches, TapeID is left
            // as the new GRPDTO holds it.
            TapeDTO tape = Tape.GetTapeByCode(GetCodeFrom(model.TapeCode));
            if (tape != null)
                dto.TapeID = tape.ID;
            return dto;
        }

        #region IHasID Members

        public override Guid GetID()
        {
            return ID;
        }

        public override void SetID(Guid id)
        {
            ID = id;
        }

        #endregion

        #region IHasCode Members

        /// <summary>
        /// A GRP row has no code of its own, so any caller that asks for or sets one gets
        /// NotSupportedException.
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
}
