/*
 * Persists one product line inside an order entry: a Product, its quantity, and the OrderedProduct
 * it belongs to through the OrderedProduct-OrderPackageDetails association. Setters use
 * SetPropertyValue so XPO tracks changes. Nothing here checks that Product or OrderPackage is set,
 * or that the quantity is positive.
 */
using DevExpress.Xpo;

namespace DataLayer
{
    /// <summary>
    /// 套套餐明細表
    /// </summary>
    public class OrderPackageDetail : XPObject
    {
        /// <summary>
        /// 構造方法
        /// </summary>
        /// <param name="session"></param>
        public OrderPackageDetail(Session session) : base(session) { }

        /// <summary>
        /// 產品
        /// </summary>
        private Product _product;
        public Product Product
        {
            get { return _product; }
            set { SetPropertyValue<Product>("Product", ref _product, value); }
        }

        /// <summary>
        /// 訂單表
        /// </summary>        
        private OrderedProduct _orderPackage;
        /// <summary>
        /// Many detail rows can point at one OrderedProduct. XPO pairs this end with the collection
        /// of the same association name on OrderedProduct.
        /// </summary>
        [Association("OrderedProduct-OrderPackageDetails")]
        public OrderedProduct OrderPackage
        {
            get { return _orderPackage; }
            set { SetPropertyValue<OrderedProduct>("OrderPackage", ref _orderPackage, value); }
        }

        /// <summary>
        /// 產品數量
        /// </summary>
        private int _productQuantity;
        /// <summary>
        /// Zero or negative quantities are accepted unchanged.
        /// </summary>
        public int ProductQuantity
        {
            get { return _productQuantity; }
            set { SetPropertyValue("ProductQuantity", ref _productQuantity, value); }
        }

        /// <summary>
        /// 構造方法
        /// </summary>
        public override void AfterConstruction()
        {
            // XPO runs this only for newly created rows, so it is where new rows would get
            // defaults; today it only calls the base.
            base.AfterConstruction();
        }
    }
}
