/*
 * A base user control for one filter tab page, linked to an optional DisplayFilterForm. Subclasses
 * override ReadFromControls, UpdateControls, ExpressionBase and IsEmpty; the base versions do
 * nothing or return defaults. On Load it refreshes its controls and only then turns on change
 * reporting, so AnyValueChanged tells the form to update its buttons once loading has finished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
	public class FilterTabPageControl : UserControl
	{
		#region Protected and Private Members

		protected DisplayFilterForm select;
		protected bool loaded;
		bool reportChangedValue;
		protected bool hideDateFields;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructor / Destructor

		public FilterTabPageControl()
			: this(null, false)
		{
		}

		/// <summary>
		/// select may be null, as the parameterless constructor passes; AnyValueChanged then never
		/// notifies any form.
		/// </summary>
		public FilterTabPageControl(DisplayFilterForm select, bool hideDateFields)
		{
			loaded = false;
			this.select = select;
			this.hideDateFields = hideDateFields;
			InitializeComponent();
		}

		/// <summary>
		/// The leading newline and every newline in the text are turned into CRLF by the final
		/// Replace.
		/// </summary>
		protected string GetToolTip()
		{
			return ("\n" + L.SOf(
					"You can use following methods to help find calls when the full telephone number details are unknown:\n" +
					"\n" +
					"'?'   replaces one digit, i.e.\n" +
					"    Searching for '012345?' will find that number but with any last digit.\n" +
					"\n" +
					"'*'   replaces one or more digits, i.e.\n" +
					"    Searching for '*123*' will find any number containing '123'.\n" +
					"    Searching for '012345*' will find any number starting in '012345'.\n" +
					"\n" +
					"You can use commas to separate multiple numbers or names."
				))
			.Replace("\n", "\r\n");
		}

		#endregion

		#region Public Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Filter.ExpressionBase ExpressionBase
		{
			// The base page holds no expression: it returns null and ignores any assigned value.
			get { return null; }

			set { }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsEmpty
		{
			get { return false; }
		}

		public virtual bool HideDateFields
		{
			get { return hideDateFields; }

			set
			{
				hideDateFields = value;
				// The controls are refreshed at once, even if Load has not run yet.
				UpdateControls();
			}
		}

		#endregion

		#region Public Methods

		#endregion

		#region Private and Protected Methods

		void selectTabPageControl_Load(object sender, EventArgs e)
		{
			// reportChangedValue is set only after this refresh, so AnyValueChanged calls made
			// during it do not reach the form.
			UpdateControls();
			loaded = true;
			reportChangedValue = true;
		}

		protected virtual void ReadFromControls()
		{
			// nothing
		}

		protected virtual void UpdateControls()
		{
			// nothing
		}

		/// <summary>
		/// The controls are always read first, even when nothing is reported, so the subclass state
		/// stays current.
		/// </summary>
		public void AnyValueChanged()
		{
			ReadFromControls();
			if (reportChangedValue && select != null)
			{
				select.UpdateButtons();
			}
		}

		#region Windows Forms Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			this.Load += new System.EventHandler(this.selectTabPageControl_Load);
			this.Name = "SelectTabPageControl";
			this.Size = new System.Drawing.Size(0, 0);
			this.ResumeLayout(false);
		}

		#endregion
		#endregion
	}
}
