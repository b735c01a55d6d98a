/*
 * Holds room id, name and title plus host id and name as internal string fields.
 */
#region
using Newtonsoft.Json;
using System;
#endregion
namespace Platforms.Longzhu
{
    internal class RoomInfo
    {
        internal String Id;
        internal String Name;
        internal String Title;
        internal String HostId;
        internal String HostName;
    }
}
