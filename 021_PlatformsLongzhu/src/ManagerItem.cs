/*
 * Holds a user id, user name and integer role id as settable internal properties.
 */
#region
using Newtonsoft.Json;
using System;
#endregion
namespace Platforms.Longzhu
{
    class ManagerItem
    {
        internal String UserId { set; get; }
        internal String UserName { set; get; }
        internal int RoleId { set; get; }
    }
}
