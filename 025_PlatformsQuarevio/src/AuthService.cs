/*
 * Empty class; ConfigureService registers its type as the platform's AuthService.
 */
using Calabash.Platform.Protocol.ServerContract;

namespace Platforms.Quarevio
{
    class AuthService
    {
    }
}
