namespace Platforms.YY
{
    /// <summary>
    /// The channel join's answer; its arrival alone moves the login on, no field is read.
    /// </summary>
    internal class PJoinChannelRes : ProtoBase
    {
    }
}
