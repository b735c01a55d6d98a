/*
 * Empty type that the platform configuration registers as its auth service.
 */
using Calabash.Platform.Utility;

namespace Platforms.Zhangyu
{
    class AuthService
    {
    }
}
