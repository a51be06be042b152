using System;
using System.Linq;
using System.Windows.Forms;
using com.selraren;
using Xunit;

namespace selraren.Tests.Shared
{
    [Collection("Shared UI")]
    public class DisplayFilterFormTests
    {
        [Fact]
        public void DisplayFilterPageTakesANumberPatternIntoTheFilterAndItsWhereClause()
        {
            var colDef = new ColumnDefinition();
            int height = 0;
            var result = Confirm(colDef, new Filter { Name = "Calls with Bob" }, form =>
            {
                var page = Ui.Find<SimpleDisplayFilterTabPageControl>(form);
                if (page == null)
                    return false;
                height = form.Height;
                Ui.Find<TextBox>(page, t => t.Name == "textBoxNumber").Text = "0123*";
                return true;
            });
            // its group boxes grow no further than their content (Mono counted their captions twice)
            Assert.InRange(height, 100, Screen.PrimaryScreen.WorkingArea.Height);
            Assert.NotNull(result);
            Assert.Equal("Calls with Bob", result.Name);
            var expression = Assert.IsType<Filter.SimpleExpression>(result.expressions.Single());
            Assert.Equal("0123*", expression.NumbersOrNames);
            Assert.StartsWith("(((lower([callingParty]) GLOB '0123*') OR", result.GetWhereClause(colDef, new UserDictionary(), null, null));
        }

        /// <summary>
        /// A stored advanced filter opens on the advanced page and comes back from OK with its criteria.
        /// </summary>
        [Fact]
        public void AdvancedFilterOpensOnItsPageAndKeepsItsCriteria()
        {
            var colDef = new ColumnDefinition();
            var filter = new Filter { Name = "From Bob" };
            filter.expressions.Add(new Filter.Expression { Name = "Bob", CallsFromIncl = "0123" });
            var result = Confirm(colDef, filter, form => Ui.Find<AdvancedDisplayFilterTabPageControl>(form) != null);
            Assert.NotNull(result);
            var expression = Assert.IsType<Filter.Expression>(result.expressions.Single());
            Assert.Equal("0123", expression.CallsFromIncl);
        }

        /// <summary>
        /// A stored filter whose second search holds one condition only keeps that search when the
        /// dialog is confirmed without opening its tab.
        /// </summary>
        [Fact]
        public void AdvancedSearchWithOneConditionOnAnUnopenedTabIsKept()
        {
            var colDef = new ColumnDefinition();
            var filter = new Filter { Name = "Bob or urgent" };
            filter.expressions.Add(new Filter.Expression { Name = "Bob", CallsFromIncl = "0123" });
            var urgent = new Filter.Expression { Name = "Urgent" };
            urgent.restrictions.Add(new Filter.Expression.Restriction { Field = ColumnDefinition.ColumnNames.comment, Operation = "=", Value = "urgent" });
            filter.expressions.Add(urgent);
            var result = Confirm(colDef, filter, form => Ui.Find<AdvancedDisplayFilterTabPageControl>(form) != null);
            Assert.NotNull(result);
            Assert.Equal(2, result.expressions.Count);
            var restriction = Assert.IsType<Filter.Expression>(result.expressions[1]).restrictions.Single();
            Assert.Equal("urgent", restriction.Value);
        }

        /// <summary>
        /// A text value typed with a leading "0x" into an advanced condition is kept as typed.
        /// </summary>
        [Fact]
        public void AdvancedConditionKeepsATextValueTypedWithAHexPrefix()
        {
            var colDef = new ColumnDefinition();
            var filter = new Filter { Name = "Tagged" };
            var tagged = new Filter.Expression { Name = "Tagged" };
            tagged.restrictions.Add(new Filter.Expression.Restriction { Field = ColumnDefinition.ColumnNames.comment, Operation = "=", Value = "urgent" });
            filter.expressions.Add(tagged);
            var result = Confirm(colDef, filter, form =>
            {
                var grid = Ui.Find<DataGridView>(form);
                if (grid == null)
                    return false;
                grid.CurrentCell = grid[grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "Value").Index, 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "0xfeed";
                grid.EndEdit();
                return true;
            });
            Assert.NotNull(result);
            var restriction = Assert.IsType<Filter.Expression>(result.expressions.Single()).restrictions.Single();
            Assert.Equal("0xfeed", restriction.Value);
        }

        /// <summary>
        /// Shows the dialog with the filter. Once the dialog is shown and drive says it is done (false: not
        /// yet), OK is pressed. Returns the filter that OK gave back, else null.
        /// </summary>
        static Filter Confirm(ColumnDefinition colDef, Filter filter, Func<DisplayFilterForm, bool> drive)
        {
            Filter result = null;
            UiThread.Run(() =>
            {
                using (var parent = Ui.Parent())
                using (var form = new DisplayFilterForm(colDef, null, false, true))
                {
                    form.Filter = filter;
                    Ui.Drive(() =>
                    {
                        if (!form.Visible || !drive(form))
                            return false;
                        Ui.Button(form, "OK").PerformClick();
                        return true;
                    });
                    if (form.ShowDialog(parent) == DialogResult.OK)
                        result = form.Filter;
                }
            });
            return result;
        }
    }
}
