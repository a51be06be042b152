// ConfTool's licence manager and licence wizard against the recording-server stand-in, whose licence
// commands refuse: a licence file is not installed, and a licence file request only writes the
// request text.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.ConfTool
{
    [Collection("ConfTool")]
    public class LicenseTests
    {
        /// <summary>
        /// The wizard is pointed at a licence file, the server refuses the install, and the test
        /// checks that the wizard stays open without Finish and that nothing ends up registered.
        /// </summary>
        [Fact]
        public void LicenseFileIsRefusedByTheServer()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession())
                {
                    // The installed list starts empty, so the empty check after the wizard shows
                    // that the refused file was not added.
                    var page = s.Page<LicenseManagerControl>();
                    var licenses = ConfToolSession.Field<ListView>(page, "listViewInstalledLicenses");
                    Assert.Empty(licenses.Items);
                    // The file sits in the server's data directory; its contents are plain text,
                    // because the install is expected to be refused whatever it holds.
                    var file = Path.Combine(s.Server.DataDirectory, "SIP00001.lic");
                    File.WriteAllText(file, "licence SIP00001");
                    // This is set inside the dialog handler and read only after the handler's
                    // wizard has closed, which is why it is a captured local and not an assertion
                    // made inside.
                    bool refused = false;
                    // The handler is registered before the Add handler runs at the call below,
                    // because the wizard is shown from inside that call.
                    ConfToolSession.OnDialog<LicenseWizardForm>(wizard =>
                    {
                        var next = ConfToolSession.Field<Button>(wizard, "buttonNext");
                        // Choosing the licence-file option before Next sends the wizard to the
                        // page with the file text box.
                        ConfToolSession.Field<RadioButton>(wizard, "radioButtonLicenseFile").Checked = true;
                        next.PerformClick();
                        // What the file dialog of the "..." button hands back.
                        ConfToolSession.Field<TextBox>(wizard, "textBoxLicenseFile").Text = file;
                        // The text box is filled in code, so the page is validated by hand to
                        // recompute whether Next may be pressed.
                        ConfToolSession.Field<WizardPages>(wizard, "wizardPages").ValidatePage();
                        Assert.True(next.Enabled);
                        // Every message shown while this is in scope is answered with OK and its
                        // text collected; exactly one message counts as the refusal.
                        using (var sheets = new ConfToolSession.SheetAnswerer(DialogResult.OK))
                        {
                            next.PerformClick();
                            refused = sheets.Texts.Count == 1;
                        }
                        // Finish stays hidden, so the refused install did not move the wizard to
                        // its last page.
                        Assert.False(ConfToolSession.Field<Button>(wizard, "buttonFinish").Visible);
                        ConfToolSession.Field<Button>(wizard, "buttonCancel").PerformClick();
                    });
                    // The Add button's handler is invoked directly with a null sender, and it
                    // opens the wizard that the registered handler drives.
                    ConfToolSession.Call(page, "buttonAdd_Click", null, EventArgs.Empty);

                    Assert.True(refused);
                    Assert.Empty(licenses.Items);
                    // A null list from the licence service is read as no registered files.
                    Assert.Empty(com.selraren.Licensing.LicenseService.Instance.ListRegisteredLicenseFiles() ?? new string[0]);
                }
            });
        }

        /// <summary>
        /// The wizard is built by the test with one allowed licence type bound to a serial number,
        /// and the request text that the e-mail form shows is checked for type, binding and
        /// contact.
        /// </summary>
        [Fact]
        public void LicenseFileRequestNamesTheTypeTheBindingsAndTheContact()
        {
            ConfToolSession.Run(() =>
            {
                using (var s = new ConfToolSession())
                {
                    var allowed = new LicenseWizardForm.AllowedLicenseTypeCollection
                    {
                        new LicenseWizardForm.AllowedLicenseType(com.selraren.Licensing.LicenseType.MatchRecords)
                        {
                            Bindings = new com.selraren.Licensing.BindingCollection(new com.selraren.Licensing.SerialNumberBinding("4SM00001"))
                        }
                    };
                    // The request text is captured from the nested e-mail form handler and checked
                    // only after the wizard has closed.
                    string request = null;
                    using (var wizard = new LicenseWizardForm(allowed, s.Host, s.Registry, s.Version, null, s.Persistence))
                    {
                        // Both handlers are registered before the dialogs open: this one before
                        // ShowDialog, and the nested one before Finish is pressed.
                        ConfToolSession.OnDialog<LicenseWizardForm>(w =>
                        {
                            var next = ConfToolSession.Field<Button>(w, "buttonNext");
                            Assert.False(ConfToolSession.Field<RadioButton>(w, "radioButtonUseInstalledLicense").Visible);
                            ConfToolSession.Field<RadioButton>(w, "radioButtonLicenseFileRequest").Checked = true;
                            next.PerformClick();
                            // The second Next goes on to the page with the contact fields that are
                            // filled below.
                            next.PerformClick();
                            ConfToolSession.Field<TextBox>(w, "textBoxName").Text = "Doe";
                            ConfToolSession.Field<TextBox>(w, "textBoxEmail").Text = "doe@example.com";
                            // The e-mail address is typed twice, once in each of the two address
                            // boxes.
                            ConfToolSession.Field<TextBox>(w, "textBoxEmail1").Text = "doe@example.com";
                            ConfToolSession.OnDialog<EmailLicenseFileRequestForm>(r =>
                            {
                                request = ConfToolSession.Field<TextBox>(r, "textBoxRequest").Text;
                                // Closing the request form lets Finish return, so the wizard can
                                // end with OK.
                                r.Close();
                            });
                            ConfToolSession.Field<Button>(w, "buttonFinish").PerformClick();
                        });
                        Assert.Equal(DialogResult.OK, wizard.ShowDialog(s.Host));
                    }

                    Assert.Contains("license type:    MatchRecords", request);
                    // The expected binding line is built from an equal binding's registration
                    // string, so the test does not fix that string's format.
                    Assert.Contains("binding:        " + new com.selraren.Licensing.SerialNumberBinding("4SM00001").ToRegistrationString(), request);
                    Assert.Contains("email:          doe@example.com", request);
                }
            });
        }
    }
}
