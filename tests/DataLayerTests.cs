/*
 * Tests the DataLayer persistent classes over XPO with SQLite files. Objects committed through one
 * data layer are read back through a second layer on the same file, and a plain Session saves a
 * delayed image. Computed members and validation rules are checked on unsaved objects, and
 * SalesParameter on its own. NewDataLayer is also used by other test classes to get an empty
 * database.
 */
using System;
using System.IO;
using System.Linq;
using DataLayer;
using DataLayer.ParameterXMLReader;
using DataLayer.Resources;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Xunit;

namespace Tests
{
    public class DataLayerTests
    {
        /// <summary>
        /// With no file given, each call gets a new unique temp path and so an empty database.
        /// DatabaseAndSchema lets XPO create the file and tables on first use.
        /// </summary>
        internal static IDataLayer NewDataLayer(string file = null)
        {
            file = file ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            return XpoDefault.GetDataLayer(SQLiteConnectionProvider.GetConnectionString(file, ""), AutoCreateOption.DatabaseAndSchema);
        }

        [Fact]
        public void ObjectsCommittedInAUnitOfWorkReadBackThroughANewDataLayer()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            int customerId;
            using (IDataLayer layer = NewDataLayer(file))
            using (UnitOfWork uow = new UnitOfWork(layer))
            {
                Store store = new Store(uow) { StoreName = "North" };
                new Country(uow) { CountryName = "NL" };
                Customer customer = new Customer(uow) { FirstName = "Ann", LastName = "Lee", BirthDate = new DateTime(1990, 5, 6), Status = Status.Active };
                new Order(uow) { Customer = customer, Store = store, TotalPrice = 12.5m, PurchaseDate = new DateTime(2026, 1, 2) };
                // The order is listed before anything is committed, so the customer's collection
                // must include uncommitted objects.
                Assert.Single(customer.Orders);
                uow.CommitChanges();
                // The key is read only after CommitChanges, when the stored object has one.
                customerId = customer.Oid;
            }
            // A second data layer over the same file, so the values below come from the database
            // and not from the first unit's objects.
            using (IDataLayer layer = NewDataLayer(file))
            using (UnitOfWork uow = new UnitOfWork(layer))
            {
                Customer customer = uow.GetObjectByKey<Customer>(customerId);
                Assert.Equal("Ann  Lee", customer.FullName);
                Assert.Equal(new DateTime(1990, 5, 6), customer.BirthDate);
                Order order = customer.Orders.Single();
                Assert.Equal(12.5m, order.TotalPrice);
                Assert.Equal("North", order.Store.StoreName);
                // Within one unit of work a key resolves to one object, so the order's reference
                // is the very customer loaded above.
                Assert.Same(customer, order.Customer);
                Assert.Equal(new[] { "North" }, new XPQuery<Store>(uow).Select(s => s.StoreName));
                // The country's key is stored, and read back translated.
                Assert.Equal("NL", uow.ExecuteScalar("SELECT CountryName FROM Country"));
                Assert.Equal("Netherlands", new XPCollection<Country>(uow).Single().CountryName);
            }
        }

        [Fact]
        public void PlainSessionWritesOnSaveAndLoadsDelayedImage()
        {
            using (IDataLayer layer = NewDataLayer())
            {
                Session session = new Session(layer);
                Images image = new Images(session) { ImageFile = new System.Drawing.Bitmap(3, 2) };
                image.Save();
                // Reading through a new Session forces the image to come from storage; a width of
                // 3 shows the bitmap survived.
                Images loaded = new Session(layer).GetObjectByKey<Images>(image.Oid);
                Assert.Equal(3, loaded.ImageFile.Width);
                // The test expects an MSSqlServer provider string to be refused with
                // NotSupportedException.
                Assert.Throws<NotSupportedException>(() => XpoDefault.GetDataLayer("XpoProvider=MSSqlServer;Data Source=x", AutoCreateOption.None));
            }
        }

        [Fact]
        public void ComputedMembersFollowTheirRules()
        {
            using (IDataLayer layer = NewDataLayer())
            {
                Session session = new Session(layer);
                Assert.Equal(GlobalStrings.Status_Cancelled, new Customer(session) { Status = Status.Cancelled }.DisplayStatus);
                // A WorkSituation of 201 characters is expected to be rejected with a plain
                // Exception carrying the rs_Valuelong text.
                Exception tooLong = Assert.Throws<Exception>(() => new NewIntake(session) { WorkSituation = new string('x', 201) });
                Assert.Equal(GlobalStrings.rs_Valuelong, tooLong.Message);
                Assert.Equal(GlobalStrings.rs_Cancelled, new OrderSubscription(session) { Status = Status.Cancelled }.CurrentStatus);
                Assert.Equal("Netherlands", new Country(session) { CountryName = "NL" }.CountryName);
                // A country with no name stays null rather than being translated.
                Assert.Null(new Country(session).CountryName);
                // Setting the parent order line adds the detail to that line's loaded list.
                OrderedProduct line = new OrderedProduct(session);
                Assert.Empty(line.OrderPackageDetails);
                OrderPackageDetail detail = new OrderPackageDetail(session) { OrderPackage = line };
                // Setting the reference updates the parent's list only after it has been loaded,
                // which the read at the line before the detail is created ensures.
                Assert.Same(detail, Assert.Single(line.OrderPackageDetails));
            }
            SalesParameter lastMonth = new SalesParameter { TimeType = enumTimeType.LastMonth };
            // LastMonth starts on the first of a month and ends one month later; a StartTime of 1
            // February gives an EndTime of 1 March.
            Assert.Equal(1, lastMonth.StartTime.Day);
            Assert.Equal(lastMonth.StartTime.AddMonths(1), lastMonth.EndTime);
            // CurrentDay starts at midnight of today.
            Assert.Equal(DateTime.Today, new SalesParameter { TimeType = enumTimeType.CurrentDay }.StartTime);
        }
    }
}
