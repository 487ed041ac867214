/*
 * Declares SpotDirection with Up (0) and Down (1); an unset SpotDirection field holds Up, since
 * its default is zero.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using TVAMS.DataTranslationServices;
using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms.UserControls;
using TVAMS.PresentationServices.UIController;

namespace TVAMS.PresentationServices.UIController
{
public enum SpotDirection
    {
        Up,
        Down
}
}
