using Calabash.Platform.Model;
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.Look
{
    partial class AuthService : IAuthService
    {
    }
}
