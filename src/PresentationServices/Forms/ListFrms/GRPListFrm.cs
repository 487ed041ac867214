using System;
using System.Windows.Forms;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách GRP.
    /// </summary>
    public class GRPListFrm : ListObjectsFrm
    {
        public GRPListFrm()
        {
            _uICtrl = new UIGRPListCtrl();
            Info = "GRP";
        }

        /// <summary>
        /// A new GRP belongs to the contract section ParentID, else to the one chosen in the section picker.
        /// </summary>
        public override void Add()
        {
            Guid parentID = ParentID;
            if (parentID == Guid.Empty)
            {
                ContractSectionListFrm sections = new ContractSectionListFrm { Mode = ListFrmMode.SingleBrowse };
                if (sections.ShowDialog(this) != DialogResult.OK || sections.SelectedObjects.Count == 0)
                    return;
                ParentID = sections.SelectedObjects[0].GetID();
            }
            base.Add();
            ParentID = parentID;
        }
    }
}
