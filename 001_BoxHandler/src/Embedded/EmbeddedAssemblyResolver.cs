/*
 * Loads an assembly embedded as a manifest resource in the executing assembly, and serves it when
 * the runtime raises ResourceResolve for a resource it cannot find. The static constructor does
 * the loading once, on first use of the class, so calling RegisterResourceResolver both triggers
 * the load and hooks the AppDomain event.
 */
using System;
using System.IO;
using System.Reflection;

namespace Embedded
{
    internal sealed class EmbeddedAssemblyResolver
    {
        private static readonly Assembly embeddedAssembly;

        static EmbeddedAssemblyResolver()
        {
            if (EmbeddedAssemblyResolver.embeddedAssembly == null)
            {
                //Our Current Executing Dll.
                Assembly parentAssembly = Assembly.GetExecutingAssembly();
                //Our Resource dll name:
                string resoureAssemblyName = GetSimpleName(parentAssembly);

                // Only a resource whose name equals the assembly's simple name is used; the first
                // match is turned into bytes by the call below, loaded, and the loop stops.
                string[] resourceNames = parentAssembly.GetManifestResourceNames();

                foreach (string currentResourceName in resourceNames)
                {
                    if (resoureAssemblyName == currentResourceName)
                    {
                        Stream resourceStream = parentAssembly.GetManifestResourceStream(resoureAssemblyName);
                        byte[] dllData = c8c8766c53a6fb3689f26cd6098817f65.cd064b99030f6ea4e5874f97bc2e1b1c8(resourceStream);
                        
                        EmbeddedAssemblyResolver.embeddedAssembly = Assembly.Load(dllData);
                        break;
                    }
                }
            }
        }

        internal static void RegisterResourceResolver()
        {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(ResolveResource);
        }

        /// <summary>
        /// Keeps the text before the first comma of the full name, e.g. "Foo, Culture=neutral,
        /// PublicKeyToken=null" gives "Foo"; a name with no comma is returned whole.
        /// </summary>
        private static string GetSimpleName(Assembly assembly)
        {
            string name = assembly.FullName;
            int commaIndex = name.IndexOf(',');
            if (commaIndex >= 0)
            {
                name = name.Substring(0, commaIndex);
            }
            return name;
        }

        /// <summary>
        /// Returns the embedded assembly only when it has a resource whose name exactly matches the
        /// requested one, and null otherwise, including when nothing was loaded.
        /// </summary>
        private static Assembly ResolveResource(Object sender, ResolveEventArgs args)
        {
            if (EmbeddedAssemblyResolver.embeddedAssembly != null)
            {
                String[] resourceNames = EmbeddedAssemblyResolver.embeddedAssembly.GetManifestResourceNames();

                foreach (String resourceName in resourceNames)
                {
                    if (resourceName == args.Name)
                    return EmbeddedAssemblyResolver.embeddedAssembly;
                }
                return null;
            }
            else
            {
                return null;
            }
        }
    }
}
