namespace Platforms.YY
{
    /// <summary>
    /// Optional router headers, each a tagged block (tags 1 to 4, ascending), ended by the finish flag.
    /// </summary>
    internal class PAPRouterHeaders : ProtoBase
    {
        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteWithTag(1, m_pAppUID);
            this.stream.WriteWithTag(2, m_pRoutingKey);
            this.stream.WriteWithTag(3, m_pClientInfo);
            this.stream.WriteWithTag(4, m_pExtentProp);
            this.stream.WriteFinishFlag();
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            m_pAppUID = this.stream.ReadWithTag<CAppUID>(1);
            m_pRoutingKey = this.stream.ReadWithTag<CRoutingKey>(2);
            m_pClientInfo = this.stream.ReadWithTag<CClientInfo>(3);
            m_pExtentProp = this.stream.ReadWithTag<CExtentProp>(4);
            // ReadWithTag keeps the position: step over the blocks up to and past the finish flag.
            uint v;
            while (this.stream.Length - this.stream.Position >= 4 && (v = this.stream.ReadUInt32()) != 0xff80ff88)
                this.stream.Position += (v & 0xffffff) - 4;
        }

        internal CAppUID m_pAppUID = null;   // FT-O
        internal CRoutingKey m_pRoutingKey = null;   // FT-O
        internal CClientInfo m_pClientInfo = null;   // FT-O
        internal CExtentProp m_pExtentProp = null;   // FT-O
    }
}
