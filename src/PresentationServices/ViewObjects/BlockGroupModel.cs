/*
 * Holds a block group for display and editing, and converts it to and from BlockGroupDTO. Status
 * is kept as a display string made of a numeric code, a hyphen and a label. FromDTO uses the DTO's
 * code as an index to pick that string, and ToDTO reads the code back from the string's first
 * character.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using System.Windows.Forms;
using System.ComponentModel;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class BlockGroupModel : ObjectModel
    {
        #region Properties
        [System.ComponentModel.Description("ID")]
        public Guid ID { get; set; }

        [System.ComponentModel.Description("Tên")]
        public string Name { get; set; }

        [System.ComponentModel.Description("Mã")]
        public string Code { get; set; }

        [System.ComponentModel.Description("Tên khi in")]
        public string PrintedName { get; set; }

        [System.ComponentModel.Description("Trạng thái")]
        public String Status { get; set; }

        [System.ComponentModel.Description("Mô tả")]
        public String Description { get; set; }

        #endregion

        #region Status list
        /// <summary>
        /// The number before each hyphen equals the entry's index, so FromDTO can index by code and
        /// ToDTO can read the first character back. Because only one character is read, this scheme
        /// holds for at most ten entries.
        /// </summary>
        protected static String[] _status = new String[] { 
        0 + "-" + "Không sử dụng",
        1 + "-" + "Đang sử dụng"};

        #endregion

        #region Public method
        public static String[] GetStatusDictionary()
        {
            return _status;
        }
        #endregion

        #region Constructor
        public BlockGroupModel()
        {
            // Each new instance gets a fresh ID; FromDTO overwrites it with the stored ID right
            // after construction.
            ID = Guid.NewGuid();
            Name = "";
            Code = "";
            PrintedName = "";
            // New groups start with entry 1 as their status.
            Status = _status[1];
            Description = "";
        }
        #endregion

        #region Data translation
        public static BlockGroupModel FromDTO(BlockGroupDTO dto)
        {
            BlockGroupModel model = new BlockGroupModel();
            model.ID = dto.ID;
            model.Name = dto.Name;
            model.Code = dto.Code;
            model.PrintedName = dto.PrintedName;

            // With two entries, a status code such as -1 or 2 throws here instead of indexing
            // outside the array.
            if (dto.Status < 0 || dto.Status >= _status.Length)
            {
                throw new Exception("Can't find correct value of blockgroup's status");
            }

            model.Status = _status[dto.Status];

            model.Description = dto.Description;

            return model;
        }


        public static BlockGroupDTO ToDTO(BlockGroupModel model)
        {
            BlockGroupDTO dto = new BlockGroupDTO();
            dto.ID = model.ID;
            dto.Name = model.Name;
            dto.Code = Util.StandardString(model.Code);
            dto.PrintedName = model.PrintedName;
            // Subtracting '0' from the first character yields the code: for _status[1], '1' minus
            // '0' gives 1. This assumes Status still holds one of the _status strings.
            dto.Status = (short)(model.Status[0] - '0');
            dto.Description = model.Description;

            return dto;

        }
        #endregion

        #region ObjectModel members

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
            return Code;
        }

        public override void SetCode(string code)
        {
            Code = code;

        }
        #endregion
    }
}
