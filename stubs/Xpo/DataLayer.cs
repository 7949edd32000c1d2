// Stand-in for DevExpress XPO (DevExpress.Xpo, DevExpress.Xpo.DB): the data layer over one SQLite
// database (System.Data.SQLite), the default data layer and session, and the provider's
// connection string. Other providers are not available here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None, SchemaAlreadyExists }

    public class SQLiteConnectionProvider
    {
        public const string XpoProviderTypeString = "SQLite";

        public static string GetConnectionString(string database, string password)
        {
            return "XpoProvider=" + XpoProviderTypeString + ";Data Source=" + database + (string.IsNullOrEmpty(password) ? "" : ";Password=" + password);
        }
    }
}

namespace DevExpress.Xpo
{
    public interface IDataLayer : IDisposable
    {
        IDbConnection Connection { get; }
        AutoCreateOption AutoCreateOption { get; }
    }

    /// <summary>One open SQLite connection; tables are created as AutoCreateOption asks.</summary>
    public class SimpleDataLayer : IDataLayer
    {
        private readonly SQLiteConnection connection;
        private readonly HashSet<Type> checkedTables = new HashSet<Type>();

        public SimpleDataLayer(SQLiteConnection connection, AutoCreateOption autoCreateOption)
        {
            this.connection = connection;
            AutoCreateOption = autoCreateOption;
            if (connection.State != ConnectionState.Open)
                connection.Open();
        }

        public IDbConnection Connection { get { return connection; } }
        public AutoCreateOption AutoCreateOption { get; private set; }

        internal SQLiteCommand Command(string sql, params object[] values)
        {
            SQLiteCommand command = new SQLiteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]);
            return command;
        }

        /// <summary>Creates the class's table, or adds the columns it lacks, unless the option forbids it.</summary>
        internal void EnsureTable(Type type, bool force = false)
        {
            lock (checkedTables)
            {
                if (checkedTables.Contains(type) || (!force && AutoCreateOption != AutoCreateOption.DatabaseAndSchema && AutoCreateOption != AutoCreateOption.SchemaOnly))
                    return;
                XPClassInfo info = XPClassInfo.Get(type);
                // Each table gets only the Oid key and one column per member, whereas XPO also
                // gives XPObject tables OptimisticLockField and GCRecord columns, which none of
                // these tables have.
                Command("CREATE TABLE IF NOT EXISTS \"" + info.TableName + "\" (\"Oid\" INTEGER PRIMARY KEY AUTOINCREMENT)").ExecuteNonQuery();
                List<string> columns = new List<string>();
                using (IDataReader reader = Command("PRAGMA table_info(\"" + info.TableName + "\")").ExecuteReader())
                    while (reader.Read())
                        columns.Add(reader.GetString(1));
                foreach (XPMemberInfo member in info.Members.Where(m => !columns.Contains(m.Name, StringComparer.OrdinalIgnoreCase)))
                    Command("ALTER TABLE \"" + info.TableName + "\" ADD COLUMN \"" + member.Name + "\" " + member.SqlType).ExecuteNonQuery();
                checkedTables.Add(type);
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    public static class XpoDefault
    {
        private static Session session;

        public static IDataLayer DataLayer { get; set; }

        public static Session Session
        {
            get { return session ?? (session = new Session(DataLayer)); }
            set { session = value; }
        }

        /// <summary>Opens the database that an "XpoProvider=SQLite" connection string names.</summary>
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(connectionString);
            object provider;
            if (!builder.TryGetValue("XpoProvider", out provider))
                provider = "MSSqlServer";
            if (!string.Equals(provider.ToString(), SQLiteConnectionProvider.XpoProviderTypeString, StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("The connection provider '" + provider + "' is not available; only " + SQLiteConnectionProvider.XpoProviderTypeString + " is.");
            builder.Remove("XpoProvider");
            if (autoCreateOption != AutoCreateOption.DatabaseAndSchema)
                builder.FailIfMissing = true;
            return new SimpleDataLayer(new SQLiteConnection(builder.ConnectionString), autoCreateOption);
        }
    }
}
