// Stand-in for the JulMar.Atapi TAPI library: the application's entry to TAPI. Its lines are the
// lines of the TelephoneSystem stand-in.
using System.Linq;

namespace JulMar.Atapi
{
    public class TapiManager
    {
        private bool initialized;

        public TapiManager(string appName)
        {
            AppName = appName;
        }

        public string AppName { get; }

        /// <summary>
        /// Opens TAPI for this application; false when no telephone system is there.
        /// </summary>
        public bool Initialize()
        {
            initialized = TelephoneSystem.Available;
            return initialized;
        }

        public TapiLine[] Lines
        {
            get { return initialized ? TelephoneSystem.Lines.ToArray() : new TapiLine[0]; }
        }

        /// <summary>
        /// Closes TAPI: the lines stop reporting events to this application.
        /// </summary>
        public void Shutdown()
        {
            if (initialized)
            {
                foreach (TapiLine line in TelephoneSystem.Lines)
                {
                    line.Close();
                }
                initialized = false;
            }
        }
    }
}
