/*
 * Link-mic states as protobuf enum values: disabled, enabled, or following-only.
 */
#pragma warning disable 1591, 0612, 3021

using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto {
    public enum LinkmicStatus {
            
        DISABLE = 0,

        ENABLE = 1,

        JUST_FOLLOWING = 2
    }
}


#pragma warning restore 1591, 0612, 3021
