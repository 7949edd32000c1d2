/*
 * Persistent configuration row that holds a currency symbol and an activation code as plain
 * strings. Both write through SetPropertyValue, so the owning session tracks edits to them.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;

    /// <summary>
    /// Configuration info
    /// </summary>
    public class ConfigurationSetting : XPObject
    {
        public ConfigurationSetting(Session session) : base(session) { }

        private string _CurrencySymbol;
        public string CurrencySymbol
        {
            get { return this._CurrencySymbol; }
            // No format check is made, so whatever string is assigned, including null, is stored
            // as given.
            set { base.SetPropertyValue<string>("CurrencySymbol", ref this._CurrencySymbol, value); }
        }

        private string _ActivationCode;

        /// <summary>
        /// Activation code for the project
        /// </summary>
        public string ActivationCode
        {
            get { return this._ActivationCode; }
            set { base.SetPropertyValue<string>("ActivationCode", ref this._ActivationCode, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }


    }
}
