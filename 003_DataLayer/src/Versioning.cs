using System;
using DevExpress.Xpo;

namespace DataLayer {
    public partial class Versioning : XPObject {
        /// <summary>
        /// Holds the database schema number and reads a matching number from the assembly.
        /// </summary>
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
        /// Not stored; read from the assembly that defines this type on every access.
        /// </summary>
        [NonPersistent]
        public int GetCurrentDataLayerAssemblyVersion {
            get {
                Version version = System.Reflection.Assembly.GetAssembly(GetType()).GetName().Version;
                // Joins Major and Minor as decimal text: version 2.5 gives 25 and version 12.3
                // gives 123.
                int versionValue = int.Parse(version.Major.ToString() + version.Minor.ToString());
                return versionValue;
            }
        }

        public override void AfterConstruction() {
            base.AfterConstruction();
        }
    }
}
