// Stand-in for DevExpress XPO (DevExpress.Xpo.Metadata): what the replacement knows of a
// persistent class, read by reflection: its table, its stored members (public properties and
// [Persistent] fields) and its collections.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo.Metadata
{
    public class XPMemberInfo
    {
        internal PropertyInfo Property;
        /// <summary>A field marked [Persistent], stored under ColumnName; null for a property.</summary>
        internal FieldInfo Field;
        internal string ColumnName;
        internal ValueConverter Converter;
        internal bool IsDelayed;

        public string Name { get { return Field != null ? ColumnName : Property.Name; } }

        internal Type MemberType { get { return Field != null ? Field.FieldType : Property.PropertyType; } }

        internal object GetValue(object obj)
        {
            return Field != null ? Field.GetValue(obj) : Property.GetValue(obj);
        }

        internal void SetValue(object obj, object value)
        {
            if (Field != null)
                Field.SetValue(obj, value);
            else
                Property.SetValue(obj, value);
        }

        internal Type StoredType
        {
            get
            {
                if (Converter != null)
                    return Converter.StorageType;
                return IsReference ? typeof(int) : Nullable.GetUnderlyingType(MemberType) ?? MemberType;
            }
        }

        internal bool IsReference { get { return typeof(XPObject).IsAssignableFrom(MemberType); } }

        internal string AssociationName
        {
            get
            {
                AssociationAttribute association = Property == null ? null : Property.GetCustomAttribute<AssociationAttribute>();
                return association == null ? null : association.Name;
            }
        }

        internal string SqlType
        {
            get
            {
                Type type = StoredType;
                if (type == typeof(string) || type == typeof(DateTime) || type == typeof(Guid))
                    return "TEXT";
                if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                    return "NUMERIC";
                return type == typeof(byte[]) ? "BLOB" : "INTEGER";
            }
        }
    }

    public class XPClassInfo
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.fffffff";
        private static readonly Dictionary<Type, XPClassInfo> infos = new Dictionary<Type, XPClassInfo>();

        internal Type ClassType;
        internal List<XPMemberInfo> Members = new List<XPMemberInfo>();

        public string TableName { get { return ClassType.Name; } }

        internal static XPClassInfo Get(Type type)
        {
            lock (infos)
            {
                XPClassInfo info;
                if (!infos.TryGetValue(type, out info))
                {
                    info = new XPClassInfo { ClassType = type };
                    // Inherited public properties are listed together with the class's own, so
                    // each table holds the inherited columns too and MapInheritance is never read.
                    // In XPO, an OwnTable class keeps only its own members in its table and leaves
                    // the inherited ones in its parent's table.
                    foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        if (property.DeclaringType == typeof(XPObject) || property.DeclaringType == typeof(XPBaseObject)
                            || !property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0
                            || property.GetSetMethod() == null || property.IsDefined(typeof(NonPersistentAttribute), true))
                            continue;
                        ValueConverterAttribute converter = property.GetCustomAttribute<ValueConverterAttribute>();
                        XPMemberInfo member = new XPMemberInfo
                        {
                            Property = property,
                            IsDelayed = property.IsDefined(typeof(DelayedAttribute), true),
                            Converter = converter == null ? null : (ValueConverter)Activator.CreateInstance(converter.ConverterType)
                        };
                        if (member.Converter != null || member.IsReference || IsStorable(member.StoredType))
                            info.Members.Add(member);
                    }
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                    {
                        PersistentAttribute persistent = field.GetCustomAttribute<PersistentAttribute>();
                        if (persistent != null)
                            info.Members.Add(new XPMemberInfo { Field = field, ColumnName = persistent.MapTo ?? field.Name });
                    }
                    infos[type] = info;
                }
                return info;
            }
        }

        internal static bool IsPersistent(Type type)
        {
            return typeof(XPObject).IsAssignableFrom(type) && !type.IsAbstract && !type.IsDefined(typeof(NonPersistentAttribute), false);
        }

        private static bool IsStorable(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(Guid) || type == typeof(TimeSpan) || type == typeof(byte[]);
        }

        internal XPMemberInfo FindAssociated(string associationName, Type ownerType)
        {
            return Members.FirstOrDefault(m => m.IsReference && m.AssociationName == associationName
                && m.MemberType.IsAssignableFrom(ownerType));
        }

        /// <summary>The value as it is written to its column.</summary>
        internal static object ToStorage(XPMemberInfo member, object value)
        {
            if (member.Converter != null)
                value = member.Converter.ConvertToStorageType(value);
            else if (member.IsReference)
                value = value == null ? (object)null : ((XPObject)value).Oid;
            if (value == null)
                return DBNull.Value;
            if (value is Enum)
                return Convert.ToInt64(value);
            if (value is DateTime)
                return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is Guid || value is decimal)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is TimeSpan)
                return ((TimeSpan)value).Ticks;
            return value;
        }

        /// <summary>The value of a column, as the type that holds it.</summary>
        internal static object FromStorage(object value, Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            if (value == null || value is DBNull)
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            type = underlying ?? type;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt64(value));
            if (type == typeof(DateTime))
                return DateTime.ParseExact(Convert.ToString(value), DateFormat, CultureInfo.InvariantCulture);
            if (type == typeof(Guid))
                return Guid.Parse(Convert.ToString(value));
            if (type == typeof(TimeSpan))
                return TimeSpan.FromTicks(Convert.ToInt64(value));
            if (type == typeof(byte[]) || type == typeof(object))
                return value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
