/*
 * Pools MemoryStream instances across threads: Pop reuses a pushed stream if one is present, else
 * creates one, and Push adds a stream back without resetting it. Dispose always throws.
 */
using System;
using System.Collections.Concurrent;
using System.IO;

namespace Platforms.Quarevio.Proto2
{
    class ConcurrentBagStack : MemoryStreamStack, IDisposable
    {
        public MemoryStream Pop()
        {
            MemoryStream stream;
            if (bag.TryTake(out stream))
                return stream;
            return new MemoryStream();
        }

        public void Push(MemoryStream stream)
        {
            bag.Add(stream);
        }

        private ConcurrentBag<MemoryStream> bag = new ConcurrentBag<MemoryStream>();

        public void Dispose()
        {
            throw new InvalidOperationException("ConcurrentBagStack.Dispose() should not be called.");
        }
    }
}
