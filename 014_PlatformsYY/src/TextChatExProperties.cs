/*
 * Adds eight static ids, 0x01 to 0x08, to Platforms.YY.Properties. Both overrides only call the
 * base, so the encoded form is exactly that of Properties.
 */
namespace Platforms.YY
{
    internal class TextChatExProperties : Platforms.YY.Properties
    {
        internal static uint EXT_VIP_TYPE = 0x01;
        internal static uint EXT_ROLE_TYPE = 0x02;
        internal static uint EXT_GENDER = 0x03;
        internal static uint EXT_IMID = 0x04;
        internal static uint EXT_VIP_LIANGNO = 0x05;
        internal static uint EXT_ACTIVE = 0x06;
        internal static uint EXT_GAMING = 0x07;
        internal static uint EXT_EXTENSION = 0x08;

        internal override void Marshall(YYMemoryStream stream)
        {
            base.Marshall(stream);
        }

        internal override void Unmarshall(YYMemoryStream stream)
        {
            base.Unmarshall(stream);
        }
    }
}
