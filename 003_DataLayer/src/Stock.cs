/*
 * Tracks one stock level per record: a Store, a Product, the current and minimum quantities and a
 * separate tempStock count, with RecommenedPurchase derived from the two quantities on every read.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class Stock : XPObject
    {


        private Store _Store;
        private Product _Product;
        private int _Quantity;
        private int _MinimumStock;
        
        public Stock(Session session) : base(session) { }
        

        public Store Store
        {
            set { SetPropertyValue<Store>("Store", ref _Store, value); }
            get { return _Store; }
        }


        /// <summary>
        /// The association name has to match the one on Product's collection side so XPO pairs the
        /// two ends.
        /// </summary>
        [Association("Product-Stocks")]
        public Product Product
        {
            set { SetPropertyValue<Product>("Product", ref _Product, value); }
            get { return _Product; }
        }

        public int Quantity
        {
            set { SetPropertyValue("Quantity", ref _Quantity, value); }
            get { return _Quantity; }
        }
        public int MinimumStock
        {
            set { SetPropertyValue("MinimumStock", ref _MinimumStock, value); }
            get { return _MinimumStock; }
        }
        /// <summary>
        /// Getter only, so XPO does not store it. Example: MinimumStock 10 and Quantity 4 give 6;
        /// Quantity 12 gives 0, so it never goes negative.
        /// </summary>
        public int RecommenedPurchase
        {
            get { return MinimumStock > Quantity ? MinimumStock - Quantity : 0; }
        }

        private int _TempStock;

        public int tempStock
        {
            get { return _TempStock; }
            set { SetPropertyValue("tempStock", ref _TempStock, value); }
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
            // AutoSaveOnEndEdit is static, so this turns off automatic saving on EndEdit for every
            // XPBaseObject in the process, not just this one, and it runs each time a new Stock is
            // created in code.
            XPBaseObject.AutoSaveOnEndEdit = false;

        }

    }
}
