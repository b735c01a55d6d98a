/*
 * Parses the slash-delimited key/value text format into a string map and exposes it by key, by
 * position, as numbers, as JSON, or re-encoded through Encode. Parse is the entry point: it
 * creates an empty instance and runs the character scanner over non-empty text, which fills
 * sItems, RawString and Count. Each item ends with '/', '@=' separates a key from its value, and
 * '@A' and '@S' stand for a literal '@' and '/'.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using Newtonsoft.Json;
using Platforms.Douyu.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.Douyu.Proto
{
    internal class Decode : IEnumerable<KeyValuePair<string, string>>
    {
        private Dictionary<string, string> sItems = new Dictionary<string, string>();

        /// <summary>
        /// Holds the number of '/' separators seen, which exceeds the number of stored entries when
        /// a key repeats.
        /// </summary>
        int _count = 0;

        string _rawString=null;

        /// <summary>
        /// 报文中的键值对数量
        /// </summary>
        internal int Count { get { return _count; } }

        internal string RawString { get { return _rawString; } }

        private void parse(string text)
        {
            // Parse calls this only for non-empty text, so the last index exists; the added final
            // '/' makes the loop store the last pair.
            if (!(text[(text.Length - 1)] == '/'))
            {
                text = text + "/";
            }

            _rawString = text;

            var ch = null as string;
            string next = null;
            var value = "";
            var key = "";
            int length = text.Length;
            int count = 0;
            int i = 0;

            while (i < length)
            {
                ch = text[(i)].ToString();
                // At each '/', a repeated key keeps only its last value, and a value with no key
                // is stored under a fresh GUID so it is not merged; '//' thus yields an entry with
                // an empty value. Example: 'type@=msg/txt@=a@Sb/' stores type=msg and txt=a/b with
                // count 2.
                if (ch == "/")
                {
                    if (!string.IsNullOrEmpty(key))
                        this[key] = value;
                    else
                    {
                        sItems.Add(Guid.NewGuid().ToString(), value);
                    }
                    var empty = "";
                    value = "";
                    key = empty;
                    count = count + 1;
                }
                else if (ch == "@")
                {
                    // Any character after '@' other than '=', 'A' or 'S' is skipped together with
                    // the '@'.
                    i = i + 1;
                    next = text[(i)].ToString();
                    if (next == "=")
                    {
                        // The text read so far becomes the key, so a second '@=' in one item
                        // replaces the key with the text between the two markers.
                        key = value;
                        value = "";
                    }
                    else if (next == "A")
                    {
                        value = value + "@";
                    }
                    else if (next == "S")
                    {
                        value = value + "/";
                    }
                }
                else
                {
                    value = value + ch;
                }
                i = i + 1;
            }

            this._count = count;
        }


        /// <summary>
        /// 获取或设置指定键的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        internal string this[string key]
        {
            get
            {
                string value = string.Empty;
                // A null or empty key returns the empty string, while a missing key returns null,
                // because TryGetValue sets its out value to the default.
                if (!string.IsNullOrEmpty(key))
                    this.sItems.TryGetValue(key, out value);
                return value;
            }
            set
            {
                if (!string.IsNullOrEmpty(key))
                {
                    if (this.sItems.ContainsKey(key))
                        this.sItems[key] = value;
                    else
                        this.sItems.Add(key, value);
                }
            }
        }

        /// <summary>
        /// 获取或设置指定位置的值
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        internal string this[int index]
        {
            get
            {
                string value = string.Empty;
                // Positions follow the dictionary's key enumeration order, and the keys are copied
                // to an array on each access; an out-of-range index reads as empty and ignores
                // writes.
                if (index >= 0 && index < this.sItems.Count)
                {
                    var key = this.sItems.Keys.ToArray()[index];
                    value = this.sItems[key];
                }
                return value;
            }
            set
            {
                if (index >= 0 && index < this.sItems.Count)
                {
                    var key = this.sItems.Keys.ToArray()[index];
                    this.sItems[key] = value;
                }
            }
        }

        internal int GetItemAsInt(string key)
        {
            int value = 0;
            // A missing key gives null, which Convert turns into 0; an empty or non-numeric value
            // throws.
            value = Convert.ToInt32(this[key]);
            return value;
        }

        internal double GetItemAsNumber(string key)
        {
            double value = 0;
            // Follows the same rules as GetItemAsInt and parses with the current culture.
            value = Convert.ToDouble(this[key]);
            return value;
        }

        internal void Remove(string key)
        {
            if (this.sItems.ContainsKey(key))
                this.sItems.Remove(key);
        }

        public override string ToString()
        {
            return JsonConvert.SerializeObject(this.sItems);
        }

        internal Encode ToEncode()
        {
            var encode = new Encode();
            foreach (var key in this.sItems.Keys)
            {
                // Keyless items are written back under their GUID keys, so the result can differ
                // from RawString.
                encode.AddItem(key, this.sItems[key]);
            }
            return encode;
        }

        #region IEnumerable

        IEnumerator<KeyValuePair<string, string>> IEnumerable<KeyValuePair<string, string>>.GetEnumerator()
        {
            return this.sItems.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.sItems.GetEnumerator();
        }

        #endregion

        internal bool ContainsKey(string key)
        {
            return this.sItems.ContainsKey(key);
        }

        internal static Decode Parse(string text)
        {
            var decode = new Decode();
            if (!string.IsNullOrEmpty(text))
                decode.parse(text);
            return decode;
        }

    }
}
