/*
 * A dialog that edits prefix modifiers in a three-column grid of prefix, replacement and a stop
 * check box. The constructor adds one row per modifier of the given model, in list order. Model
 * later reads the rows back into a new list, skipping empty ones. Apply and Cancel close the
 * dialog with OK or Cancel, and Escape triggers Cancel.
 */
namespace com.selraren
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Edits a list of party number prefix modifiers: each row replaces an old prefix by a new one,
    /// and a row marked "stop" ends the processing of the list when it matched.
    /// </summary>
    public class PartyNumberPrefixListForm : SheetForm, ILocalizableComponent
    {
        private L.AutoUpdater localizationUpdater;
        private TableLayoutPanel tableLayoutPanelDialog;
        private TableLayoutPanel tableLayoutPanelApplyCancel;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn columnOldPrefix;
        private DataGridViewTextBoxColumn columnNewPrefix;
        private DataGridViewCheckBoxColumn columnStop;
        private ThemedButton buttonApply;
        private ThemedButton buttonCancel;

        /// <summary>
        /// A null model starts with an empty list.
        /// </summary>
        public PartyNumberPrefixListForm(string title, PartyNumberPrefixModifierListModel model)
        {
            this.InitializeComponent();
            this.localizationUpdater = new L.AutoUpdater(this);
            this.Text = title;
            if (model != null)
            {
                foreach (var modifier in model.PrefixModifiers)
                {
                    // Cells are filled by position, so the order old, new, stop must match the
                    // column order in InitializeComponent. Model reads them back by the same
                    // indexes 0, 1 and 2.
                    this.dataGridView.Rows.Add(modifier.OldPrefix, modifier.NewPrefix, modifier.StopProcessing);
                }
            }
        }

        public void LocalizeComponent()
        {
            this.columnOldPrefix.HeaderText = L.SOf("Prefix");
            this.columnNewPrefix.HeaderText = L.SOf("Replacement");
            this.columnStop.HeaderText = L.SOf("Stop");
            this.buttonApply.Text = L.SOf("Apply");
            this.buttonCancel.Text = L.SOf("Cancel");
        }

        /// <summary>
        /// A new list built from the rows; rows with neither an old nor a new prefix are left out.
        /// </summary>
        public PartyNumberPrefixModifierListModel Model
        {
            get
            {
                // Commits a cell still being edited, so text typed just before Apply reaches the
                // result.
                this.dataGridView.EndEdit();
                var model = new PartyNumberPrefixModifierListModel();
                foreach (DataGridViewRow row in this.dataGridView.Rows)
                {
                    // The empty row offered for adding entries holds no data and is skipped.
                    if (row.IsNewRow)
                    {
                        continue;
                    }
                    // A cell never edited holds null and is read as an empty string, as is any
                    // value that is not a string.
                    var oldPrefix = (row.Cells[0].Value as string) ?? "";
                    var newPrefix = (row.Cells[1].Value as string) ?? "";
                    // A row with only one side is kept: old "0049" with an empty replacement stays
                    // a modifier. A row with both sides empty is dropped even if stop is checked.
                    if (oldPrefix.Length > 0 || newPrefix.Length > 0)
                    {
                        // A stop cell that is null or not a bool gives false.
                        model.PrefixModifiers.Add(new PartyNumberPrefixModifierModel()
                        {
                            OldPrefix = oldPrefix,
                            NewPrefix = newPrefix,
                            StopProcessing = row.Cells[2].Value as bool? ?? false
                        });
                    }
                }
                return model;
            }
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanelDialog = new TableLayoutPanel();
            this.tableLayoutPanelApplyCancel = new TableLayoutPanel();
            this.dataGridView = new DataGridView();
            this.columnOldPrefix = new DataGridViewTextBoxColumn();
            this.columnNewPrefix = new DataGridViewTextBoxColumn();
            this.columnStop = new DataGridViewCheckBoxColumn();
            this.buttonApply = new ThemedButton();
            this.buttonCancel = new ThemedButton();
            this.tableLayoutPanelDialog.SuspendLayout();
            this.tableLayoutPanelApplyCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelDialog
            // 
            this.tableLayoutPanelDialog.ColumnCount = 1;
            this.tableLayoutPanelDialog.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.Controls.Add(this.dataGridView, 0, 0);
            this.tableLayoutPanelDialog.Controls.Add(this.tableLayoutPanelApplyCancel, 0, 1);
            this.tableLayoutPanelDialog.Dock = DockStyle.Fill;
            this.tableLayoutPanelDialog.Name = "tableLayoutPanelDialog";
            this.tableLayoutPanelDialog.Padding = new Padding(9);
            this.tableLayoutPanelDialog.RowCount = 2;
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelDialog.RowStyles.Add(new RowStyle());
            // 
            // dataGridView
            // 
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] { this.columnOldPrefix, this.columnNewPrefix, this.columnStop });
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.columnOldPrefix.Name = "columnOldPrefix";
            this.columnNewPrefix.Name = "columnNewPrefix";
            this.columnStop.Name = "columnStop";
            this.columnStop.FillWeight = 40F;
            // 
            // tableLayoutPanelApplyCancel
            // 
            this.tableLayoutPanelApplyCancel.Anchor = AnchorStyles.Right;
            this.tableLayoutPanelApplyCancel.AutoSize = true;
            this.tableLayoutPanelApplyCancel.ColumnCount = 2;
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonApply, 0, 0);
            this.tableLayoutPanelApplyCancel.Controls.Add(this.buttonCancel, 1, 0);
            this.tableLayoutPanelApplyCancel.Name = "tableLayoutPanelApplyCancel";
            this.tableLayoutPanelApplyCancel.RowCount = 1;
            // 
            // buttons
            // 
            this.buttonApply.DialogResult = DialogResult.OK;
            this.buttonApply.MinimumSize = new Size(90, 27);
            this.buttonApply.Name = "buttonApply";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.MinimumSize = new Size(90, 27);
            this.buttonCancel.Name = "buttonCancel";
            // 
            // PartyNumberPrefixListForm
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(420, 280);
            this.Controls.Add(this.tableLayoutPanelDialog);
            this.Font = new Font("Segoe UI", 8.25F);
            this.Name = "PartyNumberPrefixListForm";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.tableLayoutPanelApplyCancel.ResumeLayout(false);
            this.tableLayoutPanelApplyCancel.PerformLayout();
            this.tableLayoutPanelDialog.ResumeLayout(false);
            this.tableLayoutPanelDialog.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
