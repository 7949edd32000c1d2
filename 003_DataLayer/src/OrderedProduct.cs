/*
 * One line of an Order: a product with its quantity and the money figures for that line, such as
 * sell price, cost, discount, tax and amount paid. All of these are stored as other code sets
 * them; none is derived here. The Order-OrderedProducts association ties the line to
 * Order.OrderedProducts, and package details hang off it through their own association. SubTotal,
 * TotalVat and Total are read-only views of SellPrice, TaxAmount and PaidAmount under other names.
 */
using DevExpress.Xpo;

namespace DataLayer
{
	public class OrderedProduct : XPObject
	{
        private Order _Order;
		/// <summary>
		/// Setting Order places the line in that order's OrderedProducts collection, because both
		/// ends share this association name.
		/// </summary>
		[Association("Order-OrderedProducts")]
        public Order Order
        {
            get { return _Order; }
            set { SetPropertyValue<Order>("Order", ref _Order, value); }
        }

        private Product _Product;
        /// <summary>
        /// A plain reference with no association, so Product keeps no collection of the lines that
        /// sold it.
        /// </summary>
        public Product Product
        {
			get { return _Product; }
            set { SetPropertyValue<Product>("Product", ref _Product, value); }
        }

        private decimal _SellPrice;
		public decimal SellPrice
        {
            get { return _SellPrice; }
            set { SetPropertyValue("SellPrice", ref _SellPrice, value);}
        }

        private decimal _OriginalTotal;
		public decimal OriginalTotal
        {
            get { return _OriginalTotal; }
            set { SetPropertyValue("OriginalTotal", ref _OriginalTotal, value);}
        }

        private decimal _TaxAmount;
		public decimal TaxAmount
        {
			get { return _TaxAmount; }
            set { SetPropertyValue("TaxAmount", ref _TaxAmount, value);}
        }

        private decimal _Discount;
		public decimal Discount
        {
            get { return _Discount; }
            set { SetPropertyValue("Discount", ref _Discount, value); }
            
        }

        private decimal _Cost;
		public decimal Cost
        {
			get { return _Cost; }
            set { SetPropertyValue("Cost", ref _Cost, value); }
        }

        private int _Quantity;
		public int Quantity
        {
			get { return _Quantity; }
            set { SetPropertyValue("Quantity", ref _Quantity, value); }
        }

        private decimal _PurchasePrice;
		public decimal PurchasePrice
        {
			get { return _PurchasePrice; }
            set { SetPropertyValue("PurchasePrice", ref _PurchasePrice, value);}
        }

        private decimal _paidAmount;
		public decimal PaidAmount
        {
			get { return _paidAmount; }
            set { SetPropertyValue("PaidAmount", ref _paidAmount, value); }
        }

        private string _VATName;
		public string VATName
        {
			get { return _VATName; }
            set { SetPropertyValue<string>("VATName", ref _VATName, value);}
        }
        private decimal _Percentage;
        public decimal Percentage
        {
            get { return _Percentage; }
            set { SetPropertyValue("Percentage", ref _Percentage, value); }
        }

        [Association("OrderedProduct-OrderPackageDetails")]
        public XPCollection<OrderPackageDetail> OrderPackageDetails
        {
            get { return GetCollection<OrderPackageDetail>("OrderPackageDetails"); }
        }

        /// <summary>
        /// These getters only rename stored values. For example, SellPrice 10 and TaxAmount 2.5
        /// read back as SubTotal 10 and TotalVat 2.5. Nothing is added, so Total equals PaidAmount,
        /// not SellPrice plus tax.
        /// </summary>
        public decimal SubTotal { get { return this.SellPrice; } }
        public decimal TotalVat { get { return this.TaxAmount; } }
        public decimal Total { get { return this.PaidAmount; } }

        public OrderedProduct(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
	}

}
