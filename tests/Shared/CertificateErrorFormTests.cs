/*
 * Shows the untrusted-certificate sheet for the fixture's certificate with a name mismatch. The
 * test checks that the certificate's details are listed and that clicking "Trust This Time Only"
 * sets the matching action on the arguments.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using com.selraren;
using com.selraren.ServiceAPI;
using selraren.Tests.RecordingServer;
using Xunit;

namespace selraren.Tests.Shared
{
    [Collection("Shared UI")]
    public class CertificateErrorFormTests
    {
        [Fact]
        public void UntrustedCertificatePromptShowsTheCertificateAndAnswersTheButtonClicked()
        {
            // Loads the fixture's .pfx with an empty password.
            var certificate = new X509Certificate2(RecordingServerFixture.CertificateFile, "");
            var args = new CertificateErrorArgs("example.test", certificate, null, SslPolicyErrors.RemoteCertificateNameMismatch);
            bool subjectShown = false;
            UiThread.Run(() =>
            {
                using (var parent = Ui.Parent())
                {
                // The callback returns false while the sheet is not yet found; once it has
                // recorded whether the list shows items and has clicked the button, it returns
                // true.
                Ui.Drive(() =>
                {
                    var sheet = Ui.Find<CertificateErrorForm>(parent);
                    if (sheet == null)
                        return false;
                    subjectShown = Ui.Find<System.Windows.Forms.ListView>(sheet).Items.Count > 0;
                    Ui.Button(sheet, "Trust This Time Only").PerformClick();
                    return true;
                });
                CertificateErrorForm.CertificateErrorHandler(parent, args);
                }
            });
            Assert.True(subjectShown);
            Assert.Equal(CertificateErrorArgs.Actions.TrustThisTime, args.Action);
        }
    }
}
