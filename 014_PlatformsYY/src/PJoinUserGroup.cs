using System.Collections.Generic;
using h = handle;
using Platforms.YY.AP.RC4.NET;

namespace Platforms.YY
{
    internal class PJoinUserGroup : ProtoBase
    {

        /// <summary>
        /// PJoinUserGroup规定的Marshall方法
        /// </summary>
        /// <param name="stream">输出的二进制流</param>
        internal  override void Marshall(YYMemoryStream stream)
        {

            base.Marshall(stream);
            this.stream.WriteUInt64(uid);   // ITE-L
            // Each entry writes its base fields and both 64-bit ids in turn. The list is empty by
            // default.
            this.stream.WriteList<UserGroupIdType>(userGroupIdSet, (x, y) => y.Marshall(x));   // ITE-F
            this.stream.WriteBytes(extraInfo);   // ITE-S
        }


        /// <summary>
        /// PJoinUserGroup规定的Unmarshall方法
        /// </summary>
        /// <param name="stream">输入的二进制流</param>
        internal override void Unmarshall(YYMemoryStream stream)
        {

            base.Unmarshall(stream);
            uid = this.stream.ReadUInt64();   // FTE-L
            // Each entry is decoded into a new UserGroupIdType. The order uid, group list,
            // extraInfo must match Marshall.
            userGroupIdSet = this.stream.ReadList<UserGroupIdType>(x => { var obj = new UserGroupIdType(); obj.Unmarshall(x); return obj; });   // FTE-F
            extraInfo = this.stream.ReadBytes();   // FTE-S;
        }

        /// <summary>
        /// 成员变量uid
        /// 类型：unsigned long long
        /// 定义：unsigned long long uid = 0;
        /// 缺省值：0
        /// </summary>
        internal ulong uid = 0;   // FT-V
        /// <summary>
        /// 成员变量userGroupIdSet
        /// 类型：UserGroupIdType
        /// 定义：Vector<UserGroupIdType> userGroupIdSet;
        /// </summary>
        internal IList<UserGroupIdType> userGroupIdSet = new List<UserGroupIdType>();   // FT-V
        /// <summary>
        /// 成员变量extraInfo
        /// 类型：Bytes
        /// 定义：Bytes extraInfo = "";
        /// 缺省值：""
        /// </summary>
        internal byte[] extraInfo = new byte[0];   // FT-V

    }
}
