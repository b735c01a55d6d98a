/*
 * Enum of packet type codes, each member given an explicit numeric value.
 */
namespace Platforms.Panda
{
    enum ByteDataType
    {
        数据格式确认包=6,
        心跳确认包=1,
    }
}
