using System.Collections.Generic;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.PresentationServices.Forms;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Lịch book quảng bá: những lịch book có băng thuộc hình thức quảng cáo kiểu khác 0 (key logo, bảng chữ, popup,
    /// trailer...), tức các kiểu mà lịch phát sóng sắp riêng với quảng cáo thường.
    /// </summary>
    public class UCManageBookSchedulerQuangBaCtrl : UCManageBookSchedulerCtrl
    {
        public override IList<ObjectDTO> GetDTOList()
        {
            return Search(new List<SearchFilter>());
        }

        public override IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            List<SearchFilter> all = new List<SearchFilter>(filters);
            all.Add(new SearchFilter { FieldName = "[AdStyle]", Operator = "<>", Value = "0" });
            return base.Search(all);
        }
    }
}
