// Stands in for DevExpress.Utils.AppearanceObject and AppearanceOptions (DevExpress Utils): the
// font of the control that owns the appearance.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private readonly Control _owner;

        public AppearanceObject(Control owner)
        {
            _owner = owner;
        }

        public Font Font
        {
            set { _owner.Font = value; }
        }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }
}
