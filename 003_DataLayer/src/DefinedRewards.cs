/*
 * Persists a reward definition made of a reason text of unlimited length and a points value.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;

    public class DefinedRewards : XPObject
    {
        public DefinedRewards(Session session) : base(session) { }

        private string _reason;

        /// <summary>
        /// Size(-1) removes the default string length limit for this column.
        /// </summary>
        [Size(-1)]
        public string Reason
        {
            get { return this._reason; }
            set { base.SetPropertyValue<string>("Reason", ref this._reason, value); }
        }

        private int _points;
        public int Points
        {
            get { return this._points; }
            set { base.SetPropertyValue("Points", ref this._points, value); }
        }
    }
}
