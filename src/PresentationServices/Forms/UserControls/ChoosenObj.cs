/*
 * Plain data holder for three settable strings: Code, Name and acion.
 */
namespace TVAMS.PresentationServices.Forms.UserControls
{
    class ChoosenObj
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string acion { get; set; }
    }
}
