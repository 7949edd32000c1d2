namespace Support
{
    /// <summary>
    /// Stands where the obfuscated string pool was read. No pool ships, so no id decodes to text.
    /// </summary>
    internal static class StringPool
    {
        /// <summary>
        /// Returns null for every id; the callers only pass the result on as exception texts.
        /// </summary>
        internal static string DecodeString(int id)
        {
            return null;
        }
    }
}
