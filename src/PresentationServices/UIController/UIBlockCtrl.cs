using System.ComponentModel;
using System.Linq;
using TVAMS.BusinessServices.UCController;
using TVAMS.UTIL;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    class UIBlockCtrl : UIDetailCtrl
    {
        #region Constructor
        public UIBlockCtrl()
        {
            // Block detail screens delegate their business operations to this controller.
            _uCCtrl = new UCManageBlockCtrl();
        }
        #endregion

        private UCManageBlockCtrl UCCtrl
        {
            get { return (UCManageBlockCtrl)_uCCtrl; }
        }

        /// <summary>
        /// Sub-blocks (CUTs) of the loaded block, new ones included; each holds its slots.
        /// </summary>
        public BindingList<SubBlockModel> SubBlocks { get; private set; }

        /// <summary>
        /// Names of the loaded block, new ones included.
        /// </summary>
        public BindingList<BlockNamesModel> Names { get; private set; }

        /// <summary>
        /// Reads the sub-blocks, with their slots, and the names of the loaded block.
        /// </summary>
        public void LoadDetails()
        {
            BlockModel block = (BlockModel)ObjModel;
            SubBlocks = new BindingList<SubBlockModel>(block.GetSubBlocks());
            Names = new BindingList<BlockNamesModel>(block.GetBlockNames());
        }

        /// <summary>
        /// Saves the block first, then its sub-blocks, their slots and its names (rows take the block's ID when added).
        /// </summary>
        public override bool Save()
        {
            return base.Save() && UCCtrl.SaveDetails(SubBlocks.Select(SubBlockModel.ToDTO).ToList(),
                SubBlocks.SelectMany(b => b.GetAllSlots()).Select(SlotModel.ToDTO).ToList(), Names.Select(BlockNamesModel.ToDTO).ToList());
        }

        /// <summary>
        /// Deletes the stored sub-block, slot or name of a row; false with the refusal in ValidationErrors.
        /// </summary>
        public bool DeleteRow(ObjectModel row)
        {
            return UCCtrl.DeleteDetail(DataMapper.Mapper.ToDTO(row));
        }
    }
}
