/*
 * Read forwards to the source and then scans the bytes just read. It keeps a per-channel peak of
 * absolute sample values across calls, and raises StreamVolume every samplesPerNotification frames
 * before starting the peaks again. WaveFormat, Length and Position are the source's own, and
 * disposing this stream also disposes the source.
 */
using System;
using NAudio.Wave;

namespace com.selraren.CallBrowser
{
  /// <summary>
  /// Passes a 32-bit float stream through unchanged and reports the peak of each channel every
  /// samplesPerNotification sample frames through StreamVolume.
  /// </summary>
  public class MeteringStream : WaveStream
  {
    private readonly WaveStream source;
    /// <summary>
    /// The constructor raises values below 1 to 1, so a notification comes at least once per frame.
    /// </summary>
    private readonly int samplesPerNotification;
    /// <summary>
    /// One slot per channel, holding the largest absolute value seen since the last notification.
    /// </summary>
    private readonly float[] maxSamples;
    /// <summary>
    /// Frames seen since the last notification, kept between Read calls.
    /// </summary>
    private int sampleCount;

    public event EventHandler<StreamVolumeEventArgs> StreamVolume;

    public MeteringStream(WaveStream source, int samplesPerNotification)
    {
      // Read decodes every 4 bytes as a float, so other encodings or sample sizes are refused
      // here.
      if (source.WaveFormat.Encoding != WaveFormatEncoding.IeeeFloat || source.WaveFormat.BitsPerSample != 32)
      {
        throw new ArgumentException("a 32-bit float stream is required", nameof(source));
      }
      this.source = source;
      this.samplesPerNotification = Math.Max(1, samplesPerNotification);
      maxSamples = new float[source.WaveFormat.Channels];
    }

    public override WaveFormat WaveFormat
    {
      get { return source.WaveFormat; }
    }

    public override long Length
    {
      get { return source.Length; }
    }

    public override long Position
    {
      get { return source.Position; }
      set { source.Position = value; }
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
      int read = source.Read(buffer, offset, count);
      int channels = maxSamples.Length;
      // Only whole frames are scanned. For stereo a frame is 8 bytes, so a read of 20 bytes scans
      // offsets 0 and 8, and its last 4 bytes are not metered.
      for (int i = 0; i + 4 * channels <= read; i += 4 * channels)
      {
        for (int channel = 0; channel < channels; channel++)
        {
          float sample = Math.Abs(BitConverter.ToSingle(buffer, offset + i + 4 * channel));
          maxSamples[channel] = Math.Max(maxSamples[channel], sample);
        }
        if (++sampleCount >= samplesPerNotification)
        {
          // Handlers get a copy because the array is cleared right after.
          StreamVolume?.Invoke(this, new StreamVolumeEventArgs { MaxSampleValues = (float[])maxSamples.Clone() });
          sampleCount = 0;
          Array.Clear(maxSamples, 0, channels);
        }
      }
      return read;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        source.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
