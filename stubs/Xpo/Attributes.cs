// Stand-in for DevExpress XPO (DevExpress.Xpo and DevExpress.Xpo.Metadata): the mapping attributes
// and value converters that the persistent classes are declared with. Written from their callers.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DevExpress.Xpo
{
    /// <summary>Pairs a collection with the reference on its child class that bears the same name.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AssociationAttribute : Attribute
    {
        public AssociationAttribute() { }
        public AssociationAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    /// <summary>Column size of a string property; the SQLite columns hold any length.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SizeAttribute : Attribute
    {
        public const int Unlimited = -1;
        public SizeAttribute(int size) { Size = size; }
        public int Size { get; private set; }
    }

    /// <summary>The field is stored, under the column name given or else its own name.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class PersistentAttribute : Attribute
    {
        public PersistentAttribute() { }
        public PersistentAttribute(string mapTo) { MapTo = mapTo; }
        public string MapTo { get; private set; }
    }

    /// <summary>The property is not stored.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class)]
    public sealed class NonPersistentAttribute : Attribute { }

    /// <summary>The property is read from the database only when it is first asked for.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DelayedAttribute : Attribute { }

    /// <summary>The children belong to the parent.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AggregatedAttribute : Attribute { }

    /// <summary>The property is stored in the form the converter gives it.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ValueConverterAttribute : Attribute
    {
        public ValueConverterAttribute(Type converterType) { ConverterType = converterType; }
        public Type ConverterType { get; private set; }
    }

    public enum MapInheritanceType { OwnTable, ParentTable }

    /// <summary>Every persistent class here keeps its own table, the inherited columns included.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class MapInheritanceAttribute : Attribute
    {
        public MapInheritanceAttribute(MapInheritanceType mapType) { MapType = mapType; }
        public MapInheritanceType MapType { get; private set; }
    }
}

namespace DevExpress.Xpo.Metadata
{
    public abstract class ValueConverter
    {
        public abstract Type StorageType { get; }
        public abstract object ConvertToStorageType(object value);
        public abstract object ConvertFromStorageType(object value);
    }

    /// <summary>Stores an image as PNG bytes.</summary>
    public class ImageValueConverter : ValueConverter
    {
        public override Type StorageType { get { return typeof(byte[]); } }

        public override object ConvertToStorageType(object value)
        {
            if (value == null)
                return null;
            using (MemoryStream stream = new MemoryStream())
            {
                ((Image)value).Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        public override object ConvertFromStorageType(object value)
        {
            return value == null ? null : Image.FromStream(new MemoryStream((byte[])value));
        }
    }
}
