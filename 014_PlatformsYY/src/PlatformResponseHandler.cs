/*
 * Defines binary message bodies for the platform protocol, each a ProtoBase subclass that reads
 * and, for requests, writes its fields through YYMemoryStream in a fixed order. Subclasses call
 * base.Unmarshall or base.Marshall first, so a derived class's fields follow its parent's on the
 * wire, as in the POnMemberRemove to POnSessKickOff2 and POnMemberAdd to POnMemberAddExt chains.
 * Several readers check whether bytes remain before reading trailing fields, so shorter messages
 * still decode with default values. POnlineUser keeps nested structures as raw byte arrays and
 * parses them on demand into RolesArray or UserVipInfo.
 */
using System;
using Calabash.Platform.Utility;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;
using Calabash.JavascriptEngine;
using HtmlAgilityPack;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Linq;

namespace Platforms.YY
{
    /// <summary>
    /// Join-queue message carrying a uid, a mode and a list of extended member records, written in
    /// that order.
    /// </summary>
    internal class PJoinQueue : ProtoBase
    {
        internal uint uid = 0;
        internal uint mode = 0;
        internal IList<POnMemberAddExt> uinfos = new List<POnMemberAddExt>();
        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);

            // The writes go to this.stream rather than the parameter, so they rely on what
            // base.Marshall leaves in that field.
            this.stream.WriteUInt32(uid);
            this.stream.WriteUInt32(mode);
            this.stream.WriteList<POnMemberAddExt>(uinfos, (YYMemoryStream x, POnMemberAddExt y) => y.Marshall(x));
        }
        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            uid = this.stream.ReadUInt32();

            // mode and uinfos are optional on the wire: when the stream ends right after uid they
            // keep their defaults, 0 and an empty list.
            if (this.stream.Length > this.stream.Position)
            {
                mode = this.stream.ReadUInt32();
                uinfos = this.stream.ReadList<POnMemberAddExt>(x =>
                {
                    POnMemberAddExt p = new POnMemberAddExt();
                    p.Unmarshall(x);
                    return p;
                });
            }
        }
    }

    /// <summary>
    /// Online user record held as two property maps, one of numbers and one of byte strings, keyed
    /// by the small ids in the OL_ constants.
    /// </summary>
    internal class POnlineUser : ProtoBase
    {
        internal static uint OL_IP = 1;

        internal static uint OL_TOPSID = 2;

        internal static uint OL_SUBSID = 3;

        internal static uint OL_TYPE = 4;

        internal static uint OL_JIFEN = 5;

        internal static uint OL_TIMESTAMP = 6;

        internal static uint OL_GENDER = 7;

        internal static uint OL_SRCSID = 8;

        internal static uint OL_TERMINAL = 9;

        internal static uint OL_USERJIFEN = 10;

        internal static uint OL_RANK = 11;

        internal static uint OL_UID = 12;

        internal static uint OL_PCINFO = 16;

        internal static uint OL_ROLE = 17;

        internal static uint OL_NICK = 18;

        internal static uint OL_SIGN = 19;

        internal static uint OL_VIP = 20;

        /// <summary>
        /// Keys are read as a single byte and widened to uint, so only ids 0 to 255 can occur.
        /// </summary>
        internal IDictionary<uint, uint> IntProp_t = new Dictionary<uint, uint>();

        internal IDictionary<uint, byte[]> StrProp_t = new Dictionary<uint, byte[]>();

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            // Each map is a 32-bit count followed by pairs: a one-byte key, then a 32-bit value
            // here or a 16-bit length-prefixed byte array for StrProp_t.
            IntProp_t = this.stream.ReadDictionary<uint, uint>(x => Convert.ToUInt32(x.ReadByte()), x => x.ReadUInt32());

            StrProp_t = this.stream.ReadDictionary<uint, byte[]>(x => Convert.ToUInt32(x.ReadByte()), x => x.ReadBytes());
        }

        /// <summary>
        /// Parses the OL_ROLE bytes as their own stream into a RolesArray; returns an empty list,
        /// never null, when the entry is missing or empty.
        /// </summary>
        internal List<MRolerAndCh> getRoleArray()
        {
            List<MRolerAndCh> results = new List<MRolerAndCh>();

            if (StrProp_t.ContainsKey(OL_ROLE))
            {
                byte[] roleS_t = StrProp_t[OL_ROLE];
                if (roleS_t.Length != 0)
                {
                    RolesArray r = new RolesArray();
                    r.Unmarshall(new YYMemoryStream(roleS_t));
                    results = r.roles.ToList();
                }
            }
            return results;
        }

        /// <summary>
        /// Returns null when OL_VIP is missing or holds no bytes, so callers must check before use;
        /// otherwise the bytes are parsed as a UserVipInfo.
        /// </summary>
        internal UserVipInfo getVipInfo()
        {
            UserVipInfo info = null;
            if (StrProp_t.ContainsKey(OL_VIP))
            {
                byte[] vipS_t = StrProp_t[OL_VIP];
                if (vipS_t.Length != 0)
                {
                    info = new UserVipInfo();
                    info.Unmarshall(new YYMemoryStream(vipS_t));
                }
            }
            return info;
        }
    }

    /// <summary>
    /// Wrapper that lets a role list embedded as a byte string be decoded with the usual
    /// count-prefixed list format.
    /// </summary>
    internal class RolesArray : ProtoBase
    {
        internal IList<MRolerAndCh> roles = new List<MRolerAndCh>();

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            roles = this.stream.ReadList<MRolerAndCh>(x =>
            {
                MRolerAndCh m = new MRolerAndCh();
                m.Unmarshall(x);
                return m;
            });
        }
    }

    /// <summary>
    /// Member-joined record; fields are read in declaration order, with nick and sign as 16-bit
    /// length-prefixed byte arrays.
    /// </summary>
    internal class POnMemberAdd : ProtoBase
    {
        internal uint uid = 0;
        internal byte[] nick = new byte[]{};
        internal byte[] sign = new byte[]{};
        internal uint pid = 0;
        internal uint uinfoJifen = 0;
        internal uint smemberJifen = 0;
        internal int sex = 0;
        internal IList<MRolerAndCh> rolers = new List<MRolerAndCh>();

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            uid = this.stream.ReadUInt32();
            nick = this.stream.ReadBytes();
            sign = this.stream.ReadBytes();
            pid = this.stream.ReadUInt32();
            uinfoJifen = this.stream.ReadUInt32();
            smemberJifen = this.stream.ReadUInt32();
            // A single byte; MemoryStream.ReadByte returns -1 at end of stream, and that value
            // would land in sex.
            sex = this.stream.ReadByte();
            // The role list comes last, so POnMemberAdd2 appends ip and pcInfo after it.
            rolers = this.stream.ReadList<MRolerAndCh>(x =>
            {
                MRolerAndCh m = new MRolerAndCh();
                m.Unmarshall(x);
                return m;
            });
        }
    }

    internal class POnMemberAdd2 : POnMemberAdd
    {
        internal uint ip = 0;
        internal byte[] pcInfo = new byte[] { };

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            // ip and pcInfo are read right after the parent's fields with no remaining-byte check.
            ip = this.stream.ReadUInt32();
            pcInfo = this.stream.ReadBytes();
        }
    }

    internal class POnMemberAddExt : POnMemberAdd2
    {
        internal static uint UINFO_EXT_VIP = 0;

        /// <summary>
        /// Extra per-member data keyed by a 32-bit int, each value a length-prefixed byte array,
        /// read after all POnMemberAdd2 fields.
        /// </summary>
        internal IDictionary<int, byte[]> extInfo = new Dictionary<int, byte[]>();

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            extInfo = this.stream.ReadDictionary<int, byte[]>(x => x.ReadInt32(), x => x.ReadBytes());
        }
    }

    /// <summary>
    /// Member-removed record, uid then sid, and the root of the kick-off inheritance chain.
    /// </summary>
    internal class POnMemberRemove : ProtoBase
    {
        internal uint uid = 0;
        internal uint sid = 0;

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            uid = this.stream.ReadUInt32();
            sid = this.stream.ReadUInt32();
        }
    }

    /// <summary>
    /// Adds admin and toCh after PSessKickOff's uid, sid, reason and secs.
    /// </summary>
    internal class POnSessKickOff : PSessKickOff
    {
        internal uint admin = 0;
        internal uint toCh = 0;

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            admin = this.stream.ReadUInt32();
            toCh = this.stream.ReadUInt32();
        }
    }

    internal class POnSessKickOff2 : POnSessKickOff
    {
        internal uint type = 0; 

        /// <summary>
        /// Full wire order for this class is uid, sid, reason, secs, admin, toCh, type, each level
        /// of the chain reading its own part.
        /// </summary>
        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            type = this.stream.ReadUInt32();
        }
    }

    /// <summary>
    /// Channel user count push: a 32-bit total, then a count-prefixed map of uint to uint.
    /// </summary>
    internal class PPushChannelUserCount : ProtoBase
    {
        internal uint totalCount = 0;
        internal IDictionary<uint, uint> subCount = new Dictionary<uint, uint>();

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            totalCount = this.stream.ReadUInt32();
            subCount = this.stream.ReadDictionary<uint, uint>(x => x.ReadUInt32(), x => x.ReadUInt32());
        }
    }

    /// <summary>
    /// Request only, with no Unmarshall override. Example: topSid 7, uids [1, 2], type 0 writes 7,
    /// count 2, 1, 2, 0, each as a 32-bit value in the stream's byte order.
    /// </summary>
    internal class PQueryUserInfoReq : ProtoBase
    {
        internal uint topSid = 0;
        internal IList<uint> uidlist = new List<uint>();
        internal uint type = 0;

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            this.stream.WriteUInt32(topSid);
            this.stream.WriteList<uint>(uidlist, (YYMemoryStream x, uint y) => x.WriteUInt32(y));
            this.stream.WriteUInt32(type);
        }
    }

    /// <summary>
    /// Response whose users map is keyed by a uint and holds POnlineUser values decoded in place
    /// from the same stream.
    /// </summary>
    internal class PQueryUserInfoRes : ProtoBase
    {
        internal uint topSid = 0;
        internal IDictionary<uint, POnlineUser> users = new Dictionary<uint, POnlineUser>();
        internal uint type = 0;
        internal IList<uint> leaves = new List<uint>();

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            topSid = this.stream.ReadUInt32();
            users = this.stream.ReadDictionary<uint, POnlineUser>(x => x.ReadUInt32(), x =>
            {
                POnlineUser p = new POnlineUser();
                p.Unmarshall(x);
                return p;
            });
            // type and leaves are optional: a reply that ends after users keeps type 0 and an
            // empty leaves list.
            if (this.stream.Length > this.stream.Position)
            {
                type = this.stream.ReadUInt32();
                leaves = this.stream.ReadList<uint>(x => x.ReadUInt32());
            }
        }
    }

    /// <summary>
    /// Adds a length-prefixed reason and a 32-bit secs value after POnMemberRemove's uid and sid.
    /// </summary>
    internal class PSessKickOff : POnMemberRemove
    {
        internal byte[] reason = new byte[] { };
        internal uint secs = 0;

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            reason = this.stream.ReadBytes();
            secs = this.stream.ReadUInt32();
        }
    }

    /// <summary>
    /// Map from a 32-bit key to Properties, each value decoded from the same stream right after its
    /// key.
    /// </summary>
    internal class SidMapProperties : ProtoBase
    {
        internal IDictionary<uint, Properties> mapp = new Dictionary<uint, Properties>();

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);

            this.mapp = this.stream.ReadDictionary(x => x.ReadUInt32(),
                x => { var data = new Properties(); data.Unmarshall(x); return data; });
        }
    }

    /// <summary>
    /// VIP data decoded from POnlineUser's OL_VIP bytes and also writable through Marshall.
    /// </summary>
    internal class UserVipInfo : ProtoBase
    {
        internal static uint ENUM_VIP_COMMON = 0;

        internal static uint ENUM_VIP_PL_DIAMOND = 1;

        internal static uint ENUM_VIP_PL_SUPER = 2;

        internal uint vipLevel = 0;
        internal uint vipJifen = 0;
        internal uint reserved = 0;
        internal IDictionary<ushort, byte[]> vtPrivilege = new Dictionary<ushort, byte[]>();
        internal uint sort_value_ = 0;
        internal uint sort_tips_type_ = 1;
        internal IDictionary<ushort, byte[]> plDiamond = new Dictionary<ushort, byte[]>();
        internal IList<ushort> vipTypes = new List<ushort>();

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
            // vipLevel and reserved travel as one byte each; Convert.ToByte throws
            // OverflowException for values above 255.
            this.stream.WriteByte(Convert.ToByte(vipLevel));
            this.stream.WriteUInt32(vipJifen);
            this.stream.WriteByte(Convert.ToByte(reserved));
            // Dictionaries are written as a 32-bit count, then 16-bit keys with length-prefixed
            // values, matching the reads below.
            this.stream.WriteDictionary<ushort, byte[]>(vtPrivilege, (YYMemoryStream x, ushort y) => x.WriteUInt16(y), (YYMemoryStream x, byte[] y) => x.WriteBytes(y));
            this.stream.WriteUInt32(sort_value_);
            this.stream.WriteUInt32(sort_tips_type_);
            this.stream.WriteDictionary<ushort, byte[]>(plDiamond, (YYMemoryStream x, ushort y) => x.WriteUInt16(y), (YYMemoryStream x, byte[] y) => x.WriteBytes(y));
            this.stream.WriteList<ushort>(vipTypes, (YYMemoryStream x, ushort y) => x.WriteUInt16(y));
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
            vipLevel = Convert.ToUInt32(this.stream.ReadByte());
            vipJifen = this.stream.ReadUInt32();
            reserved = Convert.ToUInt32(this.stream.ReadByte());
            vtPrivilege = this.stream.ReadDictionary<ushort, byte[]>(x => x.ReadUInt16(), x => x.ReadBytes());
            sort_value_ = this.stream.ReadUInt32();
            sort_tips_type_ = this.stream.ReadUInt32();
            // plDiamond and vipTypes are read only if bytes remain, though Marshall always writes
            // them, so a short payload decodes with both empty.
            if (this.stream.Length > this.stream.Position)
            {
                plDiamond = this.stream.ReadDictionary<ushort, byte[]>(x => x.ReadUInt16(), x => x.ReadBytes());
                vipTypes = this.stream.ReadList<ushort>(x => x.ReadUInt16());
            }
        }
    }
}
