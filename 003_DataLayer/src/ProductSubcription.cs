/*
 * Stores one line that ties a Product to a Service product, with an optional ServiceQuantity and a
 * UseQuantity flag. Service is the association end that groups these rows, and Product is a plain
 * reference. The flag and the quantity are stored independently; nothing here links them.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DataLayer;
namespace DataLayer
{
    public class ProductSubcription : XPObject
    {
        public ProductSubcription(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }


        Product _Product;
        public Product Product
        {
            get { return _Product; }
            set { SetPropertyValue("Product", ref _Product, value); }
        }
        Product _service;
        [Association("Service-ProductSubcription")]
        public Product Service
        {
            get { return _service; }
            set { SetPropertyValue("Service", ref _service, value); }

        }


        /// <summary>
        /// Nullable, so a row can hold no quantity at all, which is distinct from a quantity of
        /// zero.
        /// </summary>
        int? _serviceQuantity;
        public int? ServiceQuantity
        {
            get { return _serviceQuantity; }
            set { SetPropertyValue("ServiceQuantity", ref _serviceQuantity, value); }
        }

        bool _useQuantity;
        public bool UseQuantity
        {
            get { return _useQuantity; }
            set { SetPropertyValue("UseQuantity", ref _useQuantity, value); }
        }
    }
}
