using System;
using System.Collections.Generic;

using com.selraren.Logging;

namespace com.selraren.TapiConnector
{
    public class TapiCallTracker : IDisposable
    {
        private readonly TapiConnector     tapiConnector;
        private JulMar.Atapi.TapiManager   tapiMgr;
        private Line[]                     lines;

        public TapiCallTracker(TapiConnector tapiConnector)
        {
            this.tapiConnector = tapiConnector;

            tapiMgr = new JulMar.Atapi.TapiManager("TAPI Connector");
            // If Initialize fails, lines stays null and Dispose skips it.
            if (tapiMgr.Initialize())
            {
                List<Line> lineList = new List<Line>();
                lock (this.tapiConnector.Mutex)
                {
                    foreach (JulMar.Atapi.TapiLine tapiLine in tapiMgr.Lines)
                    {
                        // Only voice-capable lines that are not trunk lines are tracked.
                        if (tapiLine.Capabilities.SupportsVoiceCalls && !IsTrunkLine(tapiLine))
                        {
                            try
                            {
                                // A line whose construction throws is logged and left out. Its
                                // index is lineList.Count, so indices stay consecutive among the
                                // lines that did initialise.
                                lineList.Add(new Line(this.tapiConnector, tapiLine, lineList.Count));
                            }
                            catch
                            {
                                Logging.Logging.Error("could not initialize TAPI line " + tapiLine.ToString());
                            }
                        }
                    }
                }

                lines = lineList.ToArray();

                Logging.Logging.Debug(DebugFlag.Tapi, "Call tracker initialized");
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // free managed resources
                Logging.Logging.Info("Shutting down call tracker");

                if (lines != null)
                {
                    for (int i = 0; i < lines.Length; i++)
                    {
                        lines[i].Dispose();
                        lines[i] = null;
                    }

                    lines = null;
                }

                Logging.Logging.Info("Shutting down TAPI");
                if (tapiMgr != null)
                {
                    // The lines are disposed before the manager they came from is shut down.
                    tapiMgr.Shutdown();
                    tapiMgr = null;
                }
            }
        }

        public virtual void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~TapiCallTracker()
        {
            Dispose(false);
        }

        private bool IsTrunkLine(JulMar.Atapi.TapiLine tapiLine)
        {
            bool result = false;

            // Only lines reporting this switch type can count as trunk lines. The first numeric
            // address from 700 to 899 marks the line as a trunk; addresses that don't parse as
            // integers are skipped.
            if (tapiLine.Capabilities.SwitchInfo == "Samsung DCS")
            {
                foreach (JulMar.Atapi.TapiAddress addr in tapiLine.Addresses)
                {
                    int extNum;

                    if (int.TryParse(addr.Address, out extNum))
                    {
                        if (extNum >= 700 && extNum < 900)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }
    }
}
