/*
 * Names the protobuf wire types held in a field key's low three bits.
 */
namespace Platforms.Kuaishou {
    public enum Wire {

        Varint = 0,

        Fixed64 = 1,

        LengthDelimited = 2,

        Fixed32 = 5,

    }

}
