/*
 * A CashRegister subtype that adds no members of its own; XPO treats it as a separate persistent
 * class that keeps every inherited booking property.
 */
namespace DataLayer
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using DataLayer.Resources;

    public class CardRegister : CashRegister
    {
        public CardRegister(Session session) : base (session) { }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
