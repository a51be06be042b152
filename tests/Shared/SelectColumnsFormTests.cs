/*
 * Drives the column chooser. The test selects the one hidden column, clicks Add and confirms with
 * OK, then checks that every column ends up before the separator.
 */
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using Xunit;
using Names = com.selraren.ColumnDefinition.ColumnNames;

namespace selraren.Tests.Shared
{
    [Collection("Shared UI")]
    public class SelectColumnsFormTests
    {
        [Fact]
        public void ColumnChooserMovesAHiddenColumnToTheShownOnesOnOk()
        {
            var colDef = new ColumnDefinition();
            // Columns before the _separator entry are the shown ones and those after it are
            // hidden, so setupTime and callingParty start shown and calledParty starts hidden.
            var columns = new[]
            {
                new SelectColumnsForm.Column(Names.setupTime, colDef.ColText(Names.setupTime), null),
                new SelectColumnsForm.Column(Names.callingParty, colDef.ColText(Names.callingParty), null),
                new SelectColumnsForm.Column(Names._separator, "", ""),
                new SelectColumnsForm.Column(Names.calledParty, colDef.ColText(Names.calledParty), null),
            };
            SelectColumnsForm.Column[] result = null;
            UiThread.Run(() =>
            {
                using (var parent = Ui.Parent())
                using (var form = new SelectColumnsForm(colDef, columns, false))
                {
                    Ui.Drive(() =>
                    {
                        var hidden = Ui.Find<ListView>(form, l => l.Name == "listViewHidden");
                        // Returns false until the hidden list has been filled, so the selection is
                        // not made on an empty list.
                        if (hidden.Items.Count == 0)
                            return false;
                        hidden.Items[0].Selected = true;
                        Ui.Find<Button>(form, b => b.Name == "buttonAdd").PerformClick();
                        Ui.Button(form, "OK").PerformClick();
                        return true;
                    });
                    if (form.ShowDialog(parent) == DialogResult.OK)
                        result = form.Columns;
                }
            });
            Assert.NotNull(result);
            // Everything before the separator counts as shown; after the move this is setupTime,
            // callingParty and calledParty, which makes 3.
            var shown = result.TakeWhile(c => c.Id != Names._separator).Select(c => c.Id).ToArray();
            Assert.Equal(3, shown.Length);
            Assert.Contains(Names.calledParty, shown);
            // With the separator last, the hidden part is empty.
            Assert.Equal(Names._separator, result.Last().Id);
        }
    }
}
