namespace Support
{
    /// <summary>
    /// Product ids a licence is issued for.
    /// </summary>
    internal static class ProductCatalog
    {
        internal const string CurrentProduct = "Tools";
    }
}
