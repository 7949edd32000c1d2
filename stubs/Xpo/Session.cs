// Stand-in for DevExpress XPO (DevExpress.Xpo): Session and UnitOfWork. A session keeps one
// object per stored row; a plain Session writes an object on Save, a UnitOfWork writes every
// object created or changed in it on CommitChanges.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public class Session : IDisposable
    {
        [ThreadStatic]
        internal static bool Loading;

        private readonly Dictionary<Type, Dictionary<int, XPObject>> loaded = new Dictionary<Type, Dictionary<int, XPObject>>();
        private readonly HashSet<XPObject> writing = new HashSet<XPObject>();
        internal readonly List<XPObject> Changed = new List<XPObject>();

        public Session() : this(XpoDefault.DataLayer) { }

        public Session(IDataLayer layer)
        {
            DataLayer = layer;
        }

        public static Session DefaultSession { get { return XpoDefault.Session; } }

        public IDataLayer DataLayer { get; private set; }
        public IDbConnection Connection { get { return DataLayer.Connection; } }
        /// <summary>
        /// A plain Session here always answers false because it has no BeginTransaction, whereas an
        /// XPO Session answers true while a transaction it began is open.
        /// </summary>
        public virtual bool InTransaction { get { return false; } }

        private SimpleDataLayer Layer
        {
            get
            {
                if (DataLayer == null)
                    throw new InvalidOperationException("No data layer is set for the session.");
                return (SimpleDataLayer)DataLayer;
            }
        }

        internal SQLiteCommand Command(Type type, string sql, params object[] values)
        {
            Layer.EnsureTable(type);
            return Layer.Command(sql, values);
        }

        public T GetObjectByKey<T>(object key)
        {
            return (T)(object)GetObjectByKey(typeof(T), Convert.ToInt32(key));
        }

        internal XPObject GetObjectByKey(Type type, int key)
        {
            XPObject obj;
            if (Map(type).TryGetValue(key, out obj))
                return obj;
            return Load(type, "WHERE \"Oid\" = @p0", key).FirstOrDefault();
        }

        private Dictionary<int, XPObject> Map(Type type)
        {
            Dictionary<int, XPObject> map;
            if (!loaded.TryGetValue(type, out map))
                loaded[type] = map = new Dictionary<int, XPObject>();
            return map;
        }

        /// <summary>The rows of the class's table that the condition picks, as this session's objects.</summary>
        internal List<T> Load<T>(string condition, params object[] values) where T : XPObject
        {
            return Load(typeof(T), condition, values).Cast<T>().ToList();
        }

        internal List<XPObject> Load(Type type, string condition, params object[] values)
        {
            XPClassInfo info = XPClassInfo.Get(type);
            List<object[]> rows = new List<object[]>();
            using (IDataReader reader = Command(type, "SELECT * FROM \"" + info.TableName + "\" " + condition, values).ExecuteReader())
            {
                while (reader.Read())
                    rows.Add(ReadRow(reader, info));
            }
            List<XPObject> result = new List<XPObject>();
            List<XPObject> created = new List<XPObject>();
            foreach (object[] row in rows)
            {
                int oid = Convert.ToInt32(row[0]);
                XPObject obj;
                if (!Map(type).TryGetValue(oid, out obj))
                {
                    Loading = true;
                    try
                    {
                        obj = (XPObject)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
                    }
                    finally
                    {
                        Loading = false;
                    }
                    obj.Oid = oid;
                    Map(type)[oid] = obj;
                    Assign(obj, info, row);
                    created.Add(obj);
                }
                result.Add(obj);
            }
            foreach (XPObject obj in created)
                obj.Loaded();
            return result;
        }

        /// <summary>The Oid, then the value of each member in order; delayed members are left for later.</summary>
        private static object[] ReadRow(IDataReader reader, XPClassInfo info)
        {
            object[] row = new object[info.Members.Count + 1];
            row[0] = reader.GetValue(reader.GetOrdinal("Oid"));
            for (int i = 0; i < info.Members.Count; i++)
                row[i + 1] = info.Members[i].IsDelayed ? null : reader.GetValue(reader.GetOrdinal(info.Members[i].Name));
            return row;
        }

        private void Assign(XPObject obj, XPClassInfo info, object[] row)
        {
            obj.IsLoading = true;
            try
            {
                for (int i = 0; i < info.Members.Count; i++)
                {
                    XPMemberInfo member = info.Members[i];
                    if (!member.IsDelayed)
                        member.SetValue(obj, Read(member, row[i + 1]));
                }
            }
            finally
            {
                obj.IsLoading = false;
            }
        }

        internal object Read(XPMemberInfo member, object value)
        {
            if (member.Converter != null)
                return member.Converter.ConvertFromStorageType(XPClassInfo.FromStorage(value, member.Converter.StorageType));
            if (member.IsReference)
                return value is DBNull || value == null ? null : GetObjectByKey(member.MemberType, Convert.ToInt32(value));
            return XPClassInfo.FromStorage(value, member.MemberType);
        }

        internal void Reload(XPObject obj)
        {
            XPClassInfo info = XPClassInfo.Get(obj.GetType());
            using (IDataReader reader = Command(obj.GetType(), "SELECT * FROM \"" + info.TableName + "\" WHERE \"Oid\" = @p0", obj.Oid).ExecuteReader())
            {
                if (!reader.Read())
                    return;
                object[] row = ReadRow(reader, info);
                reader.Close();
                obj.DelayedValues.Clear();
                Assign(obj, info, row);
            }
            Changed.Remove(obj);
        }

        internal void Track(XPObject obj)
        {
            if (!Changed.Contains(obj))
                Changed.Add(obj);
        }

        public virtual void Save(object obj)
        {
            Write((XPObject)obj);
            ((XPObject)obj).Saved();
        }

        /// <summary>Inserts a new object or updates a stored one; new objects it refers to are written first.</summary>
        internal void Write(XPObject obj)
        {
            if (!writing.Add(obj))
                return;
            try
            {
                XPClassInfo info = XPClassInfo.Get(obj.GetType());
                List<XPMemberInfo> members = info.Members.Where(m => !m.IsDelayed || obj.DelayedValues.ContainsKey(m.Name)).ToList();
                List<object> values = new List<object>();
                foreach (XPMemberInfo member in members)
                {
                    object value = member.IsDelayed ? obj.DelayedValues[member.Name] : member.GetValue(obj);
                    XPObject reference = value as XPObject;
                    if (reference != null && reference.Oid <= 0 && reference.Session == this)
                        Write(reference);
                    values.Add(XPClassInfo.ToStorage(member, value));
                }
                string table = "\"" + info.TableName + "\"";
                if (obj.Oid <= 0)
                {
                    string columns = string.Join(", ", members.Select(m => "\"" + m.Name + "\""));
                    string parameters = string.Join(", ", members.Select((m, i) => "@p" + i));
                    Command(obj.GetType(), members.Count == 0 ? "INSERT INTO " + table + " DEFAULT VALUES"
                        : "INSERT INTO " + table + " (" + columns + ") VALUES (" + parameters + ")", values.ToArray()).ExecuteNonQuery();
                    obj.Oid = Convert.ToInt32(Layer.Command("SELECT last_insert_rowid()").ExecuteScalar());
                    Map(obj.GetType())[obj.Oid] = obj;
                }
                else if (members.Count > 0)
                {
                    values.Add(obj.Oid);
                    string assignments = string.Join(", ", members.Select((m, i) => "\"" + m.Name + "\" = @p" + i));
                    Command(obj.GetType(), "UPDATE " + table + " SET " + assignments + " WHERE \"Oid\" = @p" + members.Count, values.ToArray()).ExecuteNonQuery();
                }
            }
            finally
            {
                writing.Remove(obj);
            }
        }

        internal object LoadDelayed(XPObject obj, XPMemberInfo member)
        {
            object value = Command(obj.GetType(), "SELECT \"" + member.Name + "\" FROM \"" + XPClassInfo.Get(obj.GetType()).TableName + "\" WHERE \"Oid\" = @p0", obj.Oid).ExecuteScalar();
            return Read(member, value);
        }

        public object ExecuteScalar(string sql)
        {
            return Layer.Command(sql).ExecuteScalar();
        }

        /// <summary>Creates or completes the tables of every persistent class in the assemblies.</summary>
        public void UpdateSchema(params Assembly[] assemblies)
        {
            foreach (Type type in PersistentTypes(assemblies))
                Layer.EnsureTable(type, true);
        }

        /// <summary>Records each persistent class in the XPObjectType table.</summary>
        public void CreateObjectTypeRecords(params Assembly[] assemblies)
        {
            Layer.Command("CREATE TABLE IF NOT EXISTS \"XPObjectType\" (\"OID\" INTEGER PRIMARY KEY AUTOINCREMENT, \"TypeName\" TEXT UNIQUE, \"AssemblyName\" TEXT)").ExecuteNonQuery();
            foreach (Type type in PersistentTypes(assemblies))
                Layer.Command("INSERT OR IGNORE INTO \"XPObjectType\" (\"TypeName\", \"AssemblyName\") VALUES (@p0, @p1)", type.FullName, type.Assembly.GetName().Name).ExecuteNonQuery();
        }

        private static IEnumerable<Type> PersistentTypes(Assembly[] assemblies)
        {
            return assemblies.Distinct().SelectMany(a => a.GetTypes()).Where(XPClassInfo.IsPersistent);
        }

        public virtual void Dispose()
        {
            loaded.Clear();
            Changed.Clear();
        }
    }

    public class UnitOfWork : Session
    {
        public UnitOfWork() { }
        public UnitOfWork(IDataLayer layer) : base(layer) { }

        public override bool InTransaction { get { return true; } }

        public override void Save(object obj)
        {
            Track((XPObject)obj);
        }

        /// <summary>Writes every object created or changed in this unit of work in one transaction.</summary>
        public void CommitChanges()
        {
            List<XPObject> objects = Changed.ToList();
            using (IDbTransaction transaction = Connection.BeginTransaction())
            {
                foreach (XPObject obj in objects)
                    Write(obj);
                transaction.Commit();
            }
            foreach (XPObject obj in objects)
                obj.Saved();
            Changed.Clear();
        }

        public void ReloadChangedObjects()
        {
            foreach (XPObject obj in Changed.ToList())
                if (obj.Oid > 0)
                    Reload(obj);
        }
    }
}
