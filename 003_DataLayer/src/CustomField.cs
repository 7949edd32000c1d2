namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;

    /// <summary>
    /// Custom fields info
    /// </summary>
    public class CustomField : XPObject
    {
        public CustomField(Session session) : base(session) { }

        /// <summary>
        /// Defaults to false. When true, the field must be filled in.
        /// </summary>
        private bool _mandatory;
        /// <summary>
        /// Default false
        /// If choose this field must be fill out
        /// </summary>
        public bool Mandatory
        {
            set { base.SetPropertyValue<bool>("Mandatory", ref this._mandatory, value); }
            get { return this._mandatory; }
        }

        private string _customFiledName;
        /// <summary>
        /// Custom filed(column) name
        /// </summary>
        public string CustomFiledName
        {
            get { return this._customFiledName; }
            set { base.SetPropertyValue<string>("CustomFiledName", ref this._customFiledName, value); }
        }

        /// <summary>
        /// The kind of data the field holds.
        /// </summary>
        private FieldType _fieldType;
        /// <summary>
        /// Custom filed(column)'s field type
        /// </summary>
        public FieldType FieldType
        {
            get { return this._fieldType; }
            set { base.SetPropertyValue<FieldType>("FieldType", ref this._fieldType, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
