/*
 * Runs a Windows Forms settings dialog for a Windows service. It loads the storage directory, TCP
 * port, storage mode, quota and device list from a registry object into the controls, and writes
 * them back on Apply or OK. Every registry value is reached by first setting the object's Name and
 * then reading or assigning StringVal or LongVal. The constructor works in a fixed order: build
 * the controls, set their texts, load the registry values (which also supply the service name),
 * call showPasswordDialog, then bind the service controller and show its status in the title. Main
 * first makes sure the process is elevated, and on an unhandled exception it records a crash dump
 * and rethrows.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.ServiceProcess;
using System.IO.IsolatedStorage;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.ComponentModel;

namespace selraren {
  /// <summary>
  /// Summary description for Config.
  /// </summary>
  public class Config : System.Windows.Forms.Form {
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItemSave;
    private System.Windows.Forms.MenuItem menuItemDiscard;
    private System.Windows.Forms.MenuItem menuItemDefault;
    private System.Windows.Forms.MenuItem menuItemUndo;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.MenuItem menuItemFile;
    private System.Windows.Forms.MenuItem menuItemEdit;
    /// <summary>
    /// Returned by Dialog; set to true once WriteToRegistry or RemoveFromRegistry has run during
    /// this dialog.
    /// </summary>
    private bool updated;
    /// <summary>
    /// Public so the caller can check it after construction; getDeviceList and ReadFromRegistry set
    /// it to false when reading throws NullReferenceException.
    /// </summary>
    public bool registryOk;

    private System.Windows.Forms.NumericUpDown numericUpDownPort;
    private System.Windows.Forms.Label labelTcpPort;
    private System.Windows.Forms.CheckBox checkBoxNetwork;
    private System.Windows.Forms.Button buttonEdit;
    private System.Windows.Forms.Button buttonRemove;
    private System.Windows.Forms.ListBox listBoxDevices;
    private System.Windows.Forms.GroupBox groupBoxNetwork;
    private System.Windows.Forms.GroupBox groupBoxDevices;

    private string Version="1.0.0";
    private string Vendor="selraren Ltd.";
    private System.Windows.Forms.MenuItem menuPassword;
    private System.Windows.Forms.MenuItem menuHelp;
    private System.Windows.Forms.MenuItem menuInfo;
    private System.Windows.Forms.GroupBox groupBoxDir;
    private System.Windows.Forms.Label labelDir;
    private System.Windows.Forms.TextBox textBoxDir;
    private System.Windows.Forms.Button buttonApply;
    private System.Windows.Forms.Button buttonFolder;
    private System.Windows.Forms.ComboBox comboBoxStorageMode;
    private System.Windows.Forms.NumericUpDown numericUpDownQuota;
    private System.Windows.Forms.Label labelStorageMode;
    private System.Windows.Forms.Label labelMB;
    private System.Windows.Forms.MenuItem menuItemLanguage;
    private System.ServiceProcess.ServiceController serviceControllerEyeSDN;
    /// <summary>
    /// Filled by ReadFromRegistry and only then given to the service controller in the constructor.
    /// </summary>
    private string serviceName;
    private System.ComponentModel.Container components = null;
    
    public Config() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      updated=false;
      LocalizeComponent();
      registryOk=true;
      // Must run before the ServiceName assignment below, because it is what fills serviceName.
      ReadFromRegistry();
      password p=new password(false);
      p.showPasswordDialog();
      serviceControllerEyeSDN.ServiceName=serviceName;
      serviceControllerEyeSDN.Refresh();
      updateStatus();
    }

    /// <summary>
    /// Puts "APP_TITLE (status)" in the window title and returns the status string on its own;
    /// restartService tells states apart by comparing that string. If reading the status throws,
    /// the SERVICE_NOT_EXIST text is kept. A status not matched by any branch also keeps it.
    /// </summary>
    private string updateStatus() {
      this.Text= L.sOf(ResId.APP_TITLE)+" (";
      string st=L.sOf(ResId.SERVICE_NOT_EXIST);
      try {
        serviceControllerEyeSDN.Refresh();
        ServiceControllerStatus status = serviceControllerEyeSDN.Status;
        if (status.Equals(ServiceControllerStatus.ContinuePending)) {
          st=L.sOf(ResId.SERVICE_CONTINUE_PENDING);
        }
        if (status.Equals(ServiceControllerStatus.PausePending)) {
          st=L.sOf(ResId.SERVICE_PAUSE_PENDING);
        }
        if (status.Equals(ServiceControllerStatus.Paused)) {
          st=L.sOf(ResId.SERVICE_PAUSED);
        }        
        if (status.Equals(ServiceControllerStatus.Running)) {
          st=L.sOf(ResId.SERVICE_RUNNING);
        }          
        if (status.Equals(ServiceControllerStatus.StartPending)) {
          st=L.sOf(ResId.SERVICE_START_PENDING);      
        }
        if (status.Equals(ServiceControllerStatus.Stopped)) {
          st=L.sOf(ResId.SERVICE_STOPPED);
        }
        if (status.Equals(ServiceControllerStatus.StopPending)) {
          st=L.sOf(ResId.SERVICE_STOP_PENDING);
        }                                        
      } catch {
      }
      Text+=st;
      Text+=")";
      return st;
    }

    /// <summary>
    /// Stop, then Start, blocking the UI thread and polling every 100 ms. There is no timeout: each
    /// loop ends when the target state or "not exist" is reached, and the start loop also ends when
    /// the service falls back to stopped. Any exception abandons the restart without a message.
    /// </summary>
    private void restartService() {
      try {
        string st=updateStatus();
        if (st.CompareTo(L.sOf(ResId.SERVICE_NOT_EXIST))==0) {
          return;
        }
        // Stops the service only if it is not already stopped; after the loop st is the stopped or
        // not-exist text.
        if (st.CompareTo(L.sOf(ResId.SERVICE_STOPPED))!=0) {
          serviceControllerEyeSDN.Stop();
          while (true) {
            st=updateStatus();
            if (st.CompareTo(L.sOf(ResId.SERVICE_STOPPED))==0) {
              break;
            }
            if (st.CompareTo(L.sOf(ResId.SERVICE_NOT_EXIST))==0) {
              break;
            }
            System.Threading.Thread.Sleep(100);
          }
        }
        // Start is skipped only when st already reads running.
        if (st.CompareTo(L.sOf(ResId.SERVICE_RUNNING))!=0) {
          serviceControllerEyeSDN.Start();
          while (true) {
            st=updateStatus();
            if (st.CompareTo(L.sOf(ResId.SERVICE_RUNNING))==0) {
              break;
            }
            if (st.CompareTo(L.sOf(ResId.SERVICE_STOPPED))==0) {
              break;
            }
            if (st.CompareTo(L.sOf(ResId.SERVICE_NOT_EXIST))==0) {
              break;
            }
            System.Threading.Thread.Sleep(100);
          }
        }
      } catch {}
    }
    
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
        if(components!=null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Sets every control text and the window title from ResId entries, so it can be run again
    /// after a language change.
    /// </summary>
    private void LocalizeComponent() {
      // Init Strings
      this.groupBoxDir.Text=L.sOf(ResId.GROUPBOXDIR);
      this.groupBoxDevices.Text=L.sOf(ResId.GROUPBOXDEVICES); 
      this.groupBoxNetwork.Text=L.sOf(ResId.GROUPBOXNETWORK);
      this.labelDir.Text=L.sOf(ResId.LABELDIR);
      this.labelTcpPort.Text=L.sOf(ResId.LABELTCPPORT);
      this.checkBoxNetwork.Text=L.sOf(ResId.CHECKBOXNETWORK);
      this.menuItemFile.Text=L.sOf(ResId.MENUITEMFILE);
      this.menuItemSave.Text=L.sOf(ResId.MENUITEMSAVE);
      this.menuItemDiscard.Text=L.sOf(ResId.MENUITEMDISCARD);
      this.menuItemEdit.Text=L.sOf(ResId.MENUITEMEDIT);
      this.menuItemDefault.Text=L.sOf(ResId.MENUITEMDEFAULT);
      this.menuItemUndo.Text=L.sOf(ResId.MENUITEMUNDO);
      this.menuHelp.Text=L.sOf(ResId.MENUITEMHELP);
      this.menuInfo.Text=L.sOf(ResId.MENUITEMINFO);
      this.menuPassword.Text=L.sOf(ResId.MENUITEMPASSWORD);
      this.menuItemLanguage.Text=L.sOf(ResId.MENUITEMLANGUAGE);
      this.buttonOK.Text=L.sOf(ResId.BUTTONOK);
      this.buttonCancel.Text=L.sOf(ResId.BUTTONCANCEL);
      this.buttonEdit.Text=L.sOf(ResId.BUTTONEDIT);
      this.buttonRemove.Text=L.sOf(ResId.BUTTONREMOVE);
      this.buttonApply.Text=L.sOf(ResId.BUTTONAPPLY);
      this.Text=L.sOf(ResId.APP_TITLE);
      this.labelStorageMode.Text=L.sOf(ResId.LABELSTORAGEMODE);
      // Clearing the items resets the selection, so the index is saved here and restored after the
      // eight entries are added. Restoring it fires SelectedIndexChanged, which re-enables or
      // disables the quota box.
      int si=this.comboBoxStorageMode.SelectedIndex;
      this.comboBoxStorageMode.Items.Clear();
      this.comboBoxStorageMode.Items.Add(L.sOf(ResId.COMBOBOXSTORAGEMODE1));
      this.comboBoxStorageMode.Items.Add(L.sOf(ResId.COMBOBOXSTORAGEMODE2));
      this.comboBoxStorageMode.Items.Add(L.sOf(ResId.COMBOBOXSTORAGEMODE3));
      this.comboBoxStorageMode.Items.Add(L.sOf(ResId.COMBOBOXSTORAGEMODE4));
      this.comboBoxStorageMode.Items.Add(L.sOf(ResId.COMBOBOXSTORAGEMODE5));
      this.comboBoxStorageMode.Items.Add(L.sOf(ResId.COMBOBOXSTORAGEMODE6));
      this.comboBoxStorageMode.Items.Add(L.sOf(ResId.COMBOBOXSTORAGEMODE7));
      this.comboBoxStorageMode.Items.Add(L.sOf(ResId.COMBOBOXSTORAGEMODE8));
      this.comboBoxStorageMode.SelectedIndex=si;
      this.updateStatus();
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Config));
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuItemFile = new System.Windows.Forms.MenuItem();
      this.menuItemSave = new System.Windows.Forms.MenuItem();
      this.menuItemDiscard = new System.Windows.Forms.MenuItem();
      this.menuItemEdit = new System.Windows.Forms.MenuItem();
      this.menuItemDefault = new System.Windows.Forms.MenuItem();
      this.menuItemUndo = new System.Windows.Forms.MenuItem();
      this.menuPassword = new System.Windows.Forms.MenuItem();
      this.menuItemLanguage = new System.Windows.Forms.MenuItem();
      this.menuHelp = new System.Windows.Forms.MenuItem();
      this.menuInfo = new System.Windows.Forms.MenuItem();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.groupBoxNetwork = new System.Windows.Forms.GroupBox();
      this.checkBoxNetwork = new System.Windows.Forms.CheckBox();
      this.labelTcpPort = new System.Windows.Forms.Label();
      this.numericUpDownPort = new System.Windows.Forms.NumericUpDown();
      this.groupBoxDevices = new System.Windows.Forms.GroupBox();
      this.buttonRemove = new System.Windows.Forms.Button();
      this.buttonEdit = new System.Windows.Forms.Button();
      this.listBoxDevices = new System.Windows.Forms.ListBox();
      this.groupBoxDir = new System.Windows.Forms.GroupBox();
      this.labelMB = new System.Windows.Forms.Label();
      this.labelStorageMode = new System.Windows.Forms.Label();
      this.numericUpDownQuota = new System.Windows.Forms.NumericUpDown();
      this.comboBoxStorageMode = new System.Windows.Forms.ComboBox();
      this.buttonFolder = new System.Windows.Forms.Button();
      this.textBoxDir = new System.Windows.Forms.TextBox();
      this.labelDir = new System.Windows.Forms.Label();
      this.buttonApply = new System.Windows.Forms.Button();
      this.serviceControllerEyeSDN = new System.ServiceProcess.ServiceController();
      this.groupBoxNetwork.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
      this.groupBoxDevices.SuspendLayout();
      this.groupBoxDir.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQuota)).BeginInit();
      this.SuspendLayout();
      //
      // mainMenu1
      //
      this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                              this.menuItemFile,
                                              this.menuItemEdit,
                                              this.menuHelp});
      //
      // menuItemFile
      //
      this.menuItemFile.Index = 0;
      this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                 this.menuItemSave,
                                                 this.menuItemDiscard});
      this.menuItemFile.Text = "&File";
      //
      // menuItemSave
      //
      this.menuItemSave.Index = 0;
      this.menuItemSave.Text = "&Save";
      this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
      //
      // menuItemDiscard
      //
      this.menuItemDiscard.Index = 1;
      this.menuItemDiscard.Text = "&Discard";
      this.menuItemDiscard.Click += new System.EventHandler(this.menuItemDiscard_Click);
      //
      // menuItemEdit
      //
      this.menuItemEdit.Index = 1;
      this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                 this.menuItemDefault,
                                                 this.menuItemUndo,
                                                 this.menuPassword,
                                                 this.menuItemLanguage});
      this.menuItemEdit.Text = "&Edit";
      //
      // menuItemDefault
      //
      this.menuItemDefault.Index = 0;
      this.menuItemDefault.Text = "&Default Values";
      this.menuItemDefault.Click += new System.EventHandler(this.menuItemDefault_Click);
      //
      // menuItemUndo
      //
      this.menuItemUndo.Index = 1;
      this.menuItemUndo.Text = "&Undo changes";
      this.menuItemUndo.Click += new System.EventHandler(this.menuItemUndo_Click);
      //
      // menuPassword
      //
      this.menuPassword.Index = 2;
      this.menuPassword.Text = "Config Password";
      this.menuPassword.Click += new System.EventHandler(this.menuPassword_Click);
      //
      // menuItemLanguage
      //
      this.menuItemLanguage.Index = 3;
      this.menuItemLanguage.Text = "Language";
      this.menuItemLanguage.Click += new System.EventHandler(this.menuItemLanguage_Click);
      //
      // menuHelp
      //
      this.menuHelp.Index = 2;
      this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                             this.menuInfo});
      this.menuHelp.Text = "Help";
      //
      // menuInfo
      //
      this.menuInfo.Index = 0;
      this.menuInfo.Text = "Info";
      this.menuInfo.Click += new System.EventHandler(this.menuInfo_Click);
      //
      // buttonOK
      //
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(80, 288);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 24);
      this.buttonOK.TabIndex = 9;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      //
      // buttonCancel
      //
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(320, 288);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(80, 24);
      this.buttonCancel.TabIndex = 11;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      //
      // groupBoxNetwork
      //
      this.groupBoxNetwork.Controls.Add(this.checkBoxNetwork);
      this.groupBoxNetwork.Controls.Add(this.labelTcpPort);
      this.groupBoxNetwork.Controls.Add(this.numericUpDownPort);
      this.groupBoxNetwork.Location = new System.Drawing.Point(8, 96);
      this.groupBoxNetwork.Name = "groupBoxNetwork";
      this.groupBoxNetwork.Size = new System.Drawing.Size(456, 56);
      this.groupBoxNetwork.TabIndex = 2;
      this.groupBoxNetwork.TabStop = false;
      this.groupBoxNetwork.Text = "Network Parameters";
      //
      // checkBoxNetwork
      //
      this.checkBoxNetwork.Location = new System.Drawing.Point(264, 23);
      this.checkBoxNetwork.Name = "checkBoxNetwork";
      this.checkBoxNetwork.Size = new System.Drawing.Size(184, 24);
      this.checkBoxNetwork.TabIndex = 6;
      this.checkBoxNetwork.Text = "Enable Network Access";
      this.checkBoxNetwork.CheckedChanged += new System.EventHandler(this.checkBoxNetwork_CheckedChanged);
      //
      // labelTcpPort
      //
      this.labelTcpPort.Location = new System.Drawing.Point(8, 22);
      this.labelTcpPort.Name = "labelTcpPort";
      this.labelTcpPort.Size = new System.Drawing.Size(144, 24);
      this.labelTcpPort.TabIndex = 0;
      this.labelTcpPort.Text = "TCP Port-Number";
      this.labelTcpPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // numericUpDownPort
      //
      this.numericUpDownPort.Location = new System.Drawing.Point(160, 24);
      this.numericUpDownPort.Maximum = new System.Decimal(new int[] {
                                                                      65535,
                                                                      0,
                                                                      0,
                                                                      0});
      this.numericUpDownPort.Minimum = new System.Decimal(new int[] {
                                                                      1024,
                                                                      0,
                                                                      0,
                                                                      0});
      this.numericUpDownPort.Name = "numericUpDownPort";
      this.numericUpDownPort.Size = new System.Drawing.Size(96, 20);
      this.numericUpDownPort.TabIndex = 5;
      this.numericUpDownPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.numericUpDownPort.Value = new System.Decimal(new int[] {
                                                                     20000,
                                                                     0,
                                                                     0,
                                                                     0});
      //
      // groupBoxDevices
      //
      this.groupBoxDevices.Controls.Add(this.buttonRemove);
      this.groupBoxDevices.Controls.Add(this.buttonEdit);
      this.groupBoxDevices.Controls.Add(this.listBoxDevices);
      this.groupBoxDevices.Location = new System.Drawing.Point(8, 160);
      this.groupBoxDevices.Name = "groupBoxDevices";
      this.groupBoxDevices.Size = new System.Drawing.Size(456, 120);
      this.groupBoxDevices.TabIndex = 3;
      this.groupBoxDevices.TabStop = false;
      this.groupBoxDevices.Text = "Devices";
      //
      // buttonRemove
      //
      this.buttonRemove.Location = new System.Drawing.Point(368, 80);
      this.buttonRemove.Name = "buttonRemove";
      this.buttonRemove.Size = new System.Drawing.Size(75, 24);
      this.buttonRemove.TabIndex = 8;
      this.buttonRemove.Text = "Remove";
      this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
      //
      // buttonEdit
      //
      this.buttonEdit.Location = new System.Drawing.Point(368, 24);
      this.buttonEdit.Name = "buttonEdit";
      this.buttonEdit.Size = new System.Drawing.Size(75, 24);
      this.buttonEdit.TabIndex = 7;
      this.buttonEdit.Text = "Edit";
      this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
      //
      // listBoxDevices
      //
      this.listBoxDevices.ColumnWidth = 100;
      this.listBoxDevices.Location = new System.Drawing.Point(16, 24);
      this.listBoxDevices.MultiColumn = true;
      this.listBoxDevices.Name = "listBoxDevices";
      this.listBoxDevices.Size = new System.Drawing.Size(336, 82);
      this.listBoxDevices.TabIndex = 0;
      this.listBoxDevices.TabStop = false;
      this.listBoxDevices.UseTabStops = false;
      //
      // groupBoxDir
      //
      this.groupBoxDir.Controls.Add(this.labelMB);
      this.groupBoxDir.Controls.Add(this.labelStorageMode);
      this.groupBoxDir.Controls.Add(this.numericUpDownQuota);
      this.groupBoxDir.Controls.Add(this.comboBoxStorageMode);
      this.groupBoxDir.Controls.Add(this.buttonFolder);
      this.groupBoxDir.Controls.Add(this.textBoxDir);
      this.groupBoxDir.Controls.Add(this.labelDir);
      this.groupBoxDir.Location = new System.Drawing.Point(8, 8);
      this.groupBoxDir.Name = "groupBoxDir";
      this.groupBoxDir.Size = new System.Drawing.Size(456, 80);
      this.groupBoxDir.TabIndex = 1;
      this.groupBoxDir.TabStop = false;
      this.groupBoxDir.Text = "Server Storage Dir";
      //
      // labelMB
      //
      this.labelMB.Location = new System.Drawing.Point(408, 46);
      this.labelMB.Name = "labelMB";
      this.labelMB.Size = new System.Drawing.Size(24, 24);
      this.labelMB.TabIndex = 9;
      this.labelMB.Text = "MB";
      this.labelMB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // labelStorageMode
      //
      this.labelStorageMode.Location = new System.Drawing.Point(8, 46);
      this.labelStorageMode.Name = "labelStorageMode";
      this.labelStorageMode.Size = new System.Drawing.Size(144, 24);
      this.labelStorageMode.TabIndex = 8;
      this.labelStorageMode.Text = "Storage Mode";
      this.labelStorageMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // numericUpDownQuota
      //
      this.numericUpDownQuota.Increment = new System.Decimal(new int[] {
                                                                         100,
                                                                         0,
                                                                         0,
                                                                         0});
      this.numericUpDownQuota.Location = new System.Drawing.Point(328, 48);
      this.numericUpDownQuota.Maximum = new System.Decimal(new int[] {
                                                                       10000000,
                                                                       0,
                                                                       0,
                                                                       0});
      this.numericUpDownQuota.Minimum = new System.Decimal(new int[] {
                                                                       100,
                                                                       0,
                                                                       0,
                                                                       0});
      this.numericUpDownQuota.Name = "numericUpDownQuota";
      this.numericUpDownQuota.Size = new System.Drawing.Size(80, 20);
      this.numericUpDownQuota.TabIndex = 7;
      this.numericUpDownQuota.Value = new System.Decimal(new int[] {
                                                                     100,
                                                                     0,
                                                                     0,
                                                                     0});
      //
      // comboBoxStorageMode
      //
      this.comboBoxStorageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxStorageMode.Location = new System.Drawing.Point(160, 48);
      this.comboBoxStorageMode.Name = "comboBoxStorageMode";
      this.comboBoxStorageMode.Size = new System.Drawing.Size(160, 21);
      this.comboBoxStorageMode.TabIndex = 6;
      this.comboBoxStorageMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxStorageMode_SelectedIndexChanged);
      this.comboBoxStorageMode.SelectionChangeCommitted += new System.EventHandler(this.comboBoxStorageMode_SelectedIndexChanged);
      //
      // buttonFolder
      //
      this.buttonFolder.Location = new System.Drawing.Point(408, 24);
      this.buttonFolder.Name = "buttonFolder";
      this.buttonFolder.Size = new System.Drawing.Size(32, 20);
      this.buttonFolder.TabIndex = 5;
      this.buttonFolder.Text = "...";
      this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
      //
      // textBoxDir
      //
      this.textBoxDir.Location = new System.Drawing.Point(160, 24);
      this.textBoxDir.Name = "textBoxDir";
      this.textBoxDir.Size = new System.Drawing.Size(248, 20);
      this.textBoxDir.TabIndex = 4;
      this.textBoxDir.Text = "textBoxDir";
      //
      // labelDir
      //
      this.labelDir.Location = new System.Drawing.Point(8, 22);
      this.labelDir.Name = "labelDir";
      this.labelDir.Size = new System.Drawing.Size(144, 24);
      this.labelDir.TabIndex = 0;
      this.labelDir.Text = "Storage Directory";
      this.labelDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // buttonApply
      //
      this.buttonApply.Location = new System.Drawing.Point(200, 288);
      this.buttonApply.Name = "buttonApply";
      this.buttonApply.Size = new System.Drawing.Size(80, 24);
      this.buttonApply.TabIndex = 10;
      this.buttonApply.Text = "Apply";
      this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
      //
      // Config
      //
      this.AcceptButton = this.buttonOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(474, 351);
      this.Controls.Add(this.buttonApply);
      this.Controls.Add(this.groupBoxDir);
      this.Controls.Add(this.groupBoxDevices);
      this.Controls.Add(this.groupBoxNetwork);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Menu = this.mainMenu1;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(480, 376);
      this.Name = "Config";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "Configuration";
      this.Load += new System.EventHandler(this.Config_Load);
      this.groupBoxNetwork.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
      this.groupBoxDevices.ResumeLayout(false);
      this.groupBoxDir.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQuota)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Network access is stored as its port: a port of 0 means disabled. The storage mode is split
    /// into two values. If the second mode is selected, AutoArchive is 0 and Quota holds the MB
    /// value. Any other mode stores its index as AutoArchive and sets Quota to 0. ReadFromRegistry
    /// reverses this mapping.
    /// </summary>
    private void WriteToRegistry() {
      registry r=new registry("");
      try {
        r.Name="Directory";
        r.StringVal=textBoxDir.Text;
        // The designer limits this control to whole numbers from 1024 to 65535, so the parse never
        // sees a fraction.
        int port=int.Parse(numericUpDownPort.Value.ToString());
        if (!checkBoxNetwork.Checked) port=0;
        r.Name="Port";
        r.LongVal=port;
        if (comboBoxStorageMode.Text.CompareTo(L.sOf(ResId.COMBOBOXSTORAGEMODE2))==0) {
          r.Name="AutoArchive";
          r.LongVal=0;
          r.Name="Quota";
          r.LongVal=(int)numericUpDownQuota.Value;
        } else {
          r.Name="AutoArchive";
          r.LongVal=this.comboBoxStorageMode.SelectedIndex;
          r.Name="Quota";
          r.LongVal=0;
        }
      } catch (System.UnauthorizedAccessException) {
          MessageBox.Show(L.sOf(ResId.WRITE_REGISTRY_ERROR),L.sOf(ResId.MSG_ERROR_TITLE),
                          MessageBoxButtons.OK,MessageBoxIcon.Information);
      }
      r=null;
      updated=true;
    }

    /// <summary>
    /// Entries look like "key-A", so the part before the first '-' names the device's registry
    /// subkey. Removing any one entry deletes the whole subkey, and with it every entry of that
    /// device. The device's Number is read before the key is deleted and then used to clear a bit
    /// in DeviceMap. For example, Number 3 gives n=2, so map &amp;= ~4. Number 0 stays 0 and clears
    /// bit 0.
    /// </summary>
    private void RemoveFromRegistry(string name) {
      char[] seps={'-'};
      string[] par=name.Split(seps,2);
      string dev=par[0];
      registry r=new registry(dev);
      try {
        r.Name="Number";
        int n=r.LongVal;
        if (n>0) n--;
        r=null;        
        r=new registry("");
        r.deleteSubKey(dev);
        r.Name="DeviceMap";
        int map=r.LongVal;
        // A negative Number leaves the map unchanged.
        if (n>=0) map&=~(1<<n);
        r.LongVal=map;
        r=null;
      } catch (System.UnauthorizedAccessException) {
          MessageBox.Show(L.sOf(ResId.GET_SIM_DEVICS_ERROR),L.sOf(ResId.MSG_ERROR_TITLE),
                          MessageBoxButtons.OK,MessageBoxIcon.Information);
      } catch (System.NullReferenceException) {}
      updated=true;
    }

    /// <summary>
    /// Rebuilds the list from the root subkey names. The key's prefix gives the number of entries,
    /// and each entry gets a letter suffix. For example, a key "4Sx" adds "4Sx-A" through "4Sx-D",
    /// and a key matching no prefix adds nothing.
    /// </summary>
    private void getDeviceList() { 
      string[] devices;
      registry r=new registry("");
      while (this.listBoxDevices.Items.Count>0)          
        this.listBoxDevices.Items.Remove(this.listBoxDevices.Items[0]);
      try {
        devices=r.subKeyNames();        
        foreach(string dev in devices) {
          int n=0;
          if (dev.StartsWith("S0")) n=1;
          if (dev.StartsWith("E1")) n=1;
          if (dev.StartsWith("A2")) n=2;
          if (dev.StartsWith("4S")) n=4;
          if (dev.StartsWith("2S")) n=2;
          if (dev.StartsWith("A8")) n=8;
          if (n>0) {
            for (int i=0; i<n; i++) {
              string suffix="";
              switch (i) {
                case 0: suffix="-A"; break;
                case 1: suffix="-B"; break;
                case 2: suffix="-C"; break;
                case 3: suffix="-D"; break;
                case 4: suffix="-E"; break;
                case 5: suffix="-F"; break;
                case 6: suffix="-G"; break;
                case 7: suffix="-H"; break;
              }
              this.listBoxDevices.Items.Add(dev + suffix );
            }
          }
        }
        r=null;
      } catch (System.NullReferenceException) {registryOk=false;}
    }
    
    /// <summary>
    /// Fills the controls from the registry and then reloads the device list. A stored port of 0
    /// shows 20000 with network access unchecked.
    /// </summary>
    private void ReadFromRegistry() {
      registry r=new registry("");
      this.serviceName=r.getServiceName();
      try {
        r.Name="Directory";
        this.textBoxDir.Text=r.StringVal;
        r.Name="Port";
        int port=r.LongVal;
        if (port.ToString().CompareTo("0")==0) {
          this.numericUpDownPort.Text="20000";
          this.checkBoxNetwork.Checked=false;
        } else {
          this.numericUpDownPort.Text=port.ToString();
          this.checkBoxNetwork.Checked=true;
        }
        r.Name="Quota";
        port=r.LongVal;
        // A positive Quota means quota mode (index 1), clamped to the control range of 100 to
        // 10,000,000. For example, a stored 50 is shown as 100.
        if (port>0) {
          if (port<(int)numericUpDownQuota.Minimum) port=(int)numericUpDownQuota.Minimum;
          if (port>(int)numericUpDownQuota.Maximum) port=(int)numericUpDownQuota.Maximum;
          this.comboBoxStorageMode.SelectedIndex=1;
          this.numericUpDownQuota.Value=port;
        } else {
          r.Name="AutoArchive";
          port=r.LongVal;
          // AutoArchive 1 would select the quota mode, which is only chosen through Quota, so it
          // falls back to index 0.
          if (port==1) port=0;
          this.comboBoxStorageMode.SelectedIndex=port;
        }
        
        r=null;
        getDeviceList();
        this.Refresh();
      } catch (System.NullReferenceException) {registryOk=false;}
      // Runs even after a failed read so that the port box always follows the checkbox.
      numericUpDownPort.Enabled=checkBoxNetwork.Checked;
    }
    
    /// <summary>
    /// Resets network, quota and storage mode but leaves the directory text untouched. Nothing is
    /// written until Apply or OK.
    /// </summary>
    private void SetDefaults() {
      try {
        this.numericUpDownPort.Text="20000";
        this.numericUpDownPort.Enabled=false;
        this.checkBoxNetwork.Checked=false;
        this.numericUpDownQuota.Value=1000;
        this.comboBoxStorageMode.SelectedIndex=0;
        this.Refresh();
      } catch (System.UnauthorizedAccessException) {
          MessageBox.Show(L.sOf(ResId.SET_DEFAULT_ERROR),L.sOf(ResId.MSG_ERROR_TITLE),
                          MessageBoxButtons.OK,MessageBoxIcon.Information);
      }
      this.numericUpDownPort.Enabled=this.checkBoxNetwork.Checked;
    }

    /// <summary>
    /// Blocks until the form closes and reports whether registry writes or removals were made.
    /// </summary>
    public bool Dialog() {
      this.ShowDialog();
      return updated;
    }
    
    /// <summary>
    /// Writes the settings, may restart the service, and then closes; the Save menu item takes the
    /// same path.
    /// </summary>
    private void buttonOK_Click(object sender, System.EventArgs e) {
      buttonApply_Click(sender,e);
      this.Close();
    }

    private void buttonCancel_Click(object sender, System.EventArgs e) {
      this.Close();
    }

    /// <summary>
    /// After removal, the selection moves one entry up (index 3 becomes 2; index 0 stays 0) and is
    /// applied only if that index still exists in the rebuilt list.
    /// </summary>
    private void buttonRemove_Click(object sender, System.EventArgs e) {
      int selected=this.listBoxDevices.SelectedIndex;    
      if (selected>=0 && selected<this.listBoxDevices.Items.Count) {
        string dev=this.listBoxDevices.Items[selected].ToString();
        RemoveFromRegistry(dev);
        if (selected>0) selected--;
      }
      getDeviceList();
      if (selected>=0 && selected<this.listBoxDevices.Items.Count) {
        this.listBoxDevices.SelectedIndex=selected;
      }
    }

    private void menuItemSave_Click(object sender, System.EventArgs e) {
      buttonOK_Click(sender,e);
    }

    private void menuItemDiscard_Click(object sender, System.EventArgs e) {
      buttonCancel_Click(sender,e);
    }

    private void menuItemDefault_Click(object sender, System.EventArgs e) {
      SetDefaults();
    }

    private void menuItemUndo_Click(object sender, System.EventArgs e) {
      ReadFromRegistry();
    }

    /// <summary>
    /// Setting the minimum and maximum to the current size fixes the window size.
    /// </summary>
    private void Config_Load(object sender, System.EventArgs e) {
      this.MaximumSize=this.Size;
      this.MinimumSize=this.Size;   
      if (this.listBoxDevices.Items.Count>0) 
        this.listBoxDevices.SelectedIndex=0;
    }

    /// <summary>
    /// Opens ConfigDevice non-modally with the full entry text, including its letter suffix.
    /// </summary>
    private void buttonEdit_Click(object sender, System.EventArgs e) {
      if (this.listBoxDevices.SelectedIndex>=0 && 
          this.listBoxDevices.SelectedIndex<this.listBoxDevices.Items.Count) {
        ConfigDevice cd=new ConfigDevice(this.listBoxDevices.Items[this.listBoxDevices.SelectedIndex].ToString());
        cd.Show();
      }
    }

    private void checkBoxNetwork_CheckedChanged(object sender, System.EventArgs e) {
      this.numericUpDownPort.Enabled=checkBoxNetwork.Checked;
    }

    /// <summary>
    /// Checks whether the current Windows identity is in the built-in Administrators role.
    /// </summary>
    private static bool IsElevated() {
      WindowsIdentity identity =
      WindowsIdentity.GetCurrent();
            
      WindowsPrincipal principal =
      new WindowsPrincipal(identity);
      return
      principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    /// <summary>
    /// Returns true when already elevated. Otherwise it starts this same executable through the
    /// shell with the "runas" verb and returns false, so this instance exits without showing the
    /// form. A Win32Exception from Process.Start is ignored, and in that case no instance runs.
    /// </summary>
    private static bool reRunAsAdmin() {
      if (IsElevated()) return true;
      ProcessStartInfo psi=new ProcessStartInfo();
      psi.UseShellExecute=true;
      psi.WorkingDirectory=System.Environment.CurrentDirectory;
      psi.FileName=Assembly.GetExecutingAssembly().Location;
      psi.Verb="runas";
      try {
          Process.Start(psi);
      } catch (Win32Exception) {}
      return false;
    }

    [STAThread]
    static void Main() {
      try { 
        if (reRunAsAdmin()) 
          Application.Run(new Config());
      } catch (Exception e) {
        // If isolated storage cannot be opened, crashDump.generate receives null; the original
        // exception is then rethrown.
        IsolatedStorageFile storage;
        try {
          storage= IsolatedStorageFile.GetUserStoreForDomain();
        } catch {storage=null;}
        crashDump.generate(e,storage);
        throw;
      }
    }

    private void menuPassword_Click(object sender, System.EventArgs e) {
      password p=new password(true);
      p.ShowDialog();
      p=null;
    }

    private void menuRefresh_Click(object sender, System.EventArgs e) {
      ReadFromRegistry();
    }

    /// <summary>
    /// Fills placeholders in the about text: "0.0.0" becomes Version and "@@@" becomes Vendor. Then
    /// ".." becomes ".", so a period after the vendor gives "Ltd." instead of "Ltd..".
    /// </summary>
    private void menuInfo_Click(object sender, System.EventArgs e) {
      string v=L.sOf(ResId.ABOUT_TEXT);
      v=v.Replace("0.0.0",Version);
      v=v.Replace("@@@",Vendor);
      v=v.Replace("..",".");
      MessageBox.Show(v,L.sOf(ResId.ABOUT_TEXT_TITEL),MessageBoxButtons.OK);
    }

    private void buttonFolder_Click(object sender, System.EventArgs e) {
      FolderBrowserDialog fb=new FolderBrowserDialog();
      fb.ShowNewFolderButton=true;
      fb.RootFolder=Environment.SpecialFolder.MyComputer;
      fb.SelectedPath=textBoxDir.Text;
      fb.Description=this.labelDir.Text;
      DialogResult r=fb.ShowDialog();
      if (r==DialogResult.OK) {
        textBoxDir.Text=fb.SelectedPath;
      }
    }

    /// <summary>
    /// Wired to both SelectedIndexChanged and SelectionChangeCommitted. The quota box and its MB
    /// label are enabled only while the second storage mode is shown.
    /// </summary>
    private void comboBoxStorageMode_SelectedIndexChanged(object sender, System.EventArgs e) {
      if (comboBoxStorageMode.Text.CompareTo(L.sOf(ResId.COMBOBOXSTORAGEMODE2))==0) {
        numericUpDownQuota.Enabled=true;
        labelMB.Enabled=true;
      } else {
        numericUpDownQuota.Enabled=false;
        labelMB.Enabled=false;
      }
    }

    /// <summary>
    /// Removes '&amp;' mnemonic markers from the menu text before passing it to askL.
    /// LocalizeComponent then re-applies all control texts.
    /// </summary>
    private void menuItemLanguage_Click(object sender, System.EventArgs e) {
      string lString=L.sOf(ResId.MENUITEMLANGUAGE); 
      lString=lString.Replace("&","");
      askL l=new askL(lString);
      LocalizeComponent();
    }

    /// <summary>
    /// Settings are written before the restart question, so answering No still keeps the new
    /// values.
    /// </summary>
    private void buttonApply_Click(object sender, System.EventArgs e) {
      WriteToRegistry();
      DialogResult dr=MessageBox.Show(L.sOf(ResId.SERVICE_RESTART),L.sOf(ResId.SERVICE_RESTART_TITLE),MessageBoxButtons.YesNo);
      if (dr.Equals(DialogResult.Yes)) {
        restartService();
      }
    }    
  }
}
