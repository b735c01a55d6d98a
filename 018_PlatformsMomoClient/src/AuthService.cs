/*
 * Answers the host's auth contract without real authentication: a user lookup ignores the cookies
 * and yields a User with one fixed nickname, and SetAuth does nothing.
 */
using System.Collections.Generic;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace Platforms.MomoClient
{
    internal class AuthService : IAuthService
    {
        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            return Task.Factory.StartNew(() =>
                {
                    return new User { NickName = "陌陌开播器" };
                });
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
        }
    }
}
