// Stand-in for DevExpress.XtraReports.UI.XtraReport (DevExpress XtraReports): no report layout or
// renderer. ExportToImage draws the report's title (its class name), one line for each row of
// DataSource and one for each entry of the chart data with System.Drawing, on a page of A4
// proportions that grows with the lines. A component, disposed as the real one is.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DevExpress.Xpo;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : System.ComponentModel.Component
    {
        private const int LineHeight = 18;

        public object DataSource { get; set; }

        public bool Landscape { get; set; }

        /// <summary>
        /// The rows of the report's chart, drawn below the report's rows.
        /// </summary>
        protected object ChartDataSource { get; set; }

        public void ExportToImage(Stream stream, ImageFormat format)
        {
            List<string> lines = new List<string> { GetType().Name };
            lines.AddRange(Lines(DataSource).Concat(Lines(ChartDataSource)));
            using (Bitmap bitmap = new Bitmap(Landscape ? 1169 : 827, Math.Max(Landscape ? 827 : 1169, (lines.Count + 2) * LineHeight)))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 9))
            using (Font titleFont = new Font(font, FontStyle.Bold))
            {
                graphics.Clear(Color.White);
                for (int i = 0; i < lines.Count; i++)
                    graphics.DrawString(lines[i], i == 0 ? titleFont : font, Brushes.Black, LineHeight, (i + 1) * LineHeight);
                bitmap.Save(stream, format);
            }
        }

        private static IEnumerable<string> Lines(object source)
        {
            return source == null ? Enumerable.Empty<string>() : ((IEnumerable)source).Cast<object>().Select(Row);
        }

        /// <summary>
        /// The row's property values; the persistence members (Oid, Session) are left out.
        /// </summary>
        private static string Row(object row)
        {
            return string.Join("   ", row.GetType().GetProperties()
                .Where(p => p.DeclaringType.Assembly != typeof(XtraReport).Assembly && p.GetIndexParameters().Length == 0)
                .Select(p => Text(p.GetValue(row, null))));
        }

        /// <summary>
        /// A referenced persistent object shows its first filled-in text, a *Name one first, or else
        /// its key; a list shows its entries.
        /// </summary>
        private static string Text(object value)
        {
            XPObject obj = value as XPObject;
            if (obj != null)
                return obj.GetType().GetProperties().Where(p => p.PropertyType == typeof(string)).OrderBy(p => !p.Name.EndsWith("Name"))
                    .Select(p => (string)p.GetValue(obj, null)).FirstOrDefault(s => !string.IsNullOrWhiteSpace(s)) ?? "#" + obj.Oid;
            if (value is IEnumerable && !(value is string))
                return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Row)) + "]";
            return Convert.ToString(value);
        }
    }
}
