using System.Collections.Generic;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.Look
{
    partial class AuthService : IAuthService
    {
        /// <summary>
        /// The platform has no sign-in: no user is read from the cookies.
        /// </summary>
        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            return Task.FromResult<User>(null);
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
        }
    }
}
