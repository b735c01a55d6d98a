/*
 * Builds a byte message by appending pending writes to a linked chain and emitting them in one
 * pass. Each append records a callback, its exact byte count and a value, and adds the count to
 * len. finish allocates len bytes and runs the callbacks in append order at running offsets.
 * Integers become base-128 varints, seven bits per byte with the high bit marking continuation,
 * and strings become a varint byte length plus UTF-8 bytes.
 */
using System;
using System.Text;
using Platforms.Callarel.Model;

namespace Platforms.Callarel.Util
{
    internal  class Writer
    {
        public Node head;
        public int len;
        public string states;

        public Node tail;

        internal Writer()
        {
            // head is an empty sentinel that is never written; entries start at head.next, and
            // tail is where the next append links in.
            head = tail = new Node();
        }
    }

    internal static class WriterExtend
    {
        public  static Writer uint32(this Writer w,int e)
        {
            // The byte count steps at 2^7, 2^14, 2^21 and 2^28; for example, 300 takes 2 bytes,
            // which uint32Fn writes as AC 02.
            w.tail = w.tail.next = new Node(uint32Fn, e < 128 ? 1 : 16384 > e ? 2 : 2097152 > e ? 3 : 268435456 > e ? 4 : 5, e);
            w.len += w.tail.len;
            return w;
        }


        public static Writer int32(this Writer w, int e)
        {
            // Negative values are sign-extended to 64 bits and always take 10 bytes.
            return 0 > e ? v(w, int32Fn, 10, longBits.fromNumber(e)) : uint32(w,e);
        }


        public static Writer v(this Writer w, Action<object, byte[], int > e, int t, object n)
        {
             w.tail = w.tail.next = new Node(e,t,n);
             w.len += t;
            return w;
        }


        public static Writer _string(this Writer w, string e)
        {
            int c = Encoding.UTF8.GetByteCount(e);
            if (c > 0)
            {
                v(uint32(w, c), stringFn, c, e);
            }
            else
            {
                // An empty string becomes one zero byte, the same as a zero-length prefix.
                v(w, emptyStringFn, 1, 0);
            }
            return w;
        }


        private static LongBits longBits = new LongBits(0, 0);
        public static Writer int64(this Writer w,long e)
        {
            LongBits c = longBits.from(e);
            return v(w,int32Fn, c.length(), c);
        }


        public static byte[] finish(this Writer w)
        {
            byte[] c = new byte[w.len];
            int d = 0;
            for (var e = w.head.next; e != null; e = e.next)
            {
                 // Each callback must fill exactly its node's len bytes, or later entries overlap
                 // or leave gaps.
                 e.fn(e.val, c, d);
                 d += e.len;
            }
            return c;
        }

        public static void int32Fn(dynamic e1, byte[] t, int n)
        {
             var c = e1 as LongBits;
             while(c.hi != 0)
             {
                 t[n++] = (byte) (127 & c.lo | 128);
                 // lo keeps bits above 32 here, so it holds the whole remaining value shifted
                 // right; the LongBits passed in is changed in place.
                 c.lo = c.lo >> 7 | c.hi << 25;
                 c.hi >>= 7;
             }
 
             while(c.lo > 127)
             {
                 t[n++] = (byte) (127 & c.lo | 128);
                 c.lo = c.lo >> 7;
             }
             t[n++] = (byte)c.lo;
        }

        public static void uint32Fn(dynamic e, byte[] t, int n)
        {
            int c = e;
            while (c > 127)
            {
                t[n++] = (byte)(127 & c | 128);
                c >>= 7;
            }
            t[n] = (byte)c;
        }

        public static void stringFn(dynamic e, byte[] t, int n)
        {
            var c = e as string;
            var bytes = Encoding.UTF8.GetBytes(c);
            for (var i = 0 ; i < bytes.Length;i++ )
            {
                t[n + i] = bytes[i];
            }
        }

        public static void emptyStringFn(dynamic e, byte[] t, int n)
        {
            int c = e;
            t[n] = (byte) ( 255 & c);
        }
    }
}
