/*
 * Hands the file to a separate process, either the given executable or, with none, whatever the
 * system opens the file with. It cannot pause or stop that process and raises no state events.
 */
namespace com.selraren
{
    public class AudioPlayerExternal : AudioPlayer
    {
        private string executable;

        public AudioPlayerExternal()
        {
            executable = null;
        }

        public AudioPlayerExternal(string executable)
        {
            this.executable = executable;
        }

        public override void start(string filename)
        {
            asyncExecAndDelete playerProcess =
                new asyncExecAndDelete(executable, "", filename);
            playerProcess.start();
        }

        public override void pauseResume()
        {
        }

        public override void stop()
        {
        }
    }
}
