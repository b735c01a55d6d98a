/*
 * Holds the magic and sid values from the server's Asign packet, stored in the context for room
 * joins.
 */
namespace Platforms.Zhangyu
{
    class TcpContext
    {
        public int Magic { get; set; }

        public int Sid { get; set; }
    }
}
