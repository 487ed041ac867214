namespace TVAMS.PresentationServices.ReportController
{
    /// <summary>
    /// A report of the report filter form: its key, its title and the SQL it ran.
    /// </summary>
    public class ReportName
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string Query { get; set; }
    }
}
