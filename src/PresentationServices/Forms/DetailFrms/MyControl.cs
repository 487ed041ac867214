using System.Windows.Forms;

namespace TVAMS.PresentationServices.Forms.DetailFrms
{
    /// <summary>
    /// A field of a detail form: its control, its caption and the model property it shows.
    /// </summary>
    public class MyControl
    {
        public MyControl(Control ctrl, string caption, string fieldName)
        {
            Control = ctrl;
            Caption = caption;
            FieldName = fieldName;
        }

        public Control Control { get; private set; }

        public string Caption { get; private set; }

        public string FieldName { get; private set; }
    }
}
