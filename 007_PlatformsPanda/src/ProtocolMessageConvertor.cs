/*
 * Turns raw byte frames from the link into protocol messages whose payload is a list of decoded
 * objects. headParse checks each frame's header, and its op code picks one of three paths: a bind
 * acknowledgement parsed by readDataBind, a heartbeat acknowledgement that is only logged, or a
 * chat frame. The bind path records in the context's Flag whether zlib is in use, and the chat
 * path reads that Flag to decide on DecompressData, so a bind acknowledgement must be handled
 * before chat frames on the same context.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;
using HtmlAgilityPack;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Platforms.Panda
{
    class ProtocolMessageConvertor : IProtocolMessageConvertor
    {

        /// <summary>
        /// Assumes byte-array link data; any other kind leaves byteData null and reading its Data
        /// throws. The payload is the list from DataHandler, which is empty for acknowledgements.
        /// </summary>
        private IProtocolMessage ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            var byteData = linkData as IByteArrayLinkData;
            var obj = DataHandler(byteData.Data, context);
            return new ProtocolMessage<List<object>>(link, "", obj);
        }
        IProtocolMessage IProtocolMessageConvertor.ToProtocolMessage(INetLink link, INetLinkData linkData, IProtocolContext context)
        {
            return ToProtocolMessage(link, linkData, context);
        }
        private List<object> DataHandler(byte[] buffer, IProtocolContext context)
        {


            int index = 0;
            // headParse throws on a bad header and otherwise sets index to the first body byte,
            // where every branch below starts reading.
            int op = headParse(buffer, out index);
            switch (op)
            {
                case (int)ByteDataType.数据格式确认包:
                    readDataBind(buffer, op, index, context);
                    return new List<object>();
                case (int)ByteDataType.心跳确认包:
                    context.ReportService.WriteLog("心跳确认");
                    return new List<object>();
                case 3:
                    if (true)
                    {
                        var chatBuffer = _readChatMessage(buffer, index, context.Get<Flag>());
                        var chatList = new List<string>();
                        _readChatMessageBody(chatList, chatBuffer, 0, chatBuffer.Length);
                        var list = new List<object>();
                        foreach (var response in chatList)
                        {
                            list.Add(DTOConvert.ToObject(response));
                            context.ReportService.WriteLog(response);
                        }
                        return list;
                    }
                default:
                    // Any op other than the three handled ones aborts the whole conversion.
                    throw new Exception("Wrong value of op: " + op);
            }

        }


        /// <summary>
        /// Reads one record per call and recurses for the next. Each record has an 8-byte and a
        /// 4-byte field that are skipped, a 4-byte text length, then that many UTF-8 bytes. n is
        /// the record's start offset and length the bytes still unread.
        /// </summary>
        private void _readChatMessageBody(List<string> list, Byte[] msgByte, int n, int length)
        {
            var PP_SIZE = 8;
            var msgz_SIZE = 4;
            var c_SIZE = 4;
            n += PP_SIZE + msgz_SIZE;
            var rmsgLen = Util.readInt32(msgByte, n);
            n += c_SIZE; //读取rmsg长度后指向rmsg值
            // A record whose text would run past the buffer ends parsing quietly, keeping the
            // records already added.
            if (n + rmsgLen > msgByte.Length)
            {
                return;
            }
            var result = Encoding.UTF8.GetString(msgByte, n, rmsgLen);
            list.Add(result);
            n += rmsgLen;
            // This subtracts the 16 bytes of header plus rmsgLen that were consumed. For example, a
            // 66-byte buffer holding one 50-byte record leaves 0, which makes no further call.
            length = length - PP_SIZE - msgz_SIZE - c_SIZE - rmsgLen; //剩余长度
            if (length > 0)
                _readChatMessageBody(list, msgByte, n, length);
        }

        //缓冲区从指定的消息长度开始 Buffer复制到字节数组中
        private byte[] _readChatMessage(byte[] data, int index, Flag flag)
        {
            // Body layout is a 2-byte length, that many skipped bytes, a 4-byte size, then the
            // chat payload, which must end exactly at the frame end. For example, with index 4 and
            // a length of 10 the size is read at 16 and the payload starts at 20, so a 120-byte
            // frame needs a size of 100.
            var MSG_SIZE = 2;
            var PP_SIZE = 4;

            var length = Util.readShort(data, index);
            // Throws when the skipped block reaches or passes the end, since the 4-byte size must
            // still follow it.
            if (index + MSG_SIZE + length >= data.Length)
            {
                throw new Exception("Out of limit, read chat message offset is " + (index + MSG_SIZE + length) + ", buffer limit is " + data.Length);
            }
            index = index + MSG_SIZE + length;
            var pSize = Util.readInt32(data, index);
            if (index + PP_SIZE + pSize != data.Length)
            {
                throw new Exception("Out of limit, read chat message offset is " + (index + PP_SIZE + pSize) + ", buffer limit is " + data.Length);
            }
            index = index + PP_SIZE;
            byte[] chatBuffer = new Byte[data.Length - index];
            //缓冲区从指定的消息长度开始 Buffer复制到字节数组中
            Array.Copy(data, index, chatBuffer, 0, data.Length - index);
            if (flag.IsZlib)
            {
                return DecompressData(chatBuffer);
            }
            else
            {
                return chatBuffer;
            }
        }

        //二进制绑定是否成功
        private void readDataBind(Byte[] bodyBuffer, int op, int index, IProtocolContext context)
        {
            Flag token = context.Get<Flag>();
            var BIND_SIZE = 2;  //短整型
            var length = Util.readShort(bodyBuffer, index);
            // The length must cover exactly the rest of the frame.
            if (index + BIND_SIZE + length != bodyBuffer.Length)
            {
                throw new Exception("Out of limit, read binduser ack offset is " + (index + BIND_SIZE + length) + ", buffer limit is " + bodyBuffer.Length);
            }
            index = index + BIND_SIZE;
            string bindResult = Encoding.UTF8.GetString(bodyBuffer, index, bodyBuffer.Length - index);
            var bindString = bindResult.Split('\n');
            // Only an exact line r:0 counts as success; anything else, including an empty body,
            // throws.
            var bindSucess = bindString.FirstOrDefault(x => x == "r:0");
            if (bindSucess == null)
            {
                throw new Exception("bind user failed!");
            }
            // IsZlib is set on every bind acknowledgement, so a later one without a c:zlib line
            // turns decompression off.
            var isZlib = bindString.FirstOrDefault(x => x == "c:zlib");
            if (isZlib == null)
            {
                token.IsZlib = false;
            }
            else
            {
                token.IsZlib = true;
            }
        }

        /// <summary>
        /// Close comes before ToArray so the zlib stream finishes writing into the memory stream.
        /// </summary>
        public byte[] DecompressData(byte[] inData)
        {
            var outStream = new System.IO.MemoryStream();
            var outZStream = new zlib.ZOutputStream(outStream);
            outZStream.Write(inData, 0, inData.Length);
            outZStream.Close();
            return outStream.ToArray();
        }

        /// <summary>
        /// Reads ve at offset 0, which must equal HEAD_SIZE (6), and op at offset 2, then returns 4
        /// as the body start. For example, a frame starting with ve 6 and op 3 takes the chat path
        /// with index 4.
        /// </summary>
        private int headParse(byte[] data, out int index)
        {
            var HEAD_SIZE = 6;
            var VE_SIZE = 0;
            var OP_SIZE = 2;
            var PARAM_SIZE = 2;
            var index1 = VE_SIZE;
            int ve = Util.readShort(data, index1);  //版本
            if (HEAD_SIZE != ve)
            {
                throw new Exception("Wrong value of ve: " + ve);
            }
            index1 += OP_SIZE;
            int op = Util.readShort(data, index1);  //协议头的头两位为op操作码，用来表示该消息的功能；
            index1 += PARAM_SIZE;
            index = index1;
            return op;
        }

    }
}
