/*
 * Wraps one monitored TAPI line: the constructor subscribes to the line's events, starts
 * monitoring, logs the line's addresses and capabilities, and then hands every call already on the
 * line to the owning TapiConnector. Each event handler takes the connector's Mutex and writes an
 * indented enter/exit debug trace. The call-info, call-state and new-call handlers also forward
 * the call to TapiConnector.CallStateChange, with a connect mode and an old call state. The
 * address, line-changed and ringing handlers only write the trace.
 */
using System;
using System.Collections.Generic;
using JulMar.Atapi;
using System.Text;
using com.selraren.Logging;

namespace com.selraren.TapiConnector
{
  public enum CallAction { RelateCall, UnrelateCall, Nothing };

  public class Line : IDisposable
  {
    public Line(TapiConnector tapiConnector, TapiLine tapiLine, int instance)
    {
      this.tapiConnector = tapiConnector;
      this.tapiLine = tapiLine;
      Instance = instance;

      // The handlers are attached before Monitor() is called, so events raised once monitoring
      // starts already reach them.
      tapiLine.AddressChanged += line_AddressChanged;
      tapiLine.CallInfoChanged += line_CallInfoChanged;
      tapiLine.CallStateChanged += line_CallStateChanged;
      tapiLine.Changed += line_Changed;
      tapiLine.NewCall += line_NewCall;
      tapiLine.Ringing += line_Ringing;

      tapiLine.Monitor();

      StringBuilder addressesString = new StringBuilder();

      // Joins the addresses with ", ", so two addresses 100 and 101 are logged as "100, 101".
      foreach (String address in Addresses) {
        if (addressesString.Length > 0) {
          addressesString.Append(", ");
        }
        addressesString.Append(address);
      }
      // Splits the formatted capabilities on either newline form and drops empty entries. Each
      // remaining line is then prefixed with a fixed run of spaces so it lines up under the header
      // in the log.
      String[] capabilitiesLines = tapiLine.Capabilities.ToString("f", null).Split(new string[] { Environment.NewLine, "\n" },
                                                                          StringSplitOptions.RemoveEmptyEntries);
      String capabilitiesString = "Line capabilites:" + Environment.NewLine;
      foreach (String capabilitiesLine in capabilitiesLines) {
        capabilitiesString = capabilitiesString + "                                       " + capabilitiesLine +
                                                                                             Environment.NewLine;
      }
      Logging.Logging.Info(String.Format("Opened line {0} ({1}, [{2}]) for monitoring", Instance, Name,
                                                                                                  addressesString));
      Logging.Logging.Debug(DebugFlag.TapiConnector, capabilitiesString);

      // Need to fake connection of all calls
      TapiCall[] calls = tapiLine.GetCalls();
      // Each existing call is passed with ConnectModes.None and Idle as the old state, the same
      // values line_NewCall sends. The connector's Mutex is held, as the handlers hold it, so
      // calls already on the line and newly announced calls enter CallStateChange the same way.
      lock (this.tapiConnector.Mutex) {
        foreach (TapiCall call in calls) {
          this.tapiConnector.CallStateChange(this, call, ConnectModes.None, CallState.Idle);
        }
      }
    }

    /// <summary>
    /// The two references are cleared only when disposing is true; the finalizer passes false and
    /// leaves them alone.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        tapiLine = null;
        tapiConnector = null;
      }
    }

    public virtual void Dispose()
    {
      Dispose(true);
      // Nothing is left for the finalizer to do once the references are cleared, so finalization
      // is skipped.
      GC.SuppressFinalize(this);
    }

    ~Line()
    {
      Dispose(false);
    }

    public String Name
    {
      get
      {
        return tapiLine.Name;
      }
    }

    public int Instance { get; }

    /// <summary>
    /// Builds a new array on every read, keeping the line's address order.
    /// </summary>
    public String[] Addresses
    {
      get
      {
        List<string> addresses = new List<String>();
        foreach (TapiAddress address in tapiLine.Addresses)
        {
          addresses.Add(address.Address);
        }

        return addresses.ToArray();
      }
    }

    /// <summary>
    /// Looks up the agent status for the address's Id and returns the group names in the same
    /// order; an address with no groups yields an empty array.
    /// </summary>
    public String[] GroupNames(TapiAddress address)
    {
      LineAgentGroup[] groups = tapiLine.AgentStatus(address.Id).Groups;

      String[] result = new String[groups.Length];
      for (int i = 0; i < groups.Length; i++) 
        result[i] = groups[i].Name;

      return result;
    }
      

    //Events

    void line_AddressChanged(object sender, AddressInfoChangeEventArgs e)
    {
      lock (tapiConnector.Mutex)
      {
        Logging.Logging.Debug(DebugFlag.TapiConnector, String.Format("Line ({0}): >>>> address changed event handler ({1}, {2})", Name, e.Address, e.Change));
        Logging.Logging.IncIndent();
        // The indent is increased before the try and decreased in the finally, so the log
        // indentation stays balanced even if the body throws.
        try
        {
        }
        finally
        {
          Logging.Logging.DecIndent();
          Logging.Logging.Debug(DebugFlag.TapiConnector, "Line (" + Name + "): <<<< address changed event handler");
        }
      }
    }

    void line_CallInfoChanged(object sender, CallInfoChangeEventArgs e)
    {
      lock (tapiConnector.Mutex)
      {
        Logging.Logging.Debug(DebugFlag.TapiConnector, String.Format("Line ({0}): >>>> call info changed event handler ({1}, {2})", Name, e.Call, e.Change));
        Logging.Logging.IncIndent();
        try
        {
          // An info change is forwarded with CallState.None as the old state and no connect mode,
          // unlike the state-change and new-call paths.
          tapiConnector.CallStateChange(this, e.Call, ConnectModes.None, CallState.None);
        }
        finally
        {
          Logging.Logging.DecIndent();
          Logging.Logging.Debug(DebugFlag.TapiConnector, "Line (" + Name + "): <<<< call info changed event handler");
        }
      }
    }

    void line_CallStateChanged(object sender, CallStateEventArgs e)
    {
      lock (tapiConnector.Mutex)
      {
        Logging.Logging.Debug(DebugFlag.TapiConnector, String.Format("Line ({0}): >>>> call state changed event handler ({1}, {2}->{3}, {4})",
                                                         Name, e.Call, e.OldCallState, e.CallState, e.MediaModes));
        // Only a ConnectedCallStateEventArgs carries a connect mode; for any other event args the
        // cast gives null and ConnectModes.None is sent.
        ConnectedCallStateEventArgs connect = e as ConnectedCallStateEventArgs;
        Logging.Logging.IncIndent();
        try
        {
          // Only the previous state from the event is passed on; e.CallState appears only in the
          // trace above.
          tapiConnector.CallStateChange(this, e.Call, connect != null ? connect.Mode : ConnectModes.None, e.OldCallState);
        }
        finally
        {
          Logging.Logging.DecIndent();
          Logging.Logging.Debug(DebugFlag.TapiConnector, "Line (" + Name + "): <<<< call state changed event handler");
        }
      }
    }

    void line_Changed(object sender, LineInfoChangeEventArgs e)
    {
      lock (tapiConnector.Mutex)
      {
        Logging.Logging.Debug(DebugFlag.TapiConnector, String.Format("Line ({0}): >>>> changed event handler ({1}, {2})", Name, e.Change, e.Line));
        Logging.Logging.IncIndent();
        try
        {
        }
        finally
        {
          Logging.Logging.DecIndent();
          Logging.Logging.Debug(DebugFlag.TapiConnector, "Line (" + Name + "): <<<< changed event handler");
        }
      }
    }

    void line_NewCall(object sender, NewCallEventArgs e)
    {
      lock (tapiConnector.Mutex)
      {
        Logging.Logging.Debug(DebugFlag.TapiConnector, String.Format("Line ({0}): >>>> new call event handler ({1}, {2})", Name, e.Call, e.Privilege));
        Logging.Logging.IncIndent();
        try
        {
          // A newly reported call is forwarded with Idle as its old state.
          tapiConnector.CallStateChange(this, e.Call, ConnectModes.None, CallState.Idle);
        }
        finally
        {
          Logging.Logging.DecIndent();
          Logging.Logging.Debug(DebugFlag.TapiConnector, "Line (" + Name + "): <<<< new call event handler");
        }
      }
    }

    void line_Ringing(object sender, RingEventArgs e)
    {
      lock (tapiConnector.Mutex)
      {
        Logging.Logging.Debug(DebugFlag.TapiConnector, String.Format("Line ({0}): >>>> ringing event handler ({1}, {2}, {3})",
        Name, e.Line, e.RingCount, e.RingerStyle));
        Logging.Logging.IncIndent();
        try
        {
        }
        finally
        {
          Logging.Logging.DecIndent();
          Logging.Logging.Debug(DebugFlag.TapiConnector, "Line (" + Name + "): <<<< ringing event handler");
        }
      }
    }


    /// <summary>
    /// Both fields are set once by the constructor and cleared by Dispose(true).
    /// </summary>
    private TapiConnector tapiConnector;
    private TapiLine tapiLine;
  }
}
