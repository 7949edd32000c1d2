using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DevExpress.Xpo;

namespace Sell_Easy_Now_Admin_Module.BO
{
    /// <summary>
    /// What the report classes share: the stored rows read through XPO on the default data layer,
    /// the period [start, end) and the name filters, where null or only empty names take all.
    /// </summary>
    internal static class ReportFilter
    {
        internal static IEnumerable<T> All<T>() where T : XPObject
        {
            return new XPQuery<T>(new Session(XpoDefault.DataLayer));
        }

        internal static bool InPeriod(DateTime date, DateTime start, DateTime end)
        {
            return date >= start && date < end;
        }

        internal static bool Named(string name, string[] names)
        {
            return names == null || names.All(string.IsNullOrEmpty) || names.Contains(name);
        }

        /// <summary>
        /// Cash register bookings in the period at the named stores.
        /// </summary>
        internal static IEnumerable<CashRegister> Bookings(DateTime start, DateTime end, string[] stores)
        {
            return All<CashRegister>().Where(c => InPeriod(c.Date, start, end) && Named(c.Store?.StoreName, stores));
        }

        /// <summary>
        /// Order lines of the orders placed in the period at the named stores, for the named
        /// product groups and product types.
        /// </summary>
        internal static IEnumerable<OrderedProduct> Sold(DateTime start, DateTime end, string[] stores, string[] groups, string[] types)
        {
            return All<OrderedProduct>().Where(p => p.Order != null && InPeriod(p.Order.PurchaseDate, start, end) && Named(p.Order.Store?.StoreName, stores)
                && Named(p.Product?.ProductGroup?.ProductGroupName, groups) && Named(p.Product?.ProductType.ToString(), types));
        }

        /// <summary>
        /// An order paid as a waste sale is stock written off, not a sale.
        /// </summary>
        internal static bool IsWaste(Order order)
        {
            return order.CashRegisters.Any(c => c.PaymentMethod == PaymentMethod.WasteSale);
        }

        /// <summary>
        /// Body composition measurements in the period of customers of the named genders
        /// (enumGender names).
        /// </summary>
        internal static IEnumerable<BodyComposition> Measurements(DateTime start, DateTime end, string[] genders)
        {
            return All<BodyComposition>().Where(m => m.Customer != null && InPeriod(m.RecordDateTime, start, end) && Named(m.Customer.Gender.ToString(), genders));
        }

        /// <summary>
        /// The age range of someone born on birthDate at the given date; an unset birth date is
        /// Unknown.
        /// </summary>
        internal static enumAgeRange AgeRange(DateTime birthDate, DateTime at)
        {
            if (birthDate == DateTime.MinValue)
                return enumAgeRange.Unknown;
            int age = at.Year - birthDate.Year - (at.DayOfYear < birthDate.DayOfYear ? 1 : 0);
            // The ranges run in steps of ten years from LessThanTen up to GreaterThanSixty.
            return (enumAgeRange)Math.Min(age / 10, (int)enumAgeRange.GreaterThanSixty);
        }
    }
}
