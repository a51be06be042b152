/*
 * Starts TAPI and opens a Line wrapper for every line that supports voice calls and is not classed
 * as a trunk. The wrappers are built while holding the connector's mutex, so their event handlers
 * wait until the whole set is built. A line whose wrapper throws is logged and skipped. Disposal
 * closes the wrappers first and then shuts TAPI down; if TAPI failed to initialize, no lines exist
 * and only the shutdown runs.
 */
using System;
using System.Collections.Generic;
using JulMar.Atapi;
using Microsoft.Win32;

namespace com.selraren.tapiConnector
{
    public class TapiCallTracker : IDisposable
    {
        private TapiConnector tapiConnector;
        private TapiManager tapiMgr;
        private Line[] lines;
        public TapiCallTracker(TapiConnector tapiConnector)
        {
            this.tapiConnector = tapiConnector;
            tapiMgr = new TapiManager("TAPI Connector");
            if (tapiMgr.Initialize())
            {
                List<Line> lines = new List<Line>();
                lock (this.tapiConnector.mutex)
                {
                    foreach (TapiLine tapiLine in tapiMgr.Lines)
                    {
                        if (tapiLine.Capabilities.SupportsVoiceCalls && !isTrunkLine(tapiLine))
                        {
                            try
                            {
                                // Each Line's instance number is the count of lines opened so far,
                                // so the numbers stay consecutive: if the first line opens, the
                                // second fails and the third opens, they get 0 and 1.
                                lines.Add(new Line(this.tapiConnector, tapiLine, lines.Count));
                            }
                            catch
                            {
                                Logging.error("could not initialize TAPI line " + tapiLine.ToString());
                            }
                        }
                    }
                }
                this.lines = lines.ToArray();
                Logging.debug("Call tracker initialized");
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Logging.info("Shutting down call tracker");
                // Still null when TAPI initialization failed, since the line array is only
                // assigned on success.
                if (lines != null)
                {
                    for (int i = 0; i < lines.Length; i++)
                    {
                        lines[i].Dispose();
                        lines[i] = null;
                    }
                    lines = null;
                }

                Logging.info("Shutting down TAPI");
                if (tapiMgr != null)
                {
                    tapiMgr.Shutdown();
                    tapiMgr = null;
                }
            }
        }

        ~TapiCallTracker()
        {
            Dispose(false);
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Lines are classed as trunks by their numeric address only on the Samsung DCS switch; for
        /// any other switch this returns false.
        /// </summary>
        private bool isTrunkLine( TapiLine tapiLine )
        {
            bool trunkLine = false;

            switch (tapiLine.Capabilities.SwitchInfo)
            {
                case "Samsung DCS" :
                    // Samsung DCS switch does not provide meaningful information to detect trunk lines
                    foreach (TapiAddress address in tapiLine.Addresses)
                    {
                        int number;
                        if (Int32.TryParse( address.Address , out number ))
                        {
                            // Addresses 700 to 899 count as trunks: "701" and "899" match, while
                            // "699" and "900" do not. Non-numeric addresses are skipped.
                            if (number >= 700 && number < 900)
                            {
                                trunkLine = true;
                                break;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            return trunkLine;
        }
    }
}
