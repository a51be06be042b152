/*
 * Wraps one TAPI line for call monitoring. The constructor attaches six event handlers and starts
 * monitoring. It then logs the line's name, addresses and capabilities, and hands every call
 * already on the line to the connector's callStateChange as if it had just left Idle. Each handler
 * takes the connector's shared mutex, so events from all lines of one connector run one at a time
 * and wait while lines are being set up. Only the new-call, call-info and call-state handlers
 * forward to callStateChange; the others just log. Dispose only drops the references to the TAPI
 * line and the connector.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using JulMar.Atapi;

namespace com.selraren.tapiConnector
{
    public class Line : IDisposable
    {
        private TapiConnector   tapiConnector;
        private TapiLine        tapiLine;
        /// <summary>
        /// Zero-based position among the lines the tracker managed to open; shown in log text and
        /// through Instance.
        /// </summary>
        private int             instance;

        public Line(TapiConnector tapiConnector, TapiLine tapiLine , int instance)
        {
            this.tapiConnector = tapiConnector;
            this.tapiLine = tapiLine;
            this.instance = instance;

            // The handlers are attached before Monitor is called, so they are in place when
            // monitoring starts raising events.
            tapiLine.AddressChanged += new EventHandler<AddressInfoChangeEventArgs>(line_AddressChanged);
            tapiLine.CallInfoChanged += new EventHandler<CallInfoChangeEventArgs>(line_CallInfoChanged);
            tapiLine.CallStateChanged += new EventHandler<CallStateEventArgs>(line_CallStateChanged);
            tapiLine.Changed += new EventHandler<LineInfoChangeEventArgs>(line_Changed);
            tapiLine.NewCall += new EventHandler<NewCallEventArgs>(line_NewCall);
            tapiLine.Ringing += new EventHandler<RingEventArgs>(line_Ringing);

            tapiLine.Monitor();
            StringBuilder addressList = new StringBuilder();
            // Joins the addresses with ", ": addresses 10, 11 and 12 become "10, 11, 12", and a
            // line without addresses logs empty brackets.
            foreach (string address in this.Addresses)
            {
                if (addressList.Length > 0)
                {
                    addressList.Append(", ");
                }
                addressList.Append(address);
            }
            string tapiLineCapabilities = this.tapiLine.Capabilities.ToString("f", null);
            // Splitting on both CRLF and a bare LF, with empty entries removed, gives one entry
            // per capability line whichever line ending the formatter used. Each entry is then
            // indented by a fixed run of spaces under the header.
            string[] lines = tapiLineCapabilities.Split(new string[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries);
            string messageLines = "Line capabilites:" + Environment.NewLine;
            foreach (string listLine in lines)
            {
                messageLines += "                                       " + listLine + Environment.NewLine;
            }

            Logging.info("Opened line " + this.instance + " (" + this.Name + ", [" + addressList.ToString() + "]) for monitoring");
            Logging.debug(messageLines);

           // Calls already on the line are fetched once and passed in with Idle as the old state,
           // the same value line_NewCall passes, so they are tracked like freshly appeared calls.
           TapiCall[] calls = tapiLine.GetCalls();
            // Monitor locks are re-entrant, so taking the mutex here does not block when
            // TapiCallTracker's constructor already holds it while creating lines.
            lock (this.tapiConnector.mutex)
            {
                foreach (TapiCall tapiCall in calls)
                {
                    this.tapiConnector.callStateChange(this, tapiCall, ConnectModes.None, CallState.Idle);
                }
            }
        }

        /// <summary>
        /// Only the explicit Dispose path clears the references; the finalizer path does nothing.
        /// Name, Addresses and GroupNames read tapiLine, so callers must not use them after
        /// disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                tapiLine = null;
                this.tapiConnector = null;
            }
        }

        ~Line()
        {
            Dispose(false);
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        public String Name
        {
            get
            {
                return tapiLine.Name;
            }
 
        }

        /// <summary>
        /// Builds a new array on every read, in the order the TAPI line lists its addresses.
        /// </summary>
        public String[] Addresses
        {
            get
            { 
                List<string> addresses = new List<string>();
                
                foreach (TapiAddress tapiAddress in tapiLine.Addresses)
                {
                    addresses.Add(tapiAddress.Address);
                }

                return addresses.ToArray();
            }
        }

        public int Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Queries the agent status of the given address on this line and returns its group names
        /// in the same order; a status with no groups gives an empty array.
        /// </summary>
        public String[] GroupNames(TapiAddress address)
        {
            LineAgentStatus status = tapiLine.AgentStatus(address.Id);
            LineAgentGroup[] groups = status.Groups;
            String[] names = new String[groups.Length];
            for (int i = 0; i < groups.Length; i++)
            {
                names[i] = groups[i].Name;
            }
            return names;
        }

        #region event handlers

        void line_AddressChanged(object sender, AddressInfoChangeEventArgs e)
        {
            // The mutex is taken even though this handler only logs, so its log lines and indent
            // changes do not interleave with those of handlers on other lines.
            lock (this.tapiConnector.mutex)
            {
                Logging.debug("Line (" + this.Name + "): >>>> address changed event handler (" + e.Address + ", " + e.Change + ")");
                Logging.incIndent();
                Logging.decIndent();
                Logging.debug("Line (" + this.Name + "): <<<< address changed event handler");
            }
        }

        void line_CallInfoChanged(object sender, CallInfoChangeEventArgs e)
        {
            lock (this.tapiConnector.mutex)
            {
                Logging.debug("Line (" + this.Name + "): >>>> call info changed event handler (" + e.Call + ", " + e.Change + ")");
                Logging.incIndent();
                // An info change carries no state transition, so None is passed as the old state.
                tapiConnector.callStateChange(this, e.Call, ConnectModes.None, CallState.None);
                Logging.decIndent();
                Logging.debug("Line (" + this.Name + "): <<<< call info changed event handler");
            }
        }

        void line_CallStateChanged(object sender, CallStateEventArgs e)
        {
            lock (this.tapiConnector.mutex)
            {
                Logging.debug("Line (" + this.Name + "): >>>> call state changed event handler (" + e.Call + ", " + e.OldCallState + "->" + e.CallState + ", " + e.MediaModes + ")");
                // Only the connected-state variant of the event carries a connect mode; every
                // other state change forwards ConnectModes.None.
                ConnectedCallStateEventArgs args = e as ConnectedCallStateEventArgs;
                Logging.incIndent();
                tapiConnector.callStateChange(this, e.Call, (args == null) ? ConnectModes.None : args.Mode, e.OldCallState);
                Logging.decIndent();
                Logging.debug("Line (" + this.Name + "): <<<< call state changed event handler");
            }
        }

        void line_Changed(object sender, LineInfoChangeEventArgs e)
        {
            lock (this.tapiConnector.mutex)
            {
                Logging.debug("Line (" + this.Name + "): >>>> changed event handler (" + e.Change + ", " + e.Line + ")");
                Logging.incIndent();
                Logging.decIndent();
                Logging.debug("Line (" + this.Name + "): <<<< changed event handler");
            }
        }

        void line_NewCall(object sender, NewCallEventArgs e)
        {
            lock (this.tapiConnector.mutex)
            {
                Logging.debug("Line (" + this.Name + "): >>>> new call event handler (" + e.Call + ", " + e.Privilege + ")");
                Logging.incIndent();
                // A new call is reported with Idle as its old state, so the connector treats it as
                // a call that is just starting.
                tapiConnector.callStateChange(this, e.Call, ConnectModes.None, CallState.Idle);
                Logging.decIndent();
                Logging.debug("Line (" + this.Name + "): <<<< new call event handler");
            }
        }

        void line_Ringing(object sender, RingEventArgs e)
        {
            lock (this.tapiConnector.mutex)
            {
                Logging.debug("Line (" + this.Name + "): >>>> ringing event handler (" + e.Line + ", " + e.RingCount + ", " + e.RingerStyle + ")");
                Logging.incIndent();
                Logging.decIndent();
                Logging.debug("Line (" + this.Name + "): <<<< ringing event handler");
            }
        }

        #endregion
    }
}
