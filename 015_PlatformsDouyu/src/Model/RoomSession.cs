/*
 * Holds per-room state as a string-keyed bag of values, plus cookies and a user grade map, shared
 * by the response and request helpers through the protocol context. The static strings are the
 * keys into that bag: SetValue writes a value, Get reads it with type conversion, and HasValue
 * tests whether a key is present.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using System;
using System.Collections.Generic;

namespace Platforms.Douyu.Model
{
	class RoomSession
	{
		internal static readonly string roomName = "roomName";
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
		internal static readonly string session_link_kd = "session_kd";
		internal static readonly string danmu_link_kd = "danmu_link_kd";
		
		internal static readonly string dmva = "dmva";

		internal Dictionary<int, UserGrade> UserGradeMap;
		internal IDictionary<string, string> cookies;

		/// <summary>
		/// Adds a new key or overwrites an existing one, so setting the same key twice keeps only
		/// the last value.
		/// </summary>
		internal void SetValue<T>(string key, T value)
		{
			if (values.ContainsKey(key))
				values[key] = value;
			else
				values.Add(key, value);
		}

		/// <summary>
		/// Returns default(T) when the key is missing or holds null, e.g. 0 for an int never set. A
		/// stored value of another type goes through Convert.ChangeType, so an int 5 read as string
		/// gives "5", while a value that cannot be converted throws.
		/// </summary>
		internal T Get<T>(string key)
		{
			Type type = typeof(T);
			object value = null;
			values.TryGetValue(key, out value);
			if (value != null)
				if (type == value.GetType())
					return (T)value;
				else
					return (T)Convert.ChangeType(value, type);
			else
			{
				return default(T);
			}
		}

		/// <summary>
		/// True for any key that was set, even to null, so it can be true while Get still returns
		/// the default.
		/// </summary>
		internal bool HasValue(string key)
		{
			return values.ContainsKey(key);
		}

		Dictionary<string, object> values = new Dictionary<string, object>();		
		string lastSendContext = string.Empty;				
		internal User LongUser = null;

		internal RoomSession(IProtocolContext context)
		{
		}
	}
}
