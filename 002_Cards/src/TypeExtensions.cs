/*
 * Reports whether a type implements an interface, including inherited ones; TemplateLoader uses it
 * to pick out card types.
 */
using System;
using System.Linq;

namespace Cards
{
    public static class TypeExtensions
    {
        public static bool ImplementsInterface(this Type type, Type interfaceType)
        {
            return type.GetInterfaces().Contains(interfaceType);
        }
    }
}
