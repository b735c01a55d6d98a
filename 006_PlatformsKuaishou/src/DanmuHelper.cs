/*
 * Property keys shared by the platform descriptor, the room setup and the feed updates.
 */
using Calabash.Platform.Protocol.ServerContract;
using ServerModel=Calabash.Platform.Model;

namespace Platforms.Kuaishou
{
   static class DanmuHelper
    {
        internal static  string UserCount = "UserCount";
        internal static  string ThumbUp = "ThumbUp";
    }
}
