/*
 * Holds per-room session state as plain internal fields, roomId, token, uid, pvid, cookies and
 * three flags, with no behavior.
 */
using Calabash.Platform.Model;
using System.Collections.Generic;

namespace Platforms.Meipai
{
    class RoomSession
    {
        internal string roomId;
        internal bool isInit;
        internal string token;
        internal string uid;
        internal string pvid;
        internal bool isLogin;
        internal bool auth;
        internal IDictionary<string, string> cookies;
    }
}
