/*
 * Decodes a message sent to a user group: a nested UserGroupIdType, a uint32 service type, then a
 * payload read with ReadBytes32.
 */
namespace Platforms.YY
{
    /**
     * 代理-客户端报文组播
     */
    ///URI_SERVICE_PDlUserGroupMsg
    internal class PDlUserGroupMsg : ProtoBase
    {
        internal UserGroupIdType userGroupId = new UserGroupIdType();
        internal uint serviceType = 0;
        internal byte[] msgData = new byte[] { };

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            UserGroupIdType ugit = new UserGroupIdType();
            // The group id is decoded into a fresh object and assigned only after its Unmarshall
            // returns, so a throw leaves the previous userGroupId in place.
            ugit.Unmarshall(this.stream);
            this.userGroupId = ugit;
            this.serviceType = this.stream.ReadUInt32();
            this.msgData = this.stream.ReadBytes32();
        }
    }
}
