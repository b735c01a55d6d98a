namespace Calabash.YYConnector
{
    using Platforms.YY;

    /// <summary>
    /// What the app layer's headers and requests write to a Pack and read from an Unpack.
    /// </summary>
    internal interface IMarshallable
    {
        void Marshal(Pack stream);
        void Unmarshal(Unpack stream);
    }
}
