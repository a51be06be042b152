/*
 * Decrypts passphrase-keyed input streams into a destination file using the Rc4 class. There are
 * two paths. Rc4Decrypt treats the whole input as ciphertext and rejects the key if the first
 * decrypted block does not start with "RIFF". VawDecrypt and VawDecryptLifeStream walk a RIFF/WAVE
 * chunk layout, decrypt only "data" chunks, copy everything else unchanged and return an MD5 hash.
 * Both paths re-key the cipher for every 4096-byte block using that block's index. The key must be
 * set through the constructor or SetKey first, and the writer helpers update the progress counters
 * that Progress reads.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace com.selraren.ServiceAPI
{
    public class Vaw
    {
        /// <summary>
        /// Result codes the decrypt methods return in place of throwing; FileIO covers the
        /// file-not-found and directory-not-found exceptions they catch, while other exceptions
        /// propagate to the caller.
        /// </summary>
        public enum VawErr
        {
            NoError,
            NoKey,
            WrongKey,
            FileIO,
            Delete,
        };


        /// <summary>
        /// One byte per passphrase character; a zero-length key makes the public decrypt methods
        /// return NoKey.
        /// </summary>
        private byte[] key;
        /// <summary>
        /// Shared by OpenWriter, WriteToWriter and CloseWriter while a file streams, and read by
        /// Progress; progressPos counts bytes passed to the writer, even when no writer could be
        /// opened.
        /// </summary>
        private long progressSize, progressPos;



        public Vaw(string passphrase)
        {
            SetKey(passphrase);
        }



        public void SetKey(string passphrase)
        {
            int i;

            // A null or empty passphrase yields a zero-length key rather than an exception.
            int len = (passphrase != null && passphrase.Length >= 1)
                ? passphrase.Length
                : 0;


            key = new byte[len];

            for (i = 0; i < len; i++)
                key[i] = (byte)passphrase[i];
        }




        /// <summary>
        /// Only the first decrypted block is checked, and the destination file is created after
        /// that check passes, so a wrong key produces WrongKey without creating the file.
        /// </summary>
        public VawErr Rc4Decrypt(BinaryReader reader, string dstFilename)
        {
            byte[] buf = new byte[4096];
            int i;
            int len;
            int total;

            if (key.Length == 0)
                return VawErr.NoKey;

            try
            {
                BinaryWriter writer = null;
                Rc4 rc4 = new Rc4();

                // Starting at 4096 lets the loop run at least once; it stops after the pass in
                // which Read returns 0, which writes nothing.
                len = 4096;
                total = 0;


                while (len != 0)
                {
                    len = reader.Read(buf, 0, buf.Length);

                    // total counts blocks, not bytes, so each block gets a fresh keystream seeded
                    // by its index (0, 1, 2...) and no cipher state carries over between blocks.
                    rc4.Rc4InitKey(key, total);

                    for (i = 0; i < len; i++)
                    {
                        buf[i] = rc4.Rc4Crypt(buf[i]);
                    }


                    if (total == 0)
                    {
                        // first block must be a valid WAV-file
                        if (buf[0] != (byte)'R' ||
                            buf[1] != (byte)'I' ||
                            buf[2] != (byte)'F' ||
                            buf[3] != (byte)'F')
                        {
                            reader.Close();

                            return VawErr.WrongKey;
                        }


                        writer = new BinaryWriter(new FileStream(dstFilename, FileMode.Create, FileAccess.Write));
                    }


                    if (writer != null)
                        writer.Write(buf, 0, len);

                    total++;
                }


                if (writer != null)
                    writer.Close();


                reader.Close();
            }
            catch (FileNotFoundException)
            {
                return VawErr.FileIO;
            }
            catch (DirectoryNotFoundException)
            {
                return VawErr.FileIO;
            }


            return VawErr.NoError;
        }


        /// <summary>
        /// Checks the key up front so callers get NoKey and an empty hash; the reader is closed
        /// after VawDecryptLifeStream returns with any result.
        /// </summary>
        public VawErr VawDecrypt(BinaryReader reader, string dstFilename, long size, out byte[] md5Hash)
        {
            if (key.Length == 0)
            {
                md5Hash = new byte[0];

                return VawErr.NoKey;
            }

            VawErr err = VawDecryptLifeStream(reader, dstFilename, size, out md5Hash);

            reader.Close();

            return err;
        }


        // open the output stream for the decoded WAV (for MT decoding use one thread only)
        private BinaryWriter OpenWriter(string filename, int size)
        {
            BinaryWriter writer;
            Stream stream;

            // Any exception opening the file is swallowed here; the null writer makes later writes
            // no-ops, and VawDecryptLifeStream reports it as FileIO only after reading the input
            // through.
            try
            {
                stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
            }
            catch
            {
                stream = null;
            }

            if (stream == null)
                writer = null;
            else
                writer = new BinaryWriter(stream);

            // Resetting progress here means each streamed file starts again at 0%.
            progressPos = 0;
            progressSize = size;

            return writer;
        }


        private void WriteToWriter(BinaryWriter writer, byte[] buf, int len)
        {
            if (writer != null)
                // write everything to disk that has successfully been decoded
                writer.Write(buf, 0, len);

            progressPos += len;
        }


        private void CloseWriter(BinaryWriter writer)
        {
            // Forces Progress to report 100% once the file is finished, even if fewer than size
            // bytes were read.
            progressPos = progressSize;

            if (writer != null)
                writer.Close();
        }


        /// <summary>
        /// Compares maxLen bytes starting at each offset; for example, a 12-byte header against
        /// "RIFF" with maxLen 4 compares buf[0..3] with 'R','I','F','F'.
        /// </summary>
        private bool ByteArrayCompare(byte[] a1, byte[] a2, int offset1, int offset2, int maxLen)
        {
            int remainingBytes1;
            int remainingBytes2;
            bool equal = true;
            int i;

            remainingBytes1 = a1.Length - offset1;
            remainingBytes2 = a2.Length - offset2;

            if ((remainingBytes1 < 0) || (remainingBytes2 < 0))
                return false;

            // When either whole array is shorter than maxLen, the arrays count as equal only if
            // their lengths match, and then all of a1's bytes are compared.
            if ((a1.Length < maxLen) || (a2.Length < maxLen))
            {
                // if just comparing maxLen chars is not possible, the arrays only are the same iff their lenghts are the same
                if (a1.Length != a2.Length)
                {
                    equal = false;
                    maxLen = 0;
                }
                else
                {
                    maxLen = a1.Length;
                }
            }


            for (i = 0; i < maxLen; i++)
            {
                if (a1[offset1 + i] != a2[offset2 + i])
                {
                    equal = false;
                    break;
                }
            }

            return equal;
        }


        /// <summary>
        /// Repeats Read until size bytes are filled or the stream returns 0, so a short count means
        /// end of input.
        /// </summary>
        private int ReadBytes(BinaryReader reader, byte[] buf, int size)
        {
            int newRead;
            int readAmount = 0;

            while (size > 0)
            {
                newRead = reader.Read(buf, readAmount, size);
                if (newRead == 0)
                    break;

                size -= newRead;
                readAmount += newRead;
            }

            return readAmount;
        }


        // do VAW decryption continuously from/to streams (no temporary complete copies in memory of the original or decoded wav-file!)
        public VawErr VawDecryptLifeStream(BinaryReader reader, string dstFilename, long size, out byte[] md5Hash)
        {
            try
            {
                byte[] buf = new byte[4096];
                int n;
                long total;
                Rc4 rc4 = new Rc4();
                MD5 md5 = MD5.Create();
                BinaryWriter writer;

                writer = OpenWriter(dstFilename, (int)size);

                // Reads the 12-byte RIFF header: "RIFF", a 4-byte length, then "WAVE"; inputs
                // shorter than 12 bytes take the copy path.
                n = ReadBytes(reader, buf, (size < 12) ? (int)size : 12);
                if (n != 12 || !ByteArrayCompare(buf, Encoding.ASCII.GetBytes("RIFF"), 0, 0, 4) || !ByteArrayCompare(buf, Encoding.ASCII.GetBytes("WAVE"), 8, 0, 4))
                {
                    // is not a WAV-file - just copy everything unchanged
                    md5.TransformBlock(buf, 0, n, buf, 0);
                    WriteToWriter(writer, buf, n);

                    for (total = 12; total < size; total += n)
                    {
                        long readLen = size - total;
                        if (readLen > buf.Length)
                            readLen = buf.Length;

                        n = reader.Read(buf, 0, (int)readLen);
                        if (n == 0)
                            break;

                        md5.TransformBlock(buf, 0, n, buf, 0);
                        WriteToWriter(writer, buf, n);
                    }
                }
                else
                {
                    // is a WAV-file
                    int totalSize = ((int)buf[4]) + 0x100 * ((int)buf[5]) + 0x10000 * ((int)buf[6]) + 0x1000000 * ((int)buf[7]);
                    int chunkSize;
                    bool mustDecrypt;
                    int offset;
                    int readAmount;

                    // Clamps the declared length so the chunk walk never plans beyond the
                    // caller-supplied size.
                    if (totalSize + 8 > size)
                        totalSize = (int)size - 8;

                    WriteToWriter(writer, buf, n);

                    for (total = 12; total <= totalSize + 8 - 8; )
                    {
                        // Each chunk starts with a 4-byte id; a short read ends the walk after the
                        // partial bytes are copied through.
                        n = ReadBytes(reader, buf, 4);
                        if (n != 4)
                        {
                            WriteToWriter(writer, buf, n);
                            break;
                        }
                        chunkSize = n;

                        // Only chunks whose id is "data" are decrypted and hashed; all other
                        // chunks are copied as they are.
                        mustDecrypt = ByteArrayCompare(buf, Encoding.ASCII.GetBytes("data"), 0, 0, 4);
                        WriteToWriter(writer, buf, n);

                        // read length of chunk data
                        n = ReadBytes(reader, buf, 4);
                        if (n != 4)
                        {
                            WriteToWriter(writer, buf, n);
                            break;
                        }
                        // chunkSize now holds the 8 header bytes, so total + chunkSize + offset is
                        // this chunk's absolute byte position.
                        chunkSize += n;

                        int dataSize = 0x1000000 * ((int)buf[3]) + 0x10000 * ((int)buf[2]) + 0x100 * ((int)buf[1]) + ((int)buf[0]);
                        WriteToWriter(writer, buf, n);

                        // Stops at the chunk's declared length, at end of input, or at the size
                        // limit, whichever comes first.
                        for (offset = 0; n > 0 && offset < dataSize && total + chunkSize + offset < size; offset += n)
                        {
                            int readLen = dataSize - offset;

                            if (readLen > buf.Length)
                                readLen = buf.Length;

                            if (readLen + total + chunkSize + offset > size)
                                readLen = (int)(size - (total + chunkSize + offset));

                            readAmount = 0;
                            n = 0;

                            // Fills up to readLen so that blocks stay 4096 bytes wide, keeping
                            // offset / buf.Length equal to the block index.
                            while (n < readLen)
                            {
                                readAmount = reader.Read(buf, n, readLen - n);

                                n += readAmount;

                                if (readAmount == 0)
                                    break;
                            }


                            if (mustDecrypt)
                            {
                                // With an empty key, data chunks pass through unencrypted but are
                                // still hashed; VawDecrypt prevents this case by returning NoKey
                                // first.
                                if (key.Length != 0)
                                {
                                    // Re-keys per 4096-byte block of this chunk's data; for
                                    // example, offset 8192 selects block index 2.
                                    rc4.Rc4InitKey(key, offset / buf.Length);

                                    for (int i = 0; i < n; i++)
                                        buf[i] = rc4.Rc4Crypt(buf[i]);
                                }

                                // produce MD5 of the WAV sound data block
                                md5.TransformBlock(buf, 0, n, buf, 0);
                            }

                            WriteToWriter(writer, buf, n);
                        }

                        // total moves past the header plus the data bytes actually read, so the
                        // next pass starts at the following chunk id.
                        chunkSize += offset;
                        total += chunkSize;
                    }

                    // Copies any bytes after the declared RIFF length, unchanged and unhashed,
                    // until size is reached.
                    while (total < size)
                    {
                        // write possibly missingLIST chunk
                        n = reader.Read(buf, 0, (int)Math.Min(buf.Length, size - total));
                        if (n == 0)
                            break;
                        WriteToWriter(writer, buf, n);
                        total += n;
                    }
                }

                // finalize MD5 computation
                md5.TransformFinalBlock(buf, 0, 0);

                md5Hash = md5.Hash;
                CloseWriter(writer);

                // the destination could not be opened: the input was read through, but nothing was written
                if (writer == null)
                    return VawErr.FileIO;
            }
            catch (FileNotFoundException)
            {
                md5Hash = new byte[0];

                return VawErr.FileIO;
            }

            catch (DirectoryNotFoundException)
            {
                md5Hash = new byte[0];

                return VawErr.FileIO;
            }

            return VawErr.NoError;
        }



        /// <summary>
        /// Integer percentage of bytes written; for example, 2048 of 8192 gives 25, and an unset or
        /// zero size gives 0.
        /// </summary>
        public int Progress()
        {
            return (progressSize <= 0) ? 0 : (int)(100 * progressPos / progressSize);
        }
    }
}
