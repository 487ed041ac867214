/*
 * Gives the editors' OK and Cancel captions in Vietnamese and leaves every other editor string to
 * the base localizer.
 */
using DevExpress.XtraEditors.Controls;

namespace TVAMS.PresentationServices.Forms.MyControl
{
    /// <summary>
    /// Vietnamese texts of the editors.
    /// </summary>
    public class VietnameseEditorsLocalizer : Localizer
    {
        public override string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.OK: return "Đồng ý";
                case StringId.Cancel: return "Hủy";
                // Any id not matched above keeps the base text, so unlisted strings stay
                // untranslated.
                default: return base.GetLocalizedString(id);
            }
        }
    }
}
