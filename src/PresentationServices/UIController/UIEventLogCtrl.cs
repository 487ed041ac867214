/*
 * Forwards report requests to a UCEventLogCtrl, first reducing the shown channel string to its
 * code with ObjectModel.GetCodeFrom; the file path passes through unchanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using TVAMS.BusinessServices.UCController;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.PresentationServices.UIController
{
    class UIEventLogCtrl
    {
        UCEventLogCtrl _uCCtrl = new UCEventLogCtrl();

        internal IList<TNSReportModel> GetReport(string chanelCode, string filePath)
        {
            return _uCCtrl.GetReport(ObjectModel.GetCodeFrom(chanelCode), filePath);
        }
    }
}
