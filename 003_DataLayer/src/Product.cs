/*
 * A persisted catalogue item with its name, codes, prices, type, group, supplier, VAT, stock and
 * links to subscription and package definitions. Several setters clean the value before storing
 * it: SKU and SKU2 are trimmed and both prices are rounded to two decimals, so what is read back
 * can differ from what was set. The Excel attributes tag members with a caption, Required and
 * Unique flags, a data type and, for references, a Path that names a member of the related object.
 */
using System;
using DevExpress.Xpo;
using DataLayer.Attributes;
using DataLayer.Resources;

namespace DataLayer
{
    [ExcelObject("48FEE57F-B71C-4B8D-98D6-A1EE34282224")]
	public class Product : XPObject
	{
        public bool IsWebShop {
            get { return _iswebShop; }
            set { SetPropertyValue<bool>("IsWebShop", ref _iswebShop, value);}
        }
        private bool _iswebShop;

        public int SortIndex
        {
            get { return _sortIndex; }
            set { SetPropertyValue("SortIndex", ref _sortIndex, value); }
        }
        private int _sortIndex;

		[Excel(View = "Product Name", Required = true)]
		public string ProductName
        {
            get { return _productName; }
            set { SetPropertyValue<string>("ProductName", ref _productName, value); }
        }
        private string _productName;

		[Excel(View = "SKU", Required = true, Unique = true)]
		public string SKU
        {
            get { return _sku; }
            // Null or empty values are stored unchanged; anything else is trimmed first, so " AB12
            // " is stored as "AB12". SetPropertyValue compares against the trimmed value, so
            // setting the same code with extra spaces counts as no change.
            set { SetPropertyValue<string>("SKU", ref _sku, string.IsNullOrEmpty(value) ? value : value.Trim()); }
        }
        private string _sku;

        [Excel(View = "SKU2", Required = true, Unique = true)]
        public string SKU2
        {
            get { return _sku2; }
            // Trimmed the same way as SKU. Both are tagged Required and Unique in their Excel
            // attributes.
            set { SetPropertyValue<string>("SKU2", ref _sku2, string.IsNullOrEmpty(value) ? value : value.Trim()); }
        }
        private string _sku2;

		[Excel(View = "Retail Price", DataTypeInExcel = typeof(decimal))]
		public double RetailPrice
		{
			get { return _retailPrice; }
            // Rounded to two decimals before storing, with midpoints going away from zero: 12.125
            // becomes 12.13 and -0.125 becomes -0.13. The rounded double is the value saved.
            set { SetPropertyValue<double>("RetailPrice", ref _retailPrice, Math.Round(value, 2, MidpointRounding.AwayFromZero)); }
		}
        private double _retailPrice;

		[Excel(DataTypeInExcel = typeof(decimal))]
		public double Cost
		{
			get { return _cost; }
            // Uses the same two-decimal, away-from-zero rounding as RetailPrice, so costs are
            // stored to the cent.
            set { SetPropertyValue<double>("Cost", ref _cost, Math.Round(value, 2, MidpointRounding.AwayFromZero)); }
		}
        private double _cost;

		/// <summary>
		/// An integer that pairs with the free-text ExpirationUnit. Nothing here checks either
		/// value.
		/// </summary>
		public int ExpirationDate
        {
            get { return _expirationDate; }
            set { SetPropertyValue("ExpirationDate", ref _expirationDate, value); }
        }
        private int _expirationDate;

		public string ExpirationUnit
        {
            get { return _expirationUnit; }
            set { SetPropertyValue("ExpirationUnit", ref _expirationUnit, value); }
        }
        private string _expirationUnit;

		public bool IsFavourite
		{
			get { return _IsFavourite; }
			set { SetPropertyValue<bool>("IsFavourite", ref _IsFavourite, value); }
		}
		private bool _IsFavourite;

        /// <summary>
        /// Path names ProductGroupName, the member of ProductGroup that the Excel attribute points
        /// to. The association pairs with ProductGroup.Products.
        /// </summary>
        [Excel(View = "Product Group", Path = "ProductGroupName", Required = true)]
		[Association("ProductGroup-Products")]
		public ProductGroup ProductGroup 
		{
			get { return _ProductGroup; }
			set { SetPropertyValue<ProductGroup>("ProductGroup", ref _ProductGroup, value); }
		}
		private ProductGroup _ProductGroup;

		[Excel(View = "Supplier", Path = "CompanyName", Required = true)]
		[Association("Supplier-Products")]
		public Supplier Supplier 
		{
			get { return _supplier;	}
			set { SetPropertyValue<Supplier>("Supplier", ref _supplier, value);	}
		}
		private Supplier _supplier;

		[Excel(View = "VAT", Path = "VATName", Required = true)]
		public VAT VAT
		{
			get { return _VAT; }
			set { SetPropertyValue<VAT>("VAT", ref _VAT, value); }
		}
		private VAT _VAT;

        public bool IsFamily
        {
            get { return _IsFamily; }
            set { SetPropertyValue<bool>("IsFamily", ref _IsFamily, value); }
        }
        private bool _IsFamily;

		/// <summary>
		/// Stocks and AutoPayments are the many sides of Product-Stocks and Product-AutoPayments.
		/// Neither is marked Aggregated, unlike the two collections below.
		/// </summary>
		[Association("Product-Stocks")]
		public XPCollection<Stock> Stocks
		{
			get { return GetCollection<Stock>("Stocks"); }
		}

        [Association("Product-AutoPayments")]
        public XPCollection<AutoPayment> AutoPayments
        {
            get { return GetCollection<AutoPayment>("AutoPayments"); }
        }

		[Excel(View = "Supplier Product Code")]
		public string SupplierProductCode
		{
			get { return _SupplierProductCode; }
			set { SetPropertyValue<string>("SupplierProductCode", ref _SupplierProductCode, value); }
		}
		private string _SupplierProductCode;

		public Images Image 
		{
			get { return _Image; }
			set { SetPropertyValue<Images>("Image", ref _Image, value); }
		}
		private Images _Image;
		
        
        
        [Excel(View = "Type", Required = true)]
        public enumProductType ProductType
        {
            get { return _productType; }
            set { SetPropertyValue<enumProductType>("ProductType", ref _productType, value); }
        }
        private enumProductType _productType;

        /// <summary>
        /// Aggregated, so XPO treats these subscription definitions as owned by the product and
        /// deletes them together with it.
        /// </summary>
        [Association("Service-ProductSubcription"), Aggregated]
        public XPCollection<ProductSubcription> ProductSubcriptions
        {
            get { return GetCollection<ProductSubcription>("ProductSubcriptions"); }

        }

        /// <summary>
        /// Also aggregated, so deleting the product deletes its ProductPackage rows.
        /// </summary>
        [Association("Package-ProductPackage"), Aggregated]
        public XPCollection<ProductPackage> ProductPackages
        {
            get { return GetCollection<ProductPackage>("ProductPackages"); }
        }

        
        public int? PeriodNum
        {
            get { return _periodNum; }
            set { SetPropertyValue<int?>("PeriodNum", ref _periodNum, value); }
        }
        private int? _periodNum;

        public int? Period
        {
            get { return _period; }
            set { SetPropertyValue<int?>("Period", ref _period, value); }
        }
        private int? _period;

        public int? Points
        {
            // Reads as 0 when nothing is stored, so callers never get null even though the setter
            // can store null. For example, a stored null reads back as 0.
            get { return _points ?? 0; }
            set { SetPropertyValue<int?>("Points", ref _points, value); }
        }
        private int? _points;

        public bool KeepStock
        {
            get { return _KeepStock; }
            set { SetPropertyValue<bool>("KeepStock", ref _KeepStock, value); }

        }
        private bool _KeepStock;

        private bool _isTanningService;
        public bool IsTanningService
        {
            get { return _isTanningService; }
            set { SetPropertyValue<bool>("IsTanningService", ref _isTanningService, value); }
        }

        public Product(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            
            // Turned off so that an EndEdit from a bound editor leaves the product unsaved until
            // its Session commits.
            AutoSaveOnEndEdit = false;

        }
	}
}
