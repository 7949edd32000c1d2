/*
 * Declares the attributes that mark properties and classes for Excel mapping. AllowMultiple lets
 * one property carry several ExcelAttribute instances, each tied to a class by its ClassGuid.
 * ExcelObjectAttribute tags a class with its own GUID.
 */
using System;
using System.Text.RegularExpressions;

namespace DataLayer.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExcelAttribute : Attribute
    {
        public ExcelAttribute()
        {
        }

        public string ClassGuid { get; set; }

        public string View { get; set; }

        public string Path { get; set; }

        public bool Required { get; set; }

        public Regex Rule { get; set; }

        public EventHandler CheckEvent { get; set; }

        public bool Unique { get; set; }

        public Type DataTypeInExcel { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExcelObjectAttribute : Attribute
    {
        public ExcelObjectAttribute(string GUID)
        {
            ClassGuid = GUID;
        }

        public string ClassGuid { get; set; }
    }
}
