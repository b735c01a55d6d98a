namespace Platforms.Panda.DTO
{
    /// <summary>
    /// Payloads of type 212 and 1006 messages; their handlers read nothing.
    /// </summary>
    class Class212
    {
    }

    class Class1006
    {
    }
}
