/*
 * Builds a "name@=value/" string by adding one item at a time to SttString. Each name and value is
 * escaped so that "/" becomes "@S" and "@" becomes "@A". For example, AddItem("a/b", "x@y")
 * appends "a@Sb@=x@Ay/". A null name writes the value alone, and Decode then stores it as a
 * keyless item.
 */
using System;
using System.Linq;

namespace Platforms.QQ.Live.Proto
{
    class Encode
    {
        private static char[] SCAN_CHAR_REG = new char[] { '/', '@' };
        internal string SttString = "";

        internal void AddItem(string name, string value)
        {
            string key = "";
            key = name != null ? scan_str(name) + "@=" : "";
            SttString = SttString + key + scan_str(value) + '/';
        }

        internal void AddItem_int(string name, double value)
        {
            string key = "";
            key = name != null ? scan_str(name) + "@=" : "";
            // double.ToString follows the current culture, so the decimal separator depends on the
            // machine.
            SttString = SttString + key + scan_str(value.ToString()) + '/';
        }

        internal string Get_SttString()
        {
            return SttString;
        }

        private string scan_str(string text)
        {
            // Returns the input unchanged when it is null, empty, or has nothing to escape.
            if (string.IsNullOrEmpty(text) || !text.Any(p => SCAN_CHAR_REG.Contains(p)))
                return text;

            string ch = null;
            string result = "";
            int i = 0;

            while (i < text.Length)
            {
                ch = text[i].ToString();
                if (ch == "/")
                    result += "@S";
                else if (ch == "@")
                    result += "@A";
                else
                    result += ch;

                i++;
            }
            return result;
        }
    }
}
