/*
 * Covers the tools library: the connection settings file, numbered upgrade scripts, customer sync,
 * grid export, logging, parameter XML, the SMS gateway and the SOAP clients. Network tests serve
 * requests from a background task on an HttpListener at a loopback address. That address is a free
 * port from FreeLocalAddress, or the fixed mailer address, and each test inspects what arrived.
 * Tests that need the static data layer set XpoDefault.DataLayer only around the call under test
 * and reset it to null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using DataLayer;
using DataLayer.ParameterXMLReader;
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Grid;
using Tools;
using Tools.EasyService;
using Tools.SyncService;
using Xunit;

namespace Tests
{
    [Collection("XpoDefault")]
    public class ToolsTests
    {
        /// <summary>
        /// Root folder under which the EasyXpo settings directory is created.
        /// </summary>
        private static readonly string ProgramData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        /// <summary>Settings.xml lives in EasyXpo under CommonApplicationData; that folder must exist.</summary>
        private static void UseSqlLite()
        {
            // Created first because Settings.xml is written in this folder.
            Directory.CreateDirectory(Path.Combine(ProgramData, "EasyXpo"));
            // An empty connection string switches the stored settings to SQLite, as the first test
            // confirms.
            Connection.SetLocalConnection("");
        }

        private static string FreeLocalAddress()
        {
            // Port 0 yields a free port. The listener is stopped so an HttpListener can then bind
            // that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            return address;
        }

        [Fact]
        public void LocalConnectionRoundTripsThroughSettingsXml()
        {
            Directory.CreateDirectory(Path.Combine(ProgramData, "EasyXpo"));
            Connection.SetLocalConnection("Data Source=server;Initial Catalog=shop", false);
            Assert.False(Connection.UseSQLLite());
            Assert.Equal("Data Source=server;Initial Catalog=shop", Connection.GetLocalConnection());

            UseSqlLite();
            // Reading the file itself shows the SQLite flag was saved to disk.
            AppSettings saved = new AppSettings(Path.Combine(ProgramData, "EasyXpo", "Settings.xml"));
            saved.LoadFromFile();
            Assert.True(saved.UseSqlLite);
            // With true, the stored string comes back empty; without it, the SQLite database path
            // is returned.
            Assert.Equal("", Connection.GetLocalConnection(true));
            Assert.EndsWith(@"Plan Easy/PlanEasy.db", Connection.GetLocalConnection());
            Assert.EndsWith(@"\Plan Easy\PlanEasy.db", Connection.GetSQLLiteConnectionString());
        }

        [Fact]
        public void CheckVersionsSeedsRowsAndAppliesNumberedScriptsUpToTheDataLayerVersion()
        {
            UseSqlLite();
            // A fresh temp folder per run, so scripts from other runs can't interfere.
            GlobalVariables.UpgradeScriptPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string source = Directory.CreateDirectory(Path.Combine(GlobalVariables.UpgradeScriptPath, "Source")).FullName;
            // Scripts are named by number; 3.sql also carries a trailing comment line.
            File.WriteAllText(Path.Combine(source, "3.sql"), "CREATE TABLE Upgrade3 (Id INTEGER)\r\n-- Made for version 3\r\n");
            File.WriteAllText(Path.Combine(source, "11.sql"), "CREATE TABLE Upgrade11 (Id INTEGER)");
            File.WriteAllText(Path.Combine(source, "101.sql"), "CREATE TABLE Upgrade101 (Id INTEGER)");
            using (IDataLayer layer = DataLayerTests.NewDataLayer())
            {
                Assert.Empty(UserControlsTests.CloseMessageBoxes(() =>
                {
                    Assert.True(VersionControl.CheckVersions(new UnitOfWork(layer)));
                    // A second call on the already upgraded database must also return true.
                    Assert.True(VersionControl.CheckVersions(new UnitOfWork(layer)));
                }));
                Session session = new Session(layer);
                // Seed rows written by CheckVersions on an empty database.
                Assert.Equal(new[] { "Tom", "Fred" }, new XPCollection<Customer>(session).Select(c => c.FirstName));
                Assert.Equal(Role.Admin, new XPQuery<User>(session).Single(u => u.LoginName == "Admin").Role);
                Assert.Equal(new[] { "FR", "ES", "DE", "IT" }, new XPCollection<MultiLanguage>(session).Select(l => l.Language));
                Versioning versioning = new XPQuery<Versioning>(session).Single();
                // Version 1.0 of the data layer: scripts up to 100 run, so 3 and 11 but not 101.
                Assert.Equal(100, versioning.GetCurrentDataLayerAssemblyVersion);
                // 11 is the highest script applied; 101 is above the limit of 100.
                Assert.Equal(11, versioning.DataBaseVersion);
                // Only Upgrade3 and Upgrade11 exist, so the count is 2.
                Assert.Equal(2L, session.ExecuteScalar("SELECT COUNT(*) FROM sqlite_master WHERE name IN ('Upgrade3', 'Upgrade11', 'Upgrade101')"));
            }
        }

        [Fact]
        public void DoSyncGivesNewCustomersALoginAndPostsThemToTheMailer()
        {
            using (IDataLayer layer = DataLayerTests.NewDataLayer())
            using (HttpListener listener = new HttpListener())
            {
                // Fixed address where the sync posts its mails, per the request path asserted
                // below.
                listener.Prefixes.Add("http://localhost:8080/MailerPost/");
                listener.Start();
                // Serves a single request and returns its method, path and body.
                Task<string> post = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string request = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + "\n" + new StreamReader(context.Request.InputStream).ReadToEnd();
                    context.Response.Close();
                    return request;
                });
                UnitOfWork uow = new UnitOfWork(layer);
                new SystemSetting(uow) { PlanEasyNowUserName = "shop", PlanEasyNowPassword = "secret" };
                new Customer(uow) { FirstName = "Tom", LastName = "Jones" };
                new Customer(uow) { FirstName = "Fred", LastName = "Jones" };
                // Only Ann has an email; her login below, "annlee", drops the trailing space and
                // is lower-cased.
                new Customer(uow) { FirstName = "Ann ", LastName = "Lee", Email1 = "ann@example.org" };
                uow.CommitChanges();

                // Set only around DoSync and cleared right after it.
                XpoDefault.DataLayer = layer;
                SuperSync.DoSync();
                XpoDefault.DataLayer = null;

                // Waits up to 10 seconds for the post to arrive.
                Assert.True(post.Wait(10000));
                Assert.StartsWith("POST /MailerPost/Customer/3/Emails\nThe following user has been registered", post.Result);
                // Key 3 is Ann, the third customer saved.
                Customer ann = new Session(layer).GetObjectByKey<Customer>(3);
                Assert.True(ann.PlanEasySynced);
                Assert.Equal("annlee", ann.PlanEasyNowUserName);
                Assert.Contains("Password: " + ann.PlanEasyNowPassword, post.Result);
                // The generated password is 8 characters and also appears in the post body.
                Assert.Equal(8, ann.PlanEasyNowPassword.Length);
                // Fred has no email and stays unsynced.
                Assert.False(new Session(layer).GetObjectByKey<Customer>(2).PlanEasySynced);
            }
        }

        [Fact]
        public void EveryExportChoiceWritesTheRowsAndAnUnknownOneWritesNothing()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Rows.Add("Ann Lee");
            GridView view = new GridView { DataSource = table };
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // Each choice row supplies a file extension and a display name; the lower-cased name
            // is passed to DoExport as the format.
            foreach (DataRow choice in ExportController.GetExportFileType().Rows)
            {
                string file = Path.Combine(folder, "grid" + choice["ExportToExtension"]);
                ExportController.DoExport(view, choice["DisplayValue"].ToString().ToLower(), file);
                Assert.Contains("Ann Lee", File.ReadAllText(file));
            }
            // "Word" isn't a listed choice; the count of seven below shows it added no file.
            ExportController.DoExport(view, "Word", Path.Combine(folder, "grid.doc"));
            Assert.Equal(7, Directory.GetFiles(folder).Length);
            // Exporting also sets ExpandAllDetails on the view.
            Assert.True(view.OptionsPrint.ExpandAllDetails);
        }

        [Fact]
        public void LogToEventLogWritesALoggingRow()
        {
            using (IDataLayer layer = DataLayerTests.NewDataLayer())
            {
                XpoDefault.DataLayer = layer;
                Tools.Logging.LogToEventLog("Disk full", EventLogEntryType.Error);
                XpoDefault.DataLayer = null;
                DataLayer.Logging log = new XPCollection<DataLayer.Logging>(new Session(layer)).Single();
                Assert.Equal("Disk full", log.EventDescription);
                // The logging row records "Tools" as its application.
                Assert.Equal("Tools", log.ApplicationName);
            }
        }

        [Fact]
        public void ParameterToolRoundTripsReportParametersThroughXml()
        {
            string xml = ParameterTool.GetXml(new SalesParameter { TimeType = enumTimeType.LastMonth, Store = new[] { "North" } });
            SalesParameter read = ParameterTool.GetObject<SalesParameter>(xml);
            Assert.Equal(enumTimeType.LastMonth, read.TimeType);
            Assert.Equal(new[] { "North" }, read.Store);
            // No xml: a new object, or null when none is asked for.
            Assert.NotNull(ParameterTool.GetObject<SalesParameter>(null));
            // With false, no xml gives null instead of a new object.
            Assert.Null(ParameterTool.GetObject<SalesParameter>(null, false));
        }

        [Fact]
        public void MollieSmsSendsEachValueWholeAndReadsTheGatewaysAnswer()
        {
            string address = FreeLocalAddress();
            using (HttpListener gateway = new HttpListener())
            {
                gateway.Prefixes.Add(address);
                gateway.Start();
                Task<NameValueCollection> query = Task.Run(() =>
                {
                    HttpListenerContext context = gateway.GetContext();
                    NameValueCollection values = context.Request.QueryString;
                    byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><response><item type=\"sms\"><recipients>1</recipients>"
                        + "<success>true</success><resultcode>10</resultcode><resultmessage>Message successfully sent.</resultmessage></item></response>");
                    context.Response.ContentType = "text/xml";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                    return values;
                });
                // The values contain &, +, # and é, so each must be encoded in the query to come
                // back whole.
                MollieSMS sms = new MollieSMS { Username = "shop", Password = "p&ss+1", Recipients = "31612345678", Originator = "Shop", Message = "Tom & Jerry: 2 for #1, café" };
                // The gateway's address is fixed in the code; the test points it at its own listener.
                typeof(MollieSMS).GetField("_SecureMollieUrl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sms, new Uri(address + "xml/sms/"));
                sms.Send();

                Assert.True(query.Wait(10000));
                // The query string decodes each value back to what was set.
                Assert.Equal(("Tom & Jerry: 2 for #1, café", "p&ss+1", "1"), (query.Result["message"], query.Result["password"], query.Result["gateway"]));
                // Success, code and message are parsed from the xml reply.
                Assert.Equal((true, 10, "Message successfully sent."), (sms.Success, sms.ResultCode, sms.ResultMessage));
            }
        }

        [Fact]
        public void SoapClientsCallTheirServices()
        {
            string address = FreeLocalAddress();
            List<string> requests = new List<string>();
            using (HttpListener service = new HttpListener())
            {
                service.Prefixes.Add(address);
                service.Start();
                Task.Run(() =>
                {
                    // Serves requests until the listener is disposed, recording each body in
                    // order.
                    while (true)
                    {
                        HttpListenerContext context = service.GetContext();
                        requests.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
                        // The operation name follows the tempuri namespace in SOAPAction.
                        // HelloWorld answers with the request path; other operations get an empty
                        // response element.
                        string operation = context.Request.Headers["SOAPAction"].Trim('"').Replace("http://tempuri.org/", "");
                        string result = operation == "HelloWorld" ? "<HelloWorldResult>Hello from " + context.Request.Url.AbsolutePath + "</HelloWorldResult>" : "";
                        byte[] reply = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + operation
                            + "Response xmlns=\"http://tempuri.org/\">" + result + "</" + operation + "Response></s:Body></s:Envelope>");
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                });
                EasyServiceSoapClient easy = new EasyServiceSoapClient(new BasicHttpBinding(), new EndpointAddress(address + "EasyService"));
                Assert.Equal("Hello from /EasyService", easy.HelloWorld());
                easy.SendNewClientEmail("Ann Lee", "ann@example.org");
                // requests[1] is the second call, after HelloWorld at index 0.
                Assert.Contains("<name>Ann Lee</name><emailAddress>ann@example.org</emailAddress></SendNewClientEmail>", requests[1]);
                ZensaRoSyncSoapClient sync = new ZensaRoSyncSoapClient(new BasicHttpBinding(), new EndpointAddress(address + "ZensaRoSync"));
                // The path in the answer shows each client posts to its own endpoint.
                Assert.Equal("Hello from /ZensaRoSync", sync.HelloWorld());
            }
        }
    }
}
