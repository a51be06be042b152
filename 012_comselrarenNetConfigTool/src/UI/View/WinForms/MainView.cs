/*
 * Keeps a device tree and a titled configuration panel side by side in a split container, and
 * keeps the view no smaller than both need. The view's Layout and Resize events and the table's
 * Layout event each do the same two steps. First they recompute the split container's minimums
 * from the two preferred sizes. Then they copy that minimum into the view's MinimumSize through
 * GetPreferredSize, growing the view if needed. Setting the item type to Root hides every page in
 * the config panel, and the presenter is notified of localization changes and of disposal.
 */
using System.Windows.Forms;

namespace com.selraren.NetConfigTool.UI.View.WinForms
{
    /// <summary>
    /// Device tree beside a titled configuration panel. The view's minimum size follows the
    /// preferred sizes of both sides.
    /// </summary>
    public class MainView : MainViewPresenter, IMainView, ILocalizableComponent
    {
        public MainView()
            : base()
        {
            InitializeComponent();

            // Dispose raises Disposed at its end, in base.Dispose, so the presenter hears of it
            // after the designer components are released.
            this.Disposed += MainView_Disposed;

            // Created after InitializeComponent, so labelConfigTitle already exists if
            // localization runs straight away.
            localizationUpdater = new L.AutoUpdater(this);
        }

        private void MainView_Disposed(object sender, System.EventArgs e)
        {
            Presenter.ViewDisposed();
        }

        #region Localization
        /// <summary>
        /// Held in a field so the updater stays referenced as long as the view does.
        /// </summary>
        private L.AutoUpdater localizationUpdater;

        public void LocalizeComponent()
        {
            // --- Localizable properties ---            
            labelConfigTitle.Text = L.sOf("Call Recording Configuration Center");

            // Presenter can be null here. In that case only the title text is updated.
            if (Presenter != null)
            {
                // The presenter is told after the title has its localized default text, so a
                // presenter that then sets ConfigTitle replaces that default.
                Presenter.LocalizationChanged();
            }
        }

        #endregion

        #region IMainView

        public DeviceTreeView DeviceTree { get { return deviceTreeView; } }
        public Control ConfigControlPanel { get { return panelConfig; } }

        /// <summary>
        /// There is no separate title field: the label text is the title, so LocalizeComponent and
        /// the presenter both write to the same place.
        /// </summary>
        string IMainView.ConfigTitle
        {
            get
            {
                return this.labelConfigTitle.Text;
            }
            set
            {
                this.labelConfigTitle.Text = value;
            }
        }

        /// <summary>
        /// Root shows no settings page; the other types show the page their presenter activated.
        /// </summary>
        ConfigItemType IMainView.ConfigItemType
        {
            get
            {
                return configItemType;
            }
            set
            {
                configItemType = value;
                if (value == ConfigItemType.Root)
                {
                    // Pages are hidden, not removed, so each one stays in panelConfig.Controls.
                    foreach (Control view in panelConfig.Controls)
                    {
                        view.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Holds the enum's default value until the presenter sets it, and the getter returns only
        /// the last value set.
        /// </summary>
        private ConfigItemType configItemType;

        #endregion

        /// <summary>
        /// Example: tree 185 wide, table 310 wide, splitter 4 gives a minimum width of 499. The
        /// height is the taller of the two preferred heights.
        /// </summary>
        private void UpdateSplitContainerMinimumSize()
        {
            var tablePreferredSize = tableLayoutPanelConfig.PreferredSize;
            var treeViewPreferredSize = deviceTreeView.PreferredSize;
            // Example: a table 300 high and a tree 250 high give a minimum height of 300.
            var height = tablePreferredSize.Height > treeViewPreferredSize.Height ? tablePreferredSize.Height : treeViewPreferredSize.Height;
            splitContainer.MinimumSize = new System.Drawing.Size(treeViewPreferredSize.Width + tablePreferredSize.Width + splitContainer.SplitterWidth, height);
            // These minimums stop the splitter from pushing either side below its preferred width;
            // the total width above leaves exactly enough room for both sides plus the splitter
            // bar.
            splitContainer.Panel1MinSize = treeViewPreferredSize.Width;
            splitContainer.Panel2MinSize = tablePreferredSize.Width;
        }

        #region Adjust minimum size

        /// <summary>
        /// proposedSize is ignored, so PreferredSize always reports the split container's minimum.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            // The minimum size of the surrounding tab pages, or the view itself will be the MinimumSize of the the main split container
            return splitContainer.MinimumSize;
        }

        private void UpdateMinimumSize()
        {
            // PreferredSize goes through GetPreferredSize above, so this copies the split
            // container's minimum.
            this.MinimumSize = new System.Drawing.Size(this.PreferredSize.Width, this.PreferredSize.Height);

            // Only grows the view up to its minimum and never shrinks a larger size.
            int width = this.Size.Width >= this.MinimumSize.Width ? this.Size.Width : this.MinimumSize.Width;
            int height = this.Size.Height >= this.MinimumSize.Height ? this.Size.Height : this.MinimumSize.Height;
            // Assigning a different Size raises Resize, which runs both updates again.
            this.Size = new System.Drawing.Size(width, height);
        }

        private void MainView_Layout(object sender, LayoutEventArgs e)
        {
            // Order matters: UpdateMinimumSize reads the split container minimum, so that value
            // must be refreshed first.
            UpdateSplitContainerMinimumSize();
            UpdateMinimumSize();
        }

        /// <summary>
        /// Runs the same two steps, in the same order, as MainView_Layout.
        /// </summary>
        private void MainView_Resize(object sender, System.EventArgs e)
        {
            UpdateSplitContainerMinimumSize();
            UpdateMinimumSize();
        }

        /// <summary>
        /// A change in the table's title or panel content changes its preferred width, which feeds
        /// both minimums.
        /// </summary>
        private void tableLayoutPanelConfig_Layout(object sender, LayoutEventArgs e)
        {
            UpdateSplitContainerMinimumSize();
            UpdateMinimumSize();
        }

        #endregion

        #region Region generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.deviceTreeView = new com.selraren.NetConfigTool.UI.View.WinForms.DeviceTreeView();
            this.tableLayoutPanelConfig = new System.Windows.Forms.TableLayoutPanel();
            this.labelConfigTitle = new System.Windows.Forms.Label();
            this.panelConfig = new System.Windows.Forms.Panel();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanelConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.deviceTreeView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelConfig);
            this.splitContainer.Size = new System.Drawing.Size(400, 300);
            this.splitContainer.SplitterDistance = 185;
            this.splitContainer.TabIndex = 1;
            // 
            // deviceTreeView
            // 
            this.deviceTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceTreeView.Location = new System.Drawing.Point(0, 0);
            this.deviceTreeView.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.deviceTreeView.Name = "deviceTreeView";
            this.deviceTreeView.Padding = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.deviceTreeView.Presenter = null;
            this.deviceTreeView.SelectedTreeItem = null;
            this.deviceTreeView.Size = new System.Drawing.Size(185, 300);
            this.deviceTreeView.TabIndex = 0;
            // 
            // tableLayoutPanelConfig
            // 
            this.tableLayoutPanelConfig.AutoSize = true;
            this.tableLayoutPanelConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelConfig.ColumnCount = 1;
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelConfig.Controls.Add(this.labelConfigTitle, 0, 0);
            this.tableLayoutPanelConfig.Controls.Add(this.panelConfig, 0, 1);
            this.tableLayoutPanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfig.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelConfig.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            this.tableLayoutPanelConfig.Padding = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.tableLayoutPanelConfig.RowCount = 2;
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfig.Size = new System.Drawing.Size(211, 300);
            this.tableLayoutPanelConfig.TabIndex = 1;
            this.tableLayoutPanelConfig.Layout += new System.Windows.Forms.LayoutEventHandler(this.tableLayoutPanelConfig_Layout);
            // 
            // labelConfigTitle
            // 
            this.labelConfigTitle.AutoSize = true;
            this.labelConfigTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelConfigTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelConfigTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.labelConfigTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelConfigTitle.Location = new System.Drawing.Point(3, 9);
            this.labelConfigTitle.Margin = new System.Windows.Forms.Padding(3);
            this.labelConfigTitle.Name = "labelConfigTitle";
            this.labelConfigTitle.Padding = new System.Windows.Forms.Padding(9);
            this.labelConfigTitle.Size = new System.Drawing.Size(304, 42);
            this.labelConfigTitle.TabIndex = 1;
            this.labelConfigTitle.Text = "Call Recording Configuration Center";
            this.labelConfigTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelConfig
            // 
            this.panelConfig.AutoSize = true;
            this.panelConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConfig.Location = new System.Drawing.Point(0, 54);
            this.panelConfig.Margin = new System.Windows.Forms.Padding(0);
            this.panelConfig.Name = "panelConfig";
            this.panelConfig.Size = new System.Drawing.Size(310, 240);
            this.panelConfig.TabIndex = 2;
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.splitContainer);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "MainView";
            this.Size = new System.Drawing.Size(400, 300);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.MainView_Layout);
            this.Resize += new System.EventHandler(this.MainView_Resize);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanelConfig.ResumeLayout(false);
            this.tableLayoutPanelConfig.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer;
        private com.selraren.NetConfigTool.UI.View.WinForms.DeviceTreeView deviceTreeView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfig;
        private System.Windows.Forms.Label labelConfigTitle;
        /// <summary>
        /// Hosts the settings pages that the Root case of ConfigItemType hides, and is exposed as
        /// ConfigControlPanel.
        /// </summary>
        private System.Windows.Forms.Panel panelConfig;
        #endregion
    }
}
