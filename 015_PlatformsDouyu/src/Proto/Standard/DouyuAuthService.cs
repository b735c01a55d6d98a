/*
 * Implements IAuthService without support: reading a user from cookies and applying cookie auth to
 * a context both throw NotSupportedException. This matches CanSendDanmum being false in the
 * descriptor.
 */
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using System.Threading.Tasks;
using Calabash.Platform.Model;

namespace Platforms.Douyu.Proto.Standard
{
    class DouyuAuthService : IAuthService
    {
        System.Threading.Tasks.Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            throw new System.NotSupportedException();
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
            throw new System.NotSupportedException();
        }
    }
}
