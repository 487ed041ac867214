using TVAMS.PresentationServices.ViewObjects;
using TVAMS.BusinessServices.UCController;

namespace TVAMS.PresentationServices.UIController
{
    /// <summary>
    /// A list controller for nhân viên. The search fields are configured from Employee.xml.
    /// </summary>
    public class UIEmployeeListCtrl : UIListCtrl
    {
        public UIEmployeeListCtrl()
        {
            _uCCtrl = new UCManageEmployeeCtrl();
            ObjType = typeof(EmployeeModel);
            _searchConfigFile = "Employee.xml";
        }
    }
}
