/*
 * One link in a singly linked chain of pending writes: fn is called with val, a target buffer and
 * an offset, and len is how many bytes it fills.
 */
using System;

namespace Platforms.Callarel.Model
{
    internal class Node
    {
        internal Action<object, byte[], int> fn;
        internal int len;
        internal Node next;
        internal dynamic val;

        internal Node()
        {
        }

        internal Node(int t, dynamic n)
        {
            len = t;
            next = null;
            val = n;
        }

        internal Node(Action<object, byte[], int> f, int t, object n)
        {
            fn = f;
            len = t;
            next = null;
            val = n;
        }
    }
}
