/*
 * Base for a popup date range picker that closes itself once it loses focus. The constructor wires
 * two hidden buttons as AcceptButton and CancelButton, whose handlers set DialogResult to OK or
 * Cancel and close the form. It also registers the form as an application-wide message filter,
 * which OnClosing removes. Subclasses provide the Range value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren {

/// <summary>
/// Form can be deactivated when pressing Escape
/// </summary>
public class DateRangeSelectorFormBase:Form, IMessageFilter {

    public DateRangeSelectorFormBase(int X ,int Y)
    :this() {
        SetDesktopLocation(X,Y);
    }

    public DateRangeSelectorFormBase() {

        InitializeComponent();

        // These buttons are never added to Controls; they work only through the AcceptButton and
        // CancelButton properties.
        var okButton = new Button() { Text="fake OK" };
        okButton.Click += okButton_Click;
        AcceptButton = okButton;

        var cancelButton = new Button() { Text="fake Cancel" };
        cancelButton.Click += cancelButton_Click;
        CancelButton = cancelButton;

        ShowInTaskbar = false;

        // OnClosing unregisters this filter.
        Application.AddMessageFilter(this);
    } //DateRangeSelectorFormBase

    public virtual Range<DateTime> Range { get; set; }

    public bool PreFilterMessage(ref Message m) {
        // While the form is visible, the next message the application filters closes it if
        // Form.ActiveForm is null or another form. Returning false lets every message continue to
        // normal dispatch.
        if ( Visible ) {
            if ( ActiveForm == null || !ActiveForm.Equals(this) ) {
                Close();
            }
        }
        return false;
    }
    protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
        Application.RemoveMessageFilter(this);
        base.OnClosing(e);
    }

    /// <summary>
    /// Sets the value making sure it is valid
    /// </summary>
    protected static void SetNumericUpDownValue(NumericUpDown numericUpDown, int value) {
        // Clamps to the control's range: with Minimum 1 and Maximum 12, a value of 15 becomes 12
        // and 0 becomes 1.
        numericUpDown.Value = value<numericUpDown.Minimum?numericUpDown.Minimum : value>numericUpDown.Maximum?numericUpDown.Maximum : value;
    } //SetNumericUpDownValue

    protected void okButton_Click(object sender, EventArgs e) {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }
    protected void cancelButton_Click(object sender, EventArgs e) {
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
        Close();
    }
    protected override void Dispose(bool disposing) {
        if ( disposing&&(components!=null) ) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.SuspendLayout();
        //
        // this
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(284, 261);
        this.ControlBox = false;
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DateRangeSelectorFormBase";
        this.StartPosition = FormStartPosition.Manual;
        this.ResumeLayout(false);
    }
    #endregion
    
    // Required designer variable.
    private System.ComponentModel.IContainer components;
} //DateRangeSelectorFormBase

} //namespace
