/*
 * Stores a database version number. It also has a read-only helper that derives an integer from
 * the version of the assembly that contains the object's runtime type.
 */
using System;
using DevExpress.Xpo;

namespace DataLayer {
    public partial class Versioning : XPObject {
        public Versioning(Session session)
            : base(session) {
        }

        private int _DataBaseVersion;

        public int DataBaseVersion {
            get {
                return _DataBaseVersion;
            }
            set {
                SetPropertyValue("DataBaseVersion", ref _DataBaseVersion, value);
            }
        }

        /// <summary>
        /// NonPersistent keeps XPO from mapping this computed value to a column, and it is
        /// recomputed through reflection on each read.
        /// </summary>
        [NonPersistent]
        public int GetCurrentDataLayerAssemblyVersion {
            get {
                // GetType() returns the runtime type, so a subclass defined in another assembly
                // reports that assembly's version. Only Major and Minor are used below, so 2.5.1
                // and 2.5.9 give the same value.
                Version version = System.Reflection.Assembly.GetAssembly(GetType()).GetName().Version;
                // Major times 100 plus Minor, so versions order as numbers: 2.5 gives 205, 2.10 gives
                // 210 and 3.0 gives 300.
                int versionValue = version.Major * 100 + version.Minor;
                return versionValue;
            }
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
