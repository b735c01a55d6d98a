/*
 * Declares a disposable contract for pushing and popping MemoryStream instances.
 */
using System;
using System.IO;

namespace SilentOrbit.ProtocolBuffers
{
    public interface MemoryStreamStack : IDisposable
    {
        void Push(MemoryStream stream);
        MemoryStream Pop();
    }
}
