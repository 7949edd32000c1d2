/*
 * Stores one named cell: its name, a horizontal position, a stored value and a separate value for
 * the frontend. Each property is a plain XPO field with change tracking through SetPropertyValue,
 * and there is no logic between them.
 */
using DevExpress.Xpo;


namespace DataLayer {
    public partial class TableManager : XPObject {
        public TableManager(Session session)
            : base(session) {
        }

        private string _CellName;
        public string CellName {
            get {
                return _CellName;
            }
            set {
                SetPropertyValue<string>("CellName", ref _CellName, value);
            }
        }

        /// <summary>
        /// Only an X coordinate is stored, as an int; this class has no Y or size field.
        /// </summary>
        private int _LocationX;
        public int LocationX {
            get {
                return _LocationX;
            }
            set {
                SetPropertyValue("LocationX", ref _LocationX, value);
            }
        }

        private string _CellValue;

        public string CellValue {
            get {
                return _CellValue;
            }
            set {
                SetPropertyValue<string>("CellValue", ref _CellValue, value);
            }
        }

        /// <summary>
        /// This value is kept apart from CellValue, so the same cell can hold different text in the
        /// two fields.
        /// </summary>
        private string _FrontendCellValue;

        public string FrontendCellValue {
            get {
                return _FrontendCellValue;
            }
            set {
                SetPropertyValue<string>("FrontendCellValue", ref _FrontendCellValue, value);
            }
        }
    }
}
