/*
 * Shows a modal dialog for building a row filter over a list of records and for editing a search
 * folder and a history period. The constructor fills the controls from a mainParams object and
 * then blocks in ShowDialog, so every effect comes from the button handlers. New Filter resets the
 * listGrid filter and then runs the Refine handler, which joins one clause per filled field with
 * AND and passes the text to filterAppend. Refine and Clear both write the folder and the period
 * back to the mainParams object before closing, while Cancel writes nothing.
 */
namespace selraren
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Select : Form
    {
        private Button buttonAppend;
        private Button buttonCancel;
        private Button buttonClear;
        private Button buttonFolder;
        private Button buttonOK;
        private GroupBox groupBoxFilter;
        private GroupBox groupBoxFolder;
        private Label labelCallsFrom;
        private Label labelCallsTo;
        private Label labelDateFrom;
        private DateTimePicker dateTimePickerFrom;
        private Label labelDateTo;
        private DateTimePicker dateTimePickerTo;
        private Label labelDevice;
        private TextBox textBoxDevice;
        private Label labelDirection;
        private ComboBox comboBoxDir;
        private Label labelFolder;
        private Label labelFromExcl;
        private Label labelFromIncl;
        private Label labelToExcl;
        private Label labelToIncl;
        private TextBox textBoxToExcl;
        private TextBox textBoxToIncl;
        private TextBox textBoxFromExcl;
        private TextBox textBoxFromIncl;
        private TextBox textBoxDirectory;
        private DateTimePicker dateTimePickerPeriod;
        private NumericUpDown numericUpDownDays;
        private Label labelDays;
        private Label labelPeriod;
        /// <summary>
        /// Settings object read by the constructor and written back by the Refine and Clear
        /// handlers.
        /// </summary>
        private mainParams P;
        /// <summary>
        /// Grid whose filter is reset or extended by the button handlers.
        /// </summary>
        private listGrid List;
        /// <summary>
        /// When true, the folder box and its browse button stay disabled, so the folder is written
        /// back unchanged.
        /// </summary>
        private bool restricted;
        private Container components = null;

        /// <summary>
        /// Controls must exist before they are unchecked and localized, so InitializeComponent runs
        /// first. When callRecords is false, the number and direction fields are disabled; they
        /// then keep their empty text and first combo item, so they add no clause.
        /// </summary>
        public Select(listGrid listRef, mainParams P, bool callRecords, bool restrict)
        {
            this.InitializeComponent();
            this.dateTimePickerFrom.Checked = false;
            this.dateTimePickerTo.Checked = false;
            this.LocalizeComponent();
            this.P = P;
            this.textBoxDirectory.Text = this.P.getDir();
            this.restricted = restrict;
            this.textBoxDirectory.Enabled = !this.restricted;
            this.buttonFolder.Enabled = !this.restricted;

            this.textBoxFromExcl.Enabled = callRecords;
            this.textBoxFromIncl.Enabled = callRecords;
            this.textBoxToExcl.Enabled = callRecords;
            this.textBoxToIncl.Enabled = callRecords;
            this.comboBoxDir.Enabled = callRecords;
            this.List = listRef;

            // The period picker shows only the time of day, so the period is added to a fixed base
            // date: the whole days spill into the hidden date part and the remainder shows as
            // HH:mm:ss. The day count comes from integer division, so a period of 3 days 4 hours
            // shows 3 in the days box and 04:00:00 in the picker. The day count must fall within
            // the box's range of 0 to 10000, or setting Value throws ArgumentOutOfRangeException.
            TimeSpan period = new TimeSpan(P.HistoryPeriod.Ticks);
            this.dateTimePickerPeriod.Value = new DateTime(2007, 1, 1, 0, 0, 0);
            this.dateTimePickerPeriod.Value = this.dateTimePickerPeriod.Value.Add(period);
            this.numericUpDownDays.Value = (decimal)(period.Ticks / TimeSpan.TicksPerDay);
            // Blocks until one of the handlers closes the form.
            this.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo box gets its items here, not in InitializeComponent, so this must run before
        /// the direction is read.
        /// </summary>
        private void LocalizeComponent()
        {
            this.buttonOK.Text = L.sOf((ResId)337);
            this.buttonAppend.Text = L.sOf((ResId)338);
            this.buttonCancel.Text = L.sOf((ResId)259);
            this.buttonClear.Text = L.sOf((ResId)336);

            this.Text = L.sOf((ResId)(301));

            this.groupBoxFilter.Text = L.sOf((ResId)(291));
            this.labelCallsFrom.Text = L.sOf((ResId)(261));
            this.labelFromIncl.Text = L.sOf((ResId)(290));
            this.labelFromExcl.Text = L.sOf((ResId)(267));
            this.labelCallsTo.Text = L.sOf((ResId)(262));
            this.labelToIncl.Text = L.sOf((ResId)(290));
            this.labelToExcl.Text = L.sOf((ResId)(267));
            this.labelDateFrom.Text = L.sOf((ResId)(264));
            this.dateTimePickerTo.CustomFormat = L.sOf((ResId)(263));
            this.labelDateTo.Text = L.sOf((ResId)(265));
            this.labelDevice.Text = L.sOf((ResId)(266));
            this.dateTimePickerFrom.CustomFormat = L.sOf((ResId)(263));

            this.groupBoxFolder.Text = L.sOf((ResId)(59));
            this.labelFolder.Text = L.sOf((ResId)(67));

            this.labelDirection.Text = L.sOf((ResId)(240));
            this.comboBoxDir.Items.Add(L.sOf((ResId)(225)));//"All"
            this.comboBoxDir.Items.Add(L.sOf((ResId)(226)));//"In"
            this.comboBoxDir.Items.Add(L.sOf((ResId)(227)));//"Out"
            // The first item means no direction clause; buttonAppend compares against this same
            // entry.
            this.comboBoxDir.Text = (string)comboBoxDir.Items[0];//"All"
            this.labelPeriod.Text = L.sOf((ResId)(348));
            this.labelDays.Text = L.sOf((ResId)(349));
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Select));
            this.groupBoxFilter = new GroupBox();
            this.labelDays = new Label();
            this.numericUpDownDays = new NumericUpDown();
            this.dateTimePickerPeriod = new DateTimePicker();
            this.labelDirection = new Label();
            this.comboBoxDir = new ComboBox();
            this.dateTimePickerFrom = new DateTimePicker();
            this.labelDevice = new Label();
            this.textBoxDevice = new TextBox();
            this.textBoxToExcl = new TextBox();
            this.textBoxToIncl = new TextBox();
            this.textBoxFromExcl = new TextBox();
            this.textBoxFromIncl = new TextBox();
            this.labelDateTo = new Label();
            this.dateTimePickerTo = new DateTimePicker();
            this.labelDateFrom = new Label();
            this.labelToExcl = new Label();
            this.labelToIncl = new Label();
            this.labelCallsTo = new Label();
            this.labelFromExcl = new Label();
            this.labelFromIncl = new Label();
            this.labelCallsFrom = new Label();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxFolder = new GroupBox();
            this.buttonFolder = new Button();
            this.textBoxDirectory = new TextBox();
            this.labelFolder = new Label();
            this.buttonClear = new Button();
            this.buttonAppend = new Button();
            this.labelPeriod = new Label();
            this.groupBoxFilter.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownDays)).BeginInit();
            this.groupBoxFolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFilter
            // 
            this.groupBoxFilter.Controls.Add(this.labelPeriod);
            this.groupBoxFilter.Controls.Add(this.labelDays);
            this.groupBoxFilter.Controls.Add(this.numericUpDownDays);
            this.groupBoxFilter.Controls.Add(this.dateTimePickerPeriod);
            this.groupBoxFilter.Controls.Add(this.labelDirection);
            this.groupBoxFilter.Controls.Add(this.comboBoxDir);
            this.groupBoxFilter.Controls.Add(this.dateTimePickerFrom);
            this.groupBoxFilter.Controls.Add(this.labelDevice);
            this.groupBoxFilter.Controls.Add(this.textBoxDevice);
            this.groupBoxFilter.Controls.Add(this.textBoxToExcl);
            this.groupBoxFilter.Controls.Add(this.textBoxToIncl);
            this.groupBoxFilter.Controls.Add(this.textBoxFromExcl);
            this.groupBoxFilter.Controls.Add(this.textBoxFromIncl);
            this.groupBoxFilter.Controls.Add(this.labelDateTo);
            this.groupBoxFilter.Controls.Add(this.dateTimePickerTo);
            this.groupBoxFilter.Controls.Add(this.labelDateFrom);
            this.groupBoxFilter.Controls.Add(this.labelToExcl);
            this.groupBoxFilter.Controls.Add(this.labelToIncl);
            this.groupBoxFilter.Controls.Add(this.labelCallsTo);
            this.groupBoxFilter.Controls.Add(this.labelFromExcl);
            this.groupBoxFilter.Controls.Add(this.labelFromIncl);
            this.groupBoxFilter.Controls.Add(this.labelCallsFrom);
            this.groupBoxFilter.Location = new Point(8, 88);
            this.groupBoxFilter.Name = "groupBoxFilter";
            this.groupBoxFilter.Size = new Size(456, 336);
            this.groupBoxFilter.TabIndex = 20;
            this.groupBoxFilter.TabStop = false;
            this.groupBoxFilter.Text = "Please enter or edit the filter expression (you may use * as a  wildcard character)";
            // 
            // labelDays
            // 
            this.labelDays.Location = new Point(256, 238);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new Size(80, 24);
            this.labelDays.TabIndex = 42;
            this.labelDays.Text = "Days and";
            this.labelDays.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDownDays
            // 
            this.numericUpDownDays.Location = new Point(176, 240);
            this.numericUpDownDays.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownDays.Name = "numericUpDownDays";
            this.numericUpDownDays.Size = new Size(72, 20);
            this.numericUpDownDays.TabIndex = 41;
            this.numericUpDownDays.TextAlign = HorizontalAlignment.Right;
            // 
            // dateTimePickerPeriod
            // 
            this.dateTimePickerPeriod.Checked = false;
            this.dateTimePickerPeriod.CustomFormat = "HH:mm:ss";
            this.dateTimePickerPeriod.Format = DateTimePickerFormat.Time;
            this.dateTimePickerPeriod.Location = new Point(344, 240);
            this.dateTimePickerPeriod.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerPeriod.Name = "dateTimePickerPeriod";
            this.dateTimePickerPeriod.ShowUpDown = true;
            this.dateTimePickerPeriod.Size = new Size(104, 20);
            this.dateTimePickerPeriod.TabIndex = 40;
            // 
            // labelDirection
            // 
            this.labelDirection.Location = new Point(8, 304);
            this.labelDirection.Name = "labelDirection";
            this.labelDirection.Size = new Size(160, 23);
            this.labelDirection.TabIndex = 39;
            this.labelDirection.Text = "Call Direction";
            this.labelDirection.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboBoxDir
            // 
            this.comboBoxDir.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDir.Location = new Point(176, 304);
            this.comboBoxDir.Name = "comboBoxDir";
            this.comboBoxDir.Size = new Size(272, 21);
            this.comboBoxDir.TabIndex = 38;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.CustomFormat = "ddd, dd. MMM. yyyy, HH:mm:ss";
            this.dateTimePickerFrom.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerFrom.Location = new Point(176, 184);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.ShowCheckBox = true;
            this.dateTimePickerFrom.Size = new Size(272, 20);
            this.dateTimePickerFrom.TabIndex = 37;
            // 
            // labelDevice
            // 
            this.labelDevice.Location = new Point(8, 272);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new Size(160, 23);
            this.labelDevice.TabIndex = 36;
            this.labelDevice.Text = "On device";
            this.labelDevice.TextAlign = ContentAlignment.MiddleRight;
            // 
            // textBoxDevice
            // 
            this.textBoxDevice.Location = new Point(176, 272);
            this.textBoxDevice.Name = "textBoxDevice";
            this.textBoxDevice.Size = new Size(272, 20);
            this.textBoxDevice.TabIndex = 35;
            this.textBoxDevice.Text = "";
            // 
            // textBoxToExcl
            // 
            this.textBoxToExcl.Location = new Point(176, 152);
            this.textBoxToExcl.Name = "textBoxToExcl";
            this.textBoxToExcl.Size = new Size(272, 20);
            this.textBoxToExcl.TabIndex = 31;
            this.textBoxToExcl.Text = "";
            // 
            // textBoxToIncl
            // 
            this.textBoxToIncl.Location = new Point(176, 128);
            this.textBoxToIncl.Name = "textBoxToIncl";
            this.textBoxToIncl.Size = new Size(272, 20);
            this.textBoxToIncl.TabIndex = 28;
            this.textBoxToIncl.Text = "";
            // 
            // textBoxFromExcl
            // 
            this.textBoxFromExcl.Location = new Point(176, 72);
            this.textBoxFromExcl.Name = "textBoxFromExcl";
            this.textBoxFromExcl.Size = new Size(272, 20);
            this.textBoxFromExcl.TabIndex = 24;
            this.textBoxFromExcl.Text = "";
            // 
            // textBoxFromIncl
            // 
            this.textBoxFromIncl.Location = new Point(176, 48);
            this.textBoxFromIncl.Name = "textBoxFromIncl";
            this.textBoxFromIncl.Size = new Size(272, 20);
            this.textBoxFromIncl.TabIndex = 20;
            this.textBoxFromIncl.Text = "";
            // 
            // labelDateTo
            // 
            this.labelDateTo.Location = new Point(8, 208);
            this.labelDateTo.Name = "labelDateTo";
            this.labelDateTo.Size = new Size(160, 23);
            this.labelDateTo.TabIndex = 34;
            this.labelDateTo.Text = "and";
            this.labelDateTo.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.CustomFormat = "ddd, dd. MMM. yyyy, HH:mm:ss";
            this.dateTimePickerTo.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerTo.Location = new Point(176, 208);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.ShowCheckBox = true;
            this.dateTimePickerTo.Size = new Size(272, 20);
            this.dateTimePickerTo.TabIndex = 33;
            // 
            // labelDateFrom
            // 
            this.labelDateFrom.Location = new Point(8, 184);
            this.labelDateFrom.Name = "labelDateFrom";
            this.labelDateFrom.Size = new Size(160, 23);
            this.labelDateFrom.TabIndex = 32;
            this.labelDateFrom.Text = "Recorded between";
            this.labelDateFrom.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelToExcl
            // 
            this.labelToExcl.Location = new Point(8, 152);
            this.labelToExcl.Name = "labelToExcl";
            this.labelToExcl.Size = new Size(160, 23);
            this.labelToExcl.TabIndex = 30;
            this.labelToExcl.Text = "excluding";
            this.labelToExcl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelToIncl
            // 
            this.labelToIncl.Location = new Point(8, 128);
            this.labelToIncl.Name = "labelToIncl";
            this.labelToIncl.Size = new Size(160, 23);
            this.labelToIncl.TabIndex = 29;
            this.labelToIncl.Text = "including";
            this.labelToIncl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelCallsTo
            // 
            this.labelCallsTo.Location = new Point(24, 104);
            this.labelCallsTo.Name = "labelCallsTo";
            this.labelCallsTo.Size = new Size(296, 23);
            this.labelCallsTo.TabIndex = 27;
            this.labelCallsTo.Text = "Calls to (called party number)";
            // 
            // labelFromExcl
            // 
            this.labelFromExcl.Location = new Point(8, 72);
            this.labelFromExcl.Name = "labelFromExcl";
            this.labelFromExcl.Size = new Size(160, 23);
            this.labelFromExcl.TabIndex = 26;
            this.labelFromExcl.Text = "excluding";
            this.labelFromExcl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelFromIncl
            // 
            this.labelFromIncl.Location = new Point(8, 48);
            this.labelFromIncl.Name = "labelFromIncl";
            this.labelFromIncl.Size = new Size(160, 23);
            this.labelFromIncl.TabIndex = 25;
            this.labelFromIncl.Text = "including";
            this.labelFromIncl.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelCallsFrom
            // 
            this.labelCallsFrom.Location = new Point(24, 24);
            this.labelCallsFrom.Name = "labelCallsFrom";
            this.labelCallsFrom.Size = new Size(296, 23);
            this.labelCallsFrom.TabIndex = 23;
            this.labelCallsFrom.Text = "Calls from (calling party number)";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(16, 440);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(104, 23);
            this.buttonOK.TabIndex = 22;
            this.buttonOK.Text = "New Filter";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(352, 440);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(104, 23);
            this.buttonCancel.TabIndex = 23;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // groupBoxFolder
            // 
            this.groupBoxFolder.Controls.Add(this.buttonFolder);
            this.groupBoxFolder.Controls.Add(this.textBoxDirectory);
            this.groupBoxFolder.Controls.Add(this.labelFolder);
            this.groupBoxFolder.Location = new Point(8, 16);
            this.groupBoxFolder.Name = "groupBoxFolder";
            this.groupBoxFolder.Size = new Size(456, 64);
            this.groupBoxFolder.TabIndex = 24;
            this.groupBoxFolder.TabStop = false;
            this.groupBoxFolder.Text = "Select Search Folder";
            // 
            // buttonFolder
            // 
            this.buttonFolder.Location = new Point(416, 32);
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.Size = new Size(29, 20);
            this.buttonFolder.TabIndex = 28;
            this.buttonFolder.Text = "...";
            this.buttonFolder.Click += new EventHandler(this.buttonFolder_Click);
            // 
            // textBoxDirectory
            // 
            this.textBoxDirectory.Location = new Point(176, 32);
            this.textBoxDirectory.Name = "textBoxDirectory";
            this.textBoxDirectory.Size = new Size(240, 20);
            this.textBoxDirectory.TabIndex = 27;
            this.textBoxDirectory.Text = "";
            // 
            // labelFolder
            // 
            this.labelFolder.Location = new Point(8, 32);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Size = new Size(160, 23);
            this.labelFolder.TabIndex = 26;
            this.labelFolder.Text = "Current Folder";
            this.labelFolder.TextAlign = ContentAlignment.MiddleRight;
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new Point(240, 440);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new Size(104, 23);
            this.buttonClear.TabIndex = 25;
            this.buttonClear.Text = "Clear";
            this.buttonClear.Click += new EventHandler(this.buttonClear_Click);
            // 
            // buttonAppend
            // 
            this.buttonAppend.Location = new Point(128, 440);
            this.buttonAppend.Name = "buttonAppend";
            this.buttonAppend.Size = new Size(104, 23);
            this.buttonAppend.TabIndex = 26;
            this.buttonAppend.Text = "Refine";
            this.buttonAppend.Click += new EventHandler(this.buttonAppend_Click);
            // 
            // labelPeriod
            // 
            this.labelPeriod.Location = new Point(8, 240);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new Size(160, 23);
            this.labelPeriod.TabIndex = 43;
            this.labelPeriod.Text = "not older than";
            this.labelPeriod.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Select
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(472, 477);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.groupBoxFolder);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxFilter);
            this.Controls.Add(this.buttonAppend);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "Select";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Select";
            this.Load += new EventHandler(this.Select_Load);
            this.groupBoxFilter.ResumeLayout(false);
            ((ISupportInitialize)(this.numericUpDownDays)).EndInit();
            this.groupBoxFolder.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Builds an AND-joined filter from the non-empty fields in a fixed order. A clause is
        /// joined with " AND " only when earlier clauses exist, so the text never starts with AND.
        /// Typed text is put into LIKE patterns as it stands.
        /// </summary>
        private void buttonAppend_Click(object sender, EventArgs e)
        {
            string where = "";
            // Each single quote is doubled so that typed text cannot end the quoted literal early;
            // O'Neil becomes O''Neil.
            if (this.textBoxFromIncl.Text.Length > 0)
            {
                if (where.Length > 0)
                {
                    where += " AND ";
                }
                where += " ( [" + L.sId((ResId)(115)) + "] LIKE '" + this.textBoxFromIncl.Text.Replace("'", "''") + "' )";
            }

            if (this.textBoxFromExcl.Text.Length > 0)
            {
                if (where.Length > 0)
                {
                    where += " AND ";
                }
                where += " ( NOT [" + L.sId((ResId)(115)) + "] LIKE '" + this.textBoxFromExcl.Text.Replace("'", "''") + "' )";
            }
            if (this.textBoxToIncl.Text.Length > 0)
            {
                if (where.Length > 0)
                {
                    where += " AND ";
                }
                where += " ( [" + L.sId((ResId)(120)) + "] LIKE '" + this.textBoxToIncl.Text.Replace("'", "''") + "' )";
            }

            if (this.textBoxToExcl.Text.Length > 0)
            {
                if (where.Length > 0)
                {
                    where += " AND ";
                }
                where += " ( NOT [" + L.sId((ResId)(120)) + "] LIKE '" + this.textBoxToExcl.Text.Replace("'", "''") + "' )";
            }
            // The date is written between # signs in month/day/year order without zero padding, so
            // 9:07:03 comes out as 9:7:3. Both date bounds use strict comparisons, so a record
            // stamped exactly on either bound is excluded.
            if (dateTimePickerFrom.Checked)
            {
                int Month, Day, Year, Hour, Minute, Second;

                Month = dateTimePickerFrom.Value.Month;
                Day = dateTimePickerFrom.Value.Day;
                Year = dateTimePickerFrom.Value.Year;

                Hour = dateTimePickerFrom.Value.Hour;
                Minute = dateTimePickerFrom.Value.Minute;
                Second = dateTimePickerFrom.Value.Second;

                if (where.Length > 0)
                {
                    where += " AND ";
                }
                where += " ( [" + L.sId((ResId)(110)) + "] > #" + Month + "/" + Day + "/" + Year + " " + Hour + ":" + Minute + ":" + Second + "# )";
            }
            if (dateTimePickerTo.Checked)
            {
                int Month, Day, Year, Hour, Minute, Second;

                Month = dateTimePickerTo.Value.Month;
                Day = dateTimePickerTo.Value.Day;
                Year = dateTimePickerTo.Value.Year;

                Hour = dateTimePickerTo.Value.Hour;
                Minute = dateTimePickerTo.Value.Minute;
                Second = dateTimePickerTo.Value.Second;

                if (where.Length > 0)
                {
                    where += " AND ";
                }
                where += " ( [" + L.sId((ResId)(110)) + "] < #" + Month + "/" + Day + "/" + Year + " " + Hour + ":" + Minute + ":" + Second + "# )";
            }
            if (this.textBoxDevice.Text.Length > 0)
            {
                if (where.Length > 0)
                {
                    where += " AND ";
                }
                where += " ( [" + L.sId((ResId)(111)) + "] LIKE '" + this.textBoxDevice.Text.Replace("'", "''") + "' )";
            }

            // The combo is a drop-down list with three items. The third item gives the pattern
            // '-->', and the second item falls to the else branch and gives '<--'. These patterns
            // have no wildcard, so they match only that exact text.
            if (this.comboBoxDir.Text != (string)comboBoxDir.Items[0])//"All"
            {
                if (where.Length > 0)
                {
                    where += " AND ";
                }
                if (this.comboBoxDir.Text == L.sOf((ResId)(227)))
                {
                    where += " ( [" + L.sId((ResId)(312)) + "] LIKE '-->' )";
                }
                else
                {
                    where += " ( [" + L.sId((ResId)(312)) + "] LIKE '<--' )";
                }
            }
            // With no clause the existing filter is left as it is, but the folder and the period
            // are still saved below.
            if (where.Length > 0)
            {
                this.List.filterAppend(where);
            }
            this.P.setDir(this.textBoxDirectory.Text);
            // Rebuilds the period from the picker's time of day plus the whole days in the box,
            // which reverses the split made in the constructor.
            TimeSpan period = new TimeSpan(this.dateTimePickerPeriod.Value.Hour, this.dateTimePickerPeriod.Value.Minute, this.dateTimePickerPeriod.Value.Second);
            TimeSpan days = new TimeSpan((int)this.numericUpDownDays.Value, 0, 0, 0);
            period = period.Add(days);
            this.P.HistoryPeriod = period;
            this.Close();
        }


        private void Select_Load(object sender, EventArgs e)
        {
            // Equal minimum and maximum sizes keep the dialog from being resized.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
        }

        private void buttonFolder_Click(object sender, EventArgs e)
        {
            DialogResult result;

            // The browser starts at the saved folder, not at the text currently in the box. A new
            // choice only updates the box, and it is saved when the dialog closes through Refine,
            // New Filter or Clear.
            string path = this.P.getDir();
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (path.Length > 0)
            {
                dlg.SelectedPath = path;
            }
            else
            {
                dlg.SelectedPath = @"C:\";
            }
            dlg.ShowNewFolderButton = true;
            result = dlg.ShowDialog();
            if ((result == DialogResult.OK) && (dlg.SelectedPath.Length > 0))
            {
                this.textBoxDirectory.Text = dlg.SelectedPath;
            }

        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Clears the grid filter, saves the folder and sets the history period to zero.
            this.List.filterReset();
            this.P.setDir(this.textBoxDirectory.Text);
            this.P.HistoryPeriod = new TimeSpan(0L);
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Resetting first makes Refine build a new filter rather than add to the old one.
            this.List.filterReset();
            this.buttonAppend_Click(sender, e);
        }

    }
}
