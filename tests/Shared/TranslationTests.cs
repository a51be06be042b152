using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.Shared
{
    /// <summary>
    /// Installs po/en.po and po/de.po beside the library (the installed catalogs) and points the
    /// user's data folder at a temp folder for the edited copies.
    /// </summary>
    [Collection("Shared UI")]
    public class TranslationTests : IDisposable
    {
        const string Header = "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=UTF-8\\n\"\n\"PO-Revision-Date: 2020-01-01 10:00+0000\\n\"\n\n";
        readonly string poFolder = Path.Combine(PathConstants.AssemblyFolder, "po");
        readonly string userFolder = Path.Combine(Path.GetTempPath(), "selraren-po-" + Guid.NewGuid().ToString("N"));
        readonly string oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public TranslationTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", userFolder);
            Directory.CreateDirectory(poFolder);
            File.WriteAllText(Path.Combine(poFolder, "en.po"), Header + "msgid \"Cancel\"\nmsgstr \"\"\n\nmsgid \"Close\"\nmsgstr \"\"\n\n");
            File.WriteAllText(Path.Combine(poFolder, "de.po"), Header + "msgid \"Cancel\"\nmsgstr \"Abbrechen\"\n\nmsgid \"Close\"\nmsgstr \"\"\n\n");
            // the editor shows every language, so each has its file
            foreach (Lang lang in new[] { Lang.Spanish, Lang.Dutch, Lang.Greek, Lang.Czech, Lang.Hungarian, Lang.French, Lang.Italian })
                File.WriteAllText(Path.Combine(poFolder, L.LangToLanguageCode(lang) + ".po"), Header);
            File.SetLastWriteTimeUtc(Path.Combine(poFolder, "de.po"), DateTime.UtcNow.AddHours(-1));
        }

        public void Dispose()
        {
            L.SetLanguage(Lang.English);
            Directory.Delete(poFolder, true);
            if (Directory.Exists(userFolder))
                Directory.Delete(userFolder, true);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            L.Reload();
        }

        [Fact]
        public void TextsComeFromTheInstalledCatalogOfTheLanguageAndStayAsGivenWithoutTranslation()
        {
            L.SetLanguage(Lang.German);
            Assert.Equal("Abbrechen", L.SOf("Cancel"));
            Assert.Equal("Close", L.SOf("Close"));
            Assert.Equal("Not in any catalog", L.SOf("Not in any catalog"));
            Assert.Equal(selraren.ResId.cdLabelExpiry.ToString(), L.sOf(selraren.ResId.cdLabelExpiry));
            L.SetLanguage(Lang.English);
            Assert.Equal("Cancel", L.SOf("Cancel"));
        }

        [Fact]
        public void TranslationEditorSavesATranslationThatTheProgramsThenShow()
        {
            L.SetLanguage(Lang.German);
            string shownAfterSave = null;
            Ui.Run(() =>
            {
                using (var editor = new PoEditForm())
                {
                    editor.Show();
                    Application.DoEvents();
                    var next = Ui.All(editor).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripButtonNext");
                    next.PerformClick();
                    Application.DoEvents();
                    Assert.Equal("Close", Ui.Find<TextBoxBase>(editor, t => t.Name == "textBoxMsgId").Text);
                    Ui.Find<TextBoxBase>(editor, t => t.Name == "textBoxTranslation").Text = "Schliessen";
                    var save = Ui.All(editor).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripButtonSave");
                    save.PerformClick();
                    Application.DoEvents();
                    shownAfterSave = L.SOf("Close");
                }
            });
            Assert.Equal("Schliessen", shownAfterSave);
            Assert.Contains("msgstr \"Schliessen\"", File.ReadAllText(Path.Combine(userFolder, "selraren", "po", "de.po")));
        }
    }
}
