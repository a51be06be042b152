/*
 * Base user control for the tab pages of a Select, meant for subclasses to override
 * ReadFromControls, UpdateControls, ExpressionBase and IsEmpty. On Load it runs UpdateControls,
 * then sets loaded and enables change reporting. AnyValueChanged always reads the controls back
 * but calls select.updateButtons only after Load and only when a Select was given.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class SelectTabPageControl : UserControl
    {
        protected Select select;
        protected Boolean loaded;
        /// <summary>
        /// Stays false until Load, so changes fired while UpdateControls fills the controls do not
        /// reach select.updateButtons.
        /// </summary>
        private Boolean reportChangedValue;

        protected Boolean hideDateFields = false;

        /// <summary>
        /// Leaves select null, so AnyValueChanged never calls back to a Select from an instance
        /// built this way.
        /// </summary>
        public SelectTabPageControl() : this(null, false)
        { }

        public SelectTabPageControl(Select select, Boolean hideDateFields)
        {
            loaded = false;

            this.select = select;
            this.hideDateFields = hideDateFields;

            InitializeComponent();
        }

        protected string GetToolTip()
        {
            // The text is passed through L.sOf before the newline conversion, so "\n" in the
            // returned string also becomes "\r\n"; the result starts with one empty line.
            return ("\n" + L.sOf("You can use following methods to help find calls when the full telephone number details are unknown:\n\n'?'   replaces one digit, i.e.\n    Searching for '012345?' will find that number but with any last digit.\n\n'*'   replaces one or more digits, i.e.\n    Searching for '*123*' will find any number containing '123'.\n    Searching for '012345*' will find any number starting in '012345'.\n\nYou can use commas to separate multiple numbers or names.")).Replace("\n", "\r\n");
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual Filter.ExpressionBase ExpressionBase
        {
            // The base accessors ignore the value and return null; subclasses supply the real
            // expression.
            set { }
            get { return null; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Boolean IsEmpty
        {
            get { return false; }
        }
        public virtual Boolean HideDateFields
        {
            set
            {
                hideDateFields = value;
                // Runs immediately, even before Load, so subclass UpdateControls must cope with
                // being called early.
                UpdateControls();
            }
            get { return hideDateFields; }
        }


        private void selectTabPageControl_Load(object sender, EventArgs e)
        {
            // Controls are updated before reporting is switched on, keeping this initial fill
            // silent.
            UpdateControls();
            loaded = true;
            reportChangedValue = true;
        }

        protected virtual void ReadFromControls()
        { }

        protected virtual void UpdateControls()
        { }

        public void AnyValueChanged()
        {
            ReadFromControls();
            if (reportChangedValue && null != select)
                select.updateButtons();
        }

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Zero size with GrowAndShrink lets the control size itself to whatever child controls a
        /// subclass adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Load += new System.EventHandler(this.selectTabPageControl_Load);
            this.Name = "SelectTabPageControl";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);

        }

    }
}
