// Stands in for DevExpress.Utils.FormatInfo and FormatType (DevExpress Utils): a format string and
// the kind of value it formats.
namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }

        public FormatType FormatType { get; set; }
    }
}
