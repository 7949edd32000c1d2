/*
 * A named, sortable group of products. Its Products collection is the other end of
 * Product.ProductGroup, so assigning a group on a product adds that product here.
 */
using DevExpress.Xpo;

namespace DataLayer
{
	public class ProductGroup : XPObject
	{
        private string _ProductGroupName;
		/// <summary>
		/// A plain stored integer; nothing in this class sorts by it.
		/// </summary>
		public int SortIndex
        {
            get { return _sortIndex; }
            set { SetPropertyValue("SortIndex", ref _sortIndex, value); }
        }
        private int _sortIndex;

		public string ProductGroupName
        {
            get { return _ProductGroupName; }
            set { SetPropertyValue<string>("ProductGroupName", ref _ProductGroupName, value); }
        }
		
        [Association("ProductGroup-Products")]
		public XPCollection<Product> Products
        {
			get { return GetCollection<Product>("Products"); }
		}

        public ProductGroup(Session session): base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
	}
}
