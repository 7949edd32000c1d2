/*
 * These tests check the report business objects and one rendered report against a single shared
 * data set. That set is built lazily once and installed as XpoDefault.DataLayer by the constructor
 * before each test. Its March sales, visits and weights sit beside rows dated exactly End, so each
 * query shows it excludes its upper bound. The second test exports a report to PNG and counts text
 * lines by scanning pixel rows for dark ink.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DataLayer;
using DataLayer.Entity;
using DevExpress.Xpo;
using Sell_Easy_Now_Admin_Module.BO;
using SellEasyNowReporting;
using Xunit;

namespace Tests
{
    [Collection("XpoDefault")]
    public class ReportsTests
    {
        /// <summary>
        /// Queries cover [Start, End); April 1 itself is outside.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 3, 1), End = new DateTime(2026, 4, 1);

        /// <summary>
        /// Sales at North and South in March, one North sale on April 1 (outside [Start, End)),
        /// visits, and body measurements of a woman and a man.
        /// </summary>
        private static readonly Lazy<IDataLayer> Data = new Lazy<IDataLayer>(() =>
        {
            // Built on first use and shared by every test in the class.
            IDataLayer layer = DataLayerTests.NewDataLayer();
            using (UnitOfWork uow = new UnitOfWork(layer))
            {
                Store north = new Store(uow) { StoreName = "North" }, south = new Store(uow) { StoreName = "South" };
                User ann = new User(uow) { LoginName = "ann", FirstName = "Ann" };
                Product tea = new Product(uow) { ProductName = "Tea", ProductGroup = new ProductGroup(uow) { ProductGroupName = "Drinks" } };
                // Each sale makes an order and one tea line with purchase price 3 and discount 1.
                // It also books a cash payment of the paid amount.
                Action<Store, DateTime, int, decimal, PaymentMethod> sale = (store, date, quantity, paid, method) =>
                {
                    Order order = new Order(uow) { Store = store, Employee = ann, PurchaseDate = date, TotalPrice = paid };
                    new OrderedProduct(uow) { Order = order, Product = tea, Quantity = quantity, PaidAmount = paid, PurchasePrice = 3, Discount = 1 };
                    new CashRegister(uow) { Order = order, Store = store, Employee = ann, Date = date, Amount = paid, PaymentMethod = method, BookingType = (int)CashRegisterBookingType.PaymentBooking };
                };
                sale(north, new DateTime(2026, 3, 10, 11, 0, 0), 2, 10, PaymentMethod.Cash);
                // This sale is dated End, so its quantity 5 and amount 50 appear in no result.
                sale(north, End, 5, 50, PaymentMethod.Cash);
                sale(south, new DateTime(2026, 3, 15), 1, 7, PaymentMethod.Card);
                Customer eve = new Customer(uow) { FirstName = "Eve", LastName = "Ray", Gender = enumGender.Female, BirthDate = new DateTime(1990, 1, 1) };
                Customer bob = new Customer(uow) { FirstName = "Bob", LastName = "Ray", Gender = enumGender.Male };
                // Eve's March 2 visits count 1 at 9h and 2 at 17h; the one at End counts 2 but is
                // excluded.
                foreach (DateTime day in new[] { new DateTime(2026, 3, 2, 9, 0, 0), new DateTime(2026, 3, 2, 17, 0, 0), End })
                    new VisitService(uow) { Store = north, Customer = eve, VisitDate = day, Amount = 4, VisitCount = day.Hour == 9 ? 1 : 2 };
                new VisitService(uow) { Store = south, Customer = bob, VisitDate = new DateTime(2026, 3, 3), Amount = 4, VisitCount = 3 };
                new BodyComposition(uow) { Customer = eve, RecordDateTime = new DateTime(2026, 3, 2), Weight = 80 };
                new BodyComposition(uow) { Customer = eve, RecordDateTime = new DateTime(2026, 3, 20), Weight = 78 };
                new BodyComposition(uow) { Customer = eve, RecordDateTime = End, Weight = 70 };
                new BodyComposition(uow) { Customer = bob, RecordDateTime = new DateTime(2026, 3, 5), Weight = 90 };
                uow.CommitChanges();
            }
            return layer;
        });

        public ReportsTests()
        {
            XpoDefault.DataLayer = Data.Value;
        }

        [Fact]
        public void BusinessObjectsTakeTheRowsOfThePeriodAndTheNamedStores()
        {
            string[] north = { "North" };

            SalesProductGroup sales = Assert.Single(SalesReportBO.GetSalesReport(Start, End, north, null, null));
            // Quantity 2 at 10 paid, and purchase price 6 = 2 × 3.
            Assert.Equal(new object[] { "North", "Drinks", 2, 10m, 6m }, new object[] { sales.StoreName, sales.ProductGroupName, sales.Quantity, sales.Price, sales.PurchasePrice });
            // Empty strings apply no filter, so both stores appear.
            Assert.Equal(new[] { "North", "South" }, SalesReportBO.GetSalesReport(Start, End, "", "", "").Select(s => s.StoreName).OrderBy(s => s));
            // A group that doesn't exist yields no rows.
            Assert.Empty(SalesReportBO.GetSalesReport(Start, End, null, null, new[] { "Food" }));

            Assert.Equal(10m, Assert.Single(CashFlowReportBO.GetCashRegister(Start, End, north)).Amount);
            // One register row per store in March: North 10 and South 7.
            Assert.Equal(2, CashFlowReportBO.GetCashRegister(Start, End, "").Count);

            var chart = TransactionsReportBO.GetTranscationChart(TransactionsReportBO.GetTransactions(Start, End, string.Empty));
            Assert.Equal(new[] { "North Cash 10", "South Card 7" }, chart.Select(c => c.Store.StoreName + " " + c.TranscationList.Single().PaymentMethod + " " + c.TranscationList.Single().SubTotal).OrderBy(s => s));

            var total = Assert.Single(ProfitLossReportBO.GetTotalSummary(ProfitLossReportBO.GetSummaryCost(Start, End, north)));
            // North's total: paid 10, cost 6, discount 1 and value 4 = 10 − 6.
            Assert.Equal(new[] { 10m, 6m, 1m, 4m }, new[] { total.PaidAmount, total.Amount, total.DiscountPrice, total.ValueAmount });
            Assert.Equal(2, ProfitLossReportBO.GetSummaryRevenue(Start, End, string.Empty).Count);

            // North's visits in the period sum to 1 + 2.
            Assert.Equal(1 + 2, Assert.Single(VisitorReportBO.GetVisitors(Start, End, north)).VisitCount);
            // An array holding only "" also selects all stores, North and South.
            Assert.Equal(2, VisitorReportBO.GetVisitors(Start, End, new[] { "" }).Count);

            var weight = Assert.Single(CompareCustomersReportBO.GetCompareCustomersReportDataSourece(null, null, new[] { "Female" }, Start, End));
            // Eve's latest weight in the period is 78. The 80 is older, and the 70 at End is
            // excluded.
            Assert.Equal(new object[] { "Eve  Ray", 78m }, new object[] { weight.CustomerFullName, weight.Weight });
        }

        [Fact]
        public void ReportExportsAPngWithALineForTitleEachRowAndEachChartEntry()
        {
            var transactions = TransactionsReportBO.GetTransactions(Start, End, "");
            TransactionsReport report = new TransactionsReport(false) { DataSource = transactions };
            report.InitializeChart(TransactionsReportBO.GetTranscationChart(transactions));
            MemoryStream stream = new MemoryStream();
            report.ExportToImage(stream, ImageFormat.Png);

            stream.Position = 0;
            using (Bitmap image = new Bitmap(stream))
            {
                // The exported page is 827 pixels wide.
                Assert.Equal(827, image.Width);
                // Text lines are bands of pixel rows with ink, parted by blank pixel rows.
                int lines = 0;
                bool inked = false;
                // Only the top 200 rows and left 400 columns are scanned; a pixel with red below
                // 128 counts as ink.
                for (int y = 0; y < 200; y++)
                {
                    bool ink = Enumerable.Range(0, 400).Any(x => image.GetPixel(x, y).R < 128);
                    // A line is counted where ink starts after a blank row.
                    if (ink && !inked)
                        lines++;
                    inked = ink;
                }
                // A title, two transaction rows (North, South) and two chart entries.
                Assert.Equal(1 + 2 + 2, lines);
            }
        }
    }
}
