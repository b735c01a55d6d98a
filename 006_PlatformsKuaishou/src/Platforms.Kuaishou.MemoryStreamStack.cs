/*
 * Contract for a pool that hands out and takes back reusable MemoryStreams.
 */
using System;
using System.IO;

namespace Platforms.Kuaishou {
    public interface MemoryStreamStack : IDisposable {

        MemoryStream Pop();

        void Push(MemoryStream stream);

    }

}
