/*
 * Keeps named settings as string pairs in a Hashtable that is filled from, and written back to,
 * the given LicenseManager. Loading decodes the manager's settings bytes as UTF-8 and splits them
 * into alternating keys and values. Saving turns the table into bytes through PairWriter and hands
 * them to SaveSettings. Touch triggers the one-time load, while Save, Commit and Persist all go
 * through SaveToStore, so saving before any load stores whatever the table holds at that moment.
 */
using System;
using System.Collections;
using System.Text;

namespace Support
{
    /// <summary>
    /// A class to read and persist named settings through the license manager.
    /// </summary>
    internal sealed class SettingsStore
    {
        #region Fields...
        /// <summary>
        /// When read back, text equal to this marker becomes string.Empty and text equal to the
        /// escaped marker becomes the marker itself, so an empty value stays distinct from a value
        /// that equals the marker.
        /// </summary>
        private const string EmptyValueMarker = "EMPTY_VALUE_MARKER";
        private const string EscapedEmptyValueMarker = "ESCAPED_EMPTY_VALUE_MARKER";

        internal LicenseManager backingStore;
        internal Hashtable values = new Hashtable();
        private bool loaded = false;
        #endregion Fields...

        #region Member functions...
        public SettingsStore(LicenseManager backingStore)
        {
            this.backingStore = backingStore;
        }

        private void EnsureRead()
        {
            if (!loaded)
            {
                Load();
                loaded = true;
            }
        }

        public void Save()
        {
            SaveToStore();
        }

        /// <summary>
        /// A null serialization is written as a zero-length array, which Load treats the same as
        /// having no stored settings.
        /// </summary>
        internal bool SaveToStore()
        {
            byte[] data = Serialize();
            if (data == null)
            {
                data = new byte[0];
            }
            if (data != null)
            {
                backingStore.SaveSettings(data);
            }
            return false;
        }

        /// <summary>
        /// The flag is set before reading so EnsureRead never repeats the load; null or empty data
        /// leaves the table untouched.
        /// </summary>
        internal void Load()
        {
            loaded = true;
            byte[] data = backingStore.LoadSettings();
            if (data != null)
            {
                if (data.Length > 0)
                {
                    Deserialize(data);
                }
            }
        }

        internal void Commit()
        {
            SaveToStore();
        }

        internal void Touch()
        {
            EnsureRead();
        }

        internal void Persist()
        {
            SaveToStore();
        }

        private byte[] Serialize()
        {
            PairWriter writer = new PairWriter();
            foreach (string key in values.Keys)
            {
                writer.Add(key.ToString());
                object value = values[key];
                writer.Add(value != null ? value.ToString() : null);
            }
            return writer.ToBytes();
        }

        /// <summary>
        /// Items are taken two at a time as key then value, and a later key replaces an earlier
        /// entry with the same key.
        /// </summary>
        private void Deserialize(byte[] data)
        {
            values.Clear();
            if (data != null)
            {
                string text = Encoding.UTF8.GetString(data, 0, data.Length);
                ArrayList items = SplitPairs(text);
                for (int i = 0; i < items.Count; i += 2)
                {
                    values[items[i]] = items[i + 1];
                }
            }
        }

        /// <summary>
        /// Splits a backtick separated list into its items. A backtick preceded by a tilde
        /// does not separate items.
        /// </summary>
        internal static ArrayList SplitPairs(string text)
        {
            ArrayList items = new ArrayList();
            if (text == null || text.Length == 0)
            {
                return items;
            }
            int position = 0;
            int start = position;
            while (position < text.Length)
            {
                int separator = text.IndexOf('`', position);
                if (separator == -1)
                {
                    // Text after the final separator becomes the last item; if the text ends with
                    // a backtick, the loop ends without adding an empty item.
                    string last = text.Substring(start, text.Length - start);
                    last = SystemHasher.Unescape(last);
                    items.Add(last == EmptyValueMarker ? string.Empty : last == EscapedEmptyValueMarker ? EmptyValueMarker : last);
                    break;
                }
                // Example: in "a~`b`c" the first backtick follows a tilde, so scanning resumes
                // past it while start stays at 0; the next backtick ends the item "a~`b", which is
                // then unescaped, and "c" is taken as the last item.
                if (separator > 0 && text[separator - 1] == '~')
                {
                    position = separator + 1;
                }
                else
                {
                    // Two adjacent separators give null, so a missing value reads back as null
                    // while an empty one arrives as string.Empty through the marker.
                    if (separator == start)
                    {
                        items.Add(null);
                    }
                    else
                    {
                        string item = text.Substring(start, separator - start);
                        item = SystemHasher.Unescape(item);
                        if (item == EmptyValueMarker)
                        {
                            item = string.Empty;
                        }
                        else if (item == EscapedEmptyValueMarker)
                        {
                            item = EmptyValueMarker;
                        }
                        items.Add(item);
                    }
                    position = separator + 1;
                    start = position;
                }
            }
            return items;
        }
        #endregion Member functions...
    }
}
