namespace TVAMS.PresentationServices.ReportController
{
    /// <summary>
    /// The list of the report filter form a filter is built from: its customers or its blocks.
    /// </summary>
    public enum ChooseType
    {
        Customer,
        Block
    }
}
