/*
 * Holds named uint SVID constants so code can compare against a name instead of a bare number. The
 * class is static and internal, so the values are only readable within this assembly.
 */
namespace Platforms.YY
{
    internal static class ProtoSvid
    {
        /// <summary>
        /// Values rise down the list with gaps and each is distinct. Keep any new value unique,
        /// because two names sharing a number could not be told apart in a comparison.
        /// </summary>
        internal const uint LBS_SVID = 1;
        internal const uint SESSION_SVID = 2;
        internal const uint UINFO_SVID = 3;
        internal const uint LINKD_SVID = 4;
        internal const uint SDB_SVID = 7;
        internal const uint SMANAGER_SVID = 8;
        internal const uint UDB_SVID = 10;
        internal const uint ROUTE_SVID = 11;
        internal const uint IMLINKD_SVID = 23;
        internal const uint IMDB_SVID = 29;
        internal const uint IMLBS_SVID = 30;
        internal const uint IMCHAT2D_SVID = 32;
        internal const uint IMAPP_SVID = 35;
        internal const uint IMUINFO_SVID = 38;
        internal const uint IMGETIMID_SVID = 39;
        internal const uint IMCACHE_SVID = 56;
        internal const uint LOCATION_SERVER_SVID = 68;
        internal const uint SERVICE_SVID = 88;
        internal const uint VIDEO_SVID = 98;
        internal const uint LGNSV_SVID = 110;
        internal const uint AIRTICKETAPP_SVID = 120;
        internal const uint VIDEO_LOCAL_SVID = 168;
        internal const uint YYREPUTATION_IM_SVID = 169;
        internal const uint APPMGR_SVID = 210;
        internal const uint COMPONENT_SVID = 211;
        internal const uint SERVERLOGIN_SVID = 233;
    }
}
