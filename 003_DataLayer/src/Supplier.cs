/*
 * Stores a supplier: it inherits its fields from Address and adds a company name plus the purchase
 * orders and products linked to it. The ExcelObject and Excel attributes carry the same GUID,
 * which ties the CompanyName column, shown as "Company Name" and marked required, to this class's
 * Excel description.
 */
using DevExpress.Xpo;
using DataLayer.Attributes;

namespace DataLayer {
    [ExcelObject("D42EAC91-4BFF-4E6A-9D20-200038414FB0")]
    public partial class Supplier : Address {
        public Supplier(Session session)
            : base(session) {
        }

        /// <summary>
        /// This constructor is protected, so only derived classes can pass their own XPO class info
        /// through to Address.
        /// </summary>
        protected Supplier(Session session, DevExpress.Xpo.Metadata.XPClassInfo classInfo)
            : base(session, classInfo) {
        }

        private string _CompanyName;

        [Excel(View = "Company Name", ClassGuid = "D42EAC91-4BFF-4E6A-9D20-200038414FB0", Required = true)]
        public string CompanyName {
            get {
                return _CompanyName;
            }
            set {
                SetPropertyValue<string>("CompanyName", ref _CompanyName, value);
            }
        }


        /// <summary>
        /// This is the read side of the Supplier-PurchaseOrders association. It holds each
        /// PurchaseOrder whose matching reference points at this supplier, and XPO loads it on
        /// first access.
        /// </summary>
        [AssociationAttribute("Supplier-PurchaseOrders")]
        public XPCollection<PurchaseOrder> PurchaseOrders {
            get {
                return GetCollection<PurchaseOrder>("PurchaseOrders");
            }
        }

        [AssociationAttribute("Supplier-Products")]
        public XPCollection<Product> Products {
            get {
                return GetCollection<Product>("Products");
            }
        }
    }
}
