/*
 * Reads and builds a text format of "key@=value/" pairs into a string dictionary. In that format
 * "@A" stands for "@" and "@S" for "/", and a value without a key is still stored. Parse makes a
 * Decode from a string, and the indexers and typed getters then read it. ToEncode writes the items
 * back out through Encode, which escapes them the same way, so parsing and encoding mirror each
 * other.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Platforms.QQ.Live.Proto
{
    class Decode : IEnumerable<KeyValuePair<string, string>>
    {
        internal int Count
        {
            get
            {
                return _count;
            }
        }

        internal string RawString
        {
            get
            {
                return _rawString;
            }
        }


        #region [...]
        /// <summary>
        /// Holds the parsed items. Keyless values are stored under a new GUID string, so they have
        /// names of their own here.
        /// </summary>
        Dictionary<string, string> sItems = new Dictionary<string, string>();

        /// <summary>
        /// Counts the "/" segments in parse, keyless ones included, so it can differ from
        /// sItems.Count when a key repeats.
        /// </summary>
        int _count;
        string _rawString;

        /// <summary>
        /// 解析字符串
        /// </summary>
        /// <param name="text"></param>
        private void parse(string text)
        {
            // A final "/" is added so the last pair is stored by the same branch as the others.
            if (text[text.Length - 1] != '/')
                text = text + "/";

            _rawString = text;

            string ch = null;
            string next = null;
            string value = "";
            string key = "";

            int length = text.Length;
            int count = 0;
            int i = 0;

            while (i < length)
            {

                ch = text[i].ToString();
                if (ch == "/")//是否为/，是，sItems[key]=value
                {
                    //处理实心弹幕结尾的 //
                    if (!string.IsNullOrEmpty(key))
                        this[key] = value;
                    else
                    {
                        // A keyless segment, such as the empty one made by "//", gets a GUID key
                        // so it is kept and does not overwrite another item.
                        sItems.Add(Guid.NewGuid().ToString(), value);
                    }
                    value = key = "";
                    count++;
                }
                else if (ch == "@")
                {
                    //是否为@，是，检查类型
                    i++;
                    next = text[i].ToString();
                    // "@=" ends a key: the text gathered so far becomes the key. Any other
                    // character after "@" is dropped along with the "@".
                    if (next == "=")
                    {
                        //作用：判断是否为正常数据类型  处理@= 赋值为name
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
                    //不是/或@，追加字符
                    value = value + ch;
                }

                i++;

            } // end while
            _count = count;
        }

        /// <summary>
        /// 通过指定key获取内容
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        internal string this[string key]
        {
            get
            {

                // A null or empty key gives string.Empty. A missing key gives null, because
                // TryGetValue sets its out value to default.
                string val = string.Empty;

                if (!string.IsNullOrEmpty(key))
                    sItems.TryGetValue(key, out val);

                return val;

            }
            set
            {

                if (!string.IsNullOrEmpty(key))
                {
                    if (sItems.ContainsKey(key))
                        sItems[key] = value;
                    else
                        sItems.Add(key, value);
                }

            }
        }

        /// <summary>
        /// 通过索引获取内容
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        internal string this[int index]
        {
            get
            {

                string val = string.Empty;

                // The position follows the dictionary's enumeration order, and an index out of
                // range reads as string.Empty.
                if (index >= 0 && index < sItems.Count)
                {
                    var key = sItems.Keys.ToArray()[index];
                    val = sItems[key];
                }

                return val;

            }
            set
            {

                if (index >= 0 && index < sItems.Count)
                {
                    var key = sItems.Keys.ToArray()[index];
                    sItems[key] = value;
                }

            }
        }

        /// <summary>
        /// 通过key返回一个int数据
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        internal int GetItemAsInt(string key)
        {
            int val = 0;


            // A missing key gives null here, and Convert.ToInt32 turns null into 0. A key that is
            // present but empty or not a number throws.
            val = Convert.ToInt32(this[key]);

            return val;
        }

        internal double GetItemAsNumber(string key)
        {
            double val = 0;


            // Same null handling as GetItemAsInt: a missing key gives 0, and text that cannot be
            // parsed throws.
            val = Convert.ToDouble(this[key]);

            return val;
        }

        /// <summary>
        /// 移除指定key
        /// </summary>
        /// <param name="key"></param>
        internal void Remove(string key)
        {
            if (sItems.ContainsKey(key))
                sItems.Remove(key);
        }

        /// <summary>
        /// 返回内容为json字符串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Serializes the dictionary as one JSON object, so keyless items appear under their
            // GUID names.
            return JsonConvert.SerializeObject(sItems);
        }

        /// <summary>
        /// 转化为Encode类
        /// </summary>
        /// <returns></returns>
        internal Encode ToEncode()
        {
            var encoder = new Encode();
            foreach (var kvp in this.sItems)
            {
                // Keyless items are written with their generated GUID as the name.
                encoder.AddItem(kvp.Key, kvp.Value);
            }
            return encoder;
        }
        #endregion


        #region 接口实现
        IEnumerator<KeyValuePair<string, string>> IEnumerable<KeyValuePair<string, string>>.GetEnumerator()
        {
            return sItems.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return sItems.GetEnumerator();
        }
        #endregion

        /// <summary>
        /// 判断是否存在指定key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        internal bool ContainsKey(string key)
        {
            return sItems.ContainsKey(key);
        }

        internal static Decode Parse(string text)
        {
            Decode item = new Decode();
            // Null or empty text gives an empty Decode with Count 0.
            if (!string.IsNullOrEmpty(text))
                item.parse(text);
            return item;
        }
    }
}
