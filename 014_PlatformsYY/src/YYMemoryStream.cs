/*
 * Extends MemoryStream with the protocol's binary encoding: fixed-size numbers go through
 * BitConverter with byte reversal when the host order differs from IsLittleEndian, byte strings
 * carry a 16-bit or 32-bit length prefix, and collections are a 32-bit count followed by elements
 * handled by caller-supplied delegates. ReadWithTag and WriteWithTag frame a ProtoBase inside a
 * 4-byte header that packs an 8-bit tag and a 24-bit total length. Readers stop early rather than
 * overrun when data ends, and writers turn null inputs into empty values.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using zlib;

namespace Platforms.YY
{
    /// <summary>
    /// 封装特定服务器MemoryStream
    /// </summary>
    internal class YYMemoryStream : MemoryStream
    {
        /// <summary>
        /// 是否是小端模式
        /// </summary>
        internal bool IsLittleEndian = true;
        private byte[] zipCompressBuffer = new byte[2048];
        /// <summary>
        /// Example: with IsLittleEndian true on a little-endian host this is false and bytes pass
        /// through unchanged; setting IsLittleEndian false there makes every multi-byte read and
        /// write reverse its bytes.
        /// </summary>
        private bool NeedReverse
        {
            get
            {
                return BitConverter.IsLittleEndian != IsLittleEndian;
            }
        }
        internal YYMemoryStream()
        {
            
        }
        /// <summary>
        /// Wraps the given array, as done for nested property bytes in POnlineUser; a MemoryStream
        /// built over an array cannot grow, so this form suits reading.
        /// </summary>
        internal YYMemoryStream(byte[] buffer) : base(buffer)
        {

        }

        /// <summary>
        /// Reads size bytes and hands them to converter, reversed when NeedReverse; the count Read
        /// returns is not checked, so at end of stream the unfilled bytes stay zero and the value
        /// decodes from them.
        /// </summary>
        internal T Read<T>(int size, Func<byte[], T> converter)  where T : struct
        {
            Byte[] buffer = new byte[size];
            this.Read(buffer, 0, buffer.Length);
            var value = converter(NeedReverse ? buffer.Reverse().ToArray() : buffer);
            return value;
        }
        #region Read
        internal int ReadInt32()
        {
            return this.Read<int>(4, x => BitConverter.ToInt32(x, 0));
        }
        internal Int16 ReadInt16()
        {
            return this.Read<Int16>(2, x => BitConverter.ToInt16(x, 0));
        }
        internal UInt16 ReadUInt16()
        {
            return this.Read<UInt16>(2, x => BitConverter.ToUInt16(x, 0));
        }
        internal double ReadDouble()
        {
            return this.Read<double>(8, x => BitConverter.ToDouble(x, 0));
        }
        /// <summary>
        /// 读取一个uint类型
        /// </summary>
        /// <returns></returns>
        internal UInt32 ReadUInt32()
        {
            return this.Read<UInt32>(4, x => BitConverter.ToUInt32(x, 0));
        }
        internal UInt64 ReadUInt64()
        {
            return this.Read<UInt64>(8, x => BitConverter.ToUInt64(x, 0));
        }
        internal Int64 ReadInt64()
        {
            return this.Read<Int64>(8, x => BitConverter.ToInt64(x, 0));
        }
        /// <summary>
        /// 读取一个浮点数
        /// </summary>
        /// <returns></returns>
        internal double ReadNumber()
        {
            return this.Read<double>(8, x => BitConverter.ToDouble(x, 0));
        }
        /// <summary>
        /// 读取一个字符串
        /// </summary>
        /// <returns></returns>
        internal string ReadString()
        {
            byte[] buffer = ReadBytes();
            string result = System.Text.Encoding.UTF8.GetString(buffer);
            return result;
        }

        /// <summary>
        /// 读取byte数组
        /// </summary>
        /// <returns></returns>
        internal byte[] ReadBytes()
        {
            var buff = new byte[0];
            
            // The prefix is unsigned 16-bit, so one array holds at most 65535 bytes; a zero prefix
            // yields an empty array, not null.
            UInt16 length = this.ReadUInt16();
            if (length > 0)
                buff = ReadBytesByLength(length);
            return buff;
        }
        //传说中的4位byte数组
        internal byte[] ReadBytes32()
        {
            var buff = new byte[0];
            // Signed 32-bit prefix; zero or a negative value gives an empty array.
            Int32 length = this.ReadInt32();

            if (length > 0)
                buff = ReadBytesByLength(length);
            return buff;
        }
        internal byte[] ReadBytesByLength(int length)
        {
            // Clamps the request to what is left. Example: length 10 with 6 bytes remaining
            // returns a 6-byte array and leaves Position at the end.
            long remaining = Math.Max(0L, this.Length - this.Position);
            if (length > remaining)
                length = (int)remaining;
            byte[] buff = new byte[length];
            var readLen = Read(buff, 0, length);
            // Trims the array if Read delivered fewer bytes than asked.
            if (readLen < length)
            {
                buff = buff.Take(readLen).ToArray();
                
            }
            return buff;
        }

        internal bool ReadBoolean()
        {
            // One byte, and any nonzero value reads as true.
            return Read(1, x => BitConverter.ToBoolean(x, 0)); 
        }
        internal IDictionary<TKey,TValue> ReadDictionary<TKey,TValue>(Func<YYMemoryStream,TKey> keyReader, Func<YYMemoryStream, TValue> valueReader)
        {
            var dict = new Dictionary<TKey, TValue>();
            // A count of zero or less yields an empty dictionary.
            var length = this.ReadInt32();
            for (int i = 0; i < length; i++)
            {
                // Stops once the stream is exhausted, so a count larger than the data returns the
                // entries read so far.
                if (this.Position >= this.Length)
                    break;
                var key = keyReader(this);
                var value = valueReader(this);
                // On a duplicate key the first value is kept, while the later value is still
                // consumed from the stream.
                if(!dict.ContainsKey(key))
                    dict.Add(key,value);
            }
            return dict;
        }

        internal IList<T> ReadList<T>(Func<YYMemoryStream, T> reader)
        {
            List<T> list = new List<T>();
            // Same rules as ReadDictionary: a count of zero or less gives an empty list, and
            // reading stops at end of stream.
            var length = this.ReadInt32();
            for (int i = 0; i < length; i++)
            {
                if (this.Position >= this.Length)
                    break;
                var value = reader(this);
                list.Add(value);
            }
            return list;
        }

        /// <summary>
        /// 读取tag对应的数据，这个方法会设置stream的position到解析后的位置
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="tag"></param>
        /// <returns></returns>
        internal T ReadWithTag<T>(UInt32 tag) where T : ProtoBase,new()
        {
            T result = default(T);
            long oldPosition = this.Position;
            while (true)
            {
                // Header layout: tag in the top 8 bits, total length in the low 24 bits, counting
                // the 4 header bytes. Example: 0x03000010 gives tag 3 and 16 - 4 = 12 payload
                // bytes.
                UInt32 taglength = this.ReadUInt32();
                UInt32 readTag = (taglength >> 24) & 0xff;
                // A length field below 4 wraps around as a uint, which then fails the
                // remaining-bytes check and ends the search.
                UInt32 readLen = (taglength & 0xffffff) - 4;
                // Entries are scanned in order and a tag greater than the wanted one ends the
                // search, so only tags stored in ascending order are found.
                if (this.Length - this.Position < readLen || readTag > tag)
                {
                    break;
                }
                if (readTag == tag)
                {
                    result = new T();
                    result.Unmarshall(this);
                    break;
                }
                else
                {
                    // Skips a non-matching entry's payload to reach the next header.
                    this.Position += readLen;
                }
            }
            // On return Position is back where it was on entry, found or not; a miss returns null.
            this.Position = oldPosition;
            return result;
        }

        internal void WriteFinishFlag()
        {
            // ReadFinishFlag reads these 4 bytes back without checking them.
            WriteUInt32(0xff80ff88);
        }
        #endregion


        #region

        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        internal byte[] ZipUncompress(byte[] source)
        {
            byte[] result = new byte[0];
            using (MemoryStream stream = new MemoryStream())
            {
                using (MemoryStream ss = new MemoryStream(source))
                {
                    // Source bytes pass through a ZOutputStream over the in-memory stream, and the
                    // result is taken only after that ZOutputStream is disposed at the end of its
                    // using block.
                    using (Stream zipstream = new ZOutputStream(stream))
                    {
                        zipstream.Write(source, 0, source.Length);
                        zipstream.Flush();
                    }
                }
                stream.Flush();
                result = stream.ToArray();
            }
            return result;
        }
  
        /// <summary>
        /// 自定义的，不要用
        /// </summary>
        /// <param name="converter"></param>
        [Obsolete]
        internal void Write(Func<byte[]> converter)
        {
            // Every fixed-size Write helper below routes through here, so reversal for NeedReverse
            // is applied in one place.
            byte[] buffer = converter();
            buffer = NeedReverse ? buffer.Reverse().ToArray() : buffer;
            Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// 写入一个boolean
        /// </summary>
        /// <param name="value"></param>
        internal void WriteBoolean(bool value)
        {
            Write(() => BitConverter.GetBytes(value));
        }
        internal void WriteInt16(Int16 value)
        {
           Write(()=> BitConverter.GetBytes(value));
        }
        internal void WriteUInt16(UInt16 value)
        {
            Write(() => BitConverter.GetBytes(value));
        }
        internal void WriteInt32(int value)
        {
            Write(()=> BitConverter.GetBytes(value));
        }
        internal void WriteUInt32(UInt32 value)
        {
            Write(()=> BitConverter.GetBytes(value));
        }
        internal void WriteInt64(Int64 value)
        {
            Write(()=> BitConverter.GetBytes(value));
        }
        internal void WriteUInt64(UInt64 value)
        {
            Write(()=> BitConverter.GetBytes(value));
        }
        internal void WriteNumber(double value)
        {
            Write(()=> BitConverter.GetBytes(value));
        }
        internal void WriteString(string value)
        {
            // Null is written as an empty string, i.e. a zero length prefix.
            string str = value == null ? string.Empty : value;
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(str);
            WriteBytes(buffer);
        }
        internal void WriteData(byte[] data)
        {
            // Writes the bytes with no length prefix; null writes nothing.
            Write(()=> data == null ? new byte[0] : data);
        }
        internal void WriteBytes(byte[] buffer)
        {
            var source = buffer == null ? new byte[0] : buffer;
            // Convert.ToInt16 throws OverflowException above 32767 bytes, so this writer is
            // limited to that size per array.
            Int16 length = Convert.ToInt16(source.Length);
            this.WriteInt16(length);
            Write(source, 0, source.Length);      
        }
        internal void WriteBytes32(byte[] buffer)
        {
            var source = buffer == null ? new byte[0] : buffer;
            Int32 length = source.Length;
            this.WriteInt32(length);
            Write(source, 0, source.Length);
        }
        internal void WriteInt16Array(Int16[] array)
        {           
            // The array writers share one shape: a 32-bit count, then each element; null writes a
            // count of zero.
            var source = array == null ? new Int16[0] : array;
            Int32 length = source.Length;
            WriteInt32(length);
            foreach (Int16 value in source)
                WriteInt16(value);
        }
        internal void WriteInt32Array(Int32[] array)
        {
            var source = array == null ? new Int32[0] : array;
            Int32 length = source.Length;
            WriteInt32(length);
            foreach (Int32 value in source)
                WriteInt32(value);
        }
        internal void WriteInt64Array(Int64[] array)
        {
            var source = array == null ? new Int64[0] : array;
            Int32 length = source.Length;
            WriteInt32(length);
            foreach (Int64 value in source)
                WriteInt64(value);
        }
        internal void WriteByteArrayList(List<byte[]> array)
        {
            var source = array == null ? new List<byte[]>() : array;
            Int32 length = source.Count;
            WriteInt32(length);
            foreach (byte[] data in source)
            {
                // Each entry gets its own 16-bit length prefix through WriteBytes.
                WriteBytes(data);
            }
        }
        internal void WriteDictionary<TKey, TValue>(IDictionary<TKey,TValue> data, Action<YYMemoryStream,TKey> keyWriter, Action<YYMemoryStream,TValue> valueWriter)
        {
            // Count first, then pairs in the dictionary's key enumeration order; ReadDictionary
            // with matching delegates reads them back.
            this.WriteInt32(data.Count);
            foreach(var key in data.Keys)
            {
                keyWriter(this, key);
                valueWriter(this, data[key]);
            }
        }
        internal void WriteList<T>(IList<T> data, Action<YYMemoryStream, T> writer)
        {
            WriteInt32(data.Count);
            foreach (var item in data)
                writer(this, item);
        }
         internal void WriteWithTag(UInt32 tag, ProtoBase data)
        {
            // Null data writes nothing, not even a header.
            if (data == null)
                return;
            // Reserves 4 bytes for the header, marshals the payload, then seeks back to fill in
            // the header and returns to the end.
            long positionPos = this.Position;
            this.WriteUInt32(0);
            data.Marshall(this);
            long endPos = this.Position;
            // The length includes the 4 header bytes, matching the -4 in ReadWithTag. Example: a
            // 12-byte payload under tag 3 gives 16 and the header 0x03000010; only the low 24 bits
            // of length and the low 8 bits of tag survive.
            long length = endPos - positionPos;
            UInt32 taglength = Convert.ToUInt32((tag << 24) | (length & 0xffffff));
            this.Position = positionPos;
            this.WriteUInt32(taglength);
            this.Position = endPos;
        }
        #endregion

        #region 跳过兼容部分
        internal void ReadFinishFlag()
        {
            // Consumes and discards 4 bytes, the size of the value WriteFinishFlag writes.
            ReadUInt32();
        }
        #endregion
    }
}
