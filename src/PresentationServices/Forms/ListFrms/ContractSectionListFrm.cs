namespace TVAMS.PresentationServices.Forms.ListFrms
{
    /// <summary>
    /// Danh sách phân đoạn hợp đồng (điều khoản) của một hợp đồng.
    /// </summary>
    public class ContractSectionListFrm : ListObjectsFrm
    {
        public ContractSectionListFrm()
        {
            Info = "phân đoạn hợp đồng";
            _parentField = "[ContractID]";
        }
    }
}
