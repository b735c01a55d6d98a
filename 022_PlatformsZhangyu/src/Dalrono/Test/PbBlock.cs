/*
 * Maps a message to and from the protocol buffer wire format. The message has the scalar fields
 * Sid, Magic, Needack, Lastack and Sendmax, a repeated Misslist of integers and a repeated
 * Fraglist of nested PbFragment messages. The Deserialize families differ only in where a message
 * ends: at the end of the stream, after a varint length prefix read first, or after a length the
 * caller passes. Each fills a new or caller-given instance. Serialize writes the fields in
 * field-number order, and SerializeToBytes and SerializeLengthDelimited wrap it. Serialize borrows
 * a scratch MemoryStream from ProtocolParser.Stack for the nested fragments and pushes it back
 * when done.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Zhangyu.SilentOrbit.ProtocolBuffers;

namespace Platforms.Zhangyu.Dalrono.Test
{
    /// <summary>
    /// Field numbers on the wire are Sid 1, Magic 2, Needack 3, Lastack 10, Misslist 11, Sendmax 20
    /// and Fraglist 21. Every field is a varint except Fraglist, which is length-delimited.
    /// </summary>
    internal class PbBlock
    {
        public int Sid { get; set; }
        public int Magic { get; set; }
        public bool Needack { get; set; }
        public long Lastack { get; set; }
        /// <summary>
        /// Repeated field: each element travels under its own key byte 88, not as one packed block.
        /// It stays null on a fresh instance until a Deserialize method creates it.
        /// </summary>
        public List<long> Misslist { get; set; }
        public long Sendmax { get; set; }
        public List<PbFragment> Fraglist { get; set; }

        /// <summary>
        /// Reads until the stream ends, so the stream must hold exactly one message with nothing
        /// after it.
        /// </summary>
        internal static PbBlock Deserialize(Stream stream)
        {
            PbBlock instance = new PbBlock();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Expects a varint byte count before the message body, as written by
        /// SerializeLengthDelimited.
        /// </summary>
        internal static PbBlock DeserializeLengthDelimited(Stream stream)
        {
            PbBlock instance = new PbBlock();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
		/// <summary>
		/// For a caller that already knows the body size; no prefix is read.
		/// </summary>
		internal static PbBlock DeserializeLength(Stream stream, int length)
        {
            PbBlock instance = new PbBlock();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static PbBlock Deserialize(byte[] buffer)
        {
            PbBlock instance = new PbBlock();
            // The using statement disposes the MemoryStream right after the single Deserialize
            // call it wraps.
            using (var ms = new MemoryStream(buffer))
            Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Fills an existing instance: scalar fields present in buffer overwrite its values, and
        /// repeated ones append to its lists.
        /// </summary>
        internal static PbBlock Deserialize(byte[] buffer, PbBlock instance)
        {
            using (var ms = new MemoryStream(buffer))
            	Deserialize(ms, instance);
            return instance;
        }

        internal static PbBlock Deserialize(Stream stream, PbBlock instance)
        {
            // Lists are created only when null, so a reused instance keeps its earlier entries and
            // appends to them.
            if(instance.Misslist == null)
                instance.Misslist = new List<long>();
            if(instance.Fraglist == null)
                instance.Fraglist = new List<PbFragment>();
            while (true)
            {
                // End of stream at a key boundary is the only normal exit of this loop.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                
                // Single-byte keys for fields 1 to 15 are matched directly. A key is the field
                // number times 8 plus the wire type, so 8 is field 1 varint and 88 is field 11
                // varint (11*8 + 0).
                switch (keyByte)
                {
                    case 8:
                        // The varint is read as 64 bits and then cast. A negative Sid written as a
                        // sign-extended ulong, such as -1 as 0xFFFFFFFFFFFFFFFF, comes back as -1
                        // after the int cast.
                        instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 24:
                        instance.Needack = ProtocolParser.ReadBool(stream);
                        break;
                    case 80:
                        instance.Lastack = (long)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 88:
                        // Each occurrence of key 88 adds one element, in stream order.
                        instance.Misslist.Add((long)ProtocolParser.ReadUInt64(stream));
                        break;
                    default:
                        // Keys for fields above 15 take more than one byte, so ReadKey gets the
                        // byte already consumed and reads the rest of the key.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                // Field number 0 cannot appear in a valid message, so reading
                                // stops here.
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            case 20:
                                if(key.WireType != Wire.Varint)
                                	break;
                                instance.Sendmax = (long)ProtocolParser.ReadUInt64(stream);
                                break;
                            case 21:
                                if(key.WireType != Wire.LengthDelimited)
                                	break;
                                // The nested fragment carries its own length prefix, which
                                // PbFragment.DeserializeLengthDelimited reads and uses as its
                                // limit.
                                instance.Fraglist.Add(PbFragment.DeserializeLengthDelimited(stream));
                                break;
                            default:
                                // Unknown fields are skipped by wire type, so data carrying extra
                                // fields still parses.
                                ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        break;
                }
            }
            return instance;
        }
        
        internal static PbBlock DeserializeLengthDelimited(Stream stream, PbBlock instance)
        {
            if(instance.Misslist == null)
                instance.Misslist = new List<long>();
            if(instance.Fraglist == null)
                instance.Fraglist = new List<PbFragment>();
            // limit becomes the absolute stream position where the body ends. A prefix of 5 read
            // from position 0 leaves Position at 1, giving a limit of 6. The stream must report
            // Position.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
				int keyByte = stream.ReadByte();
				// Running out of data inside the limit means the stream is shorter than the prefix
				// said.
				if (keyByte == -1)
					throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 24:
                        instance.Needack = ProtocolParser.ReadBool(stream);
                        break;
                    case 80:
                        instance.Lastack = (long)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 88:
                        instance.Misslist.Add((long)ProtocolParser.ReadUInt64(stream));
                        break;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            case 20:
                                if(key.WireType != Wire.Varint)
                                	break;
                                instance.Sendmax = (long)ProtocolParser.ReadUInt64(stream);
                                break;
                            case 21:
                                if(key.WireType != Wire.LengthDelimited)
                                	break;
                                instance.Fraglist.Add(PbFragment.DeserializeLengthDelimited(stream));
                                break;
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        break;
                }
            }
            // A field whose value runs beyond the limit leaves Position past it, and that is
            // reported as an error.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        internal static PbBlock DeserializeLength(Stream stream, int length, PbBlock instance)
        {
            if(instance.Misslist == null)
                instance.Misslist = new List<long>();
            if(instance.Fraglist == null)
                instance.Fraglist = new List<PbFragment>();
            // The limit counts from the current position, so the caller must place the stream at
            // the start of the body.
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.Sid = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 16:
                        instance.Magic = (int)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 24:
                        instance.Needack = ProtocolParser.ReadBool(stream);
                        break;
                    case 80:
                        instance.Lastack = (long)ProtocolParser.ReadUInt64(stream);
                        break;
                    case 88:
                        instance.Misslist.Add((long)ProtocolParser.ReadUInt64(stream));
                        break;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            case 20:
                                if(key.WireType != Wire.Varint)
                                	break;
                                instance.Sendmax = (long)ProtocolParser.ReadUInt64(stream);
                                break;
                            case 21:
                                if(key.WireType != Wire.LengthDelimited)
                                	break;
                                instance.Fraglist.Add(PbFragment.DeserializeLengthDelimited(stream));
                                break;
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        break;
                }
            }
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }
        
        internal static void Serialize(Stream stream, PbBlock instance)
        {
            // Scratch buffer for the nested fragments, taken from a shared pool and pushed back at
            // the end.
            MemoryStream ms1 = ProtocolParser.Stack.Pop();
            
            // Scalar fields are always written, zero values included.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Sid);

            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Magic);

            stream.WriteByte(24);
            ProtocolParser.WriteBool(stream, instance.Needack);

            stream.WriteByte(80);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Lastack);
            // A null Misslist writes nothing, the same as an empty one.
            if(instance.Misslist != null)
            foreach(var i in instance.Misslist)
            {

            stream.WriteByte(88);
            ProtocolParser.WriteUInt64(stream, (ulong)i);
            }

            // Field 20 as a varint needs a two-byte key: 20*8 = 160, encoded as 0xA0 with the
            // continuation bit set, followed by 1.
            stream.WriteByte(160);
            stream.WriteByte(1);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Sendmax);
            if(instance.Fraglist != null)
            foreach(var i in instance.Fraglist)
            {

            // Field 21 is length-delimited: 21*8 + 2 = 170, again written as the two-byte varint
            // key 170, 1.
            stream.WriteByte(170);
            stream.WriteByte(1);
            // Each fragment is written to the scratch buffer first because its byte length must go
            // on the wire before its body. SetLength(0) clears out the previous fragment.
            ms1.SetLength(0);
            PbFragment.Serialize(ms1, i);
            uint length2 = (uint)ms1.Length;
            ProtocolParser.WriteUInt32(stream, length2);
            ms1.WriteTo(stream);
            }
            // Returns the scratch buffer to the pool for later Serialize calls.
            ProtocolParser.Stack.Push(ms1);
        }
        
        internal static byte[] SerializeToBytes(PbBlock instance)
        {
			using (var ms2 = new MemoryStream())
			{
				Serialize(ms2, instance);
				// ToArray copies only the bytes written, not the buffer's spare capacity.
				return ms2.ToArray();
			}
        }
        
		/// <summary>
		/// Writes a varint byte count followed by the body, the layout DeserializeLengthDelimited
		/// reads back.
		/// </summary>
		internal static void SerializeLengthDelimited(Stream stream, PbBlock instance)
		{
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
		    stream.Write(data, 0, data.Length);
		}
    }
    
}
