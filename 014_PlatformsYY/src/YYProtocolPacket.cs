/*
 * Data shapes for the YY platform: plain holders for emoji, car shop and room details, plus
 * YYProtocolPacket, which carries a list of ProtoPacket as a ProtocolMessage bound to a link, with
 * an empty string passed for the base's second argument.
 */
using System;
using System.Collections.Generic;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;

namespace Platforms.YY
{
    /// <summary>
    /// 表情
    /// </summary>
    internal class FaceItem
    {
        internal string id;  // png 和 gif 图片的名称
        internal string name;
        internal string shortcut;

        internal string url_png_mob;
        internal string url_gif_mob;
        internal string url_png_pc;
        internal string url_gif_pc;
    }
    /// <summary>
    /// 汽车商店信息
    /// </summary>
    class CarItem
    {
        internal string carType;
        internal string carid;
        internal string nameInEng;
        internal string nameInChinese; //方便搜索
        internal string carImage;
        internal string carBandImage;
    }

    internal class YYProtocolPacket : ProtocolMessage<List<ProtoPacket>>
    {
        internal YYProtocolPacket(INetLink link, List<ProtoPacket> data) : base(link, string.Empty, data)
        { 
        }
    }
       
    internal class LinkOpenedPacket : YYProtocolPacket
    {
        /// <summary>
        /// Passes null as the packet list, so this message carries only the link.
        /// </summary>
        internal LinkOpenedPacket(INetLink link) : base(link, null)
        {
        }
    }

    class YYRoomInfo
    {
        /// <summary>
        /// 房间ID
        /// </summary>
        internal string tempId;
        internal string id = "";
        internal UInt32 sid = 0;
        internal UInt32 subsid = 0;
        /// <summary>
        /// Stays null until assigned, so readers must check before use.
        /// </summary>
        internal Newtonsoft.Json.Linq.JArray ips = null;
        internal UInt32 userIsp = 0;
        internal UInt32 userArea = 0;
        internal string roomName = "";
        /// <summary>
        /// Defaults to an empty array rather than null.
        /// </summary>
        internal byte[] pcInfo = new byte[] { };
    }
}
