/*
 * Persistent record holding a single reference to a MetroStyle record; several settings objects
 * can point at the same style.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;

    public class CategoryLayoutSettings : XPObject
    {
        private MetroStyle _style;

        public CategoryLayoutSettings(Session session) : base(session) { }

        public MetroStyle Style
        {
            get { return this._style; }
            set { base.SetPropertyValue<MetroStyle>("Style", ref this._style, value); }
        }
    }
}
