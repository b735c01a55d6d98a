/*
 * Builds text in the format Decode reads, appending one 'key@=value/' item to SttString per
 * AddItem call and escaping '/' as '@S' and '@' as '@A'. Example: AddItem("txt", "a/b") appends
 * txt@=a@Sb/.
 */
using System;
using System.Linq;

namespace Platforms.Douyu.Proto
{
    internal class Encode
    {
        internal string SttString = "";
        static char[] SCAN_CHAR_REG = new char[] { '/', '@' };
        internal void AddItem(string key, string value)
        {
            var prefix = "";
            // A null key writes only the escaped value and '/', which Decode stores under a GUID;
            // a null value leaves the value part empty.
            prefix = key != null ? (scan_str(key) + "@=") : "";
            this.SttString = this.SttString + prefix + scan_str(value) + "/";
        }

        internal void AddItem_int(string key, double value)
        {
            var prefix = "";
            prefix = key != null ? (scan_str(key) + "@=") : "";
            this.SttString = this.SttString + prefix + scan_str(value.ToString()) + "/";
        }

        internal string Get_SttString()
        {
            return this.SttString;
        }

        private string scan_str(string text)
        {
            // Text with no '/' or '@' is returned as is, including null and empty text.
            if (string.IsNullOrEmpty(text) || !text.Any(p => SCAN_CHAR_REG.Contains(p)))
                return text;

            String ch = null;
            String result = "";
            int i = 0;
            while (i < text.Length)
            {
                ch = text[(i)].ToString();
                if (ch == "/")
                {
                    result = result + "@S";
                }
                else if (ch == "@")
                {
                    result = result + "@A";
                }
                else
                {
                    result = result + ch;
                }
                i = i + 1;
            }
            return result;
        }
    }
}
