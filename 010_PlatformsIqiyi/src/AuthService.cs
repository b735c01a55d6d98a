/*
 * Implements the authentication contract without any real login: GetUser returns a new, empty User
 * from a background task, and SetAuth leaves the cookies and context untouched.
 */
using System.Collections.Generic;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Model;
using System.Threading.Tasks;

namespace Platforms.Iqiyi
{
    class AuthService : IAuthService
    {
        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            return Task.Factory.StartNew(() => 
            {
                return new User(); 
            });
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
        }
    }
}
