/*
 * Defines a contract for models that carry a settable string array named ret.
 */
using MihaZupan.Enums.Socks5;
using Newtonsoft.Json;

namespace Platforms.Taobao.Model
{
    public interface ICheckRet
    {
        string[] ret { get; set; }
    }
}
