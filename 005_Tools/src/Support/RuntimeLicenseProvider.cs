using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Support
{
    /// <summary>
    /// A license provider that looks up saved license strings in embedded buffers.
    /// </summary>
    /// <remarks>
    /// License keys are stored per type in buffers embedded as manifest resources
    /// of the registered assemblies.
    /// </remarks>
    [ComVisible(false)]
    internal sealed class RuntimeLicenseProvider : LicenseProvider
    {
        #region Fields...
        // Lookup table containing license information per type
        internal static Hashtable licensesByType = new Hashtable();
        // Assemblies that may carry embedded license buffers
        internal static ArrayList assemblies = new ArrayList();
        #endregion Fields...

        #region Member functions...
        public RuntimeLicenseProvider()
        {
        }

        public static void RegisterAssembly(Assembly assembly)
        {
            // Shared by all providers. Registering an assembly twice makes its buffers scanned
            // twice.
            assemblies.Add(assembly);
        }

        public static void SetLicense(Type type, LicenseManager manager)
        {
            // Replaces any manager set earlier for the same type.
            licensesByType[type] = manager;
        }

        public static LicenseManager FindLicense(Type type)
        {
            return licensesByType[type] as LicenseManager;
        }

        /// <summary>
        /// Returns the license for the given type. At design time the key is saved into
        /// the context; at run time it is read from the context or from the embedded buffers.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            try
            {
                // Hashtable yields null for a type that was never passed to SetLicense.
                LicenseManager entry = licensesByType[type] as LicenseManager;
                string licenseKey;
                if (context.UsageMode == LicenseUsageMode.Designtime)
                {
                    if (entry == null)
                    {
                        // At design time an unregistered type gets no license at all.
                        return null;
                    }
                    if (SystemHasher.HasNullOrEmptyString(entry.LicenseKey))
                    {
                        // An empty key is requested before saving, so the context is not given an
                        // empty key.
                        entry.RequestLicenseKey();
                    }
                    // The context stores the runtime key when the manager uses one, otherwise the
                    // plain license key.
                    licenseKey = entry.UsesRuntimeKey ? entry.CreateRuntimeKey() : entry.LicenseKey;
                    context.SetSavedLicenseKey(type, licenseKey);
                    return new LicenseHandle(entry);
                }

                // At run time a key saved in the context takes precedence over the embedded
                // buffers.
                string savedLicense = context.GetSavedLicenseKey(type, null);
                if (!SystemHasher.HasNullOrEmptyString(savedLicense))
                {
                    entry.LicenseKey = savedLicense;
                }
                else
                {
                    // Loop all licensed assemblies...
                    foreach (Assembly a in assemblies)
                    {
                        // Loop all manifest resources in the current assembly...
                        foreach (string resourceName in a.GetManifestResourceNames())
                        {
                            // The suffix match ignores case. Every matching buffer in every
                            // registered assembly is read, and a later match overwrites an earlier
                            // key.
                            if (resourceName.ToLower().EndsWith(".ekbuf"))
                            {
                                Stream stream = a.GetManifestResourceStream(resourceName);
                                if (stream != null)
                                {
                                    // Create a formatter....
                                    IFormatter formatter = new BinaryFormatter();

                                    // Each buffer must deserialize to an object array whose
                                    // element 1 is a table keyed by assembly-qualified type name.
                                    object[] objarr = formatter.Deserialize(stream) as object[];
                                    stream.Close();
                                    if (objarr != null)
                                    {
                                        // objarray[1] is the hash table
                                        Hashtable ht = (Hashtable)objarr[1];
                                        savedLicense = ht[type.AssemblyQualifiedName] as string;
                                        if (!SystemHasher.HasNullOrEmptyString(savedLicense))
                                        {
                                            entry.LicenseKey = savedLicense;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A handle is returned even when no key was found.
                return new LicenseHandle(entry);
            }
            catch
            {
                // Do nothing, we can't show a license.
            }

            // Any exception ends here as null, whatever allowExceptions says.
            return null;
        }
        #endregion Member functions...
    }
}
