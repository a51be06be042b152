/*
 * Edits one Filter in a dialog: a name, a color, a history limit and a list of expressions, each
 * shown as its own tab page whose first child is a simple or advanced FilterTabPageControl.
 * Setting Filter copies the value into the private working filter, and writeToControls rebuilds
 * the tabs, name, color button and period combo from it. The OK click runs readFromControls back
 * into that same working filter, and the getter returns a new Filter made from it. Tab, combo and
 * rename events call UpdateButtons, which reads the controls into a scratch Filter to decide
 * whether OK is enabled. The period is converted both ways: item text becomes a TimeSpan on read,
 * and a TimeSpan becomes the first combo index whose bound covers it on write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
	public partial class DisplayFilterForm : SheetForm, ILocalizableComponent
	{
		private ColumnDefinition colDef;
		private ICollection<ColumnDefinition.ColumnNames> extensionFields;
		/// <summary>
		/// Working filter owned by the form: the Filter setter copies into it, the OK click writes
		/// into it, and the getter never hands out this instance itself.
		/// </summary>
		private Filter filter = new Filter();
		private bool hideDateFields;
		/// <summary>
		/// Color.Empty means no color is chosen; setColorButtonColor then leaves the button image
		/// unfilled.
		/// </summary>
		private Color color = System.Drawing.Color.Empty;
		/// <summary>
		/// These three sizes are measured once in the constructor and summed whenever a page is
		/// added or switched, to size the tab control.
		/// </summary>
		private Size tabPageOffset;
		private Size tabControlOffset;
		private Size tabPagePreferredSize;
		private int nextSelectedIndex;
		private L.AutoUpdater localizationUpdater;

		/// <summary>
		/// Static measuring controls shared by every dialog instance, read only for their
		/// PreferredSize; the simple one goes through FitGroupBoxes so its size reflects fitted
		/// group boxes.
		/// </summary>
		private static SimpleDisplayFilterTabPageControl dummySimpleSelectTabPageControl = FitGroupBoxes(new SimpleDisplayFilterTabPageControl());
		private static AdvancedDisplayFilterTabPageControl dummyAdvancedSelectTabPageControl = new AdvancedDisplayFilterTabPageControl();

		public DisplayFilterForm(ColumnDefinition colDef, ICollection<ColumnDefinition.ColumnNames> extensionFields, bool hideDateFields, bool showAsSheet)
			: base(showAsSheet)
		{
			this.colDef = colDef;
			this.extensionFields = extensionFields;
			// colDef and extensionFields are stored before this call, and every member below that
			// touches controls needs the controls this call creates.
			InitializeComponent();
			FitGroupBoxes(this);
			this.HideDateFields = hideDateFields;
			// Measured while the designer's dummy page still exists, giving the space between a
			// page and its docked control; e.g. a 641x371 page around a 635x365 control gives 6x6.
			tabPageOffset = tabPageDummy.Size - selectTabPageControlDummy.Size;
			tabControlOffset = tabControlExpressions.Size - tabPageDummy.Size;
			// Width and height are maximized separately, e.g. simple 600x400 and advanced 650x350
			// give 650x400, so either page kind fits.
			tabPagePreferredSize = new Size(Math.Max(dummySimpleSelectTabPageControl.PreferredSize.Width, dummyAdvancedSelectTabPageControl.PreferredSize.Width), Math.Max(dummySimpleSelectTabPageControl.PreferredSize.Height, dummyAdvancedSelectTabPageControl.PreferredSize.Height));
			// Removes the dummy page, so the dialog has no pages until Filter is set or a page is
			// added; UpdateButtons copes with a tab count of zero.
			tabControlExpressions.TabPages.Clear();
			this.localizationUpdater = new L.AutoUpdater(this);
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Filter Filter
		{
			get
			{
				return new Filter(filter);
			}
			set
			{
				// A null value is treated as Filter.Empty, and writeToControls then adds the
				// default first page because there are no expressions.
				filter.Copy(value != null ? value : Filter.Empty);
				this.writeToControls(filter);
			}
		}
		public bool HideDateFields
		{
			set
			{
				this.hideDateFields = value;
				// The group box, label and combo are shown or hidden together, opposite to the
				// flag.
				groupBoxPeriod.Visible = labelPeriod.Visible = comboBoxPeriod.Visible = !value;
				// Only pages that already exist are updated here; later pages receive
				// hideDateFields through their constructors in addExpressionPage and
				// SwitchToAdvancedSelectTabPage.
				foreach (ThemedTabPage tabPage in tabControlExpressions.TabPages)
				{
					// Every tab page is assumed to hold its FilterTabPageControl as its first
					// child.
					FilterTabPageControl stpc = (FilterTabPageControl)tabPage.Controls[0];
					stpc.HideDateFields = value;
				}
			}
			get
			{
				return hideDateFields;
			}
		}
		public void LocalizeComponent()
		{
			buttonCancel.Text = L.sOf("Cancel");
			buttonOk.Text = L.sOf("OK");
			Text = L.sOf("filter dialog title", "Select");
			groupBoxPeriod.Text = L.sOf("Universal Time Filter");
			labelPeriod.Text = L.sOf("maximum age of call recordings");
			// The item order must match the indices used in writeToControls, and each text must
			// equal the L.sOf string that readFromControls compares SelectedItem against.
			comboBoxPeriod.Items.Clear();
			comboBoxPeriod.Items.AddRange(new object[] { L.sOf("unlimited"), L.sOf("last minute"), L.sOf("last 2 minutes"), L.sOf("last 10 minutes"), L.sOf("last 15 minutes"), L.sOf("last 30 minutes"), L.sOf("last hour"), L.sOf("last 2 hours"), L.sOf("last 6 hours"), L.sOf("last 12 hours"), L.sOf("last day"), L.sOf("last 2 days"), L.sOf("last 5 days"), L.sOf("last week"), L.sOf("last 2 weeks"), L.sOf("last 4 weeks"), L.sOf("last month"), L.sOf("last 2 months"), L.sOf("last 3 months"), L.sOf("last 6 months"), L.sOf("last year"), L.sOf("last 2 years"), L.sOf("last 5 years") });
			comboBoxPeriod.Text = (string)comboBoxPeriod.Items[0];
			toolStripMenuItemRename.Text = L.sOf("Rename filter expression");
			tabControlExpressions.TabAdderTooltipTitle = L.sOf("Add Another Search Filter");
			tabControlExpressions.TabAdderTooltipText = L.sOf("You can add another search filter in order to extend the search result. The final search result will contain calls matching any of the defined search filter.");
			tabControlExpressions.TabCloserTooltipTitle = L.sOf("Remove Current Search Filter");
			tabControlExpressions.TabCloserTooltipText = L.sOf("When you remove the current search filter, the final search result will contain only calls matching the remaining search filter.");
		}
		/// <summary>
		/// Picks the smallest i for which no page's expression name equals "Search Filter i"; e.g.
		/// with pages named 1 and 3 it picks 2. Expression names are compared, not tab texts.
		/// </summary>
		public void addNewExpressionPage()
		{
			Filter.SimpleExpression se = new Filter.SimpleExpression();
			for (int i = 1;; i++)
			{
				bool nameExits = false;
				se.Name = L.sOf("Search Filter") + " " + i;
				foreach (ThemedTabPage tabPage in tabControlExpressions.TabPages)
				{
					FilterTabPageControl stpc = (FilterTabPageControl)tabPage.Controls[0];
					if (stpc.ExpressionBase.Name == se.Name)
					{
						nameExits = true;
						break;
					}
				}
				if (!nameExits) break;
			}
			this.addExpressionPage(se);
		}
		/// <summary>
		/// A Filter.Expression gets an advanced page and a Filter.SimpleExpression a simple page;
		/// any other type adds no page because stpc stays null.
		/// </summary>
		public void addExpressionPage(Filter.ExpressionBase expressionBase)
		{
			ThemedTabPage tabPage = new ThemedTabPage();
			FilterTabPageControl stpc = null;
			if (expressionBase is Filter.Expression)
			{
				Filter.Expression e = expressionBase as Filter.Expression;
				stpc = new AdvancedDisplayFilterTabPageControl(this, colDef, e, hideDateFields);
			}
			else if (expressionBase is Filter.SimpleExpression)
			{
				Filter.SimpleExpression se = expressionBase as Filter.SimpleExpression;
				stpc = FitGroupBoxes(new SimpleDisplayFilterTabPageControl(this, colDef, extensionFields, se, hideDateFields));
			}
			if (stpc != null)
			{

				// tabPage
				this.tabControlExpressions.SuspendLayout();
				tabPage.SuspendLayout();
				tabPage.Text = stpc.ExpressionBase.Name;
				tabPage.BackColor = System.Drawing.SystemColors.Control;
				tabPage.Controls.Add(stpc);
				tabPage.Location = new System.Drawing.Point(this.tabControlExpressions.ClientRectangle.X, this.tabControlExpressions.ClientRectangle.Y);
				tabPage.Name = "expression";
				tabPage.Padding = new System.Windows.Forms.Padding(3);
				this.tabControlExpressions.TabPages.Add(tabPage);
				// selectTabPageControl
				stpc.Dock = System.Windows.Forms.DockStyle.Fill;
				stpc.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				stpc.Name = "selectTabPageControl";
				stpc.TabIndex = 0;
				stpc.AutoSize = true;
				stpc.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				stpc.AutoScroll = true;
				tabPage.ResumeLayout(false);
				// Every added page resets the tab control to the larger page kind plus both
				// offsets, e.g. 650x400 + 6x6 + 10x32 = 666x438.
				this.tabControlExpressions.Size = tabPagePreferredSize + tabPageOffset + tabControlOffset;
				this.tabControlExpressions.ResumeLayout();
			}
		}
		/// <summary>
		/// OK is enabled only when the name box has text and the dialog is not in its untouched
		/// state.
		/// </summary>
		public void UpdateButtons()
		{
			Filter tmpFilter = new Filter();
			readFromControls(tmpFilter);
			// While the pages are replaced the tab control can be empty for a moment.
			ThemedTabPage tabPage = tabControlExpressions.TabCount > 0 ? (ThemedTabPage)tabControlExpressions.TabPages[0] : null;
			// All three conditions must hold for isEmpty: the scratch filter equals Filter.Empty,
			// there is one tab, and its text is the default first name; renaming that tab or
			// adding a second one makes isEmpty false.
			bool isEmpty = tmpFilter.Equals(Filter.Empty) && tabControlExpressions.TabCount == 1 && tabPage?.Text == L.sOf("Search Filter") + " 1";
			this.buttonOk.Enabled = (!String.IsNullOrEmpty(textBoxName.Text)) && !isEmpty;
		}
		/// <summary>
		/// Rebuilds f from the controls: expressions in tab order, then name, color and period; a
		/// null f is ignored.
		/// </summary>
		private void readFromControls(Filter f)
		{
			if (f == null)
				return;

			// Cleared first so that reading into the same filter twice does not duplicate
			// expressions.
			f.expressions.Clear();
			foreach (ThemedTabPage tabPage in tabControlExpressions.TabPages)
			{
				FilterTabPageControl stpc = (FilterTabPageControl)tabPage.Controls[0];
				// Pages whose control reports IsEmpty contribute no expression.
				if (!stpc.IsEmpty)
				{
					if (stpc is AdvancedDisplayFilterTabPageControl)
					{
						AdvancedDisplayFilterTabPageControl astpc = stpc as AdvancedDisplayFilterTabPageControl;
						f.expressions.Add(new Filter.Expression(astpc.AdvancedExpression));
					}
					else if (stpc is SimpleDisplayFilterTabPageControl)
					{
						SimpleDisplayFilterTabPageControl sstpc = stpc as SimpleDisplayFilterTabPageControl;
						f.expressions.Add(new Filter.SimpleExpression(sstpc.SimpleExpression));
					}
				}
			}
			f.Name = textBoxName.Text;
			f.Color = this.color;
			// Index 0 is "unlimited", so any other selection turns the period on.
			f.PeriodActive = comboBoxPeriod.SelectedIndex > 0;
			// Matching is by localized text, so these strings must equal those in
			// LocalizeComponent; an item that matches none falls through to the zero TimeSpan at
			// the end.
			if ((string)comboBoxPeriod.SelectedItem == L.sOf("last minute"))
			{
				f.SelectPeriod = new TimeSpan(0, 1, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 2 minutes"))
			{
				f.SelectPeriod = new TimeSpan(0, 2, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 10 minutes"))
			{
				f.SelectPeriod = new TimeSpan(0, 10, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 15 minutes"))
			{
				f.SelectPeriod = new TimeSpan(0, 15, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 30 minutes"))
			{
				f.SelectPeriod = new TimeSpan(0, 30, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last hour"))
			{
				f.SelectPeriod = new TimeSpan(1, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 2 hours"))
			{
				f.SelectPeriod = new TimeSpan(2, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 6 hours"))
			{
				f.SelectPeriod = new TimeSpan(6, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 12 hours"))
			{
				f.SelectPeriod = new TimeSpan(12, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last day"))
			{
				f.SelectPeriod = new TimeSpan(1, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 2 days"))
			{
				f.SelectPeriod = new TimeSpan(2, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 5 days"))
			{
				f.SelectPeriod = new TimeSpan(5, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last week"))
			{
				f.SelectPeriod = new TimeSpan(7, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 2 weeks"))
			{
				f.SelectPeriod = new TimeSpan(14, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 4 weeks"))
			{
				f.SelectPeriod = new TimeSpan(28, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last month"))
			{
				// Months and years are fixed day counts: 31, 61, 92 and 183 days for one to six
				// months, and 365, 730 and 1826 days for one to five years.
				f.SelectPeriod = new TimeSpan(31, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 2 months"))
			{
				f.SelectPeriod = new TimeSpan(61, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 3 months"))
			{
				f.SelectPeriod = new TimeSpan(92, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 6 months"))
			{
				f.SelectPeriod = new TimeSpan(183, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last year"))
			{
				f.SelectPeriod = new TimeSpan(365, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 2 years"))
			{
				f.SelectPeriod = new TimeSpan(365 * 2, 0, 0, 0);
			}
			else if ((string)comboBoxPeriod.SelectedItem == L.sOf("last 5 years"))
			{
				f.SelectPeriod = new TimeSpan(1826, 0, 0, 0);
			}
			else
			{
				// Reached for "unlimited" and for any unmatched text; the zero span is stored
				// alongside PeriodActive.
				f.SelectPeriod = new TimeSpan();
			}
		}
		private void writeToControls(Filter f)
		{
			if (f == null)
				return;

			// write expressions
			tabControlExpressions.BeginInit();
			tabControlExpressions.TabPages.Clear();
			foreach (Filter.ExpressionBase expression in f.expressions)
			{
				addExpressionPage(expression);
			}
			if (tabControlExpressions.TabCount == 0)
			{
				this.addNewExpressionPage();
			}
			tabControlExpressions.EndInit();

			// write name
			textBoxName.Text = f.Name;

			// write color
			this.color = f.Color;
			// Redraws the button image so it shows the color just taken from f.
			setColorButtonColor();

			// write timefilter
			if (!f.PeriodActive)
			{
				comboBoxPeriod.SelectedIndex = 0;
			}
			else if (f.SelectPeriod.TotalSeconds <= 1 * 60)
			{
				comboBoxPeriod.SelectedIndex = 1;
			}
			else if (f.SelectPeriod.TotalSeconds <= 2 * 60)
			{
				comboBoxPeriod.SelectedIndex = 2;
			}
			else if (f.SelectPeriod.TotalSeconds <= 10 * 60)
			{
				comboBoxPeriod.SelectedIndex = 3;
			}
			else if (f.SelectPeriod.TotalSeconds <= 15 * 60)
			{
				comboBoxPeriod.SelectedIndex = 4;
			}
			else if (f.SelectPeriod.TotalSeconds <= 30 * 60)
			{
				comboBoxPeriod.SelectedIndex = 5;
			}
			else if (f.SelectPeriod.TotalSeconds <=60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 6;
			}
			else if (f.SelectPeriod.TotalSeconds <= 2 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 7;
			}
			else if (f.SelectPeriod.TotalSeconds <= 6 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 8;
			}
			else if (f.SelectPeriod.TotalSeconds <= 12 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 9;
			}
			else if (f.SelectPeriod.TotalSeconds <= 1 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 10;
			}
			else if (f.SelectPeriod.TotalSeconds <= 2 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 11;
			}
			else if (f.SelectPeriod.TotalSeconds <= 5 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 12;
			}
			else if (f.SelectPeriod.TotalSeconds <= 7 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 13;
			}
			else if (f.SelectPeriod.TotalSeconds <= 2 * 7 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 14;
			}
			else if (f.SelectPeriod.TotalSeconds <= 4 * 7 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 15;
			}
			else if (f.SelectPeriod.TotalSeconds <= 31 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 16;
			}
			else if (f.SelectPeriod.TotalSeconds <= 61 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 17;
			}
			else if (f.SelectPeriod.TotalSeconds <= 92 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 18;
			}
			else if (f.SelectPeriod.TotalSeconds <= 183 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 19;
			}
			else if (f.SelectPeriod.TotalSeconds <= 365 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 20;
			}
			else if (f.SelectPeriod.TotalSeconds <= (365 * 2) * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 21;
			}
			else if (f.SelectPeriod.TotalSeconds <= 1826 * 24 * 60 * 60)
			{
				comboBoxPeriod.SelectedIndex = 22;
			}
			else
			{
				// A period longer than 1826 days selects index 0, which readFromControls later
				// reads as PeriodActive false.
				comboBoxPeriod.SelectedIndex = 0;
			}
		}
		private void setColorButtonColor()
		{
			// A fresh 16x16 bitmap matching the fixed button size; it is left unfilled when no
			// color is set.
			Image image = new Bitmap(16, 16);
			if (color != Color.Empty)
			{
				using (Graphics graphics = Graphics.FromImage(image))
				{
					using (Brush brush = new SolidBrush(color))
					{
						graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
					}
				}
			}
			buttonColor.Image = image;
		}
		/// <summary>
		/// Keeps the current name and color but resets the expressions and period to those of a new
		/// Filter, which leaves one default page.
		/// </summary>
		public void clear()
		{
			string name = textBoxName.Text;
			Color color = this.color;
			Filter f = new Filter();
			f.Name = name;
			f.Color = color;

			this.writeToControls(f);
			this.UpdateButtons();
		}
		private void Select_Load(object sender, EventArgs e)
		{
			// Sets the initial OK state once the form loads.
			UpdateButtons();
		}
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// buttonOk carries DialogResult.OK, so the dialog closes after this read; after Cancel
			// the working filter keeps the value last set through Filter.
			this.readFromControls(this.filter);
		}
		private void renameToolStripMenuItem_Click(object sender, EventArgs e)
		{

			// Only the tab text changes here; the expression inside the page control keeps its own
			// name.
			ThemedTabPage tabPage = (ThemedTabPage)tabControlExpressions.SelectedTab;
			Point screenPoint = PointToScreen(new Point(this.ClientRectangle.X, this.ClientRectangle.Y));
			// The dialog is placed at the form's client origin in screen coordinates, offset by
			// the tab control's Location.
			RenameForm rename = new RenameForm(screenPoint.X + this.tabControlExpressions.Location.X, screenPoint.Y + this.tabControlExpressions.Location.Y);
			rename.Value = tabPage.Text;
			DialogResult dr = rename.ShowDialog();
			if (dr == DialogResult.OK)
			{
				tabPage.Text = rename.Value;
				FilterTabPageControl stpc = tabPage.Controls[0] as FilterTabPageControl;
				if (stpc != null)
				{
					// The page control is notified through AnyValueChanged after its tab is
					// renamed.
					stpc.AnyValueChanged();
				}
				UpdateButtons();
			}
		}
		private void numericUpDownDays_ValueChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}
		private void checkBoxPeriod_CheckedChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}
		private void dateTimePickerPeriod_ValueChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}
		private void buttonColor_Click(object sender, EventArgs e)
		{
			// Cancelling the color dialog leaves the color and the button image unchanged; the
			// dialog is disposed either way.
			using (ColorDialog colorDialog = new ColorDialog())
			{
				colorDialog.Color = this.color;
				if (colorDialog.ShowDialog() == DialogResult.OK)
				{
					this.color = colorDialog.Color;
					setColorButtonColor();
				}
			}
		}
		private void tabControlExpressions_TabPageRemoving(object sender, TabPageRemovingEventArgs e)
		{
			// The last page is never removed: the removal is cancelled and the dialog is cleared
			// to one default page instead.
			if (tabControlExpressions.TabCount <= 1)
			{
				this.clear();
				e.Cancel = true;
			}
			else
			{
				// Records e.TabIndex of the page being removed when more than one page exists.
				nextSelectedIndex = e.TabIndex;
			}
		}

		private void tabControlExpressions_ControlRemoved(object sender, ControlEventArgs e)
		{
			UpdateButtons();
		}

		private void tabControlExpressions_ControlAdded(object sender, ControlEventArgs e)
		{
			UpdateButtons();
		}

		private void tabControlExpressions_TabPageAdding(object sender, TabPageAddingEventArgs e)
		{
			// Adds a default-named page and selects it; the new page is at the last index.
			this.addNewExpressionPage();
			tabControlExpressions.SelectedIndex = tabControlExpressions.TabCount - 1;
		}

		public void SwitchToAdvancedSelectTabPage(SimpleDisplayFilterTabPageControl simpleSelectTabPageControl)
		{
			// Only an empty simple page is switched, so no entered criteria are lost; a non-empty
			// page is left as it is.
			if (simpleSelectTabPageControl.IsEmpty)
			{
				ThemedTabPage tabPage = simpleSelectTabPageControl.Parent as ThemedTabPage;
				if (tabPage != null)
				{
					Filter.Expression exp = new Filter.Expression();
					// The advanced control takes over the simple page's expression name and
					// HideDateFields setting.
					exp.Name = simpleSelectTabPageControl.ExpressionBase.Name;
					AdvancedDisplayFilterTabPageControl stpc = new AdvancedDisplayFilterTabPageControl(this, colDef, exp, simpleSelectTabPageControl.HideDateFields);


					// tabPage
					this.tabControlExpressions.SuspendLayout();
					tabPage.SuspendLayout();
					// The old control is removed before the new one is added, so the new control
					// becomes Controls[0], the child that the rest of the form casts and reads.
					tabPage.Controls.RemoveAt(0);
					tabPage.Controls.Add(stpc);
					// selectTabPageControl
					stpc.Dock = System.Windows.Forms.DockStyle.Fill;
					stpc.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
					stpc.Name = "selectTabPageControl";
					stpc.TabIndex = 0;
					stpc.AutoSize = true;
					stpc.AutoSizeMode = AutoSizeMode.GrowAndShrink;
					stpc.AutoScroll = true;
					tabPage.ResumeLayout(false);
					// Resized the same way as in addExpressionPage, so the switched page fits the
					// larger page kind.
					this.tabControlExpressions.Size = tabPagePreferredSize + tabPageOffset + tabControlOffset;
					this.tabControlExpressions.ResumeLayout();
				}
			}
		}

		/// <summary>
		/// Mono's GroupBox counts its caption twice in its preferred size (see ThemedGroupBox), so the dialog's
		/// and the simple page's AutoSize group boxes grew with each layout: under Mono they take the height their content needs.
		/// </summary>
		private static T FitGroupBoxes<T>(T control) where T : Control
		{
			// Walks the tree depth-first, fitting a group box's nested boxes before the box
			// itself; it returns its argument so it can wrap a constructor call inline.
			foreach (Control child in control.Controls)
			{
				FitGroupBoxes(child);
				if (child is GroupBox box && box.AutoSize)
				{
					ThemedGroupBox.MonoFit(box);
				}
			}
			return control;
		}

		private void comboBoxPeriod_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A new history limit changes the scratch filter, so the OK state is checked again.
			UpdateButtons();
		}
	}
}
