/*
 * Persists a single language entry holding only its name, written through SetPropertyValue so
 * edits are tracked.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;

    public class Language : XPObject
    {
        private string _name;

        public Language(Session session) : base(session) { }

        public string Name
        {
            get { return this._name; }
            set { base.SetPropertyValue<string>("Name", ref this._name, value); }
        }
    }
}
