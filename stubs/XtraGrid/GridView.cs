// Stands in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress XtraGrid): holds the rows it
// shows (a DataTable or a list) and exports them to a file as tab-separated text, one line for the
// column captions and one for each row, whatever the format asked for.
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView
    {
        private readonly GridOptionsPrint optionsPrint = new GridOptionsPrint();

        /// <summary>The rows shown; in the real grid this comes from the GridControl.</summary>
        public object DataSource { get; set; }

        public GridOptionsPrint OptionsPrint
        {
            get { return optionsPrint; }
        }

        public void ExportToPdf(string filePath) { Export(filePath); }
        public void ExportToXls(string filePath) { Export(filePath); }
        public void ExportToXlsx(string filePath) { Export(filePath); }
        public void ExportToHtml(string filePath) { Export(filePath); }
        public void ExportToMht(string filePath) { Export(filePath); }
        public void ExportToRtf(string filePath) { Export(filePath); }
        public void ExportToText(string filePath) { Export(filePath); }

        private void Export(string filePath)
        {
            System.Collections.IList list = ListBindingHelper.GetList(DataSource) as System.Collections.IList;
            PropertyDescriptorCollection columns = ListBindingHelper.GetListItemProperties(list);
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                writer.WriteLine(string.Join("\t", columns.Cast<PropertyDescriptor>().Select(c => c.DisplayName)));
                foreach (object row in list)
                    writer.WriteLine(string.Join("\t", columns.Cast<PropertyDescriptor>().Select(c => c.GetValue(row))));
            }
        }
    }

    public class GridOptionsPrint
    {
        public bool ExpandAllDetails { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>The grid's layout information; nothing here reads it.</summary>
    public class GridViewInfo
    {
    }
}
