/*
 * Declares TVCStyle with three members, QuangCao (0), ThongTinTongHop (1) and Trailer (2); their
 * integer values follow declaration order.
 */
using System.ServiceProcess;
using System.Windows.Forms;

using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using System.Data.SqlClient;

using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.frms;
using TVAMS.PresentationServices.frms.MessageFrms;

namespace TVAMS.PresentationServices.Forms.OtherFrms
{
public enum TVCStyle
    {
        QuangCao,
        ThongTinTongHop,
        Trailer
    }
}
