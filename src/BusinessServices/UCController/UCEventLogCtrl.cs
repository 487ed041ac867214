using System.Collections.Generic;
using TVAMS.BusinessServices.BusinessObjects;
using TVAMS.PresentationServices.ViewObjects;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Controller đối chiếu thực phát: đọc báo cáo phát sóng (TNS) của một kênh.
    /// </summary>
    public class UCEventLogCtrl
    {
        /// <summary>
        /// Các dòng của tệp báo cáo filePath thuộc kênh chanelCode.
        /// </summary>
        public IList<TNSReportModel> GetReport(string chanelCode, string filePath)
        {
            return TNSReport.GetList(filePath, chanelCode);
        }

        /// <summary>
        /// Các dòng của tệp eventlog filePath.
        /// </summary>
        public IList<EventlogModel> GetEventlog(string filePath)
        {
            return EventlogReport.GetList(filePath);
        }
    }
}
