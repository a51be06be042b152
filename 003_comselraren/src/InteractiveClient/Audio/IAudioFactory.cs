/*
 * Interfaces for audio sessions on a named queue at a given host and port, either played or saved
 * to a file, each stoppable and disposable, plus a factory that creates either kind.
 */
using System;

namespace com.selraren.InteractiveClient.Audio
{
    public interface IStoppable : IDisposable
    {
        void stop();
    }

    public interface IPlayAudio : IStoppable
    {
        bool start(string host, int port, string queueName, Data.Audio.BaseAudio.AudioFormat format);
        bool updateAudioFormat(Data.Audio.BaseAudio.AudioFormat format);
    }

    public interface ISaveAudio : IStoppable
    {
        bool start(string host, int port, string queueName, Data.Audio.BaseAudio.AudioFormat format, string fileName);
        bool updateAudioFormat(Data.Audio.BaseAudio.AudioFormat format);
    }

    public interface IAudioFactory
    {
        IPlayAudio createPlayAudio();

        ISaveAudio createSaveAudio();
    }
}
