/*
 * Persists a store with a name, a numeric StoreId kept apart from the Oid key that XPObject
 * supplies, and its collection of orders on hold.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.Metadata;

namespace DataLayer
{
    public class Store : XPObject
    {
        private string _StoreName;

        private int _StoreId;
        public Store(Session session) : base(session) { }

        public string StoreName
        {
            set { SetPropertyValue<string>("StoreName", ref _StoreName, value); }
            get { return _StoreName; }
        }
        
        /// <summary>
        /// GetCollection loads the related records through the association; the name passed must
        /// match the property, and OrdersOnHold must declare the same association name on its Store
        /// side.
        /// </summary>
        [Association("Store-OrdersOnHold")]
        public XPCollection<OrdersOnHold> OrdersOnHold
        {
            get { return GetCollection<OrdersOnHold>("OrdersOnHold"); }
        }

        public int StoreId
        {
            set { SetPropertyValue("StoreId", ref _StoreId, value); }
            get { return _StoreId; }
        }


        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

    }
}
