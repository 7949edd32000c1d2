/*
 * Stores the layout of a table drawn on screen. It holds a float position and size, colours kept
 * as strings, three Images references for the background, busy and selected states, a status and a
 * display name. Each property is a plain XPO-backed field. Nothing here computes or validates
 * anything, so which image goes with which status is decided by the code that reads the record.
 */
using DevExpress.Xpo;

namespace DataLayer
{
    public partial class TableManagerment : XPObject
    {
        public TableManagerment(Session session)
            : base(session)
        {
        }

        /// <summary>
        /// Position and size use float, unlike the int LocationX in TableManager, so values moved
        /// between the two classes need conversion.
        /// </summary>
        private float _LocationX;
        public float LocationX
        {
            get
            {
                return _LocationX;
            }
            set
            {
                SetPropertyValue<float>("LocationX", ref _LocationX, value);
            }
        }

        private float _LocationY;
        public float LocationY
        {
            get
            {
                return _LocationY;
            }
            set
            {
                SetPropertyValue<float>("LocationY", ref _LocationY, value);
            }
        }

        private float _Width;
        public float Width
        {
            get
            {
                return _Width;
            }
            set
            {
                SetPropertyValue<float>("Width", ref _Width, value);
            }
        }

        private float _Height;
        public float Height
        {
            get
            {
                return _Height;
            }
            set
            {
                SetPropertyValue<float>("Height", ref _Height, value);
            }
        }

        /// <summary>
        /// Colours are stored as strings, not as Color values, and nothing here parses them, so
        /// their format is whatever the writing code uses.
        /// </summary>
        private string _BackColor;
        public string BackColor
        {
            get
            {
                return _BackColor;
            }
            set
            {
                SetPropertyValue<string>("BackColor", ref _BackColor, value);
            }
        }

        /// <summary>
        /// The property and its XPO member name are both spelled BacKImage, with that casing, so
        /// queries or bindings that name the member must match it exactly.
        /// </summary>
        private Images _BacKImage;
        public Images BacKImage
        {
            get
            {
                return _BacKImage;
            }
            set
            {
                SetPropertyValue<Images>("BacKImage", ref _BacKImage, value);
            }
        }

        /// <summary>
        /// Each image field is a reference to a separate Images record, so several tables can point
        /// at the same image object.
        /// </summary>
        private Images _BusyImage;
        public Images BusyImage
        {
            get
            {
                return _BusyImage;
            }
            set
            {
                SetPropertyValue<Images>("BusyImage", ref _BusyImage, value);
            }
        }

        private Images _SelectedImage;
        public Images SelectedImage
        {
            get
            {
                return _SelectedImage;
            }
            set
            {
                SetPropertyValue<Images>("SelectedImage", ref _SelectedImage, value);
            }
        }

        /// <summary>
        /// Changing the status only stores the new value; no image or colour field changes with it.
        /// </summary>
        private enumTableStatus _TableStatus;
        public enumTableStatus TableStatus
        {
            get
            {
                return _TableStatus;
            }
            set
            {
                SetPropertyValue<enumTableStatus>("TableStatus", ref _TableStatus, value);
            }
        }

        private string _TableName;
        public string TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                SetPropertyValue<string>("TableName", ref _TableName, value);
            }
        }

        private string _FrontColor;
        public string FrontColor
        {
            get
            {
                return _FrontColor;
            }
            set
            {
                SetPropertyValue<string>("FrontColor", ref _FrontColor, value);
            }
        }
    }
}
