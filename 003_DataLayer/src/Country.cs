/*
 * Stores a country under a raw resource key and shows it translated. Reading CountryName looks the
 * key up in the CountryStrings resources and returns the key itself when no text is found.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;
    using System.Resources;

    public class Country : XPObject
    {
		/// <summary>
		/// Built once per instance in the constructor, so every getter call reuses the same
		/// manager.
		/// </summary>
		private readonly ResourceManager _resourceManager;
        public Country(Session session) : base(session) 
		{
			_resourceManager = new ResourceManager(typeof(CountryStrings));
		}

		/// <summary>
		/// The raw key is what is stored, under the CountryName column.
		/// </summary>
		[Persistent("CountryName")]
		private string _countryName;

		[NonPersistent]
		public string CountryName
		{
			get 
			{
				// A null key skips the lookup. When the resource text is empty or missing, the raw
				// stored key is returned instead.
				string stringToReturn = this._countryName == null ? null : this._resourceManager.GetString(this._countryName);
				if (!string.IsNullOrEmpty(stringToReturn))
				{
					return stringToReturn;
				}
				else
				{
					return this._countryName;
				}
			}
			set { base.SetPropertyValue<string>("CountryName", ref this._countryName, value); }
		}

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
