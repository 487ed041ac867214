/*
 * Display model for a program with start and end times, a block and seven bool flags; FromDTO and
 * ToDTO convert to and from ProgramDTO, copying most fields directly and swapping the stored
 * BlockID for combined code-and-name text through Block lookups in each direction.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.UTIL;
using TVAMS.BusinessServices.BusinessRuleServices;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class ProgramModel : ObjectModel
    {
        /// <summary>
        /// ID
        /// </summary>
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }

        /// <summary>
        /// Mã
        /// </summary>
        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }

        /// <summary>
        /// Tên
        /// </summary>
        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }

        /// <summary>
        /// ATime start
        /// </summary>
        [System.ComponentModel.Description("T/g bắt đầu")]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// ATime end
        /// </summary>
        [System.ComponentModel.Description("T/g kết thúc")]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Mô tả
        /// </summary>
        [System.ComponentModel.Description("Mô tả")]
        public string Description { get; set; }
        /// <summary>
        /// Holds the ToCode text of the block, not its ID; ToDTO recovers the code with
        /// GetCodeFrom.
        /// </summary>
        [System.ComponentModel.Description("Block")]
        public string BlockCode { get; set; }
        /// <summary>
        /// Seven bool flags, Mo through Su, each copied one to one with the DTO; all start false.
        /// </summary>
        [System.ComponentModel.Description("Mo")]
        public bool Mo { get; set; }
        [System.ComponentModel.Description("Tu")]
        public bool Tu { get; set; }
        [System.ComponentModel.Description("We")]
        public bool We { get; set; }
        [System.ComponentModel.Description("Th")]
        public bool Th { get; set; }
        [System.ComponentModel.Description("Fr")]
        public bool Fr { get; set; }
        [System.ComponentModel.Description("Sa")]
        public bool Sa { get; set; }
        [System.ComponentModel.Description("Su")]
        public bool Su { get; set; }
        

        /// <summary>
        /// StartTime and EndTime default to DateTimeUtil.GetFirstDateOfMonth and GetLastDateOfMonth
        /// applied to DateTime.Today, so each new model gets dates based on the day it is created.
        /// </summary>
        public ProgramModel()
        {
            ID = Guid.NewGuid();
            Code = "";
            Name = "";
            StartTime = DateTimeUtil.GetFirstDateOfMonth(DateTime.Today);
            EndTime = DateTimeUtil.GetLastDateOfMonth(DateTime.Today);
            Description = "";
            BlockCode = "";
            Mo = false;
            Tu = false;
            We = false;
            Th = false;
            Fr = false;
            Sa = false;
            Su = false;
        }

        /// <summary>
        /// Copies the scalar fields and flags, then looks up the block by dto.BlockID; when no
        /// block is found BlockCode stays empty.
        /// </summary>
        public static ProgramModel FromDTO(ProgramDTO dto)
        {
            ProgramModel p = new ProgramModel();
            p.ID = dto.ID;
            p.Code = dto.Code;
            p.Name = dto.Name;
            p.StartTime = dto.StartTime;
            p.EndTime = dto.EndTime;
            p.Description = dto.Description;
            p.Mo = dto.Mo;
            p.Tu = dto.Tu;
            p.We = dto.We;
            p.Th = dto.Th;
            p.Fr = dto.Fr;
            p.Sa = dto.Sa;
            p.Su = dto.Su;
            BlockDTO bl = Block.GetBlockByID(dto.BlockID);
            if (bl != null)
            {
                p.BlockCode = ToCode(bl.Code, bl.Name);
            }
            return p;
        }

        /// <summary>
        /// Converts back: Code passes through StandardString, times and flags are copied, and the
        /// block is found by the code GetCodeFrom extracts from BlockCode; with no match BlockID
        /// keeps the new DTO's default, so an empty or unknown block text is not reported here.
        /// </summary>
        public static ProgramDTO ToDTO(ProgramModel model)
        {
            ProgramDTO dto = new ProgramDTO();
            dto.ID = model.ID;
            dto.Code = TVAMS.UTIL.Util.StandardString(model.Code);
            dto.Name = model.Name;
            dto.StartTime = model.StartTime;
            dto.EndTime = model.EndTime;
            dto.Description = model.Description;
            dto.Mo = model.Mo;
            dto.Tu = model.Tu;
            dto.We = model.We;
            dto.Th = model.Th;
            dto.Fr = model.Fr;
            dto.Sa = model.Sa;
            dto.Su = model.Su;
            BlockDTO bl = Block.GetBlockByCode(ObjectModel.GetCodeFrom(model.BlockCode));
            if (bl != null)
            {
                dto.BlockID = bl.ID;
            }
            return dto;
        }

        #region IHasID Members

        /// <summary>
        /// Exposes ID through the ObjectModel identity overrides.
        /// </summary>
        public override Guid GetID()
        {
            return this.ID;
        }

        public override void SetID(Guid id)
        {
            this.ID = id;
        }

        #endregion

        #region IHasCode Members

        /// <summary>
        /// Exposes Code through the ObjectModel code overrides; SetCode does not apply
        /// StandardString, which happens only in ToDTO.
        /// </summary>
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
