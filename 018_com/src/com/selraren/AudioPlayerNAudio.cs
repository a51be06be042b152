/*
 * Plays a WAV or MP3 file through NAudio's WaveOut. Start builds a stream chain: a reader, format
 * conversions, a WaveChannel32 that applies volume and pan, and a metering stream that reports
 * peak levels. It then initialises the device with that chain. volumeStream and mainOutputStream
 * point into the chain, and CloseWaveOut tears them down together with the device. Playback ends
 * through the device's PlaybackStopped event, the UpdateState poll or the CurrentTime getter, and
 * each route runs Stop, which closes everything, deletes the played file and raises Stopped.
 */
using System;
using System.IO;
using NAudio.Wave;

namespace com.selraren.CallBrowser
{
    public class AudioPlayerNAudio : AudioPlayer
    {
        private IWavePlayer waveOut;
        private string filename;
        private WaveStream mainOutputStream;
        private WaveChannel32 volumeStream;
        /// <summary>
        /// Kept across files: Start copies these into each new WaveChannel32, and the setters store
        /// them even when nothing is playing.
        /// </summary>
        private float volume = 1.0f;
        private float pan = 0.0f;

        public override void Start(string filename)
        {
            // With a device open, Start acts as a toggle and ignores filename: a playing device is
            // paused and a paused one is resumed. Only a missing or stopped device leads to
            // loading the file.
            if (waveOut != null)
            {
                if (waveOut.PlaybackState == PlaybackState.Playing)
                {
                    PauseResume();
                    return;
                }
                else if (waveOut.PlaybackState == PlaybackState.Paused)
                {
                    try
                    {
                        waveOut.Play();
                    }
                    catch (Exception ex)
                    {
                        CloseWaveOut();
                        OnStateEvent(AudioPlayerState.Stopped);
                        throw new AudioPlayerException(ex.Message);
                    }
                    OnStateEvent(AudioPlayerState.Playing);
                    return;
                }
            }
            this.filename = filename;
            try
            {
                // CreateWaveOut closes any previous device and streams first, so a stopped player
                // is rebuilt from scratch.
                CreateWaveOut();

                // Throws for any extension other than .wav or .mp3 and for an unreadable file; the
                // catch rethrows as AudioPlayerException, keeping only the message.
                mainOutputStream = CreateInputStream(this.filename);
            }
            catch (Exception ex)
            {
                CloseWaveOut();
                OnStateEvent(AudioPlayerState.Stopped);
                throw new AudioPlayerException(ex.Message);
            }

            try
            {
                waveOut.Init(mainOutputStream);
            }
            catch (Exception ex)
            {
                CloseWaveOut();
                OnStateEvent(AudioPlayerState.Stopped);
                throw new AudioPlayerException(ex.Message);
            }

            // Runs Stop() when the device ends playback, so reaching the end or a device error
            // also closes and deletes the file.
            waveOut.PlaybackStopped += waveOut_PlaybackStopped;
            // volumeStream only exists once CreateInputStream has built the chain, so the stored
            // settings are applied here rather than earlier.
            volumeStream.Volume = volume;
            volumeStream.Pan = pan;
            try
            {
                waveOut.Play();
            }
            catch (Exception ex)
            {
                CloseWaveOut();
                OnStateEvent(AudioPlayerState.Stopped);
                throw new AudioPlayerException(ex.Message);
            }
            OnStateEvent(AudioPlayerState.Playing);
        }

        /// <summary>
        /// CloseWaveOut detaches this handler before it calls waveOut.Stop, so Stop cannot re-enter
        /// itself through this event.
        /// </summary>
        void waveOut_PlaybackStopped(object sender, StoppedEventArgs e)
        {
            Stop();
        }


        public override void PauseResume()
        {
            // Does nothing when no device is open or the device is stopped; the new state is
            // announced only after the device call succeeds.
            if (waveOut != null)
            {
                if (waveOut.PlaybackState == PlaybackState.Playing)
                {
                    try
                    {
                        waveOut.Pause();
                    }
                    catch (Exception ex)
                    {
                        CloseWaveOut();
                        OnStateEvent(AudioPlayerState.Stopped);
                        throw new AudioPlayerException(ex.Message);
                    }
                    OnStateEvent(AudioPlayerState.Paused);
                }
                else if (waveOut.PlaybackState == PlaybackState.Paused)
                {
                    try
                    {
                        waveOut.Play();
                    }
                    catch (Exception ex)
                    {
                        CloseWaveOut();
                        OnStateEvent(AudioPlayerState.Stopped);
                        throw new AudioPlayerException(ex.Message);
                    }
                    OnStateEvent(AudioPlayerState.Playing);
                }
            }
        }

        public override void Stop()
        {
            // A second call does nothing because CloseWaveOut leaves waveOut null, so Stop raises
            // Stopped at most once per opened device.
            if (waveOut != null)
            {
                CloseWaveOut();
                // Reports silence, because the closed metering stream sends no further levels.
                OnVolumeMeterEvent(0, 0);
                try
                {
                    // Deletes the played file after the device and streams have released it.
                    // Errors, including a null filename, are swallowed so that Stopped is still
                    // raised.
                    FileInfo fi = new FileInfo(filename);
                    filename = null;
                    if (fi.Exists)
                    {
                        fi.Delete();
                    }
                }
                catch
                {
                }
                OnStateEvent(AudioPlayerState.Stopped);
            }
        }

        public override void UpdateState()
        {
            // Polling fallback: a position past the total length stops playback.
            if (mainOutputStream != null && mainOutputStream.CurrentTime > mainOutputStream.TotalTime)
            {
                Stop();
            }
        }

        public override TimeSpan TotalTime
        {
            get
            {
                if (mainOutputStream != null)
                {
                    return mainOutputStream.TotalTime;
                }
                return new TimeSpan();
            }
        }

        public override TimeSpan CurrentTime
        {
            get
            {
                if (mainOutputStream != null)
                {
                    // Reading the position has a side effect: past the end it stops playback,
                    // which closes and deletes the file, and the getter then returns zero.
                    if (mainOutputStream.CurrentTime > mainOutputStream.TotalTime)
                    {
                        Stop();
                    }
                    else
                    {
                        return mainOutputStream.CurrentTime;
                    }
                }
                return new TimeSpan();
            }
            set
            {
                // Seeking is ignored without a device; the position is set on mainOutputStream,
                // the outermost stream the device reads.
                if (waveOut != null)
                {
                    if (mainOutputStream != null)
                    {
                        mainOutputStream.CurrentTime = value;
                    }
                }
            }
        }

        public override float Volume
        {
            get
            {
                return volume;
            }
            set
            {
                volume = value;
                if (volumeStream != null)
                {
                    volumeStream.Volume = volume;
                }
            }
        }

        public override float Pan
        {
            get
            {
                return pan;
            }
            set
            {
                pan = value;
                if (volumeStream != null)
                {
                    volumeStream.Pan = pan;
                }
            }
        }

        public override bool Active
        {
            get
            {
                if (waveOut != null)
                {
                    if (waveOut.PlaybackState == PlaybackState.Playing)
                    {
                        return true;
                    }
                    if (waveOut.PlaybackState == PlaybackState.Paused)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return true;
            }
        }

        public override bool CanVolume
        {
            get
            {
                return true;
            }
        }

        public override bool CanPan
        {
            get
            {
                return true;
            }
        }

        public override bool CanVolumeMeter
        {
            get
            {
                return true;
            }
        }

        private void CreateWaveOut()
        {
            // Closes first, so a new WaveOut never replaces one that still holds the device or its
            // streams.
            CloseWaveOut();
            waveOut = new WaveOut();
        }

        private void CloseWaveOut()
        {
            // Order matters here. The handler is detached before stopping, the device stops before
            // its streams close, and the inner volumeStream closes before the mainOutputStream
            // that wraps it. The device is disposed last, and each step swallows its own errors so
            // the later steps still run.
            if (waveOut != null)
            {
                waveOut.PlaybackStopped -= waveOut_PlaybackStopped;
                try
                {
                    waveOut.Stop();
                }
                catch
                {
                }
            }
            if (mainOutputStream != null)
            {
                try
                {
                    volumeStream.Close();
                }
                catch
                {
                }
                volumeStream = null;
                try
                {
                    mainOutputStream.Close();
                }
                catch
                {
                }
                mainOutputStream = null;
            }
            if (waveOut != null)
            {
                try
                {
                    waveOut.Dispose();
                }
                catch
                {
                }
                waveOut = null;
            }
        }

        private WaveStream CreateInputStream(string fileName)
        {
            WaveChannel32 inputStream;
            // The extension test is case-sensitive, so a file such as song.WAV falls through to
            // the throw below.
            if (fileName.EndsWith(".wav"))
            {
                WaveStream readerStream = new WaveFileReader(fileName);
                // Non-PCM WAV data is decoded to PCM and block-aligned before WaveChannel32
                // receives it.
                if (readerStream.WaveFormat.Encoding != WaveFormatEncoding.Pcm)
                {
                    readerStream = WaveFormatConversionStream.CreatePcmStream(readerStream);
                    readerStream = new BlockAlignReductionStream(readerStream);
                }
                // Changes only the sample width and keeps rate and channels: 8-bit mono at 8000 Hz
                // becomes 16-bit mono at 8000 Hz.
                if (readerStream.WaveFormat.BitsPerSample != 16)
                {
                    var format = new WaveFormat(readerStream.WaveFormat.SampleRate, 16, readerStream.WaveFormat.Channels);
                    readerStream = new WaveFormatConversionStream(format, readerStream);
                }
                inputStream = new WaveChannel32(readerStream);
            }
            else if (fileName.EndsWith(".mp3"))
            {
                WaveStream mp3Reader = new Mp3FileReader(fileName);
                // MP3 frames are decoded to PCM, and BlockAlignReductionStream lets the stream be
                // repositioned at any byte rather than only on whole blocks.
                WaveStream pcmStream = WaveFormatConversionStream.CreatePcmStream(mp3Reader);
                WaveStream blockAlignedStream = new BlockAlignReductionStream(pcmStream);
                inputStream = new WaveChannel32(blockAlignedStream);
            }
            else
            {
                throw new InvalidOperationException("Unsupported extension");               
            }
            // The WaveChannel32 is kept separately because Volume and Pan are set on it, while the
            // device plays the metering stream wrapped around it.
            volumeStream = inputStream;
            // The block size is given in samples: at 44100 Hz, 44100 / 10 = 4410 samples per
            // StreamVolume report.
            MeteringStream meteringStream = new MeteringStream(inputStream, inputStream.WaveFormat.SampleRate / 10); // every 10th of a sec
            meteringStream.StreamVolume += new EventHandler<StreamVolumeEventArgs>(meteringStream_StreamVolume);
            return meteringStream;
        }

        void meteringStream_StreamVolume(object sender, StreamVolumeEventArgs e)
        {
            // MaxSampleValues holds one peak per channel; a single-channel result reports 0 on the
            // right.
            float left = e.MaxSampleValues[0];
            float right;
            if (e.MaxSampleValues.Length > 1)
            {
                right = e.MaxSampleValues[1];
            }
            else
            {
                right = 0;
            }

            OnVolumeMeterEvent(left, right);
        }
    }
}
