/*
 * Lets the user edit one simple call filter: call direction, numbers or names, user extensions,
 * comment, a date range and a time-of-day range. The control keeps its own SimpleExpression, and
 * UpdateControls copies it into the controls. While it does so, updatingControls is set, so
 * ReadFromControls ignores the change events that the copy fires. Once the loaded flag is set,
 * IsEmpty reads the controls; before that it reads the expression. Every editing event goes
 * through AnyValueChanged, which enables the Advanced Search button only while the filter is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using com.selraren.ServiceAPI;

namespace com.selraren {
	public partial class SimpleDisplayFilterTabPageControl: FilterTabPageControl, ILocalizableComponent {

		#region Construction

		public SimpleDisplayFilterTabPageControl(): this(null, null, null, null, false) {
		}

		/// <summary>
		/// The caller's expression is wrapped in a new SimpleExpression, so edits here do not go
		/// through the caller's reference. A null extensionFields becomes an empty list. With no
		/// extension fields, the comment box moves up to row 2 and the hidden extension box takes
		/// row 3. Otherwise the extension box is shown at row 2 above the comment box.
		/// </summary>
		public SimpleDisplayFilterTabPageControl(DisplayFilterForm select, ColumnDefinition colDef, ICollection<ColumnDefinition.ColumnNames> extensionFields, Filter.SimpleExpression expression, bool hideDateFields): base(select, hideDateFields) {
			this.extensionFields = extensionFields;
			if (this.extensionFields == null) { this.extensionFields = new List<ColumnDefinition.ColumnNames>(); }
			this.expression = new Filter.SimpleExpression(expression);
			InitializeComponent();
			localizationUpdater = new L.AutoUpdater(this);
			tableLayoutPanelDialog.Controls.Remove(groupBoxExtension);
			tableLayoutPanelDialog.Controls.Remove(groupBoxComment);
			if (this.extensionFields.Count == 0) {
				groupBoxExtension.Visible = false;
				tableLayoutPanelDialog.Controls.Add(groupBoxComment, 0, 2);
				tableLayoutPanelDialog.Controls.Add(groupBoxExtension, 0, 3);
			} else {
				groupBoxExtension.Visible = true;
				tableLayoutPanelDialog.Controls.Add(groupBoxExtension, 0, 2);
				tableLayoutPanelDialog.Controls.Add(groupBoxComment, 0, 3);
			}
		}

		public void LocalizeComponent() {
			// The combo boxes below are cleared and refilled. The flag keeps the resulting change
			// events from being written into the expression.
			updatingControls = true;
			groupBoxDirection.Text = L.SOf("Direction Search");
			groupBoxNumber.Text = L.SOf("Number or Name Search");
			groupBoxExtension.Text = L.SOf("User Extension Search");
			groupBoxDate.Text = L.SOf("Date Search");
			groupBoxTime.Text = L.SOf("Time of Day Search");
			groupBoxComment.Text = L.SOf("Comment Search");
			labelTo.Text = L.SOf("time range", "To");
			buttonAdvancedSearch.Text = L.SOf("Advanced Search …");
			// Item order is a contract with ReadFromControls and UpdateControls. For direction,
			// the index is cast to CallOrigination.Direction, with 0 meaning All. For the two
			// including/excluding boxes, 1 means excluding. Each box is left on its first entry.
			comboBoxDirection.Items.Clear();
			comboBoxDirection.Items.AddRange(new object[] {
				L.SOf("All calls"),
				L.SOf("Inbound calls"),
				L.SOf("Outbound calls")
			});
			comboBoxDirection.Text = (string)comboBoxDirection.Items[0];
			comboBoxNumber.Items.Clear();
			comboBoxNumber.Items.AddRange(new object[] {
				L.SOf("including"),
				L.SOf("excluding")
			});
			comboBoxNumber.Text = (string)comboBoxNumber.Items[0];
			comboBoxExtension.Items.Clear();
			comboBoxExtension.Items.AddRange(new object[] {
				L.SOf("including"),
				L.SOf("excluding")
			});
			comboBoxExtension.Text = (string)comboBoxExtension.Items[0];
			// Both help icons get the same text from GetToolTip.
			toolTipPlaceholder.SetToolTip(pictureBoxHelpNumber, GetToolTip());
			toolTipPlaceholder.SetToolTip(pictureBoxHelpExtension, GetToolTip());
			toolTipPlaceholder.ToolTipTitle = L.SOf("Search Assistance");
			toolTipPlaceholder.AutomaticDelay = 0;
			toolTipPlaceholder.InitialDelay = 10;
			toolTipPlaceholder.AutoPopDelay = 32000;
			updatingControls = false;
		}

		#endregion


		#region Properties

		/// <summary>
		/// Only stored here; UpdateControls applies it by disabling the date group.
		/// </summary>
		public override bool HideDateFields {
			get {
				return hideDateFields;
			}
			set {
				hideDateFields = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Filter.SimpleExpression SimpleExpression {
			get {
				return expression;
			}
			// Stored as a new SimpleExpression. The controls are refreshed at once only after the
			// loaded flag is set.
			set {
				expression = new Filter.SimpleExpression(value);
				if (loaded) { UpdateControls(); }
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Filter.ExpressionBase ExpressionBase {
			get {
				return this.SimpleExpression;
			}
			set {
				// A null value is not a SimpleExpression, so null throws InvalidCastException just
				// like any other expression type.
				if (value is Filter.SimpleExpression) {
					this.SimpleExpression = value as Filter.SimpleExpression;
				} else {
					throw new System.InvalidCastException();
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsEmpty {
			get {
				if (loaded) {
					if (textBoxNumber.Text.Length != 0) { return false; }
					if (textBoxExtension.Text.Length != 0) { return false; }
					if (textBoxComment.Text.Length != 0) { return false; }
					if (dateTimeRangeControl.Range.MinimumValid) { return false; }
					if (dateTimeRangeControl.Range.MaximumValid) { return false; }
					if (dateTimePickerFrom.Checked) { return false; }
					if (dateTimePickerTo.Checked) { return false; }
					if (comboBoxDirection.SelectedIndex != 0) { return false; }
				} else {
					if (expression.NumbersOrNames.Length != 0) { return false; }
					if (expression.Extensions.Length != 0) { return false; }
					if (expression.Comment.Length != 0) { return false; }
					if (expression.DateFromActive) { return false; }
					if (expression.DateToActive) { return false; }
					if (expression.TimeFromActive) { return false; }
					if (expression.TimeToActive) { return false; }
					if (expression.CallDir != ServiceAPI.CallOrigination.Direction.All) { return false; }
				}
				return true;
			}
		}

		#endregion


		#region Members

		protected override void ReadFromControls() {
			// Skipped while UpdateControls or LocalizeComponent is filling the controls, so a
			// half-filled form is never copied back.
			if (!updatingControls) {
				if (this.Parent != null) {
					// The owning tab page's caption becomes the expression name; UpdateControls
					// does the reverse.
					this.expression.Name = this.Parent.Text;
				}
				this.expression.NumbersOrNames = textBoxNumber.Text;
				// Only index 1 sets excluding, so no selection (index -1) reads as including.
				this.expression.IsExcludingNumbersOrNames = (comboBoxNumber.SelectedIndex == 1);
				this.expression.Extensions = textBoxExtension.Text;
				this.expression.IsExcludingExtensions = comboBoxExtension.SelectedIndex == 1;
				this.expression.Comment = textBoxComment.Text;
				this.expression.DateFromActive = dateTimeRangeControl.Range.MinimumValid;
				this.expression.DateFrom = dateTimeRangeControl.Range.Minimum;
				this.expression.DateToActive = dateTimeRangeControl.Range.MaximumValid;
				this.expression.DateTo = dateTimeRangeControl.Range.Maximum;
				this.expression.TimeFromActive = dateTimePickerFrom.Checked;
				// Only the time of day is kept from each picker; the date part is dropped.
				this.expression.TimeFrom = dateTimePickerFrom.Value.TimeOfDay;
				this.expression.TimeToActive = dateTimePickerTo.Checked;
				this.expression.TimeTo = dateTimePickerTo.Value.TimeOfDay;
				this.expression.CallDir = (CallOrigination.Direction)comboBoxDirection.SelectedIndex;
			}
		}

		/// <summary>
		/// The controls fire change events while being filled, and updatingControls stops them from
		/// being read back.
		/// </summary>
		protected override void UpdateControls() {
			updatingControls = true;
			if (this.Parent != null) {
				this.Parent.Text = this.expression.Name;
			}
			textBoxNumber.Text = expression.NumbersOrNames;
			comboBoxNumber.SelectedIndex = expression.IsExcludingNumbersOrNames ? 1 : 0;
			textBoxExtension.Text = expression.Extensions;
			comboBoxExtension.SelectedIndex = expression.IsExcludingExtensions ? 1 : 0;
			textBoxComment.Text = expression.Comment;
			Range<DateTime> dateRange = new Range<DateTime>() {
				Minimum = expression.DateFrom,
				MinimumValid = expression.DateFromActive,
				Maximum = expression.DateTo,
				MaximumValid = expression.DateToActive
			};
			dateTimeRangeControl.Range = dateRange;
			// The pickers get a fixed date with only hours, minutes and seconds from the TimeSpan.
			// For example, a TimeFrom of 13:45:30.250 shows as 2000-01-01 13:45:30, with the
			// milliseconds dropped. Value is set before Checked for each picker.
			dateTimePickerFrom.Value = new DateTime(2000, 1, 1, expression.TimeFrom.Hours, expression.TimeFrom.Minutes, expression.TimeFrom.Seconds);
			dateTimePickerFrom.Checked = expression.TimeFromActive;
			dateTimePickerTo.Value = new DateTime(2000, 1, 1, expression.TimeTo.Hours, expression.TimeTo.Minutes, expression.TimeTo.Seconds);
			dateTimePickerTo.Checked = expression.TimeToActive;
			comboBoxDirection.SelectedIndex = (int)expression.CallDir;
			groupBoxDate.Enabled = !hideDateFields;
			updatingControls = false;
		}

		#endregion


		#region Control Event Handlers

		private void AnyValueChanged(object sender, System.EventArgs e) {
			AnyValueChanged();
			// IsEmpty is checked after the base handling, so Advanced Search can only be used
			// while no simple criterion is set.
			buttonAdvancedSearch.Enabled = IsEmpty;
		}

		private void buttonAdvancedSearch_Click(object sender, System.EventArgs e) {
			select.SwitchToAdvancedSelectTabPage(this);
		}

		/// <summary>
		/// Clicking the icon whose tip is already shown hides it. Clicking the other icon hides the
		/// previous tip and shows this one at the icon's right edge, halfway down, for 10000 ms.
		/// </summary>
		private void pictureBoxHelp_Click(object sender, EventArgs e) {
			Control control = (sender as Control);
			if (control != null) {
				if (control == controlShowingToolTip) {
					toolTipPlaceholder.Hide(controlShowingToolTip);
					controlShowingToolTip = null;
				} else {
					if (controlShowingToolTip != null) {
						toolTipPlaceholder.Hide(controlShowingToolTip);
					}
					toolTipPlaceholder.Show(GetToolTip(), control, control.Width, control.Height / 2, 10000);
					controlShowingToolTip = control;
				}
			}
		}

		private void pictureBoxHelp_MouseMove(object sender, MouseEventArgs e) {
		}

		private void pictureBoxHelp_MouseLeave(object sender, System.EventArgs e) {
		}

		#endregion


		#region Fields

		/// <summary>
		/// The working copy edited by this page. The property setters and the constructor replace
		/// it, and ReadFromControls writes into it.
		/// </summary>
		private Filter.SimpleExpression expression;
		/// <summary>
		/// The help icon whose tooltip was last opened by a click, or null.
		/// </summary>
		private Control controlShowingToolTip = null;

		private readonly ICollection<ColumnDefinition.ColumnNames> extensionFields;
		/// <summary>
		/// When true, ReadFromControls does nothing.
		/// </summary>
		private bool updatingControls = false;
		private L.AutoUpdater localizationUpdater;
		#endregion

	}
}
