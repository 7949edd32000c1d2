// Stands in for DevExpress.XtraEditors.SimpleButton and ImageLocation (DevExpress XtraEditors): a
// WinForms button that can be kept from taking focus.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        MiddleLeft
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
        }

        public bool AllowFocus
        {
            set { SetStyle(ControlStyles.Selectable, value); }
        }

        public AppearanceObject Appearance { get; }

        public ImageLocation ImageLocation
        {
            set { ImageAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), value.ToString()); }
        }
    }
}
