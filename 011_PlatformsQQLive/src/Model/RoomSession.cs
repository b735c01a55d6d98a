/*
 * Holds per-room state as a string-keyed bag of values plus a few fields shared directly (room and
 * sys JSON, the grade map, cookies). The static string fields are the keys that callers pass to
 * SetValue, Get and HasValue.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Calabash.Platform.Model;

namespace Platforms.QQ.Live.Model
{
	internal class RoomSession
	{
		internal static readonly string roomId = "roomId";
		internal static readonly string my_uid = "my_uid";
		internal static readonly string my_username = "my_username";
		internal static readonly string my_nickname = "my_nickname";
		internal static readonly string my_roomgroup = "my_roomgroup";
		internal static readonly string roomgroup = "roomgroup";
		internal static readonly string my_gid = "my_gid";
		internal static readonly string sessionid = "sessionid";
		internal static readonly string keepliveStr = "keepliveStr";
		internal static readonly string pg = "pg";
		internal static readonly string nobleMap = "nobleMap";
		internal static readonly string onlineNobleList = "onlineNobleList";
		internal static readonly string device_id = "room.device_id";

		private Dictionary<string, object> values = new Dictionary<string, object>();

		internal JToken room;
		internal JToken sys;
		internal Dictionary<int, UserGrade> UserGradeMap;
		internal IDictionary<string, string> cookies;

		/// <summary>
		/// Adds the key or overwrites its value, so the last write wins.
		/// </summary>
		internal void SetValue<T>(string key, T value)
		{
			if (values.ContainsKey(key))
				values[key] = value;
			else
				values.Add(key, value);
		}

		/// <summary>
		/// Returns default(T) when the key is absent or holds null. A value whose runtime type
		/// differs from T goes through Convert.ChangeType; for example, an int 5 read as string
		/// gives "5", and a pair it cannot convert throws.
		/// </summary>
		internal T Get<T>(string key)
		{
			var type = typeof(T);
			object obj = null;
			values.TryGetValue(key, out obj);
			if (obj != null)
				if (type == obj.GetType())
					return (T)obj;
				else
					return (T)Convert.ChangeType(obj, type);
			else
				return default(T);
		}

		internal bool HasValue(string key)
		{
			return values.ContainsKey(key);
		}
	}
}
