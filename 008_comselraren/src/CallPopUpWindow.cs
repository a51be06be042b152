/*
 * Shows a pop-up for one call that names the call direction and number, loads the matching phone
 * book entry, and lets the user edit its name and description and add a comment. When it loads,
 * the window is placed at the right edge with its top at the bottom of the primary working area,
 * and a 5 ms timer moves it up 25 pixels per tick. wantClose starts a close timer unless the user
 * is editing. If the window has no handle yet, the request is stored in immediateCloseTimeout and
 * started by OnLoad. Typing in any text box sets Editing, which stops a running close timer and
 * enables OK, and OK writes the entry back through the phone book connection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using com.selraren.ServiceAPI;

namespace com.selraren
{
    // Main window of the callPopUp application
    public class CallPopUpWindow : ThemedForm, ILocalizableComponent
    {
        /// <summary>
        /// Its interval is only set by startCloseTimer, and its first tick closes the window.
        /// </summary>
        private Timer closeTimer = null;
        private Timer slideInTimer = null;

        /// <summary>
        /// Current top-left of the window while sliding in; startPosY drops by 25 on every slide
        /// tick.
        /// </summary>
        private int startPosX, startPosY;

        // parent phone book connection
        private PhoneBookConnection phoneBookConnection = null;

        /// <summary>
        /// Returned by Uid and stored with every comment added through OK.
        /// </summary>
        private ulong uid = 0;

        // contact data id when updating an existing contact
        // or -1 when adding a new contact
        private int id;

        // number of contact
        // (it can only be changed when editing new contacts)
        private string number;

        // person data
        private Person person = null;

        /// <summary>
        /// Set to true by any text change and to false only in the constructor.
        /// </summary>
        private bool editing;

        // close the window after an amount of seconds
        private int closeTimeoutSec;

        private L.AutoUpdater localizationUpdater;

        // handling early wantClose() before the window is shown
        private int immediateCloseTimeout;

        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelButtonOkCancel;
        private Button buttonOk;
        private Button buttonCancel;
        private TableLayoutPanel tableLayoutPanelContent;
        private GroupBox groupBoxComments;
        private TableLayoutPanel tableLayoutPanelComments;
        private ListView listViewComments;
        private TextBox textBoxNewComment;
        private TableLayoutPanel tableLayoutPanelCallInfo;
        private PictureBox pictureBoxCallState;
        private Label labelCall;
        private Label labelNumber;
        private GroupBox groupBoxDescription;
        private TextBox textBoxDescription;
        private GroupBox groupBoxName;
        private TextBox textBoxName;
        private Label labelComment;
        private ColumnHeader columnHeaderDateTime;
        private ColumnHeader columnHeaderText;

        public CallPopUpWindow(PhoneBookConnection phoneBookConnection, ulong uid, Origination origination, string number, int closeTimeoutSec)
        {
            this.phoneBookConnection = phoneBookConnection;
            this.uid = uid;

            // An empty or null number becomes "anonymous", which is then also the key used for the
            // phone book lookup below.
            if (string.IsNullOrEmpty(number))
                number = "anonymous";

            this.closeTimeoutSec = closeTimeoutSec;

            // Must run before any control below is touched.
            InitializeComponent();
            
            localizationUpdater = new L.AutoUpdater(this);

            // setting up border

            Icon = DefaultResources.app_callpopup;

            // setting up call description
            switch (origination)
            {
                // NT shows the incoming texts; TE and any other value fall through to the outgoing
                // texts.
                case Origination.NT:
                    labelCall.Text = L.sOf("Incoming call from");
                    pictureBoxCallState.Image = DefaultResources.call_indication_incoming;
                    break;

                case Origination.TE:
                default:
                    labelCall.Text = L.sOf("Outgoing call to");
                    pictureBoxCallState.Image = DefaultResources.call_indication_outgoing;
                    break;
            }

            // setting up calling detail
            this.number = number;
            // Only the label shows the localized word; the field keeps the raw "anonymous" for
            // saving.
            labelNumber.Text = number == "anonymous" ? L.sOf("anonymous") : number;

            // setting up contact data
            id = this.phoneBookConnection.getEntryId(number);

            // A null result means no stored entry, so a fresh Person for the number is edited
            // instead with empty fields.
            person = this.phoneBookConnection.getPerson(id);
            if (person == null)
            {
                person = new Person(number);

                textBoxName.Text = "";
                textBoxDescription.Text = "";
            }
            else
            {
                textBoxName.Text = person.Name;
                textBoxDescription.Text = person.Description;

                foreach (PhoneBookComment comment in person.Comments)
                {
                    // Each stored comment becomes one row: its timestamp in the first column and
                    // its text as a subitem.
                    ListViewItem item = new ListViewItem(comment.Timestamp.ToString());
                    item.SubItems.Add(comment.Text);

                    listViewComments.Items.Add(item);
                }
            }     

            // setting up timers
            Editing = false;

            // Created after Editing = false, so the setter's null check skipped the timer there.
            closeTimer = new Timer();
            closeTimer.Tick += new EventHandler(closeTimer_Tick);

            // Zero means no close request is pending; OnLoad only acts on a non-zero value.
            immediateCloseTimeout = 0;

            slideInTimer = new Timer();
            // Each tick moves the window 25 pixels upward; see timer_Tick.
            slideInTimer.Interval = 5;
            slideInTimer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// When the form is loaded, start slide in and/or close timer
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // X aligns the right edge with the working area, and Y puts the top edge at the
            // working area's height.
            startPosX = Screen.PrimaryScreen.WorkingArea.Width - Width;
            startPosY = Screen.PrimaryScreen.WorkingArea.Height;

            SetDesktopLocation(startPosX, startPosY);

            base.OnLoad(e);

            slideInTimer.Start();

            // Replays a close request that wantClose stored before the window handle existed.
            if (immediateCloseTimeout != 0)
                startCloseTimer(immediateCloseTimeout);
        }

        /// <summary>
        /// Slide the pop up form in
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Example: working area height 1000 and Height 510 give a limit of 490. The window is
            // set at 975, 950 … 500, then 475 < 490 stops it, leaving the top at 500.
            startPosY -= 25;
            if (startPosY < Screen.PrimaryScreen.WorkingArea.Height - Height)
            {
                slideInTimer.Stop();
                return;
            }
            SetDesktopLocation(startPosX, startPosY);
        }

        // update window texts with selected language
        public void LocalizeComponent()
        {
            Text = L.sOf("Notes about phone call");

            groupBoxName.Text = L.sOf("party name", "Name");
            groupBoxDescription.Text = L.sOf("Description");

            groupBoxComments.Text = L.sOf("Comments");
            labelComment.Text = L.sOf("New comment");

            buttonOk.Text = L.sOf("OK");
            buttonCancel.Text = L.sOf("Cancel");

            columnHeaderDateTime.Text = L.sOf("Date");
            columnHeaderText.Text = L.sOf("Comment");
        }

        /// <summary>
        /// Unique identifier of the line that triggered the pop up
        /// </summary>
        public ulong Uid
        {
            get
            {
                return uid;
            }
        }

        /// <summary>
        /// Start the autoclose timer
        /// </summary>
        private void startCloseTimer(int ms)
        {
            // A value of zero or less leaves the timer off, so a closeTimeoutSec of 0 disables
            // autoclose unless it is forced.
            if (ms > 0)
            {
                closeTimer.Interval = ms;
                closeTimer.Start();
            }
        }

        /// <summary>
        /// Autoclose ticked
        /// </summary>
        private void closeTimer_Tick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Set editing state
        /// </summary>
        private bool Editing
        {
            get
            {
                return editing;
            }
            set
            {
                editing = value;

                // The null check covers the constructor's call, which runs before closeTimer
                // exists.
                if (closeTimer != null)
                    if (value == true)
                    {
                        // Stop close timer, but only when it has
                        // already been set up by wantClose()
                        if (closeTimer.Enabled)
                            closeTimer.Stop();
                    }

                // OK is only usable once something was typed; InitializeComponent also starts it
                // disabled.
                buttonOk.Enabled = value;
            }
        }

        /// <summary>
        /// Called when application is telling that the user wants to
        /// close the window (the line is freed)
        /// </summary>
        public void wantClose(bool force)
        {
            // While editing, an unforced request is dropped entirely, so the window stays open
            // until the user closes it.
            if (!Editing || force)
                try
                {
                    // The delay is 100 ms when forced, or else closeTimeoutSec * 1000; for
                    // example, 5 seconds gives 5000 ms.
                    MethodInvoker callback = delegate
                    {
                        startCloseTimer(force ? 100 : closeTimeoutSec * 1000);
                    };

                    // Invoke runs the callback on the UI thread. It throws
                    // InvalidOperationException while the window handle is not created yet, which
                    // the catch below handles.
                    Invoke(callback);
                }
                catch (InvalidOperationException)
                {
                    // store the close request and process it when the window is
                    // shown as there might be somebody that closes the window
                    // by the queue line oracle before it is displayed
                    immediateCloseTimeout = force ? 100 : closeTimeoutSec * 1000;
                }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Wired to the name, description and new-comment text boxes.
            Editing = true;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool success = false;
            person.Name = textBoxName.Text;
            person.Description = textBoxDescription.Text;
            
            if (person.Id == -1)
            {
                // A new entry carries its first comment inside person.Comments before addEntry.
                if (!string.IsNullOrEmpty(textBoxNewComment.Text))
                    person.Comments.Add(new PhoneBookComment(DateTime.Now, textBoxNewComment.Text, uid));

                // The Id returned by addEntry is stored on the person, and -1 leaves success
                // false.
                person.Id = phoneBookConnection.addEntry(number, person);

                if (person.Id != -1)
                    success = true;
            }
            else
            {
                // For an existing entry, the new comment is passed to setEntry separately, along
                // with the id looked up in the constructor.
                if (!string.IsNullOrEmpty(textBoxNewComment.Text))
                    success = phoneBookConnection.setEntry(id, number, person, new PhoneBookComment(DateTime.Now, textBoxNewComment.Text, uid));
                else
                    success = phoneBookConnection.setEntry(id, number, person);
            }

            // The window closes whatever the save result was.
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // the default CLOSE action of this form
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the timers are not added to it.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. An outer table holds a stretching content row and a button row. The
        /// content table stacks call info, name, description and the comments box, with the last
        /// row taking the spare height. OK and Cancel become the Enter and Escape buttons, the
        /// window stays on top, and the CenterScreen start position is overridden when OnLoad calls
        /// SetDesktopLocation.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelDialog = new TableLayoutPanel();
            tableLayoutPanelButtonOkCancel = new TableLayoutPanel();
            buttonOk = new Button();
            buttonCancel = new Button();
            tableLayoutPanelContent = new TableLayoutPanel();
            groupBoxComments = new GroupBox();
            tableLayoutPanelComments = new TableLayoutPanel();
            listViewComments = new ListView();
            columnHeaderDateTime = new ColumnHeader();
            columnHeaderText = new ColumnHeader();
            textBoxNewComment = new TextBox();
            labelComment = new Label();
            tableLayoutPanelCallInfo = new TableLayoutPanel();
            pictureBoxCallState = new PictureBox();
            labelCall = new Label();
            labelNumber = new Label();
            groupBoxDescription = new GroupBox();
            textBoxDescription = new TextBox();
            groupBoxName = new GroupBox();
            textBoxName = new TextBox();
            tableLayoutPanelDialog.SuspendLayout();
            tableLayoutPanelButtonOkCancel.SuspendLayout();
            tableLayoutPanelContent.SuspendLayout();
            groupBoxComments.SuspendLayout();
            tableLayoutPanelComments.SuspendLayout();
            tableLayoutPanelCallInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxCallState).BeginInit();
            groupBoxDescription.SuspendLayout();
            groupBoxName.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanelDialog
            tableLayoutPanelDialog.ColumnCount = 1;
            tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelButtonOkCancel, 0, 1);
            tableLayoutPanelDialog.Controls.Add(tableLayoutPanelContent, 0, 0);
            tableLayoutPanelDialog.Dock = DockStyle.Fill;
            tableLayoutPanelDialog.Location = new Point(0, 0);
            tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            tableLayoutPanelDialog.Padding = new Padding(9);
            tableLayoutPanelDialog.RowCount = 2;
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            tableLayoutPanelDialog.Size = new Size(582, 486);
            tableLayoutPanelDialog.TabIndex = 0;

            // tableLayoutPanelButtonOkCancel
            tableLayoutPanelButtonOkCancel.AutoSize = true;
            tableLayoutPanelButtonOkCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelButtonOkCancel.ColumnCount = 3;
            tableLayoutPanelButtonOkCancel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelButtonOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelButtonOkCancel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelButtonOkCancel.Controls.Add(buttonOk, 1, 0);
            tableLayoutPanelButtonOkCancel.Controls.Add(buttonCancel, 2, 0);
            tableLayoutPanelButtonOkCancel.Dock = DockStyle.Fill;
            tableLayoutPanelButtonOkCancel.Location = new Point(12, 429);
            tableLayoutPanelButtonOkCancel.Name = "tableLayoutPanelButtonOkCancel";
            tableLayoutPanelButtonOkCancel.RowCount = 1;
            tableLayoutPanelButtonOkCancel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelButtonOkCancel.Size = new Size(558, 45);
            tableLayoutPanelButtonOkCancel.TabIndex = 1;

            // buttonOk
            buttonOk.AutoSize = true;
            buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Enabled = false;
            buttonOk.Location = new Point(369, 15);
            buttonOk.Margin = new Padding(3, 15, 3, 3);
            buttonOk.MinimumSize = new Size(90, 27);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(90, 27);
            buttonOk.TabIndex = 0;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new EventHandler(buttonOk_Click);

            // buttonCancel
            buttonCancel.AutoSize = true;
            buttonCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(465, 15);
            buttonCancel.Margin = new Padding(3, 15, 3, 3);
            buttonCancel.MinimumSize = new Size(90, 27);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 27);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);

            // tableLayoutPanelContent
            tableLayoutPanelContent.ColumnCount = 1;
            tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelContent.Controls.Add(groupBoxComments, 0, 3);
            tableLayoutPanelContent.Controls.Add(tableLayoutPanelCallInfo, 0, 0);
            tableLayoutPanelContent.Controls.Add(groupBoxDescription, 0, 2);
            tableLayoutPanelContent.Controls.Add(groupBoxName, 0, 1);
            tableLayoutPanelContent.Dock = DockStyle.Fill;
            tableLayoutPanelContent.Location = new Point(12, 12);
            tableLayoutPanelContent.Name = "tableLayoutPanelContent";
            tableLayoutPanelContent.RowCount = 4;
            tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelContent.RowStyles.Add(new RowStyle());
            tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelContent.Size = new Size(558, 411);
            tableLayoutPanelContent.TabIndex = 0;

            // groupBoxComments
            groupBoxComments.AutoSize = true;
            groupBoxComments.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxComments.Controls.Add(tableLayoutPanelComments);
            groupBoxComments.Dock = DockStyle.Fill;
            groupBoxComments.Location = new Point(3, 201);
            groupBoxComments.Name = "groupBoxComments";
            groupBoxComments.Size = new Size(552, 207);
            groupBoxComments.TabIndex = 2;
            groupBoxComments.TabStop = false;
            groupBoxComments.Text = "Comments";

            // tableLayoutPanelComments
            tableLayoutPanelComments.AutoSize = true;
            tableLayoutPanelComments.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelComments.ColumnCount = 2;
            tableLayoutPanelComments.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelComments.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelComments.Controls.Add(listViewComments, 0, 0);
            tableLayoutPanelComments.Controls.Add(textBoxNewComment, 1, 1);
            tableLayoutPanelComments.Controls.Add(labelComment, 0, 1);
            tableLayoutPanelComments.Dock = DockStyle.Fill;
            tableLayoutPanelComments.Location = new Point(3, 16);
            tableLayoutPanelComments.Name = "tableLayoutPanelComments";
            tableLayoutPanelComments.RowCount = 2;
            tableLayoutPanelComments.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelComments.RowStyles.Add(new RowStyle());
            tableLayoutPanelComments.Size = new Size(546, 188);
            tableLayoutPanelComments.TabIndex = 0;

            // listViewComments
            listViewComments.Columns.AddRange(new ColumnHeader[] { columnHeaderDateTime, columnHeaderText });
            tableLayoutPanelComments.SetColumnSpan(listViewComments, 2);
            listViewComments.Dock = DockStyle.Fill;
            listViewComments.Location = new Point(3, 3);
            listViewComments.Name = "listViewComments";
            listViewComments.Size = new Size(540, 156);
            listViewComments.TabIndex = 1;
            listViewComments.UseCompatibleStateImageBehavior = false;
            listViewComments.View = View.Details;

            // columnHeaderDateTime
            columnHeaderDateTime.Text = "Date / Time";
            columnHeaderDateTime.Width = 120;

            // columnHeaderText
            columnHeaderText.Text = "Comment";
            columnHeaderText.Width = 436;

            // textBoxNewComment
            textBoxNewComment.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxNewComment.Location = new Point(85, 165);
            textBoxNewComment.Name = "textBoxNewComment";
            textBoxNewComment.Size = new Size(458, 20);
            textBoxNewComment.TabIndex = 0;
            textBoxNewComment.TextChanged += new EventHandler(textBox_TextChanged);

            // labelComment
            labelComment.AutoSize = true;
            labelComment.Dock = DockStyle.Fill;
            labelComment.Location = new Point(3, 162);
            labelComment.Name = "labelComment";
            labelComment.Size = new Size(76, 26);
            labelComment.TabIndex = 2;
            labelComment.Text = "New Comment";
            labelComment.TextAlign = ContentAlignment.MiddleLeft;

            // tableLayoutPanelCallInfo
            tableLayoutPanelCallInfo.AutoSize = true;
            tableLayoutPanelCallInfo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelCallInfo.ColumnCount = 3;
            tableLayoutPanelCallInfo.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelCallInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelCallInfo.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelCallInfo.Controls.Add(pictureBoxCallState, 2, 0);
            tableLayoutPanelCallInfo.Controls.Add(labelCall, 0, 0);
            tableLayoutPanelCallInfo.Controls.Add(labelNumber, 1, 0);
            tableLayoutPanelCallInfo.Dock = DockStyle.Fill;
            tableLayoutPanelCallInfo.Location = new Point(3, 3);
            tableLayoutPanelCallInfo.Name = "tableLayoutPanelCallInfo";
            tableLayoutPanelCallInfo.RowCount = 1;
            tableLayoutPanelCallInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelCallInfo.Size = new Size(552, 56);
            tableLayoutPanelCallInfo.TabIndex = 3;

            // pictureBoxCallState
            pictureBoxCallState.Anchor = AnchorStyles.None;
            pictureBoxCallState.Location = new Point(499, 3);
            pictureBoxCallState.Name = "pictureBoxCallState";
            pictureBoxCallState.Size = new Size(50, 50);
            pictureBoxCallState.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxCallState.TabIndex = 0;
            pictureBoxCallState.TabStop = false;

            // labelCall
            labelCall.AutoSize = true;
            labelCall.Dock = DockStyle.Fill;
            labelCall.Location = new Point(3, 0);
            labelCall.Name = "labelCall";
            labelCall.Size = new Size(1, 56);
            labelCall.TabIndex = 0;
            labelCall.TextAlign = ContentAlignment.MiddleCenter;

            // labelNumber
            labelNumber.AutoSize = true;
            labelNumber.Dock = DockStyle.Fill;
            labelNumber.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            labelNumber.Location = new Point(9, 0);
            labelNumber.Name = "labelNumber";
            labelNumber.Size = new Size(484, 56);
            labelNumber.TabIndex = 1;
            labelNumber.TextAlign = ContentAlignment.MiddleCenter;

            // groupBoxDescription
            groupBoxDescription.AutoSize = true;
            groupBoxDescription.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxDescription.Controls.Add(textBoxDescription);
            groupBoxDescription.Dock = DockStyle.Fill;
            groupBoxDescription.Location = new Point(3, 130);
            groupBoxDescription.Name = "groupBoxDescription";
            groupBoxDescription.Size = new Size(552, 65);
            groupBoxDescription.TabIndex = 1;
            groupBoxDescription.TabStop = false;
            groupBoxDescription.Text = "Description";

            // textBoxDescription
            textBoxDescription.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxDescription.Location = new Point(6, 26);
            textBoxDescription.Name = "textBoxDescription";
            textBoxDescription.Size = new Size(540, 20);
            textBoxDescription.TabIndex = 0;
            textBoxDescription.TextChanged += new EventHandler(textBox_TextChanged);

            // groupBoxName
            groupBoxName.AutoSize = true;
            groupBoxName.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxName.Controls.Add(textBoxName);
            groupBoxName.Dock = DockStyle.Fill;
            groupBoxName.Location = new Point(3, 65);
            groupBoxName.Name = "groupBoxName";
            groupBoxName.Size = new Size(552, 59);
            groupBoxName.TabIndex = 0;
            groupBoxName.TabStop = false;
            groupBoxName.Text = "Name";

            // textBoxName
            textBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxName.Location = new Point(6, 20);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(540, 20);
            textBoxName.TabIndex = 0;
            textBoxName.TextChanged += new EventHandler(textBox_TextChanged);

            // CallPopUpWindow
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            ClientSize = new Size(582, 486);
            Controls.Add(tableLayoutPanelDialog);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "CallPopUpWindow";
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            tableLayoutPanelDialog.ResumeLayout(false);
            tableLayoutPanelDialog.PerformLayout();
            tableLayoutPanelButtonOkCancel.ResumeLayout(false);
            tableLayoutPanelButtonOkCancel.PerformLayout();
            tableLayoutPanelContent.ResumeLayout(false);
            tableLayoutPanelContent.PerformLayout();
            groupBoxComments.ResumeLayout(false);
            groupBoxComments.PerformLayout();
            tableLayoutPanelComments.ResumeLayout(false);
            tableLayoutPanelComments.PerformLayout();
            tableLayoutPanelCallInfo.ResumeLayout(false);
            tableLayoutPanelCallInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBoxCallState).EndInit();
            groupBoxDescription.ResumeLayout(false);
            groupBoxDescription.PerformLayout();
            groupBoxName.ResumeLayout(false);
            groupBoxName.PerformLayout();
            ResumeLayout(false);
        }
    }
}
