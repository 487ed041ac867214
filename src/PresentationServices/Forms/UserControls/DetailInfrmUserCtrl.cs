/*
 * Constructs the control, building its two white labels and stretched background image.
 */
using System.Windows.Forms;

namespace TVAMS.PresentationServices.Forms.UserControls
{
    public partial class DetailInfrmUserCtrl : UserControl
    {
        public DetailInfrmUserCtrl()
        {
            InitializeComponent();
        }
    }
}
