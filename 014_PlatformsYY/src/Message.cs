/*
 * Holds one chat message with its sender, channel, time and font fields; setting msg keeps the
 * given text in rawMsg and stores in _msg the display text that filterXml extracts from XML input.
 */
using System;
using System.Xml;

namespace Platforms.YY
{
	internal class Message
	{
		private string _msg = "";

		internal uint from;

		internal uint sid;

		internal string nickname = "";

		internal string rawMsg = "";

		internal uint sendTime;

		internal uint color;

		internal uint height;

		internal uint font_effects;

		internal string font_name = "";

		internal string coding = "unicode";

		internal byte[] extend = new byte[0];

		private byte[] msgBytes = new byte[0];

		internal string msg
		{
			get
			{
				return this._msg;
			}
			set
			{
                //序列化的rawMsg
				this.rawMsg = value;
                //反序列化的msg
				this._msg = this.filterXml(value);
			}
		}

		internal string filterXml(string text)
		{
			// Returns text unchanged unless it contains "<?xml ", parses, and has a msg/txt node
			// with a data attribute; for example, a declaration followed by <msg><txt
			// data="hi"/></msg> yields hi.
			string result = text;
            //如果IMC传递的不是xml串，则直接返回
			if (text.IndexOf("<?xml ") != -1)
			{
				try
				{
                    //调用.NET中的XML反序列化工具XmlDocument
					XmlDocument xmlDocument = new XmlDocument();
					// With no resolver, LoadXml does not fetch external entities or DTDs
					// referenced in the text.
					xmlDocument.XmlResolver = null;
					xmlDocument.LoadXml(text);
					XmlNode xmlNode = xmlDocument.SelectSingleNode("msg/txt");
					if (xmlNode != null)
					{
						XmlNode namedItem = xmlNode.Attributes.GetNamedItem("data");
						if (namedItem != null)
						{
                            //只取出xml串中最里面对应msg/txt/@data部分
							result = namedItem.Value;
						}
					}
				}
                //解析XML的异常处理
				catch
				{
					return result;
				}
			}
			return result;
		}

		internal string toString()
		{
			return "from: " + this.from.ToString() + ", sid: " + this.sid.ToString() + ", msg: " + this.msg + ", sendTime: " + this.sendTime.ToString() + ", color: " + this.color.ToString() + ", height: " + this.height.ToString();
		}
	}
}
