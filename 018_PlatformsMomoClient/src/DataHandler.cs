/*
 * Splits a TCP byte stream into frames. Each frame starts with the bytes 0xFA 0xFF and has a
 * 24-byte header whose byte 3 picks the kind. Kind 81 carries a UTF-8 JSON body whose four-byte
 * name at header offset 8 becomes the message Type. Kind 82 is a login reply whose code at offset
 * 16 drives LoginHandler. Unconsumed bytes are kept in undoBuffer and put ahead of the next chunk,
 * so one instance must serve every read of a link.
 */
using Calabash.Platform.Protocol.ServerContract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Calabash.Platform.Model;

namespace Platforms.MomoClient
{
    internal class DataHandler
    {
        /// <summary>
        /// Holds bytes left over from the previous call; Handler merges them in first and then
        /// clears the buffer.
        /// </summary>
        List<byte> undoBuffer = new List<byte>();

        /// <summary>
        /// Only code 0 counts as success: it publishes the prepared room data stored in the context
        /// by the initializer, then an auth success with the fixed nickname. Any other code
        /// publishes nothing.
        /// </summary>
        private void LoginHandler(int code, IProtocolContext context)
        {
            if (code == 0)
            {
                EventMessage msgPreparedData = new ProtocolPreparedMessage
                {
                    Message = context.Get<ProtocolPreparedEventArgs>()
                };
                context.EventMessageService.SendMessage(msgPreparedData); //登陆成功信息

                context.EventMessageService.SendMessage(new AuthSuccessedMessage
                {
                    Message = new User { NickName = "陌陌开播器" }
                });
            }
        }

        internal List<MoMoMessage> Handler(byte[] tcpData, IProtocolContext context)
        {
            List<MoMoMessage> result = new List<MoMoMessage>();
            List<byte> bytes = new List<byte>();
            bytes.AddRange(undoBuffer);
            bytes.AddRange(tcpData);
            undoBuffer.Clear();
            int offset = 0;
            int index = FindStartFlagIndex(bytes, 0);
            while (index >= 0)
            {
                // A header needs 24 bytes from the flag; with fewer, the loop stops and the tail
                // from offset, which still includes this partial header, is buffered below.
                if (index + 24 > bytes.Count)
                    break;
                var packType = bytes[index + 3];
                if (packType == 81)
                { 
                    string qlg1 = Encoding.ASCII.GetString(bytes.Skip(index + 4).Take(4).ToArray());                      //QLG
                    string qlg2 = Encoding.ASCII.GetString(bytes.Skip(index + 8).Take(4).ToArray());                      //接收方名称
                    // BitConverter reads the four bytes in the machine's byte order, matching how
                    // PackageUtil writes lengths.
                    int length = BitConverter.ToInt32(bytes.Skip(index + 12).Take(4).ToArray(), 0);                            //包体长度
                    // An incomplete body is buffered from offset. The length-zero case also lands
                    // here; an empty-body frame is skipped, not emitted.
                    if (length > 0 && bytes.Count >= index + 24 + length)
                    {
                        byte[] messageData = bytes.Skip(index + 24).Take(length).ToArray();
                        string jsonString = Encoding.UTF8.GetString(messageData);
                        result.Add(new MoMoMessage { Type = qlg2.Trim(), Data = jsonString });
                        undoBuffer.Clear();
                    }
                    else
                    {
                        // Example: a frame declares length 100 but only 50 body bytes have
                        // arrived, so everything from offset is buffered for the next chunk.
                        if (length > 0 && offset < bytes.Count)
                            undoBuffer.AddRange(bytes.Skip(offset));
                    }
                    // For an incomplete body this lands past the end, so the next search finds
                    // nothing and the final tail copy is skipped, keeping bytes from being
                    // buffered twice.
                    offset = index + 24 + length;
                }
                else if(packType == 82)
                {
                    string qlg1 = Encoding.ASCII.GetString(bytes.Skip(index + 4).Take(4).ToArray());                      //QLG
                    int length = BitConverter.ToInt32(bytes.Skip(index + 12).Take(4).ToArray(), 0);                        //包体长度
                    // The login result code sits where kind-81 frames begin their reserved header
                    // bytes.
                    int loginCode = BitConverter.ToInt32(bytes.Skip(index + 16).Take(4).ToArray(), 0);
                    if (qlg1.Trim('\0') == "LG")
                    {
                        LoginHandler(loginCode, context);
                    }
                    // Offset advances by the 24-byte header alone for this kind.
                    offset = index + 24 ;
                    undoBuffer.Clear();
                }
                else
                { offset = index + 2; }
                index = FindStartFlagIndex(bytes, offset);
            }
            // Whatever follows the last consumed frame, such as a partial header, waits for the
            // next chunk.
            if (offset < bytes.Count)
                undoBuffer.AddRange(bytes.Skip(offset));
            return result;
        }

        /// <summary>
        /// Returns the first index at or after skipIndex where 0xFA is followed by 0xFF, or -1.
        /// Stopping one short of the end means a lone trailing 0xFA is not matched but stays in the
        /// buffered tail.
        /// </summary>
        private int FindStartFlagIndex(List<byte> data, int skipIndex)
        {
            for (int i = skipIndex; i < data.Count - 1; i++)
            {
                if (data[i] == 0xFA && data[i + 1] == 0xFF)
                {
                    return i;
                }
            }
            return -1;
        }

    }
}
