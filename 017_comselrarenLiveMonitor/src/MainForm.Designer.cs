using System.Windows.Forms;

namespace com.selraren.LiveMonitor
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip = new ThemedMenuStrip();
			this.toolStripMenuItemFile = new ToolStripMenuItem();
			this.toolStripMenuItemExit = new ToolStripMenuItem();
			this.toolStripMenuItemSettings = new ToolStripMenuItem();
			this.toolStripMenuItemHosts = new ToolStripMenuItem();
			this.toolStripMenuItemPreferences = new ToolStripMenuItem();
			this.toolStripSeparatorSettings = new ToolStripSeparator();
			this.toolStripMenuItemRestrict = new ToolStripMenuItem();
			this.toolStripMenuItemView = new ToolStripMenuItem();
			this.toolStripMenuItemAllPorts = new ToolStripMenuItem();
			this.toolStripSeparatorPorts = new ToolStripSeparator();
			this.toolStripMenuItemHideFilteredCalls = new ToolStripMenuItem();
			this.toolStripMenuItemColumns = new ToolStripMenuItem();
			this.toolStripMenuItemRenameDetail = new ToolStripMenuItem();
			this.toolStripMenuItemHelp = new ToolStripMenuItem();
			this.toolStripMenuItemApplicationMessages = new ToolStripMenuItem();
			this.toolStrip = new ThemedToolStrip();
			this.toolStripButtonListen = new ThemedToolStripButton();
			this.toolStripButtonRecord = new ThemedToolStripButton();
			this.toolStripSeparatorAudio = new ToolStripSeparator();
			this.toolStripButtonStartRecording = new ThemedToolStripButton();
			this.toolStripButtonStopRecording = new ThemedToolStripButton();
			this.toolStripButtonKeepRecording = new ThemedToolStripButton();
			this.toolStripButtonDropRecording = new ThemedToolStripButton();
			this.toolStripButtonMuteRecording = new ThemedToolStripButton();
			this.toolStripSeparatorRecording = new ToolStripSeparator();
			this.toolStripButtonComment = new ThemedToolStripButton();
			this.toolStripSeparatorFilter = new ToolStripSeparator();
			this.toolStripButtonOrigination = new ToolStripButtonOrigination();
			this.toolStripLabelLocalParty = new ThemedToolStripLabel();
			this.toolStripTextBoxLocalParty = new ToolStripTextBox();
			this.toolStripLabelRemoteParty = new ThemedToolStripLabel();
			this.toolStripTextBoxRemoteParty = new ToolStripTextBox();
			this.callListView = new CallListView();
			this.statusStrip = new ThemedStatusStrip();
			this.toolStripStatusLabelHosts = new ToolStripStatusLabel();
			this.toolStripStatusLabelCalls = new ToolStripStatusLabel();
			this.toolStripStatusLabelFilter = new ToolStripStatusLabel();
			this.timerRefresh = new Timer(this.components);
			this.menuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			//
			// menuStrip
			//
			this.menuStrip.Items.AddRange(new ToolStripItem[] {
			this.toolStripMenuItemFile,
			this.toolStripMenuItemSettings,
			this.toolStripMenuItemView,
			this.toolStripMenuItemHelp});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(800, 24);
			this.menuStrip.TabIndex = 0;
			//
			// toolStripMenuItemFile
			//
			this.toolStripMenuItemFile.DropDownItems.AddRange(new ToolStripItem[] {
			this.toolStripMenuItemExit});
			this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
			this.toolStripMenuItemFile.Text = "File";
			//
			// toolStripMenuItemExit
			//
			this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
			this.toolStripMenuItemExit.Text = "Exit";
			this.toolStripMenuItemExit.Click += new System.EventHandler(this.toolStripMenuItemExit_Click);
			//
			// toolStripMenuItemSettings
			//
			this.toolStripMenuItemSettings.DropDownItems.AddRange(new ToolStripItem[] {
			this.toolStripMenuItemHosts,
			this.toolStripMenuItemPreferences,
			this.toolStripSeparatorSettings,
			this.toolStripMenuItemRestrict});
			this.toolStripMenuItemSettings.Name = "toolStripMenuItemSettings";
			this.toolStripMenuItemSettings.Text = "Settings";
			//
			// toolStripMenuItemHosts
			//
			this.toolStripMenuItemHosts.Name = "toolStripMenuItemHosts";
			this.toolStripMenuItemHosts.Text = "Hosts...";
			this.toolStripMenuItemHosts.Click += new System.EventHandler(this.toolStripMenuItemHosts_Click);
			//
			// toolStripMenuItemPreferences
			//
			this.toolStripMenuItemPreferences.Name = "toolStripMenuItemPreferences";
			this.toolStripMenuItemPreferences.Text = "Preferences...";
			this.toolStripMenuItemPreferences.Click += new System.EventHandler(this.toolStripMenuItemPreferences_Click);
			//
			// toolStripSeparatorSettings
			//
			this.toolStripSeparatorSettings.Name = "toolStripSeparatorSettings";
			//
			// toolStripMenuItemRestrict
			//
			this.toolStripMenuItemRestrict.Name = "toolStripMenuItemRestrict";
			this.toolStripMenuItemRestrict.Text = "Restrict User Interface...";
			this.toolStripMenuItemRestrict.Click += new System.EventHandler(this.toolStripMenuItemRestrict_Click);
			//
			// toolStripMenuItemView
			//
			this.toolStripMenuItemView.DropDownItems.AddRange(new ToolStripItem[] {
			this.toolStripMenuItemAllPorts,
			this.toolStripSeparatorPorts,
			this.toolStripMenuItemHideFilteredCalls,
			this.toolStripMenuItemColumns,
			this.toolStripMenuItemRenameDetail});
			this.toolStripMenuItemView.Name = "toolStripMenuItemView";
			this.toolStripMenuItemView.Text = "View";
			this.toolStripMenuItemView.DropDownOpening += new System.EventHandler(this.toolStripMenuItemView_DropDownOpening);
			//
			// toolStripMenuItemAllPorts
			//
			this.toolStripMenuItemAllPorts.Checked = true;
			this.toolStripMenuItemAllPorts.Name = "toolStripMenuItemAllPorts";
			this.toolStripMenuItemAllPorts.Text = "All Ports";
			this.toolStripMenuItemAllPorts.Click += new System.EventHandler(this.toolStripMenuItemAllPorts_Click);
			//
			// toolStripSeparatorPorts
			//
			this.toolStripSeparatorPorts.Name = "toolStripSeparatorPorts";
			//
			// toolStripMenuItemHideFilteredCalls
			//
			this.toolStripMenuItemHideFilteredCalls.CheckOnClick = true;
			this.toolStripMenuItemHideFilteredCalls.Name = "toolStripMenuItemHideFilteredCalls";
			this.toolStripMenuItemHideFilteredCalls.Text = "Hide Filtered Calls";
			this.toolStripMenuItemHideFilteredCalls.CheckedChanged += new System.EventHandler(this.toolStripMenuItemHideFilteredCalls_CheckedChanged);
			//
			// toolStripMenuItemColumns
			//
			this.toolStripMenuItemColumns.Name = "toolStripMenuItemColumns";
			this.toolStripMenuItemColumns.Text = "Columns";
			//
			// toolStripMenuItemRenameDetail
			//
			this.toolStripMenuItemRenameDetail.Name = "toolStripMenuItemRenameDetail";
			this.toolStripMenuItemRenameDetail.Text = "Rename Detail Column";
			//
			// toolStripMenuItemHelp
			//
			this.toolStripMenuItemHelp.DropDownItems.AddRange(new ToolStripItem[] {
			this.toolStripMenuItemApplicationMessages});
			this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
			this.toolStripMenuItemHelp.Text = "Help";
			//
			// toolStripMenuItemApplicationMessages
			//
			this.toolStripMenuItemApplicationMessages.Name = "toolStripMenuItemApplicationMessages";
			this.toolStripMenuItemApplicationMessages.Text = "Application Messages...";
			this.toolStripMenuItemApplicationMessages.Click += new System.EventHandler(this.toolStripMenuItemApplicationMessages_Click);
			//
			// toolStrip
			//
			this.toolStrip.AutoWrapText = false;
			this.toolStrip.EqualButtonSize = false;
			this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new ToolStripItem[] {
			this.toolStripButtonListen,
			this.toolStripButtonRecord,
			this.toolStripSeparatorAudio,
			this.toolStripButtonStartRecording,
			this.toolStripButtonStopRecording,
			this.toolStripButtonKeepRecording,
			this.toolStripButtonDropRecording,
			this.toolStripButtonMuteRecording,
			this.toolStripSeparatorRecording,
			this.toolStripButtonComment,
			this.toolStripSeparatorFilter,
			this.toolStripButtonOrigination,
			this.toolStripLabelLocalParty,
			this.toolStripTextBoxLocalParty,
			this.toolStripLabelRemoteParty,
			this.toolStripTextBoxRemoteParty});
			this.toolStrip.Location = new System.Drawing.Point(0, 24);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(800, 25);
			this.toolStrip.TabIndex = 1;
			//
			// toolStripButtonListen
			//
			this.toolStripButtonListen.CheckOnClick = false;
			this.toolStripButtonListen.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButtonListen.Name = "toolStripButtonListen";
			this.toolStripButtonListen.Text = "Listen";
			this.toolStripButtonListen.Click += new System.EventHandler(this.toolStripButtonListen_Click);
			//
			// toolStripButtonRecord
			//
			this.toolStripButtonRecord.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButtonRecord.Name = "toolStripButtonRecord";
			this.toolStripButtonRecord.Text = "Record";
			this.toolStripButtonRecord.Click += new System.EventHandler(this.toolStripButtonRecord_Click);
			//
			// toolStripSeparatorAudio
			//
			this.toolStripSeparatorAudio.Name = "toolStripSeparatorAudio";
			//
			// toolStripButtonStartRecording
			//
			this.toolStripButtonStartRecording.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButtonStartRecording.Name = "toolStripButtonStartRecording";
			this.toolStripButtonStartRecording.Text = "Start Recording";
			this.toolStripButtonStartRecording.Click += new System.EventHandler(this.toolStripButtonStartRecording_Click);
			//
			// toolStripButtonStopRecording
			//
			this.toolStripButtonStopRecording.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButtonStopRecording.Name = "toolStripButtonStopRecording";
			this.toolStripButtonStopRecording.Text = "Stop Recording";
			this.toolStripButtonStopRecording.Click += new System.EventHandler(this.toolStripButtonStopRecording_Click);
			//
			// toolStripButtonKeepRecording
			//
			this.toolStripButtonKeepRecording.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButtonKeepRecording.Name = "toolStripButtonKeepRecording";
			this.toolStripButtonKeepRecording.Text = "Keep";
			this.toolStripButtonKeepRecording.Click += new System.EventHandler(this.toolStripButtonKeepRecording_Click);
			//
			// toolStripButtonDropRecording
			//
			this.toolStripButtonDropRecording.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButtonDropRecording.Name = "toolStripButtonDropRecording";
			this.toolStripButtonDropRecording.Text = "Drop";
			this.toolStripButtonDropRecording.Click += new System.EventHandler(this.toolStripButtonDropRecording_Click);
			//
			// toolStripButtonMuteRecording
			//
			this.toolStripButtonMuteRecording.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButtonMuteRecording.Name = "toolStripButtonMuteRecording";
			this.toolStripButtonMuteRecording.Text = "Mute";
			this.toolStripButtonMuteRecording.Click += new System.EventHandler(this.toolStripButtonMuteRecording_Click);
			//
			// toolStripSeparatorRecording
			//
			this.toolStripSeparatorRecording.Name = "toolStripSeparatorRecording";
			//
			// toolStripButtonComment
			//
			this.toolStripButtonComment.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripButtonComment.Name = "toolStripButtonComment";
			this.toolStripButtonComment.Text = "Comment";
			this.toolStripButtonComment.Click += new System.EventHandler(this.toolStripButtonComment_Click);
			//
			// toolStripSeparatorFilter
			//
			this.toolStripSeparatorFilter.Name = "toolStripSeparatorFilter";
			//
			// toolStripButtonOrigination
			//
			this.toolStripButtonOrigination.Name = "toolStripButtonOrigination";
			this.toolStripButtonOrigination.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonOrigination.Click += new System.EventHandler(this.toolStripButtonOrigination_Click);
			//
			// toolStripLabelLocalParty
			//
			this.toolStripLabelLocalParty.ForeColor = System.Drawing.SystemColors.ControlText;
			this.toolStripLabelLocalParty.Name = "toolStripLabelLocalParty";
			this.toolStripLabelLocalParty.Text = "Local Party";
			//
			// toolStripTextBoxLocalParty
			//
			this.toolStripTextBoxLocalParty.TextBox.MinimumSize = new System.Drawing.Size(80, 0);
			this.toolStripTextBoxLocalParty.Name = "toolStripTextBoxLocalParty";
			this.toolStripTextBoxLocalParty.Size = new System.Drawing.Size(80, 25);
			this.toolStripTextBoxLocalParty.KeyDown += new KeyEventHandler(this.toolStripTextBoxPartyFilter_KeyDown);
			this.toolStripTextBoxLocalParty.Leave += new System.EventHandler(this.toolStripTextBoxPartyFilter_Leave);
			//
			// toolStripLabelRemoteParty
			//
			this.toolStripLabelRemoteParty.ForeColor = System.Drawing.SystemColors.ControlText;
			this.toolStripLabelRemoteParty.Name = "toolStripLabelRemoteParty";
			this.toolStripLabelRemoteParty.Text = "Remote Party";
			//
			// toolStripTextBoxRemoteParty
			//
			this.toolStripTextBoxRemoteParty.TextBox.MinimumSize = new System.Drawing.Size(80, 0);
			this.toolStripTextBoxRemoteParty.Name = "toolStripTextBoxRemoteParty";
			this.toolStripTextBoxRemoteParty.Size = new System.Drawing.Size(80, 25);
			this.toolStripTextBoxRemoteParty.KeyDown += new KeyEventHandler(this.toolStripTextBoxPartyFilter_KeyDown);
			this.toolStripTextBoxRemoteParty.Leave += new System.EventHandler(this.toolStripTextBoxPartyFilter_Leave);
			//
			// callListView
			//
			this.callListView.Dock = DockStyle.Fill;
			this.callListView.FullRowSelect = true;
			this.callListView.HideSelection = false;
			this.callListView.Location = new System.Drawing.Point(0, 49);
			this.callListView.MultiSelect = false;
			this.callListView.Name = "callListView";
			this.callListView.Size = new System.Drawing.Size(800, 379);
			this.callListView.TabIndex = 2;
			this.callListView.UseCompatibleStateImageBehavior = false;
			this.callListView.View = View.Details;
			this.callListView.SelectedIndexChanged += new System.EventHandler(this.callListView_SelectedIndexChanged);
			this.callListView.DoubleClick += new System.EventHandler(this.toolStripButtonComment_Click);
			//
			// statusStrip
			//
			this.statusStrip.Items.AddRange(new ToolStripItem[] {
			this.toolStripStatusLabelHosts,
			this.toolStripStatusLabelCalls,
			this.toolStripStatusLabelFilter});
			this.statusStrip.Location = new System.Drawing.Point(0, 428);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(800, 22);
			this.statusStrip.TabIndex = 3;
			//
			// toolStripStatusLabelHosts
			//
			this.toolStripStatusLabelHosts.Name = "toolStripStatusLabelHosts";
			//
			// toolStripStatusLabelCalls
			//
			this.toolStripStatusLabelCalls.Name = "toolStripStatusLabelCalls";
			//
			// toolStripStatusLabelFilter
			//
			this.toolStripStatusLabelFilter.Name = "toolStripStatusLabelFilter";
			//
			// timerRefresh
			//
			this.timerRefresh.Interval = 1000;
			this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
			//
			// MainForm
			//
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1000, 500);
			this.Controls.Add(this.callListView);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MainForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Live Monitor";
			this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private ThemedMenuStrip menuStrip;
		private ToolStripMenuItem toolStripMenuItemFile;
		private ToolStripMenuItem toolStripMenuItemExit;
		private ToolStripMenuItem toolStripMenuItemSettings;
		private ToolStripMenuItem toolStripMenuItemHosts;
		private ToolStripMenuItem toolStripMenuItemPreferences;
		private ToolStripSeparator toolStripSeparatorSettings;
		private ToolStripMenuItem toolStripMenuItemRestrict;
		private ToolStripMenuItem toolStripMenuItemView;
		private ToolStripMenuItem toolStripMenuItemAllPorts;
		private ToolStripSeparator toolStripSeparatorPorts;
		private ToolStripMenuItem toolStripMenuItemHideFilteredCalls;
		private ToolStripMenuItem toolStripMenuItemColumns;
		private ToolStripMenuItem toolStripMenuItemRenameDetail;
		private ToolStripMenuItem toolStripMenuItemHelp;
		private ToolStripMenuItem toolStripMenuItemApplicationMessages;
		private ThemedToolStrip toolStrip;
		private ThemedToolStripButton toolStripButtonListen;
		private ThemedToolStripButton toolStripButtonRecord;
		private ToolStripSeparator toolStripSeparatorAudio;
		private ThemedToolStripButton toolStripButtonStartRecording;
		private ThemedToolStripButton toolStripButtonStopRecording;
		private ThemedToolStripButton toolStripButtonKeepRecording;
		private ThemedToolStripButton toolStripButtonDropRecording;
		private ThemedToolStripButton toolStripButtonMuteRecording;
		private ToolStripSeparator toolStripSeparatorRecording;
		private ThemedToolStripButton toolStripButtonComment;
		private ToolStripSeparator toolStripSeparatorFilter;
		private ToolStripButtonOrigination toolStripButtonOrigination;
		private ThemedToolStripLabel toolStripLabelLocalParty;
		private ToolStripTextBox toolStripTextBoxLocalParty;
		private ThemedToolStripLabel toolStripLabelRemoteParty;
		private ToolStripTextBox toolStripTextBoxRemoteParty;
		private CallListView callListView;
		private ThemedStatusStrip statusStrip;
		private ToolStripStatusLabel toolStripStatusLabelHosts;
		private ToolStripStatusLabel toolStripStatusLabelCalls;
		private ToolStripStatusLabel toolStripStatusLabelFilter;
		private Timer timerRefresh;
	}
}
