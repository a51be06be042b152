/*
 * Main window that lists files from the directory given by P.getDir() in a listGrid shown on
 * record-type tabs. From there the user can open, copy out or delete the selected files, and can
 * start, stop or query a Windows service through serviceController1. Construction runs
 * InitializeComponent, then LocalizeComponent, then initialization, which checks an optional start
 * password, builds the grid through initView and starts the timer T. Every 1500 ms
 * updateTableOnTimer refreshes the service panel, re-reads the service directory every eleventh
 * tick, and rebuilds the grid when triggerUpdate has set dirChanged and automatic refresh is on.
 * The static List, speechFilteredFiles and status panels are shared with the static helpers
 * updateView, updateDir, executeActiveRow and deleteSelectedRows, while restricted mode hides
 * destructive controls and the non-voice tabs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using selraren.xml;
using System.IO;
using System.ServiceProcess;

namespace selraren 
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabVoice;
		private System.Windows.Forms.TabPage tabData;
		private System.Windows.Forms.TabPage tabDCh;
		private System.Windows.Forms.TabPage tabCDR;
		private System.Windows.Forms.TabPage tabCurrent;
		private System.Windows.Forms.MenuItem menuItemSettings;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemEdit;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuFileOpen;
		private System.Windows.Forms.MenuItem menuFileErase;
		private System.Windows.Forms.MenuItem menuFileArchive;
		private System.Windows.Forms.MenuItem menuFileExit;
		private System.Windows.Forms.MenuItem menuEditSelect;
		private System.Windows.Forms.MenuItem menuSettingsDevice;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.MenuItem menuEditRefresh;
		/// <summary>
		/// Created in initialization with this form as argument; nearly every file action builds
		/// its paths from P.getDir().
		/// </summary>
		private mainParams P;
		/// <summary>
		/// triggerUpdate is registered on this watcher, and triggerUpdate only sets dirChanged, so
		/// the grid is rebuilt later on a timer tick. It is replaced whenever the directory is
		/// switched or the search dialog closes.
		/// </summary>
		private DirectoryUpdate dirUpd;
		/// <summary>
		/// Static so the static helpers updateView and updateDir can reach it. It is null until
		/// initView builds it; handlers other than updateView, the tab-change handler, Form1_Resize
		/// and menuEditSelect_Click assume it already exists.
		/// </summary>
		private static listGrid List;
		/// <summary>
		/// Set by triggerUpdate and by monitorServicePath after a directory switch;
		/// updateTableOnTimer clears it and rebuilds only while automatic refresh is on.
		/// </summary>
		private Boolean dirChanged;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.ToolTip toolTipOpen;
		private System.Windows.Forms.Button buttonArchive;
		private System.Windows.Forms.Button buttonDelete;
		private System.ServiceProcess.ServiceController serviceController1;
		/// <summary>
		/// These panels are static because the static updateDir writes the total and active-call
		/// counts into them.
		/// </summary>
		private static System.Windows.Forms.StatusBarPanel statusBarServicePanel;
		private static System.Windows.Forms.StatusBarPanel statusBarCallsPanel;
		private static System.Windows.Forms.StatusBarPanel statusBarSelectedPanel;
		private static System.Windows.Forms.StatusBarPanel statusBarTotalPanel;
		private static System.Windows.Forms.StatusBarPanel statusBarFilteredPanel;
		private System.Windows.Forms.MenuItem menuService;
		private System.Windows.Forms.MenuItem menuSrvStatus;
		private System.Windows.Forms.MenuItem menuSrvStart;
		private System.Windows.Forms.MenuItem menuSrvStop;
		private System.Windows.Forms.MenuItem menuContextArchive;
		private System.Windows.Forms.Button buttonRefresh;
		private System.Windows.Forms.Button buttonAutoStop;
        /// <summary>
        /// Created last in initialization, after List exists. Its handler stops it while working,
        /// so the modal dialog that monitorServicePath may show cannot let further ticks run inside
        /// it.
        /// </summary>
        private System.Windows.Forms.Timer T;
        private System.Windows.Forms.Button buttonAutoStart;
		/// <summary>
		/// Delegate bound to P.getDir by initView, so it always returns the directory currently set
		/// in P. It stays null until then, and the timer uses sd == null to decide whether the view
		/// still has to be built.
		/// </summary>
		public GetString sd;
		/// <summary>
		/// Created once in initialization and never replaced; every listGrid call that switches or
		/// refreshes the view receives this same list.
		/// </summary>
		private static ArrayList speechFilteredFiles;
		/// <summary>
		/// Countdown of timer ticks until monitorServicePath runs again; monitorServicePath resets
		/// it to 10 each time it is called.
		/// </summary>
		private int monitorInterval;
		/// <summary>
		/// Last directory reported by P.readServiceDir, kept to detect a change between polls; it
		/// stays null until a read returns one.
		/// </summary>
		private string servicePath = null;
		/// <summary>
		/// Record type of the visible tab, derived from the tab caption by getTabType; it starts as
		/// Voice.
		/// </summary>
		private RecordType selectedTab;
		/// <summary>
		/// Set by the tab-change handler. initView repeats its grid construction while this is set,
		/// so a tab switch that arrives during construction produces a grid for the new tab.
		/// </summary>
		private bool tabToggled;
		/// <summary>
		/// True while enableTabs clears and re-adds the tab pages, so the SelectedIndexChanged
		/// events raised by that rebuild are ignored.
		/// </summary>
		private bool messingWithTabs;
		private System.Windows.Forms.Button buttonSearch;
		private System.Windows.Forms.MenuItem menuContextDelete;
		private System.Windows.Forms.MenuItem menuContextOpen;
		private System.Windows.Forms.MenuItem menuItemExport;
		private System.Windows.Forms.MenuItem menuItemImport;
		private System.Windows.Forms.Label labelTrial;
		private System.Windows.Forms.MenuItem menuRestrictedUI;
		private System.Windows.Forms.MenuItem menuLanguage;
		/// <summary>
		/// Left positions saved by restrictUI and restored by unrestrictUI; they only hold
		/// meaningful values after restrictUI has run.
		/// </summary>
		private int oldAutoButtonPos;
		private int oldRefreshButtonPos;
		private System.Windows.Forms.MenuItem menuItemFileBar1;
		private System.Windows.Forms.MenuItem menuDefinePassword;
		private System.Windows.Forms.MenuItem menuItemFileBar2;

        /// <summary>
        /// Entry counter for updateServiceStatus, changed with Interlocked. A value above one after
        /// incrementing means another call is already inside, and the newcomer leaves without
        /// querying the service.
        /// </summary>
        private int criticalEntered = 0;

				
		/// <summary>
		/// LocalizeComponent has to follow InitializeComponent because it overwrites the designer
		/// texts. If the start password dialog is cancelled, initialization throws
		/// UnauthorizedAccessException, which reaches the handler in Main.
		/// </summary>
		public Form1() 
		{
			InitializeComponent();
			LocalizeComponent();

			initialization();
		}


        /// <summary>
        /// Each tick builds the view first if initView has not run yet, then counts down to the
        /// next directory poll and refreshes the service panel. It rebuilds only when automatic
        /// refresh is on and a change was signalled; with refresh off, dirChanged stays true until
        /// refresh is re-enabled.
        /// </summary>
        private void updateTableOnTimer(Object sender, EventArgs args) {
            // Hold Timer
            T.Stop();

            // Eventually initialize directory
            if (sd == null) initView(); 

			// check service path and set directory
			if (monitorInterval == 0)
				monitorServicePath(true);
			else
				monitorInterval--;

			// update status
            updateServiceStatus();

            // check ev update
            if (P.settings.automaticRefresh && dirChanged) {
                // The flag is cleared before updateDir, so a change signalled during the rebuild
                // is kept for the next tick.
                dirChanged = false;
                updateDir();
                // The tab set is re-read from List.getTabs() after the update, which is why
                // enableTabs follows updateDir.
                enableTabs();
            }

            // restart timer
            T.Start();
        }


        /// <summary>
        /// Startup order: P is created, serviceController1 is pointed at P.getServiceName(), view
        /// state is reset, controls are sized and servicePath is recorded. Then the start password
        /// is checked, the refresh buttons are set, the grid and tabs are built and restricted mode
        /// is applied. T is started last, so no tick runs before List exists.
        /// </summary>
        private void initialization() {
			Form1 f = this;

			f.Show();

			P = new mainParams(f);
			// Replaces the service name assigned in InitializeComponent with the one from P.
			serviceController1.ServiceName = P.getServiceName();
			sd = null;			
			List = null;
			speechFilteredFiles = new ArrayList();
			selectedTab = RecordType.Voice;

			// Form1_Resize ignores both arguments. List is still null at this point, so only the
			// tab control and pages are sized.
			Form1_Resize("ich", EventArgs.Empty);
			updateServiceStatus();

			// path handling
			monitorServicePath(false);
			
			// eventually ask for password
			String secret = P.Password;
			// An empty P.Password means no start password. Otherwise the dialog must leave a
			// non-null Password, or the constructor throws; Main then passes the exception to
			// crashDump.generate and rethrows it, ending the program.
			if (secret.Length > 0) {
				password s = new password(secret, L.sOf(ResId.ProtectionConfirmPW) + L.sOf(ResId.CannotStart));				
				s.ShowDialog(this);
				if (s.Password == null)
					throw new System.UnauthorizedAccessException();
			}

			// init refresh buttons
			if (P.settings.automaticRefresh)
				enableRefresh();
			else
				disableRefresh();

			// init directory 
			dirChanged = false;
			// sd was reset to null above and nothing since has set it, so initView always runs
			// here to build the title, grid and watcher.
			if (sd == null)
				initView(); 
			updateDir();
			enableTabs();

            // restricted UI
            if (P.RestrictedPassword.Length > 0) {
                restrictUI();
                menuRestrictedUI.Checked = true;
            } else
                menuRestrictedUI.Checked = false;

            // start Timer
            T = new Timer();
            T.Tick += new EventHandler(updateTableOnTimer);
            // At 1500 ms per tick and a countdown of 10, the service directory is re-read every
            // eleventh tick, about every 16.5 seconds.
            T.Interval = 1500;
            T.Start();

        }


        /// <summary>
        /// Rebuilds the tab strip with Voice first and tabCurrent last. The data, D-channel and CDR
        /// tabs are added only outside restricted mode, and only when List.getTabs() contains B, D
        /// or C respectively; for example "BC" gives Voice, Data, CDR, Current. If the previously
        /// selected page is gone, selection falls back to the voice page and List is switched to
        /// the voice view.
        /// </summary>
        private void enableTabs() {
			messingWithTabs = true;
			TabPage selected = tabControl1.SelectedTab;
			String tabControl = List.getTabs();
			this.tabControl1.Controls.Clear();
			this.tabControl1.Controls.Add(this.tabVoice);
			if (!this.menuRestrictedUI.Checked) {
				if (tabControl.IndexOf("B", 0, tabControl.Length) >= 0)
					this.tabControl1.Controls.Add(this.tabData);
				if (tabControl.IndexOf("D", 0, tabControl.Length) >= 0)
					this.tabControl1.Controls.Add(this.tabDCh);
				if (tabControl.IndexOf("C", 0, tabControl.Length) >= 0)
					this.tabControl1.Controls.Add(this.tabCDR);
			}
			this.tabControl1.Controls.Add(this.tabCurrent);
			bool found = false;
			// Checks by reference whether the page selected before the Clear is among the pages
			// just re-added.
			foreach (Control o in this.tabControl1.Controls) {
				if (o == selected) {
					tabControl1.SelectedTab = selected;
					found = true;
					break;
				}
			}
			if (!found ) {
				tabControl1.SelectedTab = (TabPage) this.tabControl1.Controls[0];
				selectedTab = RecordType.Voice;
				List.switchTab(selectedTab, tabControl1.SelectedTab, speechFilteredFiles);					
			}
			messingWithTabs = false;
		}


		/// <summary>
		/// Builds a new row context menu each time initView creates a grid. Its three items reuse
		/// the File menu handlers, and the menuContext fields are replaced, so restrictUI and
		/// unrestrictUI act on the latest menu.
		/// </summary>
		private ContextMenu prepareContextMenu() {
			ContextMenu menu;
			menu = new ContextMenu();

			menuContextOpen = new System.Windows.Forms.MenuItem();
			menuContextArchive = new System.Windows.Forms.MenuItem();
			menuContextDelete = new System.Windows.Forms.MenuItem();

			menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
					menuContextOpen,
					menuContextArchive,
					menuContextDelete});

			menuContextOpen.Index = 0;
			menuContextOpen.Text = L.sOf(ResId.OpenHeader);
			menuContextOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
			menuContextArchive.Index = 1;
			menuContextArchive.Text = L.sOf(ResId.ArchiveHeader);
			menuContextArchive.Click += new System.EventHandler(this.menuFileArchive_Click);
			menuContextDelete.Index = 2;
			menuContextDelete.Text = L.sOf(ResId.DeleteHeader);
			menuContextDelete.Click += new System.EventHandler(this.menuFileErase_Click);

			return menu;
		}

		/// <summary>
		/// Called only while sd is null and sets sd at once, so the title suffix and trial text are
		/// appended just once in practice.
		/// </summary>
		private void initView() {
			sd = new GetString(P.getDir);
			
            this.Text += "  (" + sd() + ")";

            // A negative day count appends the expired text. A count from 1 to 99 appends the
            // expiring text followed by the number, so 30 ends in "30". Zero, or 100 and more,
            // leave labelTrial unchanged.
            int daysToExpire = P.checkExpiry();
            if (daysToExpire < 0) {
                labelTrial.Text += L.sOf(ResId.promoExpired);
            } else if (daysToExpire > 0 && daysToExpire < 100) {
                labelTrial.Text += L.sOf(ResId.promoExpires) + daysToExpire.ToString();
            }


			// Each pass builds a new context menu and listGrid for the current selectedTab. The
			// loop repeats only if tabToggled was set again while the pass ran.
			do {
				tabToggled = false;
				ContextMenu menu = prepareContextMenu();
				List = new listGrid(statusBarSelectedPanel, statusBarFilteredPanel, sd, speechFilteredFiles, menu, P);
				List.switchTab((RecordType) selectedTab, tabControl1.SelectedTab, speechFilteredFiles);			
				statusBarTotalPanel.Text = L.sOf(ResId.totalCalls) + List.getTotal();
				statusBarCallsPanel.Text = L.sOf(ResId.activeCalls) + List.getActive();
			} while (tabToggled);

			enableTabs();

			// The watcher is only created here when none exists; monitorServicePath and
			// menuEditSelect_Click create replacements.
			if (dirUpd == null) {
				dirUpd = new DirectoryUpdate(P.getDir());
				dirUpd.addToUpdateList(new updateFn(triggerUpdate));
			}
		}

		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuFileOpen = new System.Windows.Forms.MenuItem();
			this.menuFileErase = new System.Windows.Forms.MenuItem();
			this.menuFileArchive = new System.Windows.Forms.MenuItem();
			this.menuItemFileBar1 = new System.Windows.Forms.MenuItem();
			this.menuItemExport = new System.Windows.Forms.MenuItem();
			this.menuItemImport = new System.Windows.Forms.MenuItem();
			this.menuItemFileBar2 = new System.Windows.Forms.MenuItem();
			this.menuFileExit = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuEditRefresh = new System.Windows.Forms.MenuItem();
			this.menuEditSelect = new System.Windows.Forms.MenuItem();
			this.menuItemSettings = new System.Windows.Forms.MenuItem();
			this.menuSettingsDevice = new System.Windows.Forms.MenuItem();
			this.menuService = new System.Windows.Forms.MenuItem();
			this.menuSrvStatus = new System.Windows.Forms.MenuItem();
			this.menuSrvStart = new System.Windows.Forms.MenuItem();
			this.menuSrvStop = new System.Windows.Forms.MenuItem();
			this.menuLanguage = new System.Windows.Forms.MenuItem();
			this.menuRestrictedUI = new System.Windows.Forms.MenuItem();
			this.menuDefinePassword = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabVoice = new System.Windows.Forms.TabPage();
			this.tabData = new System.Windows.Forms.TabPage();
			this.tabDCh = new System.Windows.Forms.TabPage();
			this.tabCDR = new System.Windows.Forms.TabPage();
			this.tabCurrent = new System.Windows.Forms.TabPage();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			statusBarServicePanel = new System.Windows.Forms.StatusBarPanel();
			statusBarCallsPanel = new System.Windows.Forms.StatusBarPanel();
			statusBarTotalPanel = new System.Windows.Forms.StatusBarPanel();
			statusBarFilteredPanel = new System.Windows.Forms.StatusBarPanel();
			statusBarSelectedPanel = new System.Windows.Forms.StatusBarPanel();
			this.serviceController1 = new System.ServiceProcess.ServiceController();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.toolTipOpen = new System.Windows.Forms.ToolTip(this.components);
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonArchive = new System.Windows.Forms.Button();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.buttonSearch = new System.Windows.Forms.Button();
			this.buttonAutoStop = new System.Windows.Forms.Button();
			this.buttonAutoStart = new System.Windows.Forms.Button();
			this.labelTrial = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(statusBarServicePanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(statusBarCallsPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(statusBarTotalPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(statusBarFilteredPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(statusBarSelectedPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemFile,
																					  this.menuItemEdit,
																					  this.menuItemSettings,
																					  this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuFileOpen,
																						 this.menuFileErase,
																						 this.menuFileArchive,
																						 this.menuItemFileBar1,
																						 this.menuItemExport,
																						 this.menuItemImport,
																						 this.menuItemFileBar2,
																						 this.menuFileExit});
			this.menuItemFile.Text = "&File";
			// 
			// menuFileOpen
			// 
			this.menuFileOpen.Index = 0;
			this.menuFileOpen.Text = "&Open";
			this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
			// 
			// menuFileErase
			// 
			this.menuFileErase.Index = 1;
			this.menuFileErase.Text = "&Erase";
			this.menuFileErase.Click += new System.EventHandler(this.menuFileErase_Click);
			// 
			// menuFileArchive
			// 
			this.menuFileArchive.Index = 2;
			this.menuFileArchive.Text = "&Archive";
			this.menuFileArchive.Click += new System.EventHandler(this.menuFileArchive_Click);
			// 
			// menuItemFileBar1
			// 
			this.menuItemFileBar1.Index = 3;
			this.menuItemFileBar1.Text = "-";
			// 
			// menuItemExport
			// 
			this.menuItemExport.Index = 4;
			this.menuItemExport.Text = "E&xport Filter";
			this.menuItemExport.Click += new System.EventHandler(this.menuItemExport_Click);
			// 
			// menuItemImport
			// 
			this.menuItemImport.Index = 5;
			this.menuItemImport.Text = "I&mport Filter";
			this.menuItemImport.Click += new System.EventHandler(this.menuItemImport_Click);
			// 
			// menuItemFileBar2
			// 
			this.menuItemFileBar2.Index = 6;
			this.menuItemFileBar2.Text = "-";
			// 
			// menuFileExit
			// 
			this.menuFileExit.Index = 7;
			this.menuFileExit.Text = "E&xit";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuEditRefresh,
																						  this.menuEditSelect});
			this.menuItemEdit.Text = "&Edit";
			// 
			// menuEditRefresh
			// 
			this.menuEditRefresh.Index = 0;
			this.menuEditRefresh.Text = "&Refresh";
			this.menuEditRefresh.Click += new System.EventHandler(this.menuEditRefresh_Click);
			// 
			// menuEditSelect
			// 
			this.menuEditSelect.Index = 1;
			this.menuEditSelect.Text = "&Search";
			this.menuEditSelect.Click += new System.EventHandler(this.menuEditSelect_Click);
			// 
			// menuItemSettings
			// 
			this.menuItemSettings.Index = 2;
			this.menuItemSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuSettingsDevice,
																							 this.menuService,
																							 this.menuLanguage,
																							 this.menuRestrictedUI,
																							 this.menuDefinePassword});
			this.menuItemSettings.Text = "&Configuration";
			this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
			// 
			// menuSettingsDevice
			// 
			this.menuSettingsDevice.Index = 0;
			this.menuSettingsDevice.Text = "&Devices";
			this.menuSettingsDevice.Click += new System.EventHandler(this.menuSettingsDevice_Click);
			// 
			// menuService
			// 
			this.menuService.Index = 1;
			this.menuService.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuSrvStatus,
																						this.menuSrvStart,
																						this.menuSrvStop});
			this.menuService.Text = "&Service";
			// 
			// menuSrvStatus
			// 
			this.menuSrvStatus.Index = 0;
			this.menuSrvStatus.Text = "Stat&us";
			this.menuSrvStatus.Click += new System.EventHandler(this.menuSrvStatus_Click);
			// 
			// menuSrvStart
			// 
			this.menuSrvStart.Index = 1;
			this.menuSrvStart.Text = "St&art";
			this.menuSrvStart.Click += new System.EventHandler(this.menuSrvStart_Click);
			// 
			// menuSrvStop
			// 
			this.menuSrvStop.Index = 2;
			this.menuSrvStop.Text = "St&op";
			this.menuSrvStop.Click += new System.EventHandler(this.menuSrvStop_Click);
			// 
			// menuLanguage
			// 
			this.menuLanguage.Index = 2;
			this.menuLanguage.Text = "Language";
			this.menuLanguage.Click += new System.EventHandler(this.menuLanguage_Click);
			// 
			// menuRestrictedUI
			// 
			this.menuRestrictedUI.Index = 3;
			this.menuRestrictedUI.Text = "Restricted UI";
			this.menuRestrictedUI.Click += new System.EventHandler(this.menuRestrictedUI_Click);
			// 
			// menuDefinePassword
			// 
			this.menuDefinePassword.Index = 4;
			this.menuDefinePassword.Text = "Define Password";
			this.menuDefinePassword.Click += new System.EventHandler(this.menuDefinePassword_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 3;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuAbout});
			this.menuItemHelp.Text = "&Help";
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 0;
			this.menuAbout.Text = "About";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabVoice);
			this.tabControl1.Controls.Add(this.tabData);
			this.tabControl1.Controls.Add(this.tabDCh);
			this.tabControl1.Controls.Add(this.tabCDR);
			this.tabControl1.Controls.Add(this.tabCurrent);
			this.tabControl1.Location = new System.Drawing.Point(0, 50);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(764, 380);
			this.tabControl1.TabIndex = 12;
			this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyEvent);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabVoice
			// 
			this.tabVoice.Location = new System.Drawing.Point(4, 22);
			this.tabVoice.Name = "tabVoice";
			this.tabVoice.Size = new System.Drawing.Size(756, 354);
			this.tabVoice.TabIndex = 0;
			this.tabVoice.Text = "Voice Recordings";
			this.tabVoice.ToolTipText = "Recordings of Voice Calls";
			this.tabVoice.Click += new System.EventHandler(this.buttonAutoStart_Click);
			// 
			// tabData
			// 
			this.tabData.Location = new System.Drawing.Point(4, 22);
			this.tabData.Name = "tabData";
			this.tabData.Size = new System.Drawing.Size(756, 354);
			this.tabData.TabIndex = 1;
			this.tabData.Text = "Data Sessions";
			this.tabData.ToolTipText = "Recordings of HDLC framed Data Sessions";
			// 
			// tabDCh
			// 
			this.tabDCh.Location = new System.Drawing.Point(4, 22);
			this.tabDCh.Name = "tabDCh";
			this.tabDCh.Size = new System.Drawing.Size(756, 354);
			this.tabDCh.TabIndex = 2;
			this.tabDCh.Text = "D-Channel";
			this.tabDCh.ToolTipText = "Recordings of D-Channel Protocol Messages";
			// 
			// tabCDR
			// 
			this.tabCDR.Location = new System.Drawing.Point(4, 22);
			this.tabCDR.Name = "tabCDR";
			this.tabCDR.Size = new System.Drawing.Size(756, 354);
			this.tabCDR.TabIndex = 3;
			this.tabCDR.Text = "CDRs";
			this.tabCDR.ToolTipText = "Call Detailed Records";
			// 
			// tabCurrent
			// 
			this.tabCurrent.Location = new System.Drawing.Point(4, 22);
			this.tabCurrent.Name = "tabCurrent";
			this.tabCurrent.Size = new System.Drawing.Size(756, 354);
			this.tabCurrent.TabIndex = 4;
			this.tabCurrent.Text = "Calls in Progress";
			this.tabCurrent.ToolTipText = "List of calls that are currently active ";
			// 
			// toolBar1
			// 
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(940, 42);
			this.toolBar1.TabIndex = 5;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 437);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  statusBarServicePanel,
																						  statusBarCallsPanel,
																						  statusBarTotalPanel,
																						  statusBarFilteredPanel,
																						  statusBarSelectedPanel});
			this.statusBar1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(940, 22);
			this.statusBar1.TabIndex = 6;
			this.statusBar1.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.statusBar1_PanelClick);
			// 
			// statusBarServicePanel
			// 
			statusBarServicePanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			statusBarServicePanel.MinWidth = 100;
			statusBarServicePanel.Width = 184;
			// 
			// statusBarCallsPanel
			// 
			statusBarCallsPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			statusBarCallsPanel.MinWidth = 100;
			statusBarCallsPanel.Width = 184;
			// 
			// statusBarTotalPanel
			// 
			statusBarTotalPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			statusBarTotalPanel.MinWidth = 100;
			statusBarTotalPanel.Width = 184;
			// 
			// statusBarFilteredPanel
			// 
			statusBarFilteredPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			statusBarFilteredPanel.MinWidth = 100;
			statusBarFilteredPanel.Width = 184;
			// 
			// statusBarSelectedPanel
			// 
			statusBarSelectedPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			statusBarSelectedPanel.MinWidth = 100;
			statusBarSelectedPanel.Width = 184;
			// 
			// serviceController1
			// 
			this.serviceController1.ServiceName = "EyeSDN-USB";
			// 
			// buttonOpen
			// 
			this.buttonOpen.Image = ((System.Drawing.Image)(resources.GetObject("buttonOpen.Image")));
			this.buttonOpen.Location = new System.Drawing.Point(8, 8);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(40, 40);
			this.buttonOpen.TabIndex = 1;
			this.toolTipOpen.SetToolTip(this.buttonOpen, "Open selected files");
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			this.buttonOpen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyEventDelete);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.Location = new System.Drawing.Point(128, 8);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(40, 40);
			this.buttonDelete.TabIndex = 4;
			this.toolTipOpen.SetToolTip(this.buttonDelete, "Delete selected files");
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			this.buttonDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyEventDelete);
			// 
			// buttonArchive
			// 
			this.buttonArchive.Image = ((System.Drawing.Image)(resources.GetObject("buttonArchive.Image")));
			this.buttonArchive.Location = new System.Drawing.Point(88, 8);
			this.buttonArchive.Name = "buttonArchive";
			this.buttonArchive.Size = new System.Drawing.Size(40, 40);
			this.buttonArchive.TabIndex = 3;
			this.toolTipOpen.SetToolTip(this.buttonArchive, "Archive selected files");
			this.buttonArchive.Click += new System.EventHandler(this.buttonArchive_Click);
			this.buttonArchive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyEventDelete);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
			this.buttonRefresh.Location = new System.Drawing.Point(208, 8);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(40, 40);
			this.buttonRefresh.TabIndex = 7;
			this.toolTipOpen.SetToolTip(this.buttonRefresh, "Refresh Display");
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			this.buttonRefresh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyEventDelete);
			// 
			// buttonSearch
			// 
			this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
			this.buttonSearch.Location = new System.Drawing.Point(48, 8);
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new System.Drawing.Size(40, 40);
			this.buttonSearch.TabIndex = 2;
			this.toolTipOpen.SetToolTip(this.buttonSearch, "Refresh Display");
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			this.buttonSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyEventDelete);
			// 
			// buttonAutoStop
			// 
			this.buttonAutoStop.Image = ((System.Drawing.Image)(resources.GetObject("buttonAutoStop.Image")));
			this.buttonAutoStop.Location = new System.Drawing.Point(168, 8);
			this.buttonAutoStop.Name = "buttonAutoStop";
			this.buttonAutoStop.Size = new System.Drawing.Size(40, 40);
			this.buttonAutoStop.TabIndex = 6;
			this.buttonAutoStop.Click += new System.EventHandler(this.buttonAutoStop_Click);
			// 
			// buttonAutoStart
			// 
			this.buttonAutoStart.Image = ((System.Drawing.Image)(resources.GetObject("buttonAutoStart.Image")));
			this.buttonAutoStart.Location = new System.Drawing.Point(168, 8);
			this.buttonAutoStart.Name = "buttonAutoStart";
			this.buttonAutoStart.Size = new System.Drawing.Size(40, 40);
			this.buttonAutoStart.TabIndex = 5;
			this.buttonAutoStart.Click += new System.EventHandler(this.buttonAutoStart_Click);
			this.buttonAutoStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyEventDelete);
			// 
			// labelTrial
			// 
			this.labelTrial.Location = new System.Drawing.Point(656, 8);
			this.labelTrial.Name = "labelTrial";
			this.labelTrial.Size = new System.Drawing.Size(272, 24);
			this.labelTrial.TabIndex = 16;
			this.labelTrial.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(940, 459);
			this.Controls.Add(this.labelTrial);
			this.Controls.Add(this.buttonSearch);
			this.Controls.Add(this.buttonAutoStart);
			this.Controls.Add(this.buttonRefresh);
			this.Controls.Add(this.buttonAutoStop);
			this.Controls.Add(this.buttonArchive);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonOpen);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyEvent);
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.tabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(statusBarServicePanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(statusBarCallsPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(statusBarTotalPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(statusBarFilteredPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(statusBarSelectedPanel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Overwrites the designer texts with L.sOf strings and runs again after a language change.
		/// The tab captions set here are what getTabType compares against, so both have to use the
		/// same ResId values.
		/// </summary>
		private void LocalizeComponent() {
			menuItemFile.Text = L.sOf(ResId.FileHeader);
			menuFileOpen.Text = L.sOf(ResId.OpenMenuHeader);
			menuFileErase.Text = L.sOf(ResId.DeleteMenuHeader);
			menuFileArchive.Text = L.sOf(ResId.ArchiveMenuHeader);
			menuFileExit.Text = L.sOf(ResId.ExitHeader);
			menuItemEdit.Text = L.sOf(ResId.EditHeader);
			menuEditRefresh.Text = L.sOf(ResId.RefreshMenuHeader);
			menuEditSelect.Text = L.sOf(ResId.FilterMenuHeader);
			menuItemSettings.Text = L.sOf(ResId.SettingsHeader);
			menuSettingsDevice.Text = L.sOf(ResId.ConfigureHeader);
			menuService.Text = L.sOf(ResId.ServiceHeader);
			menuSrvStart.Text = L.sOf(ResId.StartHeader);
			menuSrvStop.Text = L.sOf(ResId.StopHeader);
			menuSrvStatus.Text = L.sOf(ResId.StatusHeader);
			menuItemHelp.Text = L.sOf(ResId.HelpHeader);
			menuAbout.Text = L.sOf(ResId.AboutHeader);
			menuLanguage.Text = L.sOf(ResId.language);
			menuRestrictedUI.Text = L.sOf(ResId.restrictedUI);
			menuDefinePassword.Text = L.sOf(ResId.DefineNewPW);

			tabVoice.Text = L.sOf(ResId.tabVoice);
			tabVoice.ToolTipText = L.sOf(ResId.ttVoice);
			tabData.Text = L.sOf(ResId.tabData);
			tabData.ToolTipText = L.sOf(ResId.ttData);
			tabDCh.Text = L.sOf(ResId.tabDCh);
			tabDCh.ToolTipText = L.sOf(ResId.ttDCh);
			tabCDR.Text = L.sOf(ResId.tabCDR);
			tabCDR.ToolTipText = L.sOf(ResId.ttCDR);
			tabCurrent.Text = L.sOf(ResId.tabCurrent);
			tabCurrent.ToolTipText = L.sOf(ResId.ttCurrent);

			toolTipOpen.SetToolTip(buttonOpen, L.sOf(ResId.OpenHeader));
			toolTipOpen.SetToolTip(buttonDelete, L.sOf(ResId.DeleteHeader));
			toolTipOpen.SetToolTip(buttonArchive, L.sOf(ResId.ArchiveHeader));
			toolTipOpen.SetToolTip(buttonAutoStop, L.sOf(ResId.StopRefreshHeader));
			toolTipOpen.SetToolTip(buttonAutoStart, L.sOf(ResId.StartRefreshHeader));
			toolTipOpen.SetToolTip(buttonRefresh, L.sOf(ResId.RefreshHeader));
			toolTipOpen.SetToolTip(buttonSearch, L.sOf(ResId.FilterSetHeader));

			Text = L.sOf(ResId.callbrowser);
		}
		

		/// <summary>
		/// Any exception that escapes the form, including one thrown during its construction, is
		/// passed to crashDump.generate. It goes together with the per-user, per-domain isolated
		/// store, or null when that store cannot be opened. The bare throw then rethrows it with
		/// its original stack.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			try {
				Application.Run(new Form1());
			} catch (System.Exception e) {
				System.IO.IsolatedStorage.IsolatedStorageFile isof;
				try {
					isof = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForDomain();
				} catch {
					isof = null;
				}
                crashDump.generate(e, isof);
				throw;
			}
		}


		/// <summary>
		/// Maps a tab caption back to a RecordType by exact culture-sensitive comparison with the
		/// current L.sOf tab texts. Any caption that does not match, including the voice tab's own
		/// caption, yields Voice.
		/// </summary>
		private RecordType getTabType(string selectedTab) {
			if (selectedTab.CompareTo(L.sOf(ResId.tabData)) ==0)
				return RecordType.BTrace;
			if (selectedTab.CompareTo(L.sOf(ResId.tabDCh)) ==0)
				return RecordType.DTrace;
			if (selectedTab.CompareTo(L.sOf(ResId.tabCDR)) ==0)
				return RecordType.CDR;
			if (selectedTab.CompareTo(L.sOf(ResId.tabCurrent)) ==0)
				return RecordType.Current;

			return RecordType.Voice;
		}


        /// <summary>
        /// Only records the change, so the rebuild runs on the UI thread during the next timer
        /// tick.
        /// </summary>
        private void triggerUpdate() {
			dirChanged = true;
		}

		/// <summary>
		/// In restricted mode the service panel shows P.HistoryPeriod in TimeSpan.ToString form
		/// instead of the service state; for example, seven days shows as "7.00:00:00".
		/// </summary>
		private void updateServiceStatus() {
			if (menuRestrictedUI.Checked) {
                System.TimeSpan t = P.HistoryPeriod;
				statusBarServicePanel.Text = t.ToString();
				return;
			}

            // critical Zone
            System.Threading.Interlocked.Increment(ref criticalEntered);
            // A second entrant undoes its own increment and returns, leaving the panel to the call
            // already inside.
            if (criticalEntered > 1) {
                System.Threading.Interlocked.Decrement(ref criticalEntered);
                return;
            }

            // Refresh discards the cached state so that Status is read anew. Any failure, such as
            // the service not being installed, shows the unknown-status text.
            try {
                serviceController1.Refresh();
				statusBarServicePanel.Text= srvStatusText(serviceController1.Status);
            }
            catch {
				statusBarServicePanel.Text = L.sOf(ResId.statusUnknown);
            }

            System.Threading.Interlocked.Decrement(ref criticalEntered);
            return;

		}


		/// <summary>
		/// Compares the directory from P.readServiceDir with servicePath, falling back to the last
		/// known one when the read returns null. With prompt false it only records that directory.
		/// With prompt true and two known but different paths, it stores the new path before
		/// asking, so a No answer is not asked again for the same path. Yes switches P to the new
		/// path, retitles the window, replaces the watcher and marks the view as changed.
		/// </summary>
		private void monitorServicePath(bool prompt) {
			// The countdown is reset on every call, including the silent one made during startup.
			monitorInterval = 10;
			string serPath = P.readServiceDir();
			if (serPath == null)
				serPath = servicePath;
			if (prompt) {
				if (servicePath != null && serPath != null && servicePath.CompareTo(serPath) != 0) {
					servicePath = serPath;
					DialogResult q = MessageBox.Show(L.sOf(ResId.dirChange), L.sOf(ResId.callbrowser), MessageBoxButtons.YesNo);
					if (q == DialogResult.Yes) {
						P.setDir(serPath);
						dirChanged = true;
						// sd calls P.getDir, so after setDir it already returns the new directory.
						this.Text = L.sOf(ResId.callbrowser) + " (" + sd() + ")";
						if (dirUpd != null) {
							dirUpd.clearUpdateList();
						}
						dirUpd = new DirectoryUpdate(P.getDir());
						dirUpd.addToUpdateList(new updateFn(triggerUpdate));
						// With automatic refresh on, the next tick picks up dirChanged; otherwise
						// the grid is refreshed immediately.
						if (!P.settings.automaticRefresh)
							updateDir();						
					}
				}
			} else
				servicePath = serPath;
		}

		
		/// <summary>
		/// Keeps the cursor on the same file across a refresh. It reads the active row's file name
		/// first, or null when getActiveRowValue throws ArgumentException, then rebuilds the view
		/// and asks setRow to reselect that name. It does nothing until List exists.
		/// </summary>
		private static void updateView() {
			if (List == null) return;
			string name;
			try {
				name = List.getActiveRowValue(L.sOf(ResId.fFilename), false);
			} catch (ArgumentException) {
				name = null;
			}
			List.updateView(speechFilteredFiles);
			List.setRow(name);
		}

		
		/// <summary>
		/// Callers must have built List first: updateView returns quietly on null, but the two
		/// panel lines use List directly.
		/// </summary>
		static private void updateDir() {
			updateView();
			statusBarTotalPanel.Text = L.sOf(ResId.totalCalls) + List.getTotal();
			statusBarCallsPanel.Text = L.sOf(ResId.activeCalls) + List.getActive();
		}


		/// <summary>
		/// Ignored while enableTabs rebuilds the strip. Otherwise it records the new type from the
		/// caption and sets tabToggled for initView's loop, and once List exists it switches the
		/// grid and refreshes the totals.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
			if (messingWithTabs)
				return;

			if (tabControl1.SelectedTab == null)
				return;

			this.selectedTab = getTabType(tabControl1.SelectedTab.Text);
			this.tabToggled = true;

			if (List == null)
				return;

			List.switchTab((RecordType) selectedTab, tabControl1.SelectedTab, speechFilteredFiles);
			statusBarTotalPanel.Text = L.sOf(ResId.totalCalls) + List.getTotal();
			statusBarCallsPanel.Text = L.sOf(ResId.activeCalls) + List.getActive();
		}

		/// <summary>
		/// The tab control gets the form width minus 8, and its height leaves room for two
		/// status-bar heights and two button heights. For a 948x500 form with a 22 px status bar
		/// and 40 px buttons, that is 940 x (500 - 44 - 80) = 940 x 376. Each page is then 24 px
		/// shorter, so 352.
		/// </summary>
		private void Form1_Resize(object sender, System.EventArgs e) {
			this.SuspendLayout();
			tabControl1.SuspendLayout();
			tabControl1.Size = new Size(Size.Width - 8,	Size.Height - (2 * this.statusBar1.Size.Height) - (2 * this.buttonOpen.Size.Height));
			
			tabVoice.SuspendLayout();
			tabData.SuspendLayout();
			tabDCh.SuspendLayout();
			tabCDR.SuspendLayout();
			tabCurrent.SuspendLayout();
			this.tabVoice.Size = new System.Drawing.Size(this.tabControl1.Size.Width, this.tabControl1.Size.Height - 24);
			this.tabData.Size = new System.Drawing.Size(this.tabControl1.Size.Width, this.tabControl1.Size.Height - 24);
			this.tabDCh.Size = new System.Drawing.Size(this.tabControl1.Size.Width, this.tabControl1.Size.Height - 24);
			this.tabCDR.Size = new System.Drawing.Size(this.tabControl1.Size.Width, this.tabControl1.Size.Height - 24);
			this.tabCurrent.Size = new System.Drawing.Size(this.tabControl1.Size.Width, this.tabControl1.Size.Height - 24);
			// All five pages receive the same size, so taking the width from tabVoice and the
			// height from tabData gives the page size.
			if (List != null)
				List.size2Tab(tabVoice.Size.Width, tabData.Size.Height);
			tabVoice.ResumeLayout(true);
			tabData.ResumeLayout(true);
			tabDCh.ResumeLayout(true);
			tabCDR.ResumeLayout(true);
			tabCurrent.ResumeLayout(true);
			tabControl1.ResumeLayout(true);
			
			this.ResumeLayout(true);
		}

		/// <summary>
		/// Copies selected files out of the data directory, overwriting any existing target. With
		/// one selection, a save dialog named after the file is shown. With several, a folder
		/// dialog is shown and each file is copied under its own name. With none, nothing happens.
		/// </summary>
		private void buttonArchive_Click(object sender, System.EventArgs e) {
			SaveFileDialog saveFile1 = new SaveFileDialog();
			
			string file, destination, extn;
			ArrayList file_s = List.getSelectedRowsValue(L.sOf(ResId.fFilename), true);

			if (file_s.Count == 1) {
				file = (string) file_s[0];
				// An empty file name in the single selection ends the action without a dialog.
				if (file.Length == 0)
					return;

				extn = List.getActiveRowValue(L.sOf(ResId.fType), false);
				saveFile1.FileName = file;
				
				saveFile1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				saveFile1.RestoreDirectory = true;
				saveFile1.AddExtension = true;
				saveFile1.ValidateNames = true;
				saveFile1.CheckPathExists = true;
				saveFile1.DefaultExt = extn;
				// DefaultExt keeps the type column's original case; only the comparison below uses
				// lower case. Types other than wav, vaw, trc and csv leave the dialog filter
				// unset.
				extn = extn.ToLower();				

				if (extn.CompareTo("wav") == 0)
					saveFile1.Filter = L.sOf(ResId.WaveFiles);
				else if (extn.CompareTo("vaw") == 0)
					saveFile1.Filter = L.sOf(ResId.VawFiles);
				else if (extn.CompareTo("trc") == 0)
					saveFile1.Filter = L.sOf(ResId.TraceFiles);
				else
					if (extn.CompareTo("csv") == 0)
					saveFile1.Filter = L.sOf(ResId.CsvFiles);

				saveFile1.FilterIndex = 0;
				saveFile1.Title = L.sOf(ResId.ArchiveDialogue);
				if (saveFile1.ShowDialog() == DialogResult.OK) {
					file = P.getDir() + "\\" + file;
					destination = saveFile1.FileName;
					if (file.Length > 0 && destination.Length > 0) {
						try {						
							// FileNotFoundException derives from IOException, so both branches
							// show the same not-found message.
							File.Copy(file, destination, true);
						} catch (FileNotFoundException) {
							MessageBox.Show(L.sOf(ResId.msgFileNotFound), L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
						} catch (IOException) {
							MessageBox.Show(L.sOf(ResId.msgFileNotFound), L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}
			} else if (file_s.Count > 1) {
				FolderBrowserDialog folderDlg = new FolderBrowserDialog();
				folderDlg.Description = L.sOf(ResId.ArchiveDialogue);
				folderDlg.RootFolder = Environment.SpecialFolder.MyComputer;
				folderDlg.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				folderDlg.ShowNewFolderButton = true;				
				if (folderDlg.ShowDialog() == DialogResult.OK) {
					IEnumerator e1 = file_s.GetEnumerator();
                    while (e1.MoveNext()) {
						file = (string) e1.Current;
						file = P.getDir() + "\\" + file;
						destination = folderDlg.SelectedPath + "\\" + ((string) e1.Current);
						try {						
							// A failing file shows a message and the loop continues with the next
							// selected file.
							File.Copy(file, destination, true);
						} catch (FileNotFoundException) {
							MessageBox.Show(L.sOf(ResId.msgFileNotFound), L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
						} catch (IOException) {
							MessageBox.Show(L.sOf(ResId.msgFileNotFound), L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}
			}
		}

		private void buttonOpen_Click(object sender, System.EventArgs e) {
			executeActiveRow(P, List);
		}

		/// <summary>
		/// Opens the active row's file according to its type column, matched against the lower- and
		/// upper-case spellings listed, so a mixed case like "Wav" reaches the default message. trc
		/// goes to the tool path from P.getWireshark(), tmp to P.getListen(), and rc4 or vaw to
		/// P.getDecrypt(). wav and csv are opened through the shell's file association, and tc4 or
		/// pmt are reported as unsupported.
		/// </summary>
		public static void executeActiveRow(mainParams P, listGrid List) {

			string file = List.getActiveRowValue(L.sOf(ResId.fFilename), true);
			string extn = List.getActiveRowValue(L.sOf(ResId.fType), true);

			// has file??
			if (file.Length == 0)
				return;
			
			// When the path is passed as an argument it is wrapped in quotes, so spaces in the
			// directory do not split it.
			file = P.getDir() + "\\" + file;
       
			try {
				switch (extn) {
					case "trc": 
					case "TRC":
						// use Wireshark
						string tool = P.getWireshark();
						// An empty tool path means none is configured, and a message is shown
						// instead of starting a process.
						if (tool.Length == 0) {
							MessageBox.Show(L.sOf(ResId.noWiresharkInstalled), L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
							break;
						}

						Process.Start(tool, "\"" + file + "\"");
						break;

					case "tmp":
					case "TMP":
						Process.Start(P.getListen(), "\"" + file + "\"");
						break;

					case "wav":
					case "WAV":
						Process.Start(file);
						break;

					case "csv":
					case "CSV":
						Process.Start(file);
						break;

					case "rc4":
					case "RC4":
					case "vaw":
					case "VAW":
						Process.Start(P.getDecrypt(), "\"" + file + "\"");
						break;

					case "tc4":
					case "TC4":
					case "pmt":
					case "PMT":
						MessageBox.Show(L.sOf(ResId.dtmfNotSupported), L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;

					default:
						MessageBox.Show(L.sOf(ResId.msgUnknownFileType) + file, L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
						break;
				}
			} catch (System.ComponentModel.Win32Exception) {
				// Process.Start raises Win32Exception when the program or file association cannot
				// be started; this is reported with the unknown-type message.
				MessageBox.Show(L.sOf(ResId.msgUnknownFileType) + file, L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void buttonDelete_Click(object sender, System.EventArgs e) {
			deleteSelectedRows(P, List);
		}

		/// <summary>
		/// After confirmation, deletes the selected files, or the active row's file when nothing is
		/// selected; if that is null too, nothing is deleted. Without automatic refresh the grid is
		/// refreshed at once; with it, the update is left to the watcher and the timer.
		/// </summary>
		public static void deleteSelectedRows(mainParams P, listGrid List) {
			DialogResult q = MessageBox.Show(L.sOf(ResId.deleteDoubleCheck), L.sOf(ResId.callbrowser), 
				MessageBoxButtons.YesNo, MessageBoxIcon.Information);
			if (q == DialogResult.No)
				return;

			ArrayList  file_s = List.getSelectedRowsValue(L.sOf(ResId.fFilename), false);

			if (file_s.Count == 0) {
				string active = List.getActiveRowValue(L.sOf(ResId.fFilename), true);
				if (active == null)
					return;
				file_s = new ArrayList();
				file_s.Add(active);
			}
				
			if (file_s.Count > 0) {
				IEnumerator file = file_s.GetEnumerator();
                while (file.MoveNext()) {
					string name = P.getDir() + "\\" + ((string) file.Current);
					if (name.Length == 0)
						return;
					try {	
						// File.Delete does not throw for a file that no longer exists. An
						// IOException shows a message and the loop continues, and an
						// UnauthorizedAccessException skips the file without a message.
						File.Delete( name );
					} catch (IOException) {
						MessageBox.Show(L.sOf(ResId.msgFileNotDeleted), L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
					} catch (UnauthorizedAccessException) {
					}
				}
			}
			
			// This static updateDir call is the reason updateDir and the panels it writes are
			// static.
			if (!P.settings.automaticRefresh) 
				updateDir();
		
		}

		private void menuAbout_Click(object sender, System.EventArgs e) {
			string about = L.sOf(ResId.copyright);
			about = about.Replace("0.0.0", P.getVersion());
			about = about.Replace("@@@", P.getVendor());
			about = about.Replace("..\n", ".\n");
			MessageBox.Show(about, L.sOf(ResId.callbrowser), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void menuFileOpen_Click(object sender, System.EventArgs e) {
			buttonOpen_Click(sender, e);
		}

		private void menuFileErase_Click(object sender, System.EventArgs e) {
			buttonDelete_Click(sender, e);
		}

		private void menuFileArchive_Click(object sender, System.EventArgs e) {
			buttonArchive_Click(sender, e);
		}

		/// <summary>
		/// onExit runs before Environment.Exit(0) because the process ends there without the form's
		/// Closed event.
		/// </summary>
		private void menuFileExit_Click(object sender, System.EventArgs e) {
			DialogResult q = MessageBox.Show(L.sOf(ResId.exitDoubleCheck), L.sOf(ResId.callbrowser), 
				MessageBoxButtons.YesNo, MessageBoxIcon.Information);
			if (q == DialogResult.Yes) {
				onExit();
				Environment.Exit(0);
			}
		}

        /// <summary>
        /// Persists the column widths and the current filter through List; it runs from both the
        /// Exit menu and the Closed event.
        /// </summary>
        private void onExit() {
            List.saveColumnWidths();
            List.saveFilter(null);
        }

        private void menuEditRefresh_Click(object sender, System.EventArgs e) {
			updateDir();
			enableTabs();
		}

		private void menuEditClearFilter_Click(object sender, System.EventArgs e) {
			List.filterReset();
			updateDir();			
			enableTabs();
		}

		/// <summary>
		/// Automatic refresh is switched off while Select is created and restored afterwards, so
		/// ticks do not rebuild the grid in between. Select's third argument is true for the voice,
		/// data and current tabs. Afterwards the title and a new watcher are built from P.getDir().
		/// </summary>
		private void menuEditSelect_Click(object sender, System.EventArgs e) {
			if (List != null) {
				bool oldAutoRefreshState = P.settings.automaticRefresh;
				P.settings.automaticRefresh = false;
				new Select(List, P, selectedTab == RecordType.Voice || selectedTab == RecordType.BTrace || selectedTab == RecordType.Current, this.menuRestrictedUI.Checked);
				// in case directory has changed:
				dirUpd = new DirectoryUpdate(P.getDir());
				this.Text = L.sOf(ResId.callbrowser) + " (" + P.getDir() + ")";
				dirUpd.addToUpdateList(new updateFn(triggerUpdate));
				updateDir();
				enableTabs();
				P.settings.automaticRefresh = oldAutoRefreshState;
			}
		}

		/// <summary>
		/// Starts the program named by P.getConfTool() with no arguments; any failure shows the
		/// not-found message.
		/// </summary>
		private void menuSettingsDevice_Click(object sender, System.EventArgs e) {
			try {
				Process.Start(P.getConfTool(), "");
			} catch {
				MessageBox.Show(L.sOf(ResId.msgEyeNotFound), L.sOf(ResId.callbrowser));
			}
		}

		/// <summary>
		/// Sizes the controls again once the form has loaded; the first sizing in initialization
		/// ran before List existed.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e) {
			Form1_Resize(sender, e);
		}

		private void trackBar_Scroll(object sender, System.EventArgs e) {}

		/// <summary>
		/// Maps each ServiceControllerStatus value to its own text; any other value gets the
		/// unknown-status text.
		/// </summary>
		private String srvStatusText(ServiceControllerStatus s) {
			switch(s) {
				case ServiceControllerStatus.ContinuePending:
					return L.sOf(ResId.ContinuePending);
				case ServiceControllerStatus.Paused:
					return L.sOf(ResId.Paused);
				case ServiceControllerStatus.PausePending:
					return L.sOf(ResId.PausePending);
				case ServiceControllerStatus.Running:
					return L.sOf(ResId.Running);
				case ServiceControllerStatus.StartPending:
					return L.sOf(ResId.StartPending);
				case ServiceControllerStatus.Stopped:
					return L.sOf(ResId.Stopped);
				case ServiceControllerStatus.StopPending:
					return L.sOf(ResId.StopPending);
				default:
					return L.sOf(ResId.statusUnknown);
			}
		}

		/// <summary>
		/// Status may throw when the service is missing, which yields the unknown-status text in
		/// the message box.
		/// </summary>
		private void menuSrvStatus_Click(object sender, System.EventArgs e) {
			updateServiceStatus();
			string text;
			try {	
				text = srvStatusText(serviceController1.Status);
			} catch {
				text = L.sOf(ResId.statusUnknown);
			}
			MessageBox.Show(text, L.sOf(ResId.Service));
		}

		/// <summary>
		/// Stops the service unless it is already stopped, then waits up to 10 seconds for Stopped.
		/// A timeout or any other failure shows the unknown-status message. The panel is updated
		/// right after Stop and again after the wait.
		/// </summary>
		private void menuSrvStop_Click(object sender, System.EventArgs e) {
			ServiceControllerStatus status;
			try {
				status = serviceController1.Status;
			} catch {
				MessageBox.Show(L.sOf(ResId.statusUnknown), L.sOf(ResId.Service));
				return;
			}
			if (status != ServiceControllerStatus.Stopped) {
				try {	
					serviceController1.Stop();
					updateServiceStatus();
					serviceController1.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
				} catch {
					MessageBox.Show(L.sOf(ResId.statusUnknown), L.sOf(ResId.Service));
				}
				updateServiceStatus();
			}
		}

		/// <summary>
		/// Mirror of the stop handler: starts the service unless it is running and waits up to 10
		/// seconds for Running, reporting any failure as unknown status.
		/// </summary>
		private void menuSrvStart_Click(object sender, System.EventArgs e) {
			ServiceControllerStatus status;
			try {
				status = serviceController1.Status;
			} catch {
				MessageBox.Show(L.sOf(ResId.statusUnknown), L.sOf(ResId.Service));
				return;
			}
			if (status != ServiceControllerStatus.Running) {
				try {	
					serviceController1.Start();
					updateServiceStatus();
					serviceController1.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
				} catch {
					MessageBox.Show(L.sOf(ResId.statusUnknown), L.sOf(ResId.Service));
				}
				updateServiceStatus();
			}
		}

		private void menuFax2Pdf_Click(object sender, System.EventArgs e) {
			MessageBox.Show(L.sOf(ResId.notSupported), L.sOf(ResId.callbrowser));
		}

		private void menuExpCSV_Click(object sender, System.EventArgs e) {
		}

		private void menuItemSettings_Click(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Shows the stop button in place of the start button, which sits at the same position, and
		/// turns automatic refresh on. It rebuilds immediately only when sd is set, because
		/// initialization calls it before initView has built List.
		/// </summary>
		private void enableRefresh() {
			this.SuspendLayout();
			this.buttonAutoStart.Enabled = false;
			this.buttonAutoStop.Enabled = true;
			this.buttonAutoStop.Show();
			this.buttonAutoStart.Hide();
			this.ResumeLayout();
			P.settings.automaticRefresh = true;
			if (sd != null) {
				updateDir();
				enableTabs();
			}
		}

		/// <summary>
		/// Turns automatic refresh off; changes signalled from now on stay pending in dirChanged.
		/// </summary>
		private void disableRefresh() {
			this.SuspendLayout();
			this.buttonAutoStop.Enabled = false;
			this.buttonAutoStart.Enabled = true;
			this.buttonAutoStart.Show();
			this.buttonAutoStop.Hide();
			this.ResumeLayout();
			P.settings.automaticRefresh = false;
		}

		private void buttonAutoStart_Click(object sender, System.EventArgs e) {
			this.enableRefresh();
		}

		private void buttonAutoStop_Click(object sender, System.EventArgs e) {
			this.disableRefresh();
		}

		private void buttonRefresh_Click(object sender, System.EventArgs e) {
			updateDir();
			enableTabs();
		}

		private void statusBar1_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e) {
		}

		/// <summary>
		/// After the language dialog, captions are reapplied and the grid, service panel, totals
		/// and tabs are refreshed, so getTabType again matches the new tab texts.
		/// </summary>
		private void menuLanguage_Click(object sender, System.EventArgs e) {
			new askL(L.sOf(ResId.language));
			LocalizeComponent();
			List.switchTab((RecordType) selectedTab, tabControl1.SelectedTab, speechFilteredFiles);
			updateServiceStatus();
			updateDir();
			enableTabs();
			Refresh();
			Update();
		}

		private void buttonSearch_Click(object sender, System.EventArgs e) {
			this.menuEditSelect_Click(sender, e);
		}

		/// <summary>
		/// Writes List's current filter to the chosen file; the dialog lists only .flt files, and
		/// DefaultExt is "txt".
		/// </summary>
		private void menuItemExport_Click(object sender, System.EventArgs e) {
			SaveFileDialog saveFile1 = new SaveFileDialog();
			saveFile1.AddExtension = true;
			saveFile1.CheckPathExists = true;
			saveFile1.DefaultExt = "txt";
			saveFile1.Filter = "Filter Dateien (*.flt)|*.flt";
			saveFile1.Title = "Export Filter";
			DialogResult q = saveFile1.ShowDialog();
			if (q == DialogResult.OK) {
				List.saveFilter(saveFile1.FileName);
			}
		}

		/// <summary>
		/// Loads a filter file into List and refreshes the grid and tabs so the filter takes effect
		/// at once.
		/// </summary>
		private void menuItemImport_Click(object sender, System.EventArgs e) {
			OpenFileDialog openFile1 = new OpenFileDialog();
			openFile1.AddExtension = true;
			openFile1.CheckPathExists = true;
			openFile1.DefaultExt = "txt";
			openFile1.Filter = "Filter Dateien (*.flt)|*.flt";
			openFile1.Title = "Import Filter";
			DialogResult q = openFile1.ShowDialog();
			if (q == DialogResult.OK) {
				List.loadFilter(openFile1.FileName);
				updateDir();			
				enableTabs();
			}
		}

		/// <summary>
		/// Toggles restricted mode. Leaving it asks for the stored restricted password when one is
		/// set; entering it asks for a new password, stores it and applies restrictUI. Cancelling
		/// either dialog leaves Password null, and the mode is then unchanged.
		/// </summary>
		private void menuRestrictedUI_Click(object sender, System.EventArgs e) {
			if (this.menuRestrictedUI.Checked) {
				string sekret = P.RestrictedPassword;

				// if we have a secret, ask for it
				if (sekret != "") {
					password pw = new password(sekret, L.sOf(ResId.ProtectionConfirmPW) + L.sOf(ResId.CannotLock));
					pw.ShowDialog();
					if (pw.Password == null) return;
				}

				// secret authorized - unlock UI
				this.menuRestrictedUI.Checked = false;
				this.unrestrictUI();
				// Clearing the stored password keeps the next start unrestricted, because
				// initialization restricts whenever it is non-empty.
				P.RestrictedPassword = "";
			} else {
				password pw = new password(null, L.sOf(ResId.LockNewPW) + L.sOf(ResId.CannotLock));
				pw.ShowDialog();
				if (pw.Password == null) return;


				P.RestrictedPassword = pw.Password;
				this.menuRestrictedUI.Checked = true;
				this.restrictUI();
			}
		}


		/// <summary>
		/// Hides the archive, delete and search buttons and moves the refresh toggle to the search
		/// slot (Left 48) and refresh to the archive slot (Left 88). The old positions are saved
		/// first. It also hides the service, device, password, erase, archive, search, import and
		/// export menus and the context archive and delete items. Finally the panel switches to the
		/// history period and the non-voice tabs are dropped.
		/// </summary>
		private void restrictUI() {
			this.buttonArchive.Enabled = false;
			this.buttonArchive.Hide();
			this.buttonDelete.Enabled = false;
			this.buttonDelete.Hide();
			this.buttonSearch.Enabled = false;
			this.buttonSearch.Hide();

			oldAutoButtonPos = this.buttonAutoStart.Left;
			this.buttonAutoStart.Left = this.buttonSearch.Left;
			this.buttonAutoStop.Left = this.buttonSearch.Left;
			oldRefreshButtonPos = this.buttonRefresh.Left;
			this.buttonRefresh.Left = this.buttonArchive.Left;

			this.menuService.Visible = false;
			this.menuSettingsDevice.Visible = false;
			this.menuDefinePassword.Visible = false;
			this.menuFileErase.Visible = false;
			this.menuFileArchive.Visible = false;
			this.menuEditSelect.Visible = false;
			this.menuItemExport.Visible = false;
			this.menuItemImport.Visible = false;
			this.menuItemFileBar2.Visible = false;
			this.menuContextArchive.Visible = false;
			this.menuContextDelete.Visible = false;

			this.updateServiceStatus();
			this.enableTabs();
		}

		/// <summary>
		/// Reverses restrictUI, putting the buttons back at the positions restrictUI saved, then
		/// restores the service panel and the full tab set.
		/// </summary>
		private void unrestrictUI() {
			this.buttonArchive.Enabled = true;
			this.buttonArchive.Show();
			this.buttonDelete.Enabled = true;
			this.buttonDelete.Show();
			this.buttonSearch.Enabled = true;
			this.buttonSearch.Show();

			this.buttonAutoStart.Left = oldAutoButtonPos;
			this.buttonAutoStop.Left = oldAutoButtonPos;
			this.buttonRefresh.Left = oldRefreshButtonPos;

			this.menuService.Visible = true;
			this.menuSettingsDevice.Visible = true;
			this.menuDefinePassword.Visible = true;
			this.menuFileErase.Visible = true;
			this.menuFileArchive.Visible = true;
			this.menuEditSelect.Visible = true;
			this.menuItemExport.Visible = true;
			this.menuItemImport.Visible = true;
			this.menuItemFileBar2.Visible = true;
			this.menuContextArchive.Visible = true;
			this.menuContextDelete.Visible = true;

			this.updateServiceStatus();
			this.enableTabs();
		}

		/// <summary>
		/// Saves widths and filter on normal closing; the Exit menu calls onExit itself.
		/// </summary>
		private void Form1_Closed(object sender, System.EventArgs e) {
			onExit();
		}

		/// <summary>
		/// Sets the start password that initialization checks; cancelling the dialog keeps the
		/// previous one.
		/// </summary>
		private void menuDefinePassword_Click(object sender, System.EventArgs e) {
			password pw = new password(null, L.sOf(ResId.LockNewPW) + L.sOf(ResId.CannotStart));
			pw.ShowDialog();
			if (pw.Password == null) return;
			
			P.Password = pw.Password;
		}

		/// <summary>
		/// Bound to the form and the tab control. With no modifier held, Enter opens the active row
		/// and Delete deletes; every other key, and any key with Alt, Ctrl or Shift, is left
		/// unhandled.
		/// </summary>
		private void KeyEvent(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.Alt || e.Control || e.Shift) {
				e.Handled = false;
				return;
			}

			switch (e.KeyCode) {
				case Keys.Enter: executeActiveRow(P, List);
					e.Handled = true;
					break;

				case Keys.Delete: deleteSelectedRows(P, List);
					e.Handled = true;
					break;

				default:
					e.Handled = false;
					break;
			}
		}


		/// <summary>
		/// Bound to the toolbar buttons, where only Delete is intercepted; Enter is left to the
		/// button.
		/// </summary>
		private void KeyEventDelete(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.Alt || e.Control || e.Shift) {
				e.Handled = false;
				return;
			}

			switch (e.KeyCode) {
				case Keys.Delete: deleteSelectedRows(P, List);
					e.Handled = true;
					break;

				default:
					e.Handled = false;
					break;
			}
		}

	
	}


}
