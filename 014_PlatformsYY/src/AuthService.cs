/*
 * Authentication stub for this platform: both IAuthService members throw NotSupportedException, so
 * any cookie-based login or user lookup through it fails.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Calabash.Platform.Utility;

namespace Platforms.YY
{
    /// <summary>
    /// ConfigureService registers this type as the platform's AuthService, so callers reaching it
    /// get the exception.
    /// </summary>
    sealed internal class AuthService : IAuthService
    {
        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
            throw new NotSupportedException();
        }

        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            throw new NotSupportedException();
        }
    }
}
