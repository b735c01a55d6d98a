/*
 * Per-room state kept in the protocol context, read by DanmuHelper to filter messages by room and
 * artist and to map ranks to grades.
 */
using Calabash.Platform.Model;
using System.Collections.Generic;

namespace Platforms.Quarevio.Model
{
    class RoomSession
    {
        internal byte[] gtKey;

        internal uint iRoomId;
        internal byte[] aRoomid;
        internal byte[] aUuid;
        internal string sUuid;
        internal byte[] aArtistId;

        internal List<Gift> GiftList;
        internal Dictionary<uint, UserGrade> GradeMap = new Dictionary<uint, UserGrade>();
    }
}
