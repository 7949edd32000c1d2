// Stands in for DevExpress.XtraEditors.TextEdit with its RepositoryItemTextEdit properties and
// mask settings (DevExpress XtraEditors): a WinForms text box whose value is its text. Of the masks
// it applies only the Numeric one's typing rules: a typed '-' toggles a leading minus sign, and a
// typed character that would not leave a number (sign, digits, one decimal separator) is refused.
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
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

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || Properties.Mask.MaskType != MaskType.Numeric || char.IsControl(e.KeyChar))
                return;
            e.Handled = true;
            int caret = SelectionStart;
            if (e.KeyChar == '-')
            {
                bool negative = Text.StartsWith("-");
                Text = negative ? Text.Substring(1) : "-" + Text;
                SelectionStart = System.Math.Max(0, caret + (negative ? -1 : 1));
                return;
            }
            string separator = Regex.Escape(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            string typed = Text.Remove(caret, SelectionLength).Insert(caret, e.KeyChar.ToString());
            e.Handled = !Regex.IsMatch(typed, "^-?[0-9]*(" + separator + "[0-9]*)?$");
        }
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
