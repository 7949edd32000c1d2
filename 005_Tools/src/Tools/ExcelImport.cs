/*
 * Reads a worksheet named data over the shared static ODBC connection into a DataTable, and maps
 * its columns to the public properties of T through ExcelAttribute metadata. LoadData builds a
 * property-to-attribute map and a list of required attributes. Validate then checks that every
 * expected column heading is present, and IsUnique checks a property value against both pending
 * and stored objects. ImportInformation carries the status, failing row numbers and imported
 * objects back to the caller. The static fields belong to each closed T, so all imports of one T
 * share one connection, command and reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Reflection;
using DataLayer;
using DataLayer.Attributes;
using DevExpress.Xpo;

namespace Tools
{
    public sealed class ExcelImport<T> where T : XPObject
    {
        private const string ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source='PATH';Extended Properties ='Excel 8.0'";

        private static OdbcConnection Connection;
        private static OdbcCommand _command;
        private static OdbcDataReader _odbcDataReader;

        public sealed class ImportInformation
        {
            public ImportStatus Status;
            public bool Success;
            public string ErrorMessage = string.Empty;
            public List<int> BadRecords = new List<int>();
            public int BadCount;

            public List<T> ImportedData = new List<T>();

        }

        private static Object TheLock = new Object();
        /// <summary>
        /// Returns true when every attribute's View names a column of the loaded table; an empty
        /// set of attributes passes.
        /// </summary>
        private static bool Validate(IEnumerable<ExcelAttribute> atts, DataTable dataTable)
        {
            return atts.All(a => dataTable.Columns.Contains(a.View));
        }

        /// <summary>
        /// Takes at most one ExcelAttribute per property. When the class has an
        /// ExcelObjectAttribute with a non-empty ClassGuid, an attribute with a different non-empty
        /// ClassGuid is skipped, while one with an empty ClassGuid is accepted. Example: class guid
        /// "A", attributes "B" then "" gives "" for that property. A missing View defaults to the
        /// property name.
        /// </summary>
        private static void LoadData(ref Dictionary<string, ExcelAttribute> dictionary, ref List<ExcelAttribute> required)
        {
            var type = typeof(T);
            var attribute = type.GetCustomAttributes(false);
            ExcelObjectAttribute att = null;
            foreach (var o in attribute)
            {
                if (o is ExcelObjectAttribute)
                {
                    att = o as ExcelObjectAttribute;
                    break;
                }
            }

            var props = type.GetProperties();
            foreach (var prop in props)
            {
                attribute = prop.GetCustomAttributes(true);
                foreach (var o in attribute)
                {
                    ExcelAttribute f = null;
                    if (o is ExcelAttribute)
                    {
                        var t = o as ExcelAttribute;
                        if (att != null && !string.IsNullOrEmpty(att.ClassGuid) && t.ClassGuid != att.ClassGuid)
                            if (!string.IsNullOrEmpty(t.ClassGuid))
                                continue;

                        f = t;

                        if (string.IsNullOrEmpty(f.View))
                            f.View = prop.Name;

                        dictionary[prop.Name] = f;

                        if (f.Required)
                            required.Add(f);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// True when no local or stored object has the same value of p as x; two null values count
        /// as the same.
        /// </summary>
        private static bool IsUnique(T x, PropertyInfo p, List<T> localObject, XPCollection<T> poidObject)
        {
            // Scans both collections in full on each call and reads p from x once per candidate.
            return (!localObject.Any(delegate(T y) { return Equals(p.GetValue(y, null), p.GetValue(x, null)); }) &&
                    !poidObject.Any(delegate(T y) { return Equals(p.GetValue(y, null), p.GetValue(x, null)); }));
        }

        /// <summary>
        /// Returns false when the query or load throws, leaving dataTable empty or only partly
        /// filled.
        /// </summary>
        private static bool TryToConnect(out DataTable dataTable)
        {
            //create a datatable that will hold our data
            dataTable = new DataTable();
            try
            {
                _command = new OdbcCommand("select * from [data$]", Connection);
                _command.CommandType = CommandType.Text;

                // CloseConnection closes Connection when the reader is disposed, so it must be
                // opened again before the next read.
                using (
                    _odbcDataReader =
                        _command.ExecuteReader(CommandBehavior.CloseConnection))
                    dataTable.Load(_odbcDataReader);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
