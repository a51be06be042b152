using System;
using System.Collections.Concurrent;
using System.IO;

namespace com.selraren.ServiceAPI
{
    /// <summary>
    /// A pipe: what one thread writes, another reads in the same order. Read blocks until data
    /// comes; it gives 0 (end of stream) after ReadTimeout without data or once the stream is
    /// closed and empty. At most maxQueueSize written blocks wait; a further Write blocks.
    /// </summary>
    public class EchoStream : Stream
    {
        private readonly BlockingCollection<byte[]> blocks;
        private byte[] current;
        private int currentOffset;

        public EchoStream(int maxQueueSize)
        {
            blocks = new BlockingCollection<byte[]>(new ConcurrentQueue<byte[]>(), maxQueueSize);
        }

        /// <summary>
        /// Milliseconds Read waits for data; -1 waits for ever.
        /// </summary>
        public override int ReadTimeout { get; set; } = 10000;

        public override bool CanTimeout => true;
        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (count <= 0)
                return;
            byte[] block = new byte[count];
            Buffer.BlockCopy(buffer, offset, block, 0, count);
            blocks.Add(block);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (count <= 0)
                return 0;
            if (current == null || currentOffset >= current.Length)
            {
                current = null;
                try
                {
                    if (!blocks.TryTake(out current, ReadTimeout))
                        return 0;
                }
                catch (InvalidOperationException)
                {
                    return 0;
                }
                currentOffset = 0;
            }
            int n = Math.Min(count, current.Length - currentOffset);
            Buffer.BlockCopy(current, currentOffset, buffer, offset, n);
            currentOffset += n;
            return n;
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No more writes; Read gives what is left, then 0.
        /// </summary>
        public override void Close()
        {
            if (!blocks.IsAddingCompleted)
                blocks.CompleteAdding();
            base.Close();
        }
    }
}
