/*
 * Holds one price level of a price list and converts it to and from PriceDetailDTO. The ad type
 * appears on screen as "code - name". FromDTO builds that text from the type found by AdTypeID,
 * and ToDTO takes the code back out with GetCodeFrom and looks the type up by code. Unit,
 * PriceType, MinDur, MaxDur and Amount pass through unchanged. The row has no code of its own, so
 * GetCode and SetCode throw NotSupportedException.
 */
using System;
using System.ComponentModel;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    /// <summary>
    /// Một mức giá của bảng giá; hình thức quảng cáo hiện dạng "mã - tên".
    /// </summary>
    public class PriceDetailModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID { get; set; }
        [Description("Hình thức quảng cáo")]
        public string AdTypeCode { get; set; }
        [Description("Đơn giá")]
        public decimal Unit { get; set; }
        [Description("Cách tính (0 bằng giá trị, 1 theo thời lượng)")]
        public short PriceType { get; set; }
        [Description("Từ (giây)")]
        public int MinDur { get; set; }
        [Description("Đến (giây)")]
        public int MaxDur { get; set; }
        [Description("Giá trị")]
        public decimal Amount { get; set; }

        public PriceDetailModel()
        {
            ID = Guid.NewGuid();
            AdTypeCode = "";
        }

        public static PriceDetailModel FromDTO(PriceDetailDTO dto)
        {
            AdTypeDTO adType = AdType.GetAdTypeByID(dto.AdTypeID);
            // If no ad type is found, AdTypeCode is an empty string rather than a partial " - "
            // text.
            return new PriceDetailModel { ID = dto.ID, AdTypeCode = adType == null ? "" : ToCode(adType.Code, adType.Name), Unit = dto.Unit,
                PriceType = dto.PriceType, MinDur = dto.MinDur, MaxDur = dto.MaxDur, Amount = dto.Amount };
        }

        public static PriceDetailDTO ToDTO(PriceDetailModel model)
        {
            AdTypeDTO adType = AdType.GetAdTypeByCode(GetCodeFrom(model.AdTypeCode));
            // When the lookup by code returns null, AdTypeID is set to Guid.Empty.
            return new PriceDetailDTO { ID = model.ID, AdTypeID = adType == null ? Guid.Empty : adType.ID, Unit = model.Unit,
                PriceType = model.PriceType, MinDur = model.MinDur, MaxDur = model.MaxDur, Amount = model.Amount };
        }

        public override Guid GetID()
        {
            return ID;
        }

        public override void SetID(Guid id)
        {
            ID = id;
        }

        public override string GetCode()
        {
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }
    }
}
