/*
 * One decoded packet: a CSHead header and raw body bytes.
 */
using Platforms.Quarevio.Proto2;

namespace Platforms.Quarevio.Model
{
    class Packet
    {
        internal CSHead head;
        internal byte[] body;
    }
}
