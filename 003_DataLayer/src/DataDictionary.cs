/*
 * Persists a dictionary entry tied to an EnumBioMetics value, with description text of unlimited
 * length and an IsDelete flag stored alongside it.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;

    public class DataDictionary : XPObject
    {
        public DataDictionary(Session session) : base(session) { }

        private EnumBioMetics _enumBioMetics;

        public EnumBioMetics EnumBioMetics
        {
            get { return this._enumBioMetics; }
            set { base.SetPropertyValue<EnumBioMetics>("EnumBioMetics", ref this._enumBioMetics, value); }
        }

        private string _description;

        /// <summary>
        /// Size(-1) maps to an unlimited-length text column instead of XPO's default string length.
        /// </summary>
        [Size(-1)]
        public string Description
        {
            get { return this._description; }
            set { base.SetPropertyValue<string>("Description", ref this._description, value); }
        }

        private bool _isDelete;

        /// <summary>
        /// Only a stored flag; nothing in this class acts on it.
        /// </summary>
        public bool IsDelete
        {
            get { return this._isDelete; }
            set { base.SetPropertyValue<bool>("IsDelete", ref this._isDelete, value); }
        }

    }
}
