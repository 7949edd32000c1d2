/*
 * Runs the report emailing service against a loopback SMTP listener and a fresh XPO data layer.
 * SmtpListener accepts connections on a background task, answers the commands a mail client sends,
 * and records each recipient and DATA block. Attachments then decodes base64 parts from those
 * blocks. The main test seeds mail settings, report schedules, tiers and rewards, then runs one
 * service pass by reflection. It checks the mails that arrived and reads the committed rows back
 * through a new Session. Tests that install a layer in XpoDefault set it back to null afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceProcess;
using System.Threading.Tasks;
using DataLayer;
using DevExpress.Xpo;
using ReportEmailingService;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sharing the "XpoDefault" collection keeps xUnit from running these tests in parallel with
    /// other classes that set the same static layer.
    /// </summary>
    [Collection("XpoDefault")]
    public class ReportEmailingServiceTests
    {
        /// <summary>
        /// Speaks just enough SMTP on 127.0.0.1 to take mails, keeping each DATA block.
        /// </summary>
        private sealed class SmtpListener : IDisposable
        {
            /// <summary>
            /// Port 0 lets the OS pick a free port, read back through Port after Start.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<string> Recipients = new List<string>();
            public readonly List<string> Messages = new List<string>();

            public SmtpListener()
            {
                listener.Start();
                // Connections are served one at a time. Stop makes AcceptTcpClient throw, and the
                // empty catch ends the task quietly.
                Task.Run(() =>
                {
                    try
                    {
                        while (true)
                        {
                            using (TcpClient client = listener.AcceptTcpClient())
                            {
                                Serve(client.GetStream());
                            }
                        }
                    }
                    catch (Exception) { }
                });
            }

            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            private void Serve(Stream stream)
            {
                StreamReader reader = new StreamReader(stream);
                StreamWriter writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
                // The greeting goes first because the client waits for a 220 reply before sending
                // anything.
                writer.WriteLine("220 localhost");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Commands are matched upper-cased, but the recipient is cut from the original
                    // line so its case is kept.
                    string command = line.ToUpperInvariant();
                    if (command.StartsWith("EHLO"))
                        writer.WriteLine("250 localhost");
                    else if (command.StartsWith("RCPT TO:"))
                    {
                        Recipients.Add(line.Substring(8).Trim(' ', '<', '>'));
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "DATA")
                    {
                        writer.WriteLine("354 End with <CRLF>.<CRLF>");
                        List<string> data = new List<string>();
                        // Collects body lines up to the lone "." that ends the message.
                        while ((line = reader.ReadLine()) != ".")
                            data.Add(line);
                        // Joined with "\n" so Attachments can split the block back into lines.
                        Messages.Add(string.Join("\n", data));
                        writer.WriteLine("250 OK");
                    }
                    else if (command == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    else
                        writer.WriteLine("250 OK");
                }
            }

            /// <summary>
            /// Decodes the base64 body that follows each attachment's headers.
            /// </summary>
            public IEnumerable<byte[]> Attachments()
            {
                foreach (string message in Messages)
                {
                    string[] lines = message.Split('\n');
                    for (int i = 0; i < lines.Length; i++)
                    {
                        // Header names are matched case-insensitively.
                        if (!lines[i].StartsWith("content-disposition: attachment", StringComparison.OrdinalIgnoreCase))
                            continue;
                        // Skips the rest of the part's headers up to the blank line that ends
                        // them.
                        while (lines[i] != "")
                            i++;
                        // The body runs from the line after the blank to the next MIME boundary
                        // starting with "--". Its wrapped base64 lines are joined before decoding.
                        yield return Convert.FromBase64String(string.Concat(lines.Skip(i + 1).TakeWhile(l => !l.StartsWith("--"))));
                    }
                }
            }

            public void Dispose()
            {
                // Stopping makes the blocked accept throw, which ends the background loop.
                listener.Stop();
            }
        }

        private static IDataLayer UseNewDataLayer()
        {
            // The service pass reads XpoDefault, so the fresh layer goes there. Session is cleared
            // so no default session built on an earlier layer is reused.
            XpoDefault.DataLayer = DataLayerTests.NewDataLayer();
            XpoDefault.Session = null;
            return XpoDefault.DataLayer;
        }

        [Fact]
        public void AServicePassMailsDueReportsAndRegradesTiers()
        {
            using (SmtpListener smtp = new SmtpListener())
            using (IDataLayer layer = UseNewDataLayer())
            {
                UnitOfWork uow = new UnitOfWork(layer);
                // Points the sender at the listener's loopback port.
                new EmailCenterSetting(uow) { Host = "127.0.0.1", Port = smtp.Port, Account = "reports@shop.example", From = "Shop" };
                ReportEmailingInfo due = new ReportEmailingInfo(uow) { Report = enumReportType.SalesReport, SendPeriod = enumSendPeriod.Daily, SendTime = DateTime.Today, User = new User(uow) { Email = "ann@shop.example" } };
                // Sent yesterday and its hour not reached yet: skipped, unless the pass runs at 23h.
                ReportEmailingInfo notDue = new ReportEmailingInfo(uow) { SendPeriod = enumSendPeriod.Daily, LastSendTime = DateTime.Now.AddDays(-1), SendTime = DateTime.Today.AddHours(23), User = new User(uow) { Email = "bob@shop.example" } };
                // An entry with an unusable address; the recipient assertion shows no mail for it
                // reached the listener.
                new ReportEmailingInfo(uow) { SendPeriod = enumSendPeriod.Daily, User = new User(uow) { Email = "not an address" } };
                // Their hour reached but already sent today: skipped, whatever the day.
                foreach (enumSendPeriod period in new[] { enumSendPeriod.Daily, enumSendPeriod.Weekly, enumSendPeriod.Monthly })
                    new ReportEmailingInfo(uow) { SendPeriod = period, LastSendTime = DateTime.Now, SendTime = DateTime.Today, User = new User(uow) { Email = "carl@shop.example" } };

                new SystemSetting(uow) { EnableTierLevel = true, ServiceExecutionTime = DateTime.Now.AddMinutes(30) };
                // Level 1 is the top tier; a tier is kept for RemainLevel months after the upgrade.
                TierLevel gold = new TierLevel(uow) { LevelName = "Gold", Level = 1, SpendMin = 100, VisitMin = 5, RemainLevel = 12 };
                TierLevel bronze = new TierLevel(uow) { LevelName = "Bronze", Level = 2 };
                Customer[] customers = Enumerable.Range(0, 4).Select(i => new Customer(uow) { FirstName = "C" + i }).ToArray();
                // Upgraded 13 months ago, past the 12-month RemainLevel, so it can move down. The
                // reward below was upgraded one month ago.
                CustomerReward reward = new CustomerReward(uow) { Customer = customers[2], TierLevel = gold, UpgradeDate = DateTime.Now.AddMonths(-13) };
                CustomerReward kept = new CustomerReward(uow) { Customer = customers[3], TierLevel = gold, UpgradeDate = DateTime.Now.AddMonths(-1) };
                uow.CommitChanges();
                // Static flag, reset so state from another test can't carry into this pass.
                DegradeHelper.IsHaveExecution = false;
                // Taken before the pass: at 23h the notDue entry's hour has been reached, so it is
                // mailed as well.
                bool notDueSkipped = DateTime.Now.Hour < 23;

                // bgwSender_DoWork is private; reflection calls it with null sender and arguments,
                // running one pass on this thread.
                typeof(MainService).GetMethod("bgwSender_DoWork", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new MainService(), new object[] { null, null });

                Assert.Equal(notDueSkipped ? new[] { "ann@shop.example" } : new[] { "ann@shop.example", "bob@shop.example" }, smtp.Recipients);
                Assert.Contains("SalesReport", smtp.Messages[0]);
                // The first attachment must start with the PNG signature bytes.
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, smtp.Attachments().First().Take(4));
                // A new Session reads from the data layer, so the checks see what the pass
                // committed rather than the uow's objects.
                Session check = new Session(layer);
                Assert.True(check.GetObjectByKey<ReportEmailingInfo>(due.Oid).LastSendTime > DateTime.Now.AddMinutes(-5));
                // notDue keeps yesterday's LastSendTime only when it was skipped.
                Assert.Equal(notDueSkipped, check.GetObjectByKey<ReportEmailingInfo>(notDue.Oid).LastSendTime < DateTime.Today);

                // No visits: only Bronze qualifies. The customer whose Gold tier has run past its
                // 12 months moves down; the one upgraded a month ago keeps Gold.
                Assert.Equal("Bronze", check.GetObjectByKey<CustomerReward>(reward.Oid).TierLevel.LevelName);
                Assert.Equal("Gold", check.GetObjectByKey<CustomerReward>(kept.Oid).TierLevel.LevelName);
                // Single: exactly one tier change is recorded, the downgrade of customers[2].
                TierLevelHistory history = new XPCollection<TierLevelHistory>(check).Single();
                Assert.Equal(new[] { "Gold", "Bronze" }, new[] { history.CurrentLevel.LevelName, history.NewLevel.LevelName });
                Assert.Equal(customers[2].Oid, history.Customer.Oid);
            }
            // Cleared after the using so later tests don't see the disposed layer.
            XpoDefault.DataLayer = null;
        }

        [Fact]
        public void InstallWithAnAccountNameRunsTheServiceAsThatAccount()
        {
            // The context parameters stand in for install arguments naming the service account.
            ProjectInstaller installer = new ProjectInstaller { Context = new InstallContext(null, new[] { "AccountName=shop\\mailer", "Password=secret" }) };
            // The Windows service manager is not here, so the install itself fails.
            Record.Exception(() => installer.Install(new Hashtable()));
            ServiceProcessInstaller process = installer.Installers.OfType<ServiceProcessInstaller>().Single();
            Assert.Equal((ServiceAccount.User, "shop\\mailer", "secret"), (process.Account, process.Username, process.Password));
        }

        [Fact]
        public void WithoutAMailSettingStartFailsAndLogsTheError()
        {
            using (IDataLayer layer = UseNewDataLayer())
            {
                using (EmailSender sender = new EmailSender())
                {
                    // A fresh layer holds no mail setting, so Start throws.
                    Assert.Throws<Exception>(() => sender.Start());
                }
                // The failure is also written as a Logging row with the resource text.
                Assert.Contains(SR.EmailSenderSettingEmptyError, new XPCollection<DataLayer.Logging>(new Session(layer)).Select(l => l.EventDescription));
            }
            XpoDefault.DataLayer = null;
        }

        [Fact]
        public void TimeRangeExcludesItsStartAndIncludesItsEnd()
        {
            DateTime start = new DateTime(2026, 1, 1, 8, 0, 0);
            TimeRange range = TimeRange.CreateTimeRange(start, start.AddHours(1));
            // The range is (start, end]: its start is outside and its end inside.
            Assert.False(range.IsDayTimeIn(start));
            Assert.True(range.IsDayTimeIn(start.AddHours(1)));
            // One second past the end falls outside.
            Assert.False(range.IsDayTimeIn(start.AddHours(1).AddSeconds(1)));
            // A zero-length range contains nothing, not even its own instant.
            Assert.False(TimeRange.CreateTimeRange(start, start).IsDayTimeIn(start));
        }
    }
}
