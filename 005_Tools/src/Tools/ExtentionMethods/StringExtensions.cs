using System;

namespace Tools.ExtentionMethods
{
    /// <summary>
    /// Turns values that may be null into strings without a null check at each call site.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// This method is used to get string representation of an object, 
        /// if the object is null this method will return an empty string
        /// <para>Example: <code>myprop.ToSafeString()</code> will never fail</para>
        /// </summary>
        /// <param name="o">object used for extension</param>
        public static string ToSafeString(this Object o)
        {
            // Null gives an empty string, and anything else gives the object's own ToString.
            return o != null ? o.ToString() : string.Empty;
        }
    }
}
