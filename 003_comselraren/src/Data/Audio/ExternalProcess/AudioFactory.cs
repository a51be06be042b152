/*
 * Implements the audio factory interface by returning a new PlayAudio or SaveAudio object on every
 * call, with nothing cached between calls.
 */
using com.selraren.InteractiveClient.Audio;

namespace com.selraren.Data.Audio.ExternalProcess
{
    public class AudioFactory : IAudioFactory
    {
        // Public methods
        // __________________________________________________________
        public IPlayAudio createPlayAudio()
        {
            return new PlayAudio();
        }

        public ISaveAudio createSaveAudio()
        {
            return new SaveAudio();
        }
    }
}
