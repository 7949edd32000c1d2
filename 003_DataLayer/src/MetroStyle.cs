/*
 * Persists a set of three colours (fore, back and border) that MetroTile and
 * CategoryLayoutSettings reference.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;

    public class MetroStyle : XPObject
    {
        private string _foreColor;

        private string _backColor;

        private string _borderColor;

        public MetroStyle(Session session) : base(session) { }

        /// <summary>
        /// Colours are plain strings with no format check, so any text, including null, is stored
        /// unchanged.
        /// </summary>
        public string ForeColor
        {
            get { return this._foreColor; }
            set { base.SetPropertyValue<string>("ForeColor", ref this._foreColor, value); }
        }

        public string BackColor
        {
            get { return this._backColor; }
            set { base.SetPropertyValue<string>("BackColor", ref this._backColor, value); }
        }

        public string BorderColor
        {
            get { return this._borderColor; }
            set { base.SetPropertyValue<string>("BorderColor", ref this._borderColor, value); }
        }
    }
}
