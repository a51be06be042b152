using System;
using System.Linq;
using System.Threading;
using com.selraren.TapiConnector;
using JulMar.Atapi;
using Xunit;

namespace selraren.Tests.TapiConnector
{
    /// <summary>
    /// In the shared collection because the fixture's connector uses the static logging.
    /// </summary>
    [Collection("Logging")]
    public class ConnectorTests
    {
        [Fact]
        public void ConfigurationIsReadAndWithTheLicenceRefusedTrackingStaysOff()
        {
            using (var fixture = new ConnectorFixture())
            {
                // With the licence refused, the configuration is still read, but no call tracker
                // is made and the connector stays disabled.
                Assert.Equal(new[] { "0" }, fixture.Connector.OutboundDialPrefixes);
                Assert.False(fixture.Connector.Enabled);
                Assert.Null(fixture.Connector.eyeSDNCallTracker);
                Assert.Equal("", fixture.Server.GetConfig("TapiExtensionFields"));
                Assert.Contains("could not verify TAPI license or license is invalid", fixture.Log);
                Assert.DoesNotContain("TAPI connector enabled", fixture.Log);
            }
        }
    
        [Fact]
        public void AnAnsweredTapiCallIsIdentifiedAtTheRecordingServerAndGetsItsExtendedFields()
        {
            using (var fixture = new ConnectorFixture())
            using (var tracking = new Tracking(fixture, "201", "202"))
            {
                // The recording server's call on the device is started before the TAPI call with
                // the same numbers.
                fixture.Server.StartCall(ConnectorFixture.Device, 0, "0301234", "201", "NT");
                TapiCall call = TelephoneSystem.NewCall(tracking.Addresses[0], CallOrigins.External, CallReasons.Direct, "0301234", "Caller", "201", "Agent A");
                TelephoneSystem.SetState(call, CallState.Offering);
                TelephoneSystem.SetState(call, CallState.Connected);

                // A 10-field extended record with the first leg's extension at index 0. Per the
                // asserts, indexes 0–1 are first and last extension, 2–3 line names, 4 caller
                // name, 6–7 agent names, and 9 an id starting "TC-".
                string[] ext = tracking.Recording.WaitFor(e => e.Length == 10 && e[0] == "201");
                Assert.NotNull(ext);
                Assert.Equal(new[] { "201", "201", "Line 201", "Line 201", "Caller" }, ext.Take(5));
                Assert.Equal("Agent A", ext[6]);
                Assert.StartsWith("TC-", ext[9]);
            }
        }

        [Fact]
        public void ATransferredCallKeepsItsFirstLegAndGetsTheNewLegAsItsLast()
        {
            using (var fixture = new ConnectorFixture())
            using (var tracking = new Tracking(fixture, "201", "202"))
            {
                fixture.Server.StartCall(ConnectorFixture.Device, 0, "0301234", "201", "NT");
                TapiCall call = TelephoneSystem.NewCall(tracking.Addresses[0], CallOrigins.External, CallReasons.Direct, "0301234", "Caller", "201", "Agent A");
                TelephoneSystem.SetState(call, CallState.Offering);
                TelephoneSystem.SetState(call, CallState.Connected);
                // The first record is awaited before the transfer, so the later wait on e[1] ==
                // "202" matches only the record written after it.
                Assert.NotNull(tracking.Recording.WaitFor(e => e.Length == 10 && e[0] == "201"));

                TapiCall leg = TelephoneSystem.Transfer(call, tracking.Addresses[1], "Agent B");
                TelephoneSystem.SetState(leg, CallState.Connected);

                string[] ext = tracking.Recording.WaitFor(e => e.Length == 10 && e[1] == "202");
                Assert.NotNull(ext);
                Assert.Equal(new[] { "201", "202", "Line 201", "Line 202" }, ext.Take(4));
                // The first agent stays at index 6 and the new leg's agent is added at index 7.
                Assert.Equal(new[] { "Agent A", "Agent B" }, ext.Skip(6).Take(2));
            }
        }

        [Fact]
        public void AnInboundSetupFromTheRecordingServerIsKeptForTheMatchingTapiCall()
        {
            using (var fixture = new ConnectorFixture())
            using (var tracking = new Tracking(fixture, "201"))
            {
                // One second of margin on each side absorbs clock resolution.
                DateTime before = DateTime.Now.AddSeconds(-1);
                fixture.Server.StartCall(ConnectorFixture.Device, 0, "0309999", "201", "NT");
                // A second call on channel 1 with "TE" and another number; it must not show up as
                // pending.
                fixture.Server.StartCall(ConnectorFixture.Device, 1, "0308888", "555", "TE");

                DateTime setup = DateTime.MinValue;
                // DateTime.MinValue means no pending inbound call. The setup arrives
                // asynchronously, so it is polled for up to 10 s.
                Assert.True(ServiceTests.WaitFor(() => (setup = tracking.Connector.GetSetupTimeOfPendingInboundCall("0309999")) != DateTime.MinValue, 10000));
                Assert.InRange(setup, before, DateTime.Now.AddSeconds(1));
                Assert.Equal(DateTime.MinValue, tracking.Connector.GetSetupTimeOfPendingInboundCall("0308888"));
            }
        }
    }
}
