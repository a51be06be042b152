/*
 * Keeps a SimpleExpression and a set of search-input controls in step for one simple call-search
 * tab page. UpdateControls writes the expression into the controls, and ReadFromControls copies
 * the controls back into it. The updatingControls flag stops the change events raised during that
 * writing, and during LocalizeComponent, from being read back half-filled. IsEmpty looks at the
 * live controls once loaded is set and at the expression before that. Every input change runs
 * AnyValueChanged, which enables the advanced-search button only while no criterion is set. The
 * constructor puts the extension and comment group boxes in a row order based on whether extension
 * fields were supplied.
 */
namespace com.selraren
{
    using Filter;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class SimpleSelectTabPageControl : SelectTabPageControl, ILocalizableComponent
    {
        /// <summary>
        /// Replaced by a new SimpleExpression built from the supplied value, both in the
        /// constructor and in the SimpleExpression setter; the getter hands out this held instance
        /// itself.
        /// </summary>
        private SimpleExpression        expression;
        /// <summary>
        /// The help picture box whose tooltip was last opened by a click, or null;
        /// pictureBoxHelp_Click uses it to toggle the tip off or to hide it before showing another
        /// box's tip.
        /// </summary>
        private Control                 controlShowingToolTip;
        /// <summary>
        /// Never null once the constructor has run; this class only reads its Count, to decide
        /// whether the extension group is shown.
        /// </summary>
        private ICollection<columnDefinition.columnNames>     extensionFields;
        /// <summary>
        /// True while UpdateControls or LocalizeComponent write into the controls; ReadFromControls
        /// does nothing while it is set.
        /// </summary>
        private bool                    updatingControls;
        private L.AutoUpdater           localizationUpdater;

        #region Constructor and designer code
        /// <summary>
        /// Initializes a new instance of the SimpleSelectTabPageControl class.
        /// </summary>
        public SimpleSelectTabPageControl()
            : this(null, null, null, null, false)
        {
        }

        /// <summary>
        /// Initializes a new instance 
        /// of the SimpleSelectTabPageControl class.
        /// </summary>
        public SimpleSelectTabPageControl
        (
            Select                              select,
            columnDefinition                         colDef,
            ICollection<columnDefinition.columnNames>                 extensionFields,
            SimpleExpression                    expression,
            Boolean                             hideDateFields
        ) : base(select, hideDateFields)
        {
            // A null collection is replaced with an empty list so the Count check below needs no
            // null test.
            this.extensionFields    = extensionFields;
            if (this.extensionFields == null)
            {
                this.extensionFields = new List<columnDefinition.columnNames>();
            }
            // The parameterless constructor passes null here, so whatever SimpleExpression builds
            // from null becomes the starting expression.
            this.expression         = new SimpleExpression(expression);

            InitializeComponent();
            // Created only after InitializeComponent, once all child controls exist.
            localizationUpdater = new L.AutoUpdater(this);

            // The designer puts the extension box in row 2 and the comment box in row 3 of the
            // left column; both are taken out so they can be put back in the order needed.
            tableLayoutPanelDialog.Controls.Remove(groupBoxExtension);
            tableLayoutPanelDialog.Controls.Remove(groupBoxComment);
            // With no extension fields, the comment box moves up into row 2 and the hidden
            // extension box drops to row 3, so the visible left-column boxes leave no gap;
            // otherwise the designer order is restored.
            if (this.extensionFields.Count == 0)
            {
                groupBoxExtension.Visible           = false;
                tableLayoutPanelDialog.Controls.Add(groupBoxComment, 0, 2);
                tableLayoutPanelDialog.Controls.Add(groupBoxExtension, 0, 3);
            }
            else
            {
                groupBoxExtension.Visible           = true;
                tableLayoutPanelDialog.Controls.Add(groupBoxExtension, 0, 2);
                tableLayoutPanelDialog.Controls.Add(groupBoxComment, 0, 3);
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns toolTipPlaceholder, which was created with it, so disposing it also
            // disposes the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Localization
        /// <summary>
        /// Setting updatingControls first matters because clearing and refilling the combo boxes
        /// raises SelectedIndexChanged; with the flag set, ReadFromControls ignores those events.
        /// </summary>
        public void LocalizeComponent()
        {
            updatingControls = true;

            groupBoxDirection.Text              = L.sOf("Direction Search");
            groupBoxNumber.Text                 = L.sOf("Number or Name Search");
            groupBoxExtension.Text              = L.sOf("User Extension Search");
            groupBoxDate.Text                   = L.sOf("Date Search");
            groupBoxTime.Text                   = L.sOf("Time of Day Search");
            groupBoxComment.Text                = L.sOf("Comment Search");

            labelFrom.Text                      = L.sOf("time range", "From");
            labelTo.Text                        = L.sOf("time range", "To");

            buttonAdvancedSearch.Text           = L.sOf("Advanced Search …");

            // The items are replaced with localized strings in the same order as the designer
            // items, because SelectedIndex is later cast to and from the call-direction enum.
            comboBoxDirection.Items.Clear();
            comboBoxDirection.Items.AddRange(
            new object[] {
                L.sOf("All calls"), L.sOf("Inbound calls"), L.sOf("Outbound calls")});
            // In a DropDownList combo, setting Text to an item's text selects that item, so each
            // combo ends up at index 0 whatever the expression holds, until UpdateControls next
            // runs.
            comboBoxDirection.Text = (string)comboBoxDirection.Items[0];

            comboBoxNumber.Items.Clear();
            comboBoxNumber.Items.AddRange(
            new object[] {
                L.sOf("including"), L.sOf("excluding")});
            comboBoxNumber.Text = (string)comboBoxNumber.Items[0];

            comboBoxExtension.Items.Clear();
            comboBoxExtension.Items.AddRange(
            new object[] {
                L.sOf("including"), L.sOf("excluding")});
            comboBoxExtension.Text = (string)comboBoxExtension.Items[0];

            // Setup ToolTips
            toolTipPlaceholder.SetToolTip(pictureBoxHelpNumber, GetToolTip());
            // Both help boxes get the same GetToolTip text for their hover tooltip.
            toolTipPlaceholder.SetToolTip(pictureBoxHelpExtension, GetToolTip());

            toolTipPlaceholder.ToolTipTitle     = L.sOf("Search Assistance");
            // In WinForms, setting AutomaticDelay resets AutoPopDelay, InitialDelay and
            // ReshowDelay, so the two delays after it must be set after it; ReshowDelay is left at
            // the value AutomaticDelay gives it.
            toolTipPlaceholder.AutomaticDelay   = 0;
            toolTipPlaceholder.InitialDelay     = 10;
            toolTipPlaceholder.AutoPopDelay     = 32000;

            updatingControls                    = false;
        }
        #endregion

        #region Properties to get/set data structures
        /// <summary>
        /// Determines whether the date controls are hidden.
        /// They are disabled when true.
        /// </summary>
        /// <returns>true if the data controls are hidden</returns>
        public override bool HideDateFields
        {
            // Reads the backing field held by the base class.
            get
            {
                return hideDateFields;
            }
            set
            {
                // Only stores the value; groupBoxDate.Enabled follows it the next time
                // UpdateControls runs.
                hideDateFields          = value;
            }
        }
        /// <summary>
        /// Gets or sets the simple expression to use in this control.
        /// </summary>
        /// <value>The simple expression.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SimpleExpression SimpleExpression
        {
            get
            {
                return expression;
            }
            set
            {
                expression              = new SimpleExpression(value);
                // Before loaded is set, the new expression is only stored and the controls are
                // left unchanged.
                if (loaded)
                {
                    UpdateControls();
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override ExpressionBase ExpressionBase
        {
            get
            {
                // Returns the same instance that the SimpleExpression property returns.
                return SimpleExpression;
            }
            set
            {
                // Any value that is not a SimpleExpression, including null, raises
                // InvalidCastException.
                if (value is SimpleExpression)
                {
                    SimpleExpression    = value as SimpleExpression;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
        }
        /// <summary>
        /// Indicate whether all fields are empty.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Boolean IsEmpty
        {
            get
            {
                // Once loaded, the controls hold the current state; before that, the same eight
                // criteria are checked on the expression instead.
                if (loaded)
                {
                    if (textBoxNumber.Text.Length > 0)
                    {
                        return false;
                    }
                    if (textBoxExtension.Text.Length > 0)
                    {
                        return false;
                    }
                    if (textBoxComment.Text.Length > 0)
                    {
                        return false;
                    }
                    if (dateTimeRangeControl.Range.MinimumValid)
                    {
                        return false;
                    }
                    if (dateTimeRangeControl.Range.MaximumValid)
                    {
                        return false;
                    }
                    if (dateTimePickerFrom.Checked)
                    {
                        return false;
                    }
                    if (dateTimePickerTo.Checked)
                    {
                        return false;
                    }
                    // Index 0 is the "All calls" item, so any other direction counts as a
                    // criterion.
                    if (comboBoxDirection.SelectedIndex != 0)
                    {
                        return false;
                    }
                }
                else
                {
                    if (expression.NumbersOrNames.Length > 0)
                    {
                        return false;
                    }
                    if (expression.Extensions.Length > 0)
                    {
                        return false;
                    }
                    if (expression.Comment.Length > 0)
                    {
                        return false;
                    }
                    if (expression.DateFromActive)
                    {
                        return false;
                    }
                    if (expression.DateToActive)
                    {
                        return false;
                    }
                    if (expression.TimeFromActive)
                    {
                        return false;
                    }
                    if (expression.TimeToActive)
                    {
                        return false;
                    }
                    if (expression.CallDir != origination.originationEnum.CALLDIR_ALL)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Reading all data from the controls.
        /// </summary>
        protected override void ReadFromControls()
        {
            // Skipped while controls are being filled, so the events raised by that filling cannot
            // copy half-updated values into the expression.
            if (! updatingControls)
            {
                if (Parent != null)
                {
                    // The expression's name is taken from the parent's text; UpdateControls copies
                    // it the other way.
                    expression.Name                     = Parent.Text;
                }

                expression.NumbersOrNames               = textBoxNumber.Text;
                // Index 1 is the second item, "excluding"; index 0, or -1 when nothing is
                // selected, gives false.
                expression.IsExcludingNumbersOrNames    = (comboBoxNumber.SelectedIndex == 1 ? true : false);
                expression.Extensions                   = textBoxExtension.Text;
                expression.IsExcludingExtensions        = (comboBoxExtension.SelectedIndex == 1 ? true : false);
                expression.Comment                      = textBoxComment.Text;

                expression.DateFromActive               = dateTimeRangeControl.Range.MinimumValid;
                expression.DateFrom                     = dateTimeRangeControl.Range.Minimum;
                expression.DateToActive                 = dateTimeRangeControl.Range.MaximumValid;
                expression.DateTo                       = dateTimeRangeControl.Range.Maximum;

                expression.TimeFromActive               = dateTimePickerFrom.Checked;
                // Only the time of day is kept; the picker's date part is dropped.
                expression.TimeFrom                     = dateTimePickerFrom.Value.TimeOfDay;
                expression.TimeToActive                 = dateTimePickerTo.Checked;
                expression.TimeTo                       = dateTimePickerTo.Value.TimeOfDay;

                // Item indexes 0, 1 and 2 become the enum values 0, 1 and 2, so the item order has
                // to match the enum's numeric order.
                expression.CallDir                      = (origination.originationEnum)comboBoxDirection.SelectedIndex;
            }
        }
        /// <summary>
        /// Update the controls from the data.
        /// </summary>
        protected override void UpdateControls()
        {
            updatingControls                        = true;

            if (Parent != null)
            {
                Parent.Text                         = expression.Name;
            }

            this.textBoxNumber.Text                 = expression.NumbersOrNames;
            this.comboBoxNumber.SelectedIndex       = (expression.IsExcludingNumbersOrNames ? 1 : 0);
            this.textBoxExtension.Text              = expression.Extensions;
            this.comboBoxExtension.SelectedIndex    = (expression.IsExcludingExtensions ? 1 : 0);
            this.textBoxComment.Text                = expression.Comment;

            // A new Range is assigned as a whole rather than its fields being changed on the
            // existing one.
            dateTimeRangeControl.Range              = new Range<DateTime>
            {
                Minimum         = expression.DateFrom,
                MinimumValid    = expression.DateFromActive,
                Maximum         = expression.DateTo,
                MaximumValid    = expression.DateToActive
            };

            // The pickers show only a time, so the time is put on a fixed date; milliseconds are
            // dropped, for example 08:30:15.500 becomes 2000-01-01 08:30:15 and reads back as
            // 08:30:15.
            dateTimePickerFrom.Value                = new DateTime(
                                                        2000,
                                                        1,
                                                        1,
                                                        expression.TimeFrom.Hours,
                                                        expression.TimeFrom.Minutes,
                                                        expression.TimeFrom.Seconds);
            // Checked is set after Value, so the stored active flag is what remains.
            dateTimePickerFrom.Checked              = expression.TimeFromActive;
            dateTimePickerTo.Value                  = new DateTime(
                                                        2000,
                                                        1,
                                                        1,
                                                        expression.TimeTo.Hours,
                                                        expression.TimeTo.Minutes,
                                                        expression.TimeTo.Seconds);
            dateTimePickerTo.Checked                = expression.TimeToActive;

            // The reverse of the cast in ReadFromControls: the enum's numeric value becomes the
            // item index.
            this.comboBoxDirection.SelectedIndex    = (int)expression.CallDir;
            // Date fields are disabled, not removed, when hideDateFields is set.
            groupBoxDate.Enabled                    = ! hideDateFields;

            updatingControls                        = false;
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Handle changing of any value. At this point only changed value for indicating
        /// and empty expression are actioned.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event parameters</param>
        private void                        AnyValueChanged(object sender, EventArgs e)
        {
            // Wired in the designer to every input control's change event, so the button state is
            // worked out again after every edit.
            AnyValueChanged();
            // The advanced-search button is enabled only while IsEmpty is true, that is, while no
            // simple criterion is set.
            buttonAdvancedSearch.Enabled        = IsEmpty;
        }
        /// <summary>
        /// Handle click of advanced search button.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event parameters</param>
        private void                        buttonAdvancedSearch_Click(object sender, EventArgs e)
        {
            // Passes this page to the Select instance held by the base class.
            select.switchToAdvancedSelectTabPage(this);
        }
        /// <summary>
        /// Handle click of help picture box.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event parameters</param>
        private void                        pictureBoxHelp_Click(object sender, EventArgs e)
        {
            // Shared by both help boxes; the sender tells which one was clicked, and non-controls
            // are ignored.
            Control                         control     = sender as Control;

            if (control != null)
            {
                // A second click on the box whose tip is open hides it and clears the field.
                if (control == controlShowingToolTip)
                {
                    // User was just switching tool tips off
                    toolTipPlaceholder.Hide(controlShowingToolTip);
                    controlShowingToolTip           = null;
                }
                else
                {
                    // Any tip open on the other box is hidden first, so at most one click-opened
                    // tip is shown.
                    if (controlShowingToolTip != null)
                    {
                        toolTipPlaceholder.Hide(controlShowingToolTip);
                    }
                    // Shown at the box's right edge, halfway down, for 10000 ms; after it times
                    // out the field still names this box, so the next click on it takes the hide
                    // branch and a further click shows it again.
                    toolTipPlaceholder.Show(GetToolTip(), control, control.Width, control.Height/2, 10000);
                    controlShowingToolTip           = control;
                }
            }
        }
        /// <summary>
        /// Handle mouse move event of help picture box.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event parameters</param>
        private void pictureBoxHelp_MouseMove(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Handle mouse leave event of help picture box.
        /// </summary>
        /// <param name="sender">Sending object</param>
        /// <param name="e">Event parameters</param>
        private void pictureBoxHelp_MouseLeave(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
