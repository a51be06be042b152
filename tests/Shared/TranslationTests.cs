/*
 * Tests translation lookup against small catalogs written into the po folder beside the library.
 * The constructor saves the bytes of the catalogs already there, then writes an English catalog, a
 * German one and a header-only catalog for each other editor language. Dispose deletes them,
 * writes the saved bytes back, removes the editor's copy in the user's data folder and reloads.
 * The first test looks texts up in the German catalog. The second drives the translation editor on
 * the UI thread to save a translation, then expects it to be shown and written to the user's copy.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.Shared
{
    /// <summary>
    /// Installs small po/*.po beside the library in place of the shipped catalogs (put back
    /// afterwards); the editor's copy goes to the user's data folder and is removed afterwards.
    /// </summary>
    [Collection("Shared UI")]
    public class TranslationTests : IDisposable
    {
        /// <summary>
        /// Every catalog starts with this entry; its empty msgid carries the metadata lines, not a
        /// text to translate.
        /// </summary>
        const string Header = "msgid \"\"\nmsgstr \"\"\n\"Content-Type: text/plain; charset=UTF-8\\n\"\n\"PO-Revision-Date: 2020-01-01 10:00+0000\\n\"\n\n";
        readonly string poFolder = Path.Combine(PathConstants.AssemblyFolder, "po");
        readonly string userCopy = Path.Combine(PathConstants.UserCompanyApplicationDataFolder, "po", "de.po");
        /// <summary>
        /// Keyed by full path, so Dispose can write each catalog back to the file it came from.
        /// </summary>
        readonly System.Collections.Generic.Dictionary<string, byte[]> shipped = new System.Collections.Generic.Dictionary<string, byte[]>();

        public TranslationTests()
        {
            Directory.CreateDirectory(poFolder);
            // Read before anything is written, so the dictionary holds only catalogs that were
            // there before the test.
            foreach (var file in Directory.GetFiles(poFolder, "*.po"))
                shipped[file] = File.ReadAllBytes(file);
            File.WriteAllText(Path.Combine(poFolder, "en.po"), Header + "msgid \"Cancel\"\nmsgstr \"\"\n\nmsgid \"Close\"\nmsgstr \"\"\n\n");
            // Cancel has a German translation and Close an empty one, which the editor test fills
            // in.
            File.WriteAllText(Path.Combine(poFolder, "de.po"), Header + "msgid \"Cancel\"\nmsgstr \"Abbrechen\"\n\nmsgid \"Close\"\nmsgstr \"\"\n\n");
            // the editor shows every language, so each has its file
            foreach (Lang lang in new[] { Lang.Spanish, Lang.Dutch, Lang.Greek, Lang.Czech, Lang.Hungarian, Lang.French, Lang.Italian })
                File.WriteAllText(Path.Combine(poFolder, L.LangToLanguageCode(lang) + ".po"), Header);
            // Makes the installed German catalog older than any copy written while the test runs.
            File.SetLastWriteTimeUtc(Path.Combine(poFolder, "de.po"), DateTime.UtcNow.AddHours(-1));
        }

        public void Dispose()
        {
            // The language is reset before the test catalogs go, and the reload at the end runs
            // only once the saved catalogs are back in place.
            L.SetLanguage(Lang.English);
            foreach (var file in Directory.GetFiles(poFolder, "*.po"))
                File.Delete(file);
            foreach (var file in shipped)
                File.WriteAllBytes(file.Key, file.Value);
            if (File.Exists(userCopy))
                File.Delete(userCopy);
            L.Reload();
        }

        [Fact]
        public void TextsComeFromTheInstalledCatalogOfTheLanguageAndStayAsGivenWithoutTranslation()
        {
            L.SetLanguage(Lang.German);
            Assert.Equal("Abbrechen", L.SOf("Cancel"));
            // Close has an empty msgstr, so the msgid itself is expected, just as for a text that
            // no catalog holds.
            Assert.Equal("Close", L.SOf("Close"));
            Assert.Equal("Not in any catalog", L.SOf("Not in any catalog"));
            // A resource id with no catalog entry is expected back as its enum name.
            Assert.Equal(selraren.ResId.cdLabelExpiry.ToString(), L.sOf(selraren.ResId.cdLabelExpiry));
            L.SetLanguage(Lang.English);
            Assert.Equal("Cancel", L.SOf("Cancel"));
        }

        [Fact]
        public void TranslationEditorSavesATranslationThatTheProgramsThenShow()
        {
            L.SetLanguage(Lang.German);
            string shownAfterSave = null;
            UiThread.Run(() =>
            {
                using (var editor = new PoEditForm())
                {
                    editor.Show();
                    Application.DoEvents();
                    // Next moves from the first entry, Cancel, to Close, which the message id box
                    // must then show.
                    var next = UiThread.All(editor).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripButtonNext");
                    next.PerformClick();
                    Application.DoEvents();
                    Assert.Equal("Close", Ui.Find<TextBoxBase>(editor, t => t.Name == "textBoxMsgId").Text);
                    Ui.Find<TextBoxBase>(editor, t => t.Name == "textBoxTranslation").Text = "Schliessen";
                    var save = UiThread.All(editor).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripButtonSave");
                    save.PerformClick();
                    Application.DoEvents();
                    // Read inside the UI thread run, right after the save and while the editor is
                    // still open.
                    shownAfterSave = L.SOf("Close");
                }
            });
            Assert.Equal("Schliessen", shownAfterSave);
            // The save goes to the copy in the user's data folder, not to the installed de.po.
            Assert.Contains("msgstr \"Schliessen\"", File.ReadAllText(userCopy));
        }
    }
}
