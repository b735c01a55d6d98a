/*
 * Reads and writes a protocol buffers message that declares no fields of its own. Reading walks
 * the wire format only to check it: every key is decoded, field 0 is rejected and every field's
 * value is skipped, so the returned instance holds no data from the input. The three reading loops
 * stop at end of stream, after a length prefix, or after a length the caller gives. Writing always
 * produces zero bytes, so the length-delimited writer emits only the prefix for that empty body.
 */
#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code

namespace Platforms.Kuaishou.KuaishouMessage {

    public class SCWebRefreshWallet
    {
        public static SCWebRefreshWallet Deserialize(System.IO.Stream stream)
        {
            SCWebRefreshWallet instance = new SCWebRefreshWallet();
            Deserialize(stream, instance);
            return instance;
        }

        public static SCWebRefreshWallet DeserializeLengthDelimited(System.IO.Stream stream)
        {
            SCWebRefreshWallet instance = new SCWebRefreshWallet();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static SCWebRefreshWallet DeserializeLength(System.IO.Stream stream, int length)
        {
            SCWebRefreshWallet instance = new SCWebRefreshWallet();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// Input containing any valid fields still yields the same empty message, because all of
        /// them are skipped.
        /// </summary>
        public static SCWebRefreshWallet Deserialize(byte[] buffer)
        {
            SCWebRefreshWallet instance = new SCWebRefreshWallet();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static SCWebRefreshWallet Deserialize(byte[] buffer, SCWebRefreshWallet instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static SCWebRefreshWallet Deserialize(System.IO.Stream stream, SCWebRefreshWallet instance)
        {
            // Loops until ReadByte returns -1, so the stream must end where this message ends.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }

                // This message recognizes no tag, so every key goes straight to decoding and
                // skipping.
                var key = ProtocolParser.ReadKey((byte) keyByte, stream);
                {
                    switch (key.Field)
                    {
                        // Field number 0 is never valid in the wire format, so it points to
                        // corrupt or misaligned input.
                        case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    }
                }
                ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }

        public static SCWebRefreshWallet DeserializeLengthDelimited(System.IO.Stream stream,
            SCWebRefreshWallet instance)
        {
            // The limit is the position just after the prefix plus the prefixed length; for
            // example, a prefix of 3 that ends at position 4 gives a limit of 7. The stream must
            // report Position.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte != -1)
                    {
                        var key = ProtocolParser.ReadKey((byte) keyByte, stream);
                        {
                            switch (key.Field)
                            {
                                case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            }
                        }
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    }

                    // The input ran out before reaching the limit.
                    throw new System.IO.EndOfStreamException();
                }

                if (stream.Position == limit)
                {
                    break;
                }

                // A skipped field ran past the limit, so the prefix and the contents disagree.
                throw new ProtocolBufferException("Read past max limit");
            }

            return instance;
        }

        public static SCWebRefreshWallet DeserializeLength(System.IO.Stream stream, int length,
            SCWebRefreshWallet instance)
        {
            // The caller gives the byte count directly, and no prefix is read.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte != -1)
                    {
                        var key = ProtocolParser.ReadKey((byte) keyByte, stream);
                        {
                            switch (key.Field)
                            {
                                case 0: throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            }
                        }
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    }

                    throw new System.IO.EndOfStreamException();
                }

                if (stream.Position == limit)
                {
                    break;
                }

                throw new ProtocolBufferException("Read past max limit");
            }

            return instance;
        }

        public static void Serialize(System.IO.Stream stream, SCWebRefreshWallet instance)
        {
            // Borrows the shared scratch stream and returns it at once. With no fields, nothing is
            // written and the output stream is left unchanged.
            var msField_memoryStream = ProtocolParser.Stack.Pop();
            ProtocolParser.Stack.Push(msField_memoryStream);
        }

        public static byte[] SerializeToBytes(SCWebRefreshWallet instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                // Always an empty array, since Serialize writes nothing.
                return ms.ToArray();
            }
        }

        public static void SerializeLengthDelimited(System.IO.Stream stream, SCWebRefreshWallet instance)
        {
            byte[] bytes = SerializeToBytes(instance);
            // The body is empty, so only a length prefix of 0 is written before it.
            ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}

#endregion Designer generated code
