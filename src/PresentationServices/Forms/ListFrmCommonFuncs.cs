/*
 * Declares ListFrmMode with five list form modes, Default (0) through Search (4), and IView in the
 * parent namespace.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;

using TVAMS.DataTranslationServices.DT;

namespace TVAMS.PresentationServices.Forms
{
#region "Member Var Define"
   public enum ListFrmMode
   {
       Default,
       SingleBrowse,
       MultilBrowse,
       HostObj,
       Search
   }
#endregion
}

namespace TVAMS.PresentationServices
{
/// <summary>
/// Implementers supply Save and Add, each returning a bool.
/// </summary>
public interface IView{
   bool Save();
   bool Add();
}
}
