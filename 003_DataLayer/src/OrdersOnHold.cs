/*
 * Keeps an order set aside as an opaque byte array, tied to its Store through the
 * Store-OrdersOnHold association. Nothing here reads or checks the bytes.
 */
using DevExpress.Xpo;

namespace DataLayer
{
    public class OrdersOnHold : XPObject
    {
        private byte[] _SerializedOrder;
        public byte[] SerializedOrder
        {
            get { return _SerializedOrder; }
            set { SetPropertyValue<byte[]>("SerializedOrder", ref _SerializedOrder, value); }
        }

        private Store _Store;
        [Association("Store-OrdersOnHold")]
        public Store Store
        {
            get { return _Store; }
            set { SetPropertyValue<Store>("Store", ref _Store, value); }
        }

        public OrdersOnHold(Session session) : base(session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
