// Stands in for DevExpress.XtraEditors.TextEdit with its RepositoryItemTextEdit properties and
// mask settings (DevExpress XtraEditors): a WinForms text box whose value is its text.
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : System.Windows.Forms.TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit { Appearance = new AppearanceObject(this) };
        }

        public object EditValue
        {
            get { return Text; }
            set { Text = System.Convert.ToString(value); }
        }

        public RepositoryItemTextEdit Properties { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : ISupportInitialize
    {
        public AppearanceObject Appearance { get; set; }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();

        public MaskProperties Mask { get; } = new MaskProperties();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        Numeric,
        DateTime
    }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }

        public string EditMask { get; set; }
    }
}
