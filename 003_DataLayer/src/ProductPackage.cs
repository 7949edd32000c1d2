/*
 * Stores one line of a package's contents: a Product and how many of it (ProductQuantity) go into
 * the Package product. Only Package takes part in an association, so these rows group under the
 * package, while Product is a plain reference.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using DataLayer;
namespace DataLayer
{
    public class ProductPackage : XPObject
    {
        public ProductPackage(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }


        Product _Product;
        public Product Product
        {
            get { return _Product; }
            set { SetPropertyValue("Product", ref _Product, value); }
        }
        Product _package;
        [Association("Package-ProductPackage")]
        public Product Package
        {
            get { return _package; }
            set { SetPropertyValue("Package", ref _package, value); }

        }


        /// <summary>
        /// No range check here, so zero or negative quantities are stored as given.
        /// </summary>
        int _productQuantity;
        public int ProductQuantity
        {
            get { return _productQuantity; }
            set { SetPropertyValue("ProductQuantity", ref _productQuantity, value); }
        }
    }
}
