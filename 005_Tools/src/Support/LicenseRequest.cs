namespace Support
{
    /// <summary>
    /// A request for a licence, sent through the license manager to the licence server.
    /// </summary>
    internal sealed class LicenseRequest
    {
        #region Fields...
        private LicenseManager manager;
        #endregion Fields...

        #region Member functions...
        public LicenseRequest(LicenseManager manager)
        {
            this.manager = manager;
        }

        internal string ApplicationName { get; set; }

        internal string PurchaseUrl { get; set; }
        #endregion Member functions...
    }
}
