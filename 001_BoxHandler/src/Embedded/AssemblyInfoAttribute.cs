/*
 * Declares an attribute that accepts one string argument and does not keep it.
 */
using System;

namespace Embedded
{
    public class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str) { }
    }
}
