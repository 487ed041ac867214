/*
 * Declares F1TimeColumns with three members, Date (0), Now (1) and All (2), in the same namespace
 * as the other column enums.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using DevExpress.XtraEditors;
using TVAMS.PresentationServices.Forms.DetailFrms;
using TVAMS.PresentationServices.frms;
using TVAMS.PresentationServices.frms.MessageFrms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace TVAMS.DataTranslationServices.DT
{
public enum F1TimeColumns
    {
        Date,
        Now,
        All
    }
}
