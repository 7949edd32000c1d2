/*
 * Writes one customer with one order, then reads every customer back in a second unit of work and
 * prints each with its orders. The database path is the first argument, or else a file in the temp
 * folder.
 */
using System;
using System.IO;
using DataLayer;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;

// Opens a SQLite data layer, saves a customer with an order, and prints what it reads back.
class Program
{
    static void Main(string[] args)
    {
        string file = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "DataLayerExample.db");
        // The file is not deleted, so rows from earlier runs remain and are printed too.
        IDataLayer layer = XpoDefault.GetDataLayer(SQLiteConnectionProvider.GetConnectionString(file, ""), AutoCreateOption.DatabaseAndSchema);
        using (UnitOfWork uow = new UnitOfWork(layer))
        {
            Customer customer = new Customer(uow) { FirstName = "Ann", LastName = "Lee", Status = Status.Active };
            new Order(uow) { Customer = customer, TotalPrice = 12.50m, PurchaseDate = DateTime.Now };
            // Both new objects reach the database only here; the second unit of work reads them
            // from there.
            uow.CommitChanges();
        }
        using (UnitOfWork uow = new UnitOfWork(layer))
        {
            foreach (Customer customer in new XPCollection<Customer>(uow))
            {
                Console.WriteLine("{0} {1} ({2}), {3} order(s)", customer.Oid, customer.FullName, customer.DisplayStatus, customer.Orders.Count);
                foreach (Order order in customer.Orders)
                    Console.WriteLine("  order {0}: {1} on {2:d}", order.Oid, order.TotalPrice, order.PurchaseDate);
            }
        }
    }
}
