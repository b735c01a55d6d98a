/*
 * Reads the Douyu login cookies into a User and attaches them to the connection's RoomSession.
 * SetAuth creates that session on first use, so the later reply handlers can read it from the
 * context.
 */
using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;
using Platforms.Douyu.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;

namespace Platforms.Douyu.Proto.Custom
{
    internal class DouyuAuthService : IAuthService
    {
        /// <summary>
        /// Runs on a task: the acf_username cookie becomes the Id, and the acf_nickname cookie
        /// becomes both Name and NickName. A missing cookie leaves TryGetValue's out value null. A
        /// null dictionary yields a null User.
        /// </summary>
        Task<User> IAuthService.GetUser(IDictionary<string, string> cookies)
        {
            return Task.Factory.StartNew(() =>
            {
                if (cookies == null)
                    return null;
                string name = string.Empty;
                string nickname = string.Empty;
                cookies.TryGetValue("acf_username", out name);
                cookies.TryGetValue("acf_nickname", out nickname);
                // Decodes three times so that a nickname percent-encoded up to three times comes
                // out as plain text.
                for (int i = 0; i < 3; i++)
                    nickname = HttpUtility.UrlDecode(nickname);
                return new User
                {
                    Id = name,
                    Name = nickname,
                    NickName = nickname
                } as User;
            });
        }

        void IAuthService.SetAuth(IDictionary<string, string> cookies, IProtocolContext context)
        {
            RoomSession session = context.Get<RoomSession>();
            if (session == null)
            {
                session = new RoomSession(context);
                context.Set(session);
            }
            // Blocks on the task so the user is in the session before SetAuth returns.
            var user = ((IAuthService)this).GetUser(cookies).Result;
            session.cookies = cookies;
            session.LongUser = user;
        }
    }
}
