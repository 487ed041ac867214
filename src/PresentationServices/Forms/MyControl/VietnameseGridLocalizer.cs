/*
 * Replaces only the grid's group panel prompt with a Vietnamese text; every other grid string
 * still comes from the base localizer.
 */
using DevExpress.XtraGrid.Localization;

namespace TVAMS.PresentationServices.Forms.MyControl
{
    /// <summary>
    /// Vietnamese texts of the grid.
    /// </summary>
    public class VietnameseGridLocalizer : GridLocalizer
    {
        public override string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.GridGroupPanelText: return "Kéo tiêu đề một cột vào đây để nhóm theo cột đó";
                // Falling through to base keeps the library's own text for each id not listed
                // above.
                default: return base.GetLocalizedString(id);
            }
        }
    }
}
