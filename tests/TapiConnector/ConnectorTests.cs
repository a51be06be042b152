/*
 * Runs a TapiConnector against the recording-server fixture and the simulated TelephoneSystem. The
 * tests check the configuration pass with the licence refused, the extended fields sent for an
 * answered call and for a transferred call, the pending inbound setup time taken from a server
 * call, and the refusal of a TLS service whose certificate the connector does not accept. Each
 * test builds its own ConnectorFixture, plus a Tracking where calls are needed, and disposes both.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using com.selraren;
using com.selraren.TapiConnector;
using JulMar.Atapi;
using Xunit;

namespace selraren.Tests.TapiConnector
{
    /// <summary>
    /// Tests in one xUnit collection run one after another. The fixture sets the process-wide log
    /// file and the local registry's TapiRecs values, which concurrent tests would overwrite.
    /// </summary>
    [Collection("Logging")]
    public class ConnectorTests
    {
        [Fact]
        public void ConfigurationIsReadAndWithTheLicenceRefusedTrackingStaysOff()
        {
            using (var fixture = new ConnectorFixture())
            {
                // The fixture set TapiOutboundDialPrefix to 0. With the licence refused, the
                // connector stays disabled, has no call tracker and leaves TapiExtensionFields
                // empty.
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
                fixture.Server.StartCall(ConnectorFixture.Device, 0, "0301234", "201", "NT");
                // The server call (port 0, from 0301234 to 201, NT) is started first. The TAPI
                // call on the first address, extension 201, then goes from Offering to Connected.
                TapiCall call = TelephoneSystem.NewCall(tracking.Addresses[0], CallOrigins.External, CallReasons.Direct, "0301234", "Caller", "201", "Agent A");
                TelephoneSystem.SetState(call, CallState.Offering);
                TelephoneSystem.SetState(call, CallState.Connected);

                // Waits for a ten-field record whose first field is 201. Fields 0 to 4, 6 and 9
                // are checked below.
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
                Assert.NotNull(tracking.Recording.WaitFor(e => e.Length == 10 && e[0] == "201"));

                // Transfer creates a new leg on the second address, 202, with Agent B, and
                // connecting that leg should produce a new record.
                TapiCall leg = TelephoneSystem.Transfer(call, tracking.Addresses[1], "Agent B");
                TelephoneSystem.SetState(leg, CallState.Connected);

                // The first field stays 201 while the second becomes 202, so the record keeps the
                // first leg and names the new one as its last; fields 6 and 7 hold both agents.
                string[] ext = tracking.Recording.WaitFor(e => e.Length == 10 && e[1] == "202");
                Assert.NotNull(ext);
                Assert.Equal(new[] { "201", "202", "Line 201", "Line 202" }, ext.Take(4));
                Assert.Equal(new[] { "Agent A", "Agent B" }, ext.Skip(6).Take(2));
            }
        }

        [Fact]
        public void AnInboundSetupFromTheRecordingServerIsKeptForTheMatchingTapiCall()
        {
            using (var fixture = new ConnectorFixture())
            using (var tracking = new Tracking(fixture, "201"))
            {
                DateTime before = DateTime.Now.AddSeconds(-1);
                fixture.Server.StartCall(ConnectorFixture.Device, 0, "0309999", "201", "NT");
                // A second server call, on port 1 with TE origination and from 0308888, must not
                // become a pending inbound setup.
                fixture.Server.StartCall(ConnectorFixture.Device, 1, "0308888", "555", "TE");

                DateTime setup = DateTime.MinValue;
                // The lambda stores each lookup in setup, so when the wait ends the non-MinValue
                // time is left there. MinValue means there is no pending call for that number.
                Assert.True(ServiceTests.WaitFor(() => (setup = tracking.Connector.GetSetupTimeOfPendingInboundCall("0309999")) != DateTime.MinValue, 10000));
                // The setup time must fall between one second before StartCall and one second
                // after the wait.
                Assert.InRange(setup, before, DateTime.Now.AddSeconds(1));
                Assert.Equal(DateTime.MinValue, tracking.Connector.GetSetupTimeOfPendingInboundCall("0308888"));
            }
        }

        [Fact]
        public void ARecordingServiceWhoseCertificateIsNotTrustedIsRefused()
        {
            using (var fixture = new ConnectorFixture())
            {
                string key = Path.Combine(Path.GetTempPath(), "tcS-" + Guid.NewGuid());
                // Creates a one-day self-signed certificate for CN=other with an unencrypted key,
                // then packs it with its key into a PFX with an empty password for
                // X509Certificate2.
                Process.Start("openssl", $"req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=other -keyout {key}.key -out {key}.pem").WaitForExit();
                Process.Start("openssl", $"pkcs12 -export -in {key}.pem -inkey {key}.key -out {key}.pfx -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1").WaitForExit();
                var other = new X509Certificate2(key + ".pfx", "");
                var listener = new TcpListener(IPAddress.Any, 0);
                listener.Start();
                using (var local = new LocalRegistry())
                {
                    // The connector is now pointed at this machine's host name and the plain
                    // listener. The fixture's LocalRegistrySnapshot of these two values is
                    // disposed along with the fixture.
                    local.SetString("TapiRecsHost", Dns.GetHostName());
                    local.SetInt("TapiRecsPort", ((IPEndPoint)listener.LocalEndpoint).Port);
                }
                // Disposing the fixture's connector leaves the connector created below as the only
                // one that connects to the listener.
                fixture.Connector.Dispose();
                var accepted = listener.AcceptTcpClientAsync();
                using (new com.selraren.TapiConnector.TapiConnector(new CmdLineArguments.Arguments { repeat = 1 }))
                {
                    Assert.True(accepted.Wait(30000));
                    using (var tls = new SslStream(accepted.Result.GetStream()))
                    {
                        // Serving the CN=other certificate must fail the handshake because the
                        // connector does not accept it.
                        Assert.ThrowsAny<Exception>(() => tls.AuthenticateAsServer(other, false, SslProtocols.Tls12, false));
                    }
                }
                listener.Stop();
                foreach (string file in new[] { ".key", ".pem", ".pfx" })
                    File.Delete(key + file);
            }
        }
    }
}
