/*
 * Turns raw websocket JSON text into typed message objects. The static constructor maps each
 * message's "type" string to a closed WebSocketResult<T> type; ToObject parses once loosely to
 * read that type, then parses again into the mapped type, or returns the loose result for unmapped
 * types.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Platforms.Panda.DTO;
using System;
using System.Collections.Generic;

namespace Platforms.Panda
{
    internal static class DTOConvert
    {
        private static Dictionary<string, Type> TypeDic;

        static DTOConvert()
        {
            TypeDic = new Dictionary<string, Type>();
            TypeDic.Add("1", typeof(WebSocketResult<Danmu>));
            TypeDic.Add("205", typeof(WebSocketResult<OnlineCount205>));
            TypeDic.Add("206", typeof(WebSocketResult<Gift206>));
            TypeDic.Add("207", typeof(WebSocketResult<OnlineCount207>));
            TypeDic.Add("208", typeof(WebSocketResult<Height>));
            TypeDic.Add("212", typeof(WebSocketResult<Class212>));
            TypeDic.Add("306", typeof(WebSocketResult<Gift306>));
            TypeDic.Add("311", typeof(WebSocketResult<Gift311>));
            TypeDic.Add("331", typeof(WebSocketResult<Gift331>));
            TypeDic.Add("1006", typeof(WebSocketResult<Class1006>));
            TypeDic.Add("32", typeof(WebSocketResult<InRoom>));
        }

        internal static object ToObject(this string s)
        {
            // First pass keeps the payload as a JObject only to read the type, so known messages
            // are parsed twice.
            var o = JsonConvert.DeserializeObject<WebSocketResult<JObject>>(s);
            if (o.type == "1")
            {
                System.Console.WriteLine(s);
            }
            // An unmapped code such as "999" returns the WebSocketResult<JObject> itself, so
            // callers must handle both kinds of result.
            if (TypeDic.ContainsKey(o.type))
            {
                // For example "206" yields a WebSocketResult<Gift206>, returned as object.
                return JsonConvert.DeserializeObject(s, TypeDic[o.type]);
            }
            else
            {
                return o;
            }
        }
    }
}
