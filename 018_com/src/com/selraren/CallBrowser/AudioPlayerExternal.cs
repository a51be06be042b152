/*
 * Plays a file by launching the given executable with the quoted file name, or the file itself
 * when none is given; Start returns once the program has launched, and Stop and PauseResume do
 * nothing.
 */
namespace com.selraren.CallBrowser {
    public class AudioPlayerExternal : AudioPlayer {

        private readonly string executable;

        public AudioPlayerExternal() {
            this.executable = null;
        }

        public AudioPlayerExternal(string executable) {
            this.executable = executable;
        }

        public override void Start(string filename) {
            AsyncExecAndDelete aexp = new AsyncExecAndDelete(executable, "", filename);
            aexp.Start();
        }

        public override void PauseResume() { }

        public override void Stop() { }
    }
}
