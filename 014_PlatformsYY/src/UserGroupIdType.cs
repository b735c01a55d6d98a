using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    /// <summary>
    /// Element of PJoinUserGroup.userGroupIdSet: base fields, then userGroupType, then userGroupId.
    /// </summary>
    internal class UserGroupIdType : ProtoBase
    {

        /// <summary>
        /// UserGroupIdType规定的Marshall方法
        /// </summary>
        /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall(YYMemoryStream stream)
        {

            base.Marshall(stream);
            // userGroupType must precede userGroupId, as Unmarshall reads them in that order.
            this.stream.WriteUInt64(userGroupType);   // ITE-L
            this.stream.WriteUInt64(userGroupId);   // ITE-L
        }


        /// <summary>
        /// UserGroupIdType规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            base.Unmarshall(stream);
            userGroupType = this.stream.ReadUInt64();   // FTE-L
            userGroupId = this.stream.ReadUInt64();   // FTE-L;
        }

        /// <summary>
        /// 成员变量userGroupType
        /// 类型：unsigned long long
        /// 定义：unsigned long long userGroupType = 0;
        /// 缺省值：0
        /// </summary>
        internal ulong userGroupType = 0;   // FT-V
        /// <summary>
        /// 成员变量userGroupId
        /// 类型：unsigned long long
        /// 定义：unsigned long long userGroupId = 0;
        /// 缺省值：0
        /// </summary>
        internal ulong userGroupId = 0;   // FT-V

    }
}
