using System;
using System.Collections.Generic;
using System.Linq;
using com.selraren.ServiceAPI;
using com.selraren.TapiConnector;
using JulMar.Atapi;

namespace selraren.Tests.TapiConnector
{
    /// <summary>
    /// Call tracking made by the test itself, behind the connector's licence check: one TAPI line
    /// per extension on the telephone-system stand-in, the connector's recording-service tracker
    /// (logged in as the connector) and its TAPI tracker.
    /// </summary>
    internal sealed class Tracking : IDisposable
    {
        private readonly TapiCallTracker tapiCallTracker;

        public Tracking(ConnectorFixture fixture, params string[] extensions)
        {
            TelephoneSystem.Reset();
            Addresses = extensions.Select(e => TelephoneSystem.AddLine("Line " + e, "PBX", true, e).Addresses[0]).ToArray();
            Connector = fixture.Connector;
            Recording = new RecordingEyeSDNCallTracker(Connector, fixture.Server.Host, fixture.Server.Port, fixture.Credential);
            Connector.eyeSDNCallTracker = Recording;
            tapiCallTracker = new TapiCallTracker(Connector);
        }

        public com.selraren.TapiConnector.TapiConnector Connector { get; }

        public TapiAddress[] Addresses { get; }

        public RecordingEyeSDNCallTracker Recording { get; }

        public void Dispose()
        {
            tapiCallTracker.Dispose();
            Connector.eyeSDNCallTracker.Dispose();
            Connector.eyeSDNCallTracker = null;
            TelephoneSystem.Reset();
        }
    }

    /// <summary>
    /// The connector's recording-service tracker, also keeping the extended call information the
    /// recording service answers (what it holds of a call after AddInfo).
    /// </summary>
    internal sealed class RecordingEyeSDNCallTracker : EyeSDNCallTracker, ILineStateNotification
    {
        private readonly List<string[]> ext = new List<string[]>();

        public RecordingEyeSDNCallTracker(com.selraren.TapiConnector.TapiConnector connector, string host, int port, ICredential credential)
            : base(connector, host, port, credential)
        {
        }

        /// <summary>
        /// The first extended call information that satisfies the condition, within ten seconds; null if none.
        /// </summary>
        public string[] WaitFor(Func<string[], bool> condition)
        {
            string[] found = null;
            ServiceTests.WaitFor(() => { lock (ext) return (found = ext.FirstOrDefault(condition)) != null; }, 10000);
            return found;
        }

        void ILineStateNotification.ExtendedCallInformationReply(IExtendedCallInformationParameter parameter)
        {
            lock (ext) ext.Add(parameter.Ext);
            ExtendedCallInformationReply(parameter);
        }
    }
}
