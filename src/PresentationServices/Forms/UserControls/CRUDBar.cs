/*
 * A user control with no behaviour of its own: its constructor only runs the designer setup, which
 * creates the component container and sets font-based autoscaling.
 */
using System.Windows.Forms;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.UTIL;

namespace TVAMS.PresentationServices.Forms.UserControls
{
    public partial class CRUDBar : UserControl
    {
        #region public methods
        public CRUDBar()
        {
            InitializeComponent();
        }
        #endregion
    }
}
