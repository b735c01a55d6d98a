/*
 * Builds outgoing frames in the layout DataHandler reads. Each frame has the flag 0xFA 0xFF, a
 * counter byte, a kind byte, two four-byte names, a four-byte body length, seven zero bytes and an
 * XOR check byte, 24 bytes in all. The UTF-8 JSON body follows. LoginData carries an MD5 digest;
 * SendDanmu carries chat text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Platforms.MomoClient
{
    public static class PackageUtil
    {
        public static byte[] LoginData()
        {
            // The auth field is the lowercase hex MD5 of a fixed key string.
            string md5 = getMd5Str("YOUR_AUTH_KEY");
            string data = "{\"name\":\"示例弹幕工具\",\"login\":{\"auth\":\"" + md5 + "\"}}";
            byte[] bodyData = System.Text.Encoding.UTF8.GetBytes(data);
            List<byte> resultList = new List<byte>();
            resultList.Add(0xFA);
            resultList.Add(0xFF);
            resultList.Add(1);                                     //包计数
            resultList.Add(0x51);                                  //QLG
            resultList.Add(0x4C);
            resultList.Add(0x47);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0x4C);                                  //LG
            resultList.Add(0x47);
            resultList.Add(0);
            resultList.Add(0);
            // The length counts UTF-8 bytes, not characters: each of the Chinese name's characters
            // takes three bytes.
            resultList.AddRange(BitConverter.GetBytes(bodyData.Length));            //包体长度
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            // The check is taken over the 23 header bytes written so far, before the body is
            // appended, so the body is not covered.
            resultList.Add(Check(resultList.ToArray()));
            resultList.AddRange(bodyData);
            return resultList.ToArray();
        }

        public static byte[] SendDanmu(string msg)
        {
            // JsonConvert.ToString quotes and escapes the text, so quotes or newlines in a message
            // keep the body valid JSON; null is sent as an empty string.
            string data = "{\"Message\":[{\"data\":" + JsonConvert.ToString(msg ?? "") + "}]}";
            byte[] bodyData = System.Text.Encoding.UTF8.GetBytes(data);
            List<byte> resultList = new List<byte>();
            resultList.Add(0xFA);
            resultList.Add(0xFF);
            resultList.Add(1);                                     //包计数
            resultList.Add(0x50);                                  //PCHAT
            resultList.Add(0x43);
            resultList.Add(0x48);
            resultList.Add(0x41);
            resultList.Add(0x54);
            resultList.Add(0x43);                                 //CHAT
            resultList.Add(0x48);
            resultList.Add(0x41);
            resultList.Add(0x54);
            resultList.AddRange(BitConverter.GetBytes(bodyData.Length));            //包体长度
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(0);
            resultList.Add(Check(resultList.ToArray()));
            resultList.AddRange(bodyData);
            return resultList.ToArray();
        }

        /// <summary>
        /// XORs every byte together; an empty array gives 0. Example: 0xFA ^ 0xFF = 0x05, and
        /// adding a 0x01 byte gives 0x04.
        /// </summary>
        public static byte Check(byte[] data)
        {
            byte result = 0;
            for (int i = 0; i < data.Length; i++)
            {
                result ^= data[i];
            }
            return result;
        }

        /// <summary>
        /// Encoding.Default depends on the runtime (the system code page on .NET Framework, UTF-8
        /// on .NET Core), which matters for non-ASCII keys. Format "x2" yields two lowercase hex
        /// digits per byte, 32 characters for the 16-byte hash.
        /// </summary>
        private static String getMd5Str(String key)
        {
            var md5 = System.Security.Cryptography.MD5.Create();

            byte[] bytes = Encoding.Default.GetBytes(key);

            byte[] hashBytes = md5.ComputeHash(bytes);

            StringBuilder hashStr = new StringBuilder();

            foreach (var item in hashBytes)
            {
                hashStr.Append(item.ToString("x2"));
            }

            return hashStr.ToString();
        }
    }
}
