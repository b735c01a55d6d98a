/*
 * Converts GlobalMsg messages, an int Type plus a repeated list of Ext messages, to and from the
 * protobuf wire format using the SilentOrbit ProtocolBuffers parser. There are three read paths:
 * to the end of the stream, bounded by a varint length prefix, or bounded by a length from the
 * caller. Each makes sure the Ext list exists and then appends one element per field-2 entry.
 * Serialize writes Type and then each Ext with its own length prefix. It gets those lengths by
 * buffering each Ext in a scratch stream borrowed from ProtocolParser.Stack.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
	public class GlobalMsg
	{
		public int Type { get; set; }
		/// <summary>
		/// Repeated field 2. Reading appends to it and writing emits one entry per element.
		/// </summary>
		public List<Ext> Ext { get; set; }

		public GlobalMsg()
		{
		}
		public static GlobalMsg Deserialize(Stream stream)
		{
			GlobalMsg instance = new GlobalMsg();
			Deserialize(stream, instance);
			return instance;
		}

		public static GlobalMsg DeserializeLengthDelimited(Stream stream)
		{
			GlobalMsg instance = new GlobalMsg();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static GlobalMsg DeserializeLength(Stream stream, int length)
		{
			GlobalMsg instance = new GlobalMsg();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static GlobalMsg Deserialize(byte[] buffer)
		{
			GlobalMsg instance = new GlobalMsg();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static GlobalMsg Deserialize(byte[] buffer, GlobalMsg instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static GlobalMsg Deserialize(Stream stream, GlobalMsg instance)
		{
			// The list is created before reading so field 2 can append to it. A reused instance
			// keeps its earlier entries and gains the new ones after them.
			if(instance.Ext == null)
				instance.Ext = new List<Ext>();
			while (true)
			{
				int key = stream.ReadByte();
				if (key == -1)
				{
					break;
				}

				switch (key)
				{
					default:
					{
						SilentOrbit.ProtocolBuffers.Key k = ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, k);
						break;
					}
					// Key 8 is field 1 as a varint, which is Type; key 18 is (2 << 3) | 2, which
					// is one length-prefixed Ext.
					case 8:
					{
						instance.Type = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 18:
					{
						// The type is written with its namespace because inside this class the
						// simple name Ext resolves to the list property.
						instance.Ext.Add(La.Ralvovel.Live.Proto.Gateway.Ext.DeserializeLengthDelimited(stream));
						break;
					}
				}
			}
			
			return instance;
		}

		public static GlobalMsg DeserializeLengthDelimited(Stream stream, GlobalMsg instance)
		{
			if(instance.Ext == null)
				instance.Ext = new List<Ext>();
			long length = ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int key = stream.ReadByte();
				if (key == -1)
				{
					throw new EndOfStreamException();
				}

				switch (key)
				{
					default:
					{
						SilentOrbit.ProtocolBuffers.Key k = ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, k);
						break;
					}
					case 8:
					{
						instance.Type = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 18:
					{
						instance.Ext.Add(La.Ralvovel.Live.Proto.Gateway.Ext.DeserializeLengthDelimited(stream));
						break;
					}
				}
			}
			
			// Throws if the last field's value ran beyond the end given by the length prefix.
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}

		public static GlobalMsg DeserializeLength(Stream stream, int length, GlobalMsg instance)
		{
			if(instance.Ext == null)
				instance.Ext = new List<Ext>();
			// The byte count comes from the caller instead of a prefix in the stream.
			long limit = stream.Position + length;
			while (stream.Position < limit)
			{
				int key = stream.ReadByte();
				if (key == -1)
				{
					throw new EndOfStreamException();
				}

				switch (key)
				{
					default:
					{
						SilentOrbit.ProtocolBuffers.Key k = ProtocolParser.ReadKey((byte)key, stream);
						if (k.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, k);
						break;
					}
					case 8:
					{
						instance.Type = (int)ProtocolParser.ReadUInt64(stream);
						break;
					}
					case 18:
					{
						instance.Ext.Add(La.Ralvovel.Live.Proto.Gateway.Ext.DeserializeLengthDelimited(stream));
						break;
					}
				}
			}
			
			if (stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			return instance;
		}
		/// <summary>
		/// Type is always written, even when zero. A null or empty Ext list adds nothing after it.
		/// </summary>
		public static void Serialize(Stream stream, GlobalMsg instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			
			//Type
			stream.WriteByte((1 << 3) | 0);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
			if(instance.Ext != null)
			{
				foreach(var elem in instance.Ext)
				{
					stream.WriteByte((2 << 3) | 2);
					// Truncated before each element so the measured length covers only that
					// element.
					msField.SetLength(0);
					La.Ralvovel.Live.Proto.Gateway.Ext.Serialize(msField, elem);
					uint ExtLength = (uint)msField.Length;
					ProtocolParser.WriteUInt32(stream, ExtLength);
					msField.WriteTo(stream);
				}
			}

			// Returns the scratch stream to the shared pool.
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(GlobalMsg instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Writes the length-prefixed form that DeserializeLengthDelimited reads back.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, GlobalMsg instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
