/*
 * Declares RelationMode with two members, OneToMany (0) and ManyToMany (1); because no values are
 * explicit, reordering them swaps the integers they convert to.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTab;
using DevExpress.XtraLayout;

using TVAMS.DataTranslationServices.DT;
using TVAMS.PresentationServices.Forms.DetailFrms;

namespace TVAMS.PresentationServices.Forms.UserControls
{
    public enum RelationMode
   {
       OneToMany,
       ManyToMany
   }
}
