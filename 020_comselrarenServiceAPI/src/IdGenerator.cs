/*
 * Hands out ids across threads by atomically incrementing a counter seeded from the current UTC
 * tick count.
 */
using System;
using System.Threading;

namespace com.selraren.ServiceAPI
{
    public static class IdGenerator
    {
        public static uint NewId()
        {
            return (uint)Interlocked.Increment(ref lastId);
        }

        private static int lastId = (int)DateTime.UtcNow.Ticks;
    }
}
