/*
 * View model for one detail line of a priority pricing policy, converting to and from
 * PriorityPolicyDetailDTO. The policy type appears as one of four labelled strings and is stored
 * as that string's index. AddedPercent appears as a whole percentage but is stored as a fraction,
 * so FromDTO multiplies by 100 and ToDTO divides by 100, making the two conversions inverses for
 * that field. GetCode and SetCode throw NotSupportedException.
 */
using System;
using System.ComponentModel;

using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class PriorityPolicyDetailModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID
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

        [Description("Vị trí")]
        public char SpotPos
        {
            get;
            set;
        }
        
        [Description("Mức giá")]
        public int Unit
        {
            get;
            set;
        }

        [Description("Cách tính tiền")]
        public string PolicyType
        {
            get;
            set;
        }

        [Description("Phần trăm thêm")]
        public decimal AddedPercent
        {
            get;
            set;
        }

        [Description("Giá trị thêm")]
        public decimal AddedValue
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

        [Description("ID ưu tiên")]
        public Guid PriorityPolicyID
        {
            get;
            set;
        }

        /// <summary>
        /// Policy-type labels, indexes 0 to 3. Each leading digit equals its index, which ToDTO
        /// relies on when it converts back with char arithmetic, so a new type must keep that
        /// numbering.
        /// </summary>
        protected static string[] _policyType = new string[]{ "0-Tính theo % mức giá chỉ định",
                                                              "1-Tính theo % mức giá của spot",
                                                              "2-Tính theo % giá trị của spot",
                                                              "3-Số tiền cố định"};
        public static string[] GetPolicyTypesDictionary()
        {
            return _policyType;
        }

        /// <summary>
        /// A new detail starts with a fresh ID, no parent policy (Guid.Empty), zero amounts and
        /// type 0. SpotPos stays '\0', which ToDTO treats as unset.
        /// </summary>
        public PriorityPolicyDetailModel()
        {
            this.ID = Guid.NewGuid();
            this.PriorityPolicyID = Guid.Empty;
            this.Name = "";
            this.Unit = 0;
            this.PolicyType = _policyType[0];
            this.AddedPercent = 0;
            this.AddedValue = 0;
            this.Description = "";
        }

        /// <summary>
        /// Every field is copied, except that the type index becomes its label and the stored
        /// fraction becomes a percentage.
        /// </summary>
        public static PriorityPolicyDetailModel FromDTO(PriorityPolicyDetailDTO dto)
        {
            PriorityPolicyDetailModel model = new PriorityPolicyDetailModel();
            model.ID = dto.ID;
            model.Name = dto.Name;
            // SpotPos is copied as stored. ToDTO takes it from the first character of Name only
            // when it is not set.
            model.SpotPos = dto.SpotPos;
            model.PriorityPolicyID = dto.PriorityPolicyID;
            model.Unit = dto.Unit;
            // A stored type outside 0..3 throws here rather than indexing past the array.
            if ((dto.PolicyType < 0) || (dto.PolicyType >= _policyType.Length))
            {
                throw new Exception("Can't find correct value of policy's type");
            }
            model.PolicyType = _policyType[dto.PolicyType];
            // Stored fraction to displayed percentage: 0.15 is shown as 15.
            model.AddedPercent = dto.AddedPercent * 100;
            model.AddedValue = dto.AddedValue;
            model.Description = dto.Description;
            return model;
        }

        public static PriorityPolicyDetailDTO ToDTO(PriorityPolicyDetailModel model)
        {
            PriorityPolicyDetailDTO dto = new PriorityPolicyDetailDTO();
            dto.ID = model.ID;
            dto.Name = model.Name;
            dto.SpotPos = model.SpotPos;
            // An unset SpotPos is taken from the first character of Name, when there is one.
            if (dto.SpotPos == '\0' && !string.IsNullOrEmpty(dto.Name))
            {
                dto.SpotPos = dto.Name[0];
            }
            dto.PriorityPolicyID = model.PriorityPolicyID;
            dto.Unit = model.Unit;
            // Leading digit back to the index: a label starting with '2' gives '2' - '0' = 2. An
            // empty PolicyType throws.
            dto.PolicyType = (short)(model.PolicyType[0] - '0');
            // Displayed percentage back to a fraction, undoing FromDTO: 15 is stored as 0.15.
            dto.AddedPercent = model.AddedPercent / 100;
            dto.AddedValue = model.AddedValue;
            dto.Description = model.Description;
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
