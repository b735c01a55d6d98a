using System.Collections.Generic;

namespace Platforms.YY
{
    /// <summary>
    /// The access points: a list of (IP as UTF-8 text, list of u16 ports).
    /// </summary>
    internal class PCS_GetAPInfoRes : ProtoBase
    {
        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            m_vecApInfo = this.stream.ReadList(x => { var obj = new APInfo(); obj.Unmarshall(x); return obj; });   // FTE-F
        }

        internal IList<APInfo> m_vecApInfo = new List<APInfo>();   // FT-V
    }

    internal class APInfo : ProtoBase
    {
        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            m_strIp = this.stream.ReadBytes();   // FTE-S
            m_vecPort = this.stream.ReadList(x => (int)x.ReadUInt16());   // FTE-F
        }

        internal byte[] m_strIp = new byte[0];   // FT-V
        internal IList<int> m_vecPort = new List<int>();   // FT-V
    }
}
