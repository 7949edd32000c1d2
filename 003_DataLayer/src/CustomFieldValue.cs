namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;

    /// <summary>
    /// The custom field value of a customer
    /// </summary>
    public class CustomFieldValue : XPObject
    {
        public CustomFieldValue(Session session) : base(session) { }

        private Customer _customer;

        /// <summary>
        /// The custom field value's customer
        /// </summary>
        [Association(@"Customer-CustomFieldValues")]
        public Customer Customer
        {
            get { return this._customer; }
            set { base.SetPropertyValue<Customer>("Customer", ref this._customer, value); }
        }

        private CustomField _customField;

        /// <summary>
        /// The custom field this value belongs to
        /// </summary>
        public CustomField CustomField
        {
            get { return this._customField; }
            set { base.SetPropertyValue<CustomField>("CustomField", ref this._customField, value); }
        }

        /// <summary>
        /// The value is always stored as text whatever the FieldType is, so readers must convert it
        /// themselves.
        /// </summary>
        private string _fieldValue;

        /// <summary>
        /// The value to the custom field
        /// </summary>
        [Size(-1)]
        public string FieldValue
        {
            get { return this._fieldValue; }
            set { base.SetPropertyValue<string>("FieldValue", ref this._fieldValue, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
