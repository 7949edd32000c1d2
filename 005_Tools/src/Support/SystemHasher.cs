using System.Text;

namespace Support
{
    /// <summary>
    /// String helpers used by the license provider and the settings store.
    /// </summary>
    internal static class SystemHasher
    {
        internal static bool HasNullOrEmptyString(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Reverses the escaping of PairWriter: "~`" reads as a backtick and "~t" as a tilde.
        /// </summary>
        internal static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '~' && i + 1 < text.Length)
                {
                    i++;
                    result.Append(text[i] == 't' ? '~' : text[i]);
                }
                else
                {
                    result.Append(text[i]);
                }
            }
            return result.ToString();
        }
    }
}
