/*
 * Hosts the main area of the window. While it holds no other control, it shows a padded
 * Configuration button. Once a child view is added, it drops that panel and lays out the child's
 * flow panel itself. Size requests leave through DesiredSize and CorrectedSize, whose setters only
 * raise events and never assign base.Size, so the size changes only if a subscriber applies it. A
 * resize is meant to run ResizeBegin, which clears the flow breaks, and then ResizeEnd, which
 * spreads each wrapped row to the widest extent and reports that extent.
 */
using com.selraren.CallIndicator.UI.Presenter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace com.selraren.CallIndicator.UI.View.WinForms
{
    public partial class MainView : ViewOfMainPresenter, IMainView, ILocalizableComponent
    {
        private L.AutoUpdater localizationUpdater;
        /// <summary>
        /// Starts with no parent view.
        /// </summary>
        public MainView() : base(null)
        {
            this.InitializeComponent();
            this.localizationUpdater = new L.AutoUpdater(this);
        }
        public void LocalizeComponent()
        {
            // The presenter is told first and may still be unassigned, hence the null check.
            if (this.Presenter != null)
                this.Presenter.LocalizationChanged();

            this.toolStripMenuItemConfiguration.Text = L.SOf("Configuration");
            this.buttonConfiguration.Text = L.SOf("Configuration");
        }
        public void SetWidth(int width)
        {
            // Keeps the current height and only raises DesiredSizeChanged; a zero width or height
            // is dropped by the setter.
            this.DesiredSize = new System.Drawing.Size(width, this.CorrectedSize.Height);
        }
        public void AdjustSize()
        {
            // Expects the first child to hold a FlowLayoutPanel as its own first child, as
            // StateView does; any other shape leaves the size untouched.
            if (this.Controls.Count > 0)
            {
                var c = this.Controls[0];
                if (c != null)
                {
                    if (c.Controls.Count > 0)
                    {
                        var flowLayoutPanel = c.Controls[0] as FlowLayoutPanel;
                        if (flowLayoutPanel != null)
                        {
                            // Example: a preferred width of 300 against an actual width of 250
                            // gives a delta of 50, so a view 200 wide asks for 250.
                            var delta = flowLayoutPanel.PreferredSize - flowLayoutPanel.Size;
                            this.SetWidth(base.Width + delta.Width);
                        }
                    }
                }
            }
        }
        private void toolStripMenuItemConfiguration_Click(object sender, EventArgs e)
        {
            // Presenter is not null-checked, so it must be assigned before the menu can be
            // clicked.
            this.Presenter.ConfigurationClicked();
        }

        public void ResizeBegin()
        {
            if (this.Controls.Count > 0)
            {
                var c = this.Controls[0];
                if (c != null)
                {
                    if (c.Controls.Count > 0)
                    {
                        var flowLayoutPanel = c.Controls[0] as FlowLayoutPanel;
                        if (flowLayoutPanel != null)
                        {
                            // Returns the panel to a plain flow so it can rewrap freely at the new
                            // width.
                            ResetPanelFlowBreaks(flowLayoutPanel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Undoes what AutoLayoutPanelAndAdjustSize did: every break is cleared and every margin
        /// goes back to this view's DefaultMargin.
        /// </summary>
        void ResetPanelFlowBreaks(FlowLayoutPanel panel)
        {
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                var control = panel.Controls[i];
                panel.SetFlowBreak(control, false);
                control.Margin = DefaultMargin;
            }   
        }
        public void ResizeEnd()
        {
            this.AutoLayoutPanelAndAdjustSize();
        }

        /// <summary>
        /// Measures the panel's children, then stretches the gaps in each wrapped row so that the
        /// row ends at the right edge of the widest row.
        /// </summary>
        void AutoLayoutPanelAndAdjustSize()
        {
            // If no flow panel is found, both stay 0 and the CorrectedSize setter ignores the
            // result.
            var maxX = 0;
            var maxY = 0;
            if (this.Controls.Count > 0)
            {
                var c = this.Controls[0];
                if (c != null)
                {
                    if (c.Controls.Count > 0)
                    {
                        var flowLayoutPanel = c.Controls[0] as FlowLayoutPanel;
                        if (flowLayoutPanel != null)
                        {
                            // First pass: maxX and maxY become the largest right and bottom edges
                            // of the children.
                            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
                            {
                                var control = flowLayoutPanel.Controls[i];
                                var x = control.Location.X + control.Width;
                                if (x > maxX)
                                {
                                    maxX = x;
                                }
                                var y = control.Location.Y + control.Height;
                                if (y > maxY)
                                {
                                    maxY = y;
                                }
                            }
                            var begin = 0;
                            // Second pass: begin marks the first control of the current row.
                            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
                            {
                                var control = flowLayoutPanel.Controls[i];
                                var control1 = i > 0 ? flowLayoutPanel.Controls[i - 1] : null;
                                if (control1 != null)
                                {
                                    // A control that is not to the right of its predecessor has
                                    // wrapped, so the row begin..i-1 is complete.
                                    if (control.Location.X <= control1.Location.X)
                                    {
                                        // Rows of a single control have no gap to stretch. Only
                                        // rows followed by a wrap reach this point, so the last
                                        // row keeps its margins.
                                        if ((i - 1 - begin) != 0)
                                        {
                                            // With every margin still at m, the row's right edge
                                            // relative to the padding is the sum of its n widths
                                            // plus (2n-1)m; subtracting 2nm and adding m leaves
                                            // the bare width sum. Example: three 100-wide controls
                                            // with m=3 and no padding end at 315, and 315-18+3
                                            // gives 300.
                                            var sum = control1.Location.X + control1.Width - flowLayoutPanel.Padding.Left - (i - begin) * 2 * DefaultMargin.Left + DefaultMargin.Left;
                                            // The free space is split over the n-1 gaps and
                                            // halved, because each gap gets a right margin and a
                                            // left margin. Continuing the example with maxX=400:
                                            // (400-0-3-300)/2/2 is 24 with integer division.
                                            var deltalMargin = (maxX - flowLayoutPanel.Padding.Left - DefaultMargin.Left - sum) / (i - 1 - begin) / 2;
                                            // A fixed break keeps the row together after its
                                            // margins grow.
                                            flowLayoutPanel.SetFlowBreak(control1, true);
                                            // Every control except the last in the row gets the
                                            // new right margin.
                                            for (int j = begin; j < i - 1; j++)
                                            {
                                                var fixControl = flowLayoutPanel.Controls[j];
                                                fixControl.Margin = new System.Windows.Forms.Padding(fixControl.Margin.Left, fixControl.Margin.Top, deltalMargin, fixControl.Margin.Bottom);
                                            }
                                            // Every control except the first in the row gets the
                                            // new left margin, so the outer edges keep their
                                            // original margins.
                                            for (int j = begin + 1; j < i; j++)
                                            {
                                                var fixControl = flowLayoutPanel.Controls[j];
                                                fixControl.Margin = new System.Windows.Forms.Padding(deltalMargin, fixControl.Margin.Top, fixControl.Margin.Right, fixControl.Margin.Bottom);
                                            }
                                        }
                                        begin = i;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reports the measured extent; this also tells the presenter the width.
            this.CorrectedSize = new System.Drawing.Size(maxX, maxY);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Size CorrectedSize
        {
            get
            {
                return base.Size;
            }
            set
            {
                // A zero width or height is ignored. Otherwise only the event and the presenter
                // see the new size.
                if (value.Height != 0 && value.Width != 0)
                {
                    this.OnCorrectedSizeChanged(base.Size, value);
                }
            }
        }

        public delegate void SizeChangedEventHandler(object sender, System.Drawing.Size oldSize, System.Drawing.Size newSize);
        public event SizeChangedEventHandler CorrectedSizeChanged;
        void OnCorrectedSizeChanged(System.Drawing.Size oldSize, System.Drawing.Size newSize)
        {
            this.CorrectedSizeChanged?.Invoke(this, oldSize, newSize);
            this.Presenter?.WidthChanged(newSize.Width);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Drawing.Size DesiredSize
        {
            get
            {
                return base.Size;
            }
            set
            {
                if (value.Height != 0 && value.Width != 0)
                {
                    this.OnDesiredSizeChanged(base.Size, value);
                }
            }
        }

        public event SizeChangedEventHandler DesiredSizeChanged;
        void OnDesiredSizeChanged(System.Drawing.Size oldSize, System.Drawing.Size newSize)
        {
            this.DesiredSizeChanged?.Invoke(this, oldSize, newSize);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (this.ParentForm != null)
            {
                // The parent form sizes itself to content only while the configuration button is
                // the sole content.
                if (this.Controls.Count == 1 && this.Controls[0] == this.panelButtonConfiguration)
                {
                    this.ParentForm.AutoSize = true;
                    this.ParentForm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                }
                else
                {
                    this.ParentForm.AutoSizeMode = AutoSizeMode.GrowOnly;
                    this.ParentForm.AutoSize = false;
                }
            }

        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            // Any other control replaces the configuration panel. Removing the panel fires
            // OnControlRemoved, which skips the panel, so it is not re-added in a loop.
            if (e.Control != this.panelButtonConfiguration)
            {
                this.Controls.Remove(this.panelButtonConfiguration);

                this.AutoSize = false;
                if (this.ParentForm != null)
                {
                    this.ParentForm.AutoSizeMode = AutoSizeMode.GrowOnly;
                    this.ParentForm.AutoSize = false;
                }
            }
            else
            {
                // The panel is back, so this view and its form shrink and grow to fit the button.
                this.AutoSize = true;
                this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                if (this.ParentForm != null)
                {
                    this.ParentForm.AutoSize = true;
                    this.ParentForm.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                }
            }
        }
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);

            // Once the last content control is gone, the configuration button returns.
            if (e.Control != this.panelButtonConfiguration && this.Controls.Count == 0)
            {
                this.Controls.Add(this.panelButtonConfiguration);
            }
        }
        private void buttonConfiguration_Click(object sender, EventArgs e)
        {
            this.Presenter.ConfigurationClicked();
        }
    }

    /// <summary>
    /// Fixes the presenter type of ViewControl to IMainPresenter for MainView.
    /// </summary>
    public class ViewOfMainPresenter : ViewControl<IMainPresenter>
    {
        protected ViewOfMainPresenter(IViewBaseWinForms parent) : base(parent)
        {
        }

        protected ViewOfMainPresenter()
        { }
    }
}
