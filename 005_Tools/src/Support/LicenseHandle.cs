/*
 * Adapts a LicenseManager to the License type a LicenseProvider returns: LicenseKey is read from
 * the manager on every access, and Dispose is passed on to the manager's Release.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Support
{
    /// <summary>
    /// A license granted by the runtime license provider, backed by a license manager.
    /// </summary>
    [ComVisible(false)]
    internal sealed class LicenseHandle : License
    {
        #region Fields...
        private LicenseManager manager;
        #endregion Fields...

        #region Member functions...
        public LicenseHandle(LicenseManager manager)
        {
            this.manager = manager;
        }

        public override string LicenseKey
        {
            get
            {
                return manager.LicenseKey;
            }
        }

        /// <summary>
        /// Several handles can wrap one manager from the provider's table, so each disposal calls
        /// Release on that shared manager.
        /// </summary>
        public override void Dispose()
        {
            manager.Release();
        }

        public LicenseManager Entry
        {
            get
            {
                return manager;
            }
        }
        #endregion Member functions...
    }
}
