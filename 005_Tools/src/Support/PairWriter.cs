using System.Text;

namespace Support
{
    /// <summary>
    /// Writes items as the backtick separated list that SettingsStore.SplitPairs reads back.
    /// </summary>
    internal sealed class PairWriter
    {
        #region Fields...
        private StringBuilder text = new StringBuilder();
        #endregion Fields...

        #region Member functions...
        /// <summary>
        /// Appends an item and its separator. A null item is left empty, an empty one is written
        /// as the empty value marker, and a tilde or backtick inside it is escaped with a tilde
        /// ("~t", "~`") so no item ends in a tilde.
        /// </summary>
        internal void Add(string item)
        {
            if (item == "EMPTY_VALUE_MARKER")
            {
                item = "ESCAPED_EMPTY_VALUE_MARKER";
            }
            else if (item == string.Empty)
            {
                item = "EMPTY_VALUE_MARKER";
            }
            if (item != null)
            {
                text.Append(item.Replace("~", "~t").Replace("`", "~`"));
            }
            text.Append('`');
        }

        internal byte[] ToBytes()
        {
            return Encoding.UTF8.GetBytes(text.ToString());
        }
        #endregion Member functions...
    }
}
