/*
 * Shows a form as a modal "sheet" inside its root form's own controls instead of as a separate
 * window, with a translucent overlay placed over the root's other controls. ShowDialog(Form) calls
 * ShowMe, which finds the root form and any enclosing sheet, saves focus, mouse capture and root
 * size, then inserts the overlay and the sheet at the front of the root's controls. ShowDialog
 * then pumps Application.DoEvents until DialogResult is set or stopEventLoop is raised, and HideMe
 * undoes each step. A nested sheet suspends its parent sheet's overlay and resumes it on hide.
 * CenterMe keeps the sheet centred and enlarges the root when the sheet does not fit, and closing
 * or disposing the root or parent ends the loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

namespace com.selraren
{
	/// <summary>
	/// This class is not thread safe.
	/// SheetForm: each SheetForm dims the sheets in the parent sheets successively
	/// </summary>
	public class SheetForm : BaseForm
	{
		// Fields that are relevant only in an active state.
		private Form rootForm;
		/// <summary>
		/// The sheet whose overlay this one suspends while shown; found by DetectParents and
		/// cleared by HideMe.
		/// </summary>
		private SheetForm parentSheetForm;
		/// <summary>
		/// Saved by SaveFocusAndMouseCapture before the sheet appears and given back by
		/// RestoreFocusAndMouseCapture after it is removed.
		/// </summary>
		private Control mouseCaptureControl;
		private Control focusControl;
		private Form parent;	// immediate parent of the sheet form. rootForm may or may not be the into consideration.
		/// <summary>
		/// Ends the polling loop in ShowDialog; raised by HideMe, by the closing and disposal
		/// handlers, and when ShowMe hits an ObjectDisposedException.
		/// </summary>
		private bool stopEventLoop;
		/// <summary>
		/// Set only when the root form starts closing; ShowDialog checks it after the loop and
		/// posts Close to rootForm if that is still set and has a handle.
		/// </summary>
		private bool closeParent;
		// The translucid overlay.
		private TransparentOverlay overlay;

		#region variables to remember and restore the state of the root window.
		/// <summary>
		/// Mirrored onto the overlay by the OverlayEnabled setter; DetectParents checks it when
		/// picking a sibling sheet as parent.
		/// </summary>
		private bool overlayEnabled = true;
		private bool originAutoSize;		// On our measurements, AutoSize=true is already enough for the formular to be resizable (useful when the window opens on a screen with a higher resolution)
		/// <summary>
		/// A width of 0 means "not saved yet", so SaveRootFormSize records the root's size only on
		/// the first showing of this instance.
		/// </summary>
		private Size originSize = new Size(0, 0);

		/// <summary>
		/// Kept as a field so CenterMe can detach and reattach the same delegate around its own
		/// Size and Location changes.
		/// </summary>
		private EventHandler sheetFormSizeChangedEventHandler;
		/// <summary>
		/// Tracks whether the root resize handler is attached, so enabling and disabling are
		/// idempotent and can report the previous state.
		/// </summary>
		private bool rootFormSizeChangedEventHandlerEnabled;
		private EventHandler rootFormSizeChangedEventHandler;
		private LayoutEventHandler rootFormLayoutEventHandler;
		#endregion

		/// <summary>
		/// True when the Mono runtime type exists; selects SizeChanged instead of Layout for
		/// tracking root resizes.
		/// </summary>
		private bool inMono;
		/// <summary>
		/// Guards ShowMe and HideMe so each runs once per showing.
		/// </summary>
		private bool shown;
		private bool sentShown;
		/// <summary>
		/// When false the form is an ordinary top-level window and ShowDialog(Form) falls back to
		/// Form.ShowDialog.
		/// </summary>
		private bool showAsSheet;
		private Label titleBar;

		/// <summary>
		/// A sheet is made non-top-level because WinForms refuses to add a top-level control to
		/// another control's Controls collection, which ShowMe does.
		/// </summary>
		public SheetForm(bool showAsSheet = true)
		{
			inMono = Type.GetType("Mono.Runtime") != null;
			this.showAsSheet = showAsSheet;
			InitializeComponent();
			this.sheetFormSizeChangedEventHandler = new EventHandler(SheetForm_SizeChanged);
			this.SizeChanged += this.sheetFormSizeChangedEventHandler;
			this.TopLevel = !showAsSheet;
			this.shown = false;
			this.sentShown = false;
		}

		public SheetForm():this(true)
		{
            
		}

        /// <summary>
        /// Only searches when rootForm is unset. The first loop walks up from parent and stops at
        /// the first SheetForm, including parent itself, recording it as parentSheetForm; the
        /// second loop then continues to the outermost Form. Without a sheet the first loop already
        /// ends at the outermost Form. Example: sheet A lives inside Main; B.ShowDialog(A) sets
        /// parentSheetForm to A and rootForm to Main. A null parent leaves rootForm null.
        /// </summary>
        private void DetectParents(Form parent)
		{
			Control c;
			Form f;

			this.parent = parent;
			if (this.rootForm == null)
			{
				// Find root: We found that the exact root is rarely what you want here, because often the root is more complicated than just one level deep and often one wants the serial ParentForm -> RootForm -> RootFormOfRootForm -> ... to be in the district of usefulness.
				c = parent;
				f = parent;
				while (c != null)
				{
					if (c is Form)
					{
						f = (Form)c;
						if (f is SheetForm)
						{
							this.parentSheetForm = (SheetForm)f;
							break;
						}
					}
					c = c.Parent;
				}
				if (f is SheetForm)
				{
					c = f;
					while (c != null)
					{
						if (c is Form)
						{
							f = (Form)c;
						}
						c = c.Parent;
					}
				}
				this.rootForm = f;
			}
			// Fallback when no sheet is an ancestor, e.g. ShowDialog(Main) while a sheet is
			// already up on Main: the first direct child of the root that is a SheetForm with its
			// overlay enabled becomes the parent sheet.
			if ((this.parentSheetForm == null) && (this.rootForm != null))
			{
				foreach(Control ctrl in rootForm.Controls)
                {
					var tempSheetForm = ctrl is SheetForm ? (SheetForm)ctrl: null;
					if(tempSheetForm!=null && tempSheetForm.OverlayEnabled)
                    {
						this.parentSheetForm = tempSheetForm;
						break;
                    }
                }
			}
		}

		/// <summary>
		/// Depth-first, pre-order search returning the first control with Capture set, or null for
		/// a null argument or when none has it.
		/// </summary>
		private Control FindMouseCapture(Control parent)
		{
			Control result;
			Control c;

			result = null;
			if (parent != null)
			{
				if (parent.Capture)
				{
					result = parent;
				}
				else
				{
					foreach(Control cc in parent.Controls)
					{
						c = FindMouseCapture(cc);
						if (c != null)
						{
							result = c;
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same depth-first search as FindMouseCapture, but for the control that has focus.
		/// </summary>
		private Control FindFocus(Control parent)
		{
			Control result;
			Control c;

			result = null;
			if (parent != null)
			{
				if (parent.Focused)
				{
					result = parent;
				}
				else
				{
					foreach(Control cc in parent.Controls)
					{
						c = FindFocus(cc);
						if (c != null)
						{
							result = c;
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only leaf controls are returned, and only if CanFocus. Among children, the one with the
		/// lowest TabIndex that yields a focusable leaf wins; ties keep the earlier child because
		/// the comparison is strict. Example: children with TabIndex 2 and 0, both focusable: 2 is
		/// taken first, then 0 replaces it. A child with no focusable leaf does not lower the
		/// threshold.
		/// </summary>
		private Control GetFirstFocusableControl(Control me)
		{
			Control result, c;
			int firstTabIndex;

			result = null;
			if (me.Controls.Count > 0)
			{
				firstTabIndex = int.MaxValue;
				foreach(Control cc in me.Controls)
				{
					if (cc.TabIndex < firstTabIndex)
					{
						c = GetFirstFocusableControl(cc);
						if (c != null)
						{
							firstTabIndex = cc.TabIndex;
							result = c;
						}
					}
				}
			}
			else
			{
				if (me.CanFocus)
				{
					result = me;
				}
			}
			return result;
		}

		private void SetFocusOnFirstFocusableControl(Control me)
		{
			Control c;

			c = GetFirstFocusableControl(me);
			if (c != null)
			{
				c.Focus();
			}
		}

		/// <summary>
		/// Capture is released after saving so a root control no longer receives all mouse input
		/// while the sheet covers it.
		/// </summary>
		private void SaveFocusAndMouseCapture()
		{
			this.mouseCaptureControl = FindMouseCapture(rootForm);
			this.focusControl = FindFocus(rootForm);
			if (this.mouseCaptureControl != null)
			{
				this.mouseCaptureControl.Capture = false;
			}
		}

		/// <summary>
		/// Each restore step swallows its own exceptions, so a failure restoring capture still lets
		/// focus be restored.
		/// </summary>
		private void RestoreFocusAndMouseCapture()
		{
			this.Capture = false;
			try
			{
				if (this.mouseCaptureControl != null) {
					this.mouseCaptureControl.Capture = true;
				}
			}
			catch
			{}
			try
			{
				if (this.focusControl != null)
				{
					this.focusControl.Focus();
				}
			}
			catch
			{}
		}

		private void EnableParentFormClosingHandler()
		{
			this.parent.FormClosing += parentForm_FormClosing;
			this.parent.Disposed += parentForm_Disposed;
		}

		/// <summary>
		/// Null check because parentForm_Disposed may already have cleared parent.
		/// </summary>
		private void DisableParentFormClosingHandler()
		{
			if (this.parent != null)
			{
				this.parent.FormClosing -= parentForm_FormClosing;
				this.parent.Disposed -= parentForm_Disposed;
			}
		}

		private void EnableRootFormClosingHandler()
		{
			this.rootForm.FormClosing += rootForm_FormClosing;
			this.rootForm.Disposed += rootForm_Disposed;
		}

		/// <summary>
		/// No null check; HideMe calls this only when rootForm is set.
		/// </summary>
		private void DisableRootFormClosingHandler()
		{
			rootForm.FormClosing -= rootForm_FormClosing;
			rootForm.Disposed -= rootForm_Disposed;
		}

		/// <summary>
		/// The overlay is created before DetectParents so it can be handed to the parent sheet's
		/// SuspendOverlay. With layout suspended, the overlay and then the sheet are each moved to
		/// index 0, leaving the sheet in front of the overlay and the overlay in front of the
		/// root's other controls. DoEvents lets the sheet paint before Shown is raised. An
		/// ObjectDisposedException raises stopEventLoop so ShowDialog returns at once.
		/// </summary>
		private void ShowMe(Form parent)
		{
			if (!shown)
			{
				stopEventLoop = false;
				sentShown = false;
				shown = true;
				overlay = new TransparentOverlay(this);
				DetectParents(parent);
				try {
					if (rootForm != null)
					{
						SaveFocusAndMouseCapture();
						SaveRootFormSize();
						if (parentSheetForm != null){
								// Suspend overlay of the parent sheet form.
							if(parentSheetForm.rootForm != null)
							{
								// Adopts the parent sheet's host so both sheets share one root;
								// this runs after SaveRootFormSize has already recorded the
								// detected root.
								this.rootForm = parentSheetForm.rootForm;
							}
							parentSheetForm.SuspendOverlay(this.overlay);
						}
						RedrawControl.SuspendLayout(rootForm);
						rootForm.Controls.Add(overlay);
						rootForm.Controls.SetChildIndex(overlay, 0);
						Visible = false;
						rootForm.Controls.Add(this);
						rootForm.Controls.SetChildIndex(this, 0);

						AddTitleBar();
						CenterMe();
						EnableRootFormSizeChangedHandler();
						EnableRootFormClosingHandler();
						EnableParentFormClosingHandler();

						RedrawControl.ResumeLayout(rootForm);
					}
					// Runs even without a root; the setter needs the overlay created above.
					OverlayEnabled = true;
					this.Visible = true;
					SetFocusOnFirstFocusableControl(this);
					Application.DoEvents();
					SendShown();
				}
				catch(ObjectDisposedException)
				{
					this.stopEventLoop=true;
				}
			}
		}

		/// <summary>
		/// Runs once per instance: moves the caption into a 24-pixel Label docked at the top and
		/// clears the form's own Text. Colours start as the system caption colours, and the
		/// Theming.SetProperty callbacks may replace them.
		/// </summary>
		private void AddTitleBar()
        {
			if(this.titleBar==null)
            {
				string originalText=this.Text;
				this.Text = "";
				Color foreColor = SystemColors.ActiveCaptionText;
				Color backColor = SystemColors.ActiveCaption;
				Theming.SetProperty(v => { backColor = v; }, DefaultResources.themeTitleBarBackColor);
				Theming.SetProperty(v => { foreColor = v; }, DefaultResources.themeTitleBarForeColor);
				this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				this.titleBar = new Label() { Height = 24, Dock = DockStyle.Top, BackColor = backColor, Text = originalText, ForeColor = foreColor, TextAlign = ContentAlignment.MiddleLeft };
				this.Controls.Add(this.titleBar);
			}
		}

		/// <summary>
		/// Reverses ShowMe. The root's original size is restored before layout resumes, and the
		/// parent sheet's overlay is resumed with errors ignored. Every active-state field is then
		/// cleared, so the next ShowMe detects parents again.
		/// </summary>
		private void HideMe()
		{
			if (shown)
			{
				shown = false;
				stopEventLoop = true;
				DisableParentFormClosingHandler();
				if (rootForm != null)
				{
					DisableRootFormClosingHandler();
					DisableRootFormSizeChangedHandler();
					RedrawControl.SuspendLayout(rootForm);
					rootForm.Controls.Remove(this);
					rootForm.Controls.Remove(overlay);
					RestoreRootFormSize();
					RedrawControl.ResumeLayout(rootForm);
				}
				else
				{
					// Without a root there is no form to detach from, so only the flag is reset.
					rootFormSizeChangedEventHandlerEnabled = false;
				}
				try
				{
					if(parentSheetForm!=null){
						parentSheetForm.ResumeOverlay();
					}
				}
				catch
				{}
				RestoreFocusAndMouseCapture();
				overlay.Dispose();
				overlay = null;
				rootForm = null;
				parentSheetForm = null;
				mouseCaptureControl = null;
				focusControl = null;
				parent = null;
			}
		}

		/// <summary>
		/// The error-level Obsolete attribute makes direct calls fail at compile time; because
		/// these methods use new rather than override, calls through a Form reference still reach
		/// Form's own methods.
		/// </summary>
		[Obsolete("This is not supported in this class.", true)]
		new public void Show()
		{
			throw new NotSupportedException();
		}

		[Obsolete("This is not supported in this class.", true)]
		new public void Show(IWin32Window owner)
		{
			throw new NotSupportedException();
		}

		[Obsolete("This is not supported in this class.", true)]
		new public DialogResult ShowDialog()
		{
			throw new NotSupportedException();
		}

		[Obsolete("This is not supported in this class.", true)]
		new public DialogResult ShowDialog(IWin32Window owner)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Polls DoEvents every 10 ms until DialogResult leaves None, for example when a button
		/// sets it, or until stopEventLoop is raised. It returns the result of this showing while
		/// the DialogResult property goes back to its earlier value.
		/// </summary>
		new public virtual DialogResult ShowDialog(Form parent)
		{
			DialogResult oldResult;
			DialogResult result;

			if(!showAsSheet)
			{
				return base.ShowDialog();
			}
			// Save the result value to allow nesting ShowDialog()
			oldResult = DialogResult;
			DialogResult = DialogResult.None;
			ShowMe(parent);
			while ((DialogResult == DialogResult.None) && (!stopEventLoop))
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			HideMe();
			try
			{
				// Repaints the parent after the sheet is removed; errors are ignored.
				parent.Update();
			}
			catch
			{}
			result = DialogResult;
			DialogResult = oldResult;
			if (this.closeParent)
			{
				if (this.rootForm != null)
				{
					if (this.rootForm.IsHandleCreated)
					{
						this.rootForm.BeginInvoke((MethodInvoker)this.rootForm.Close);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The getter strips the two leading spaces the setter adds, so setting "Save" stores "
		/// Save" and reads back "Save"; any leading spaces of the caller's own are also trimmed.
		/// Null and empty values pass through unchanged.
		/// </summary>
		public override string Text
		{
			get
			{
				if (String.IsNullOrEmpty(base.Text))
				{
					return base.Text;
				}
				else
				{
					return base.Text.TrimStart();
				}
			}
			set
			{
				int x, y;

				if (String.IsNullOrEmpty(value))
				{
					base.Text = value;
				}
				else
				{
					// Because the window extends beyond the left and right window margins, we indent it by two spaces.
					x = ClientSize.Width;
					y = ClientSize.Height;
					base.Text = "  " + value;
					// Reapplies the client size captured before the caption change, keeping the
					// client area the same size.
					ClientSize = new Size(x, y);
				}
			}
		}

		/// <summary>
		/// With an empty caption, 22 is subtracted from the height: 300x200 becomes 300x178.
		/// Heights under 22 are stored unchanged.
		/// </summary>
		public override Size MinimumSize 
		{
			get
			{
				return base.MinimumSize;
			}
			set
			{
				// Treat as "undefined width" (as opposed to the internal representation)?
				if (String.IsNullOrEmpty(this.Text) && (value.Height >= 22))
				{
					base.MinimumSize = new Size(value.Width, value.Height - 22);
				}
				else
				{
					base.MinimumSize = value;
				}
			}
		}

		/// <summary>
		/// When false the sheet sits 10 pixels below the root's top edge; when true it is centred
		/// vertically.
		/// </summary>
		protected bool VerticalCenter
		{
			get;
			set;
		}

		public event EventHandler Shown;

		/// <summary>
		/// Does not call base.OnShown, so only this class's Shown event is raised here.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			// sentShown is set only when there are subscribers, so a showing without subscribers
			// leaves it false.
			if (!this.sentShown)
			{
				if (this.Shown != null)
				{
					this.sentShown = true;
					this.Shown(this, e);
				}
			}
		}

		private void SendShown()
		{
			EventArgs e;

			e = new EventArgs();
			this.OnShown(e);
		}

		/// <summary>
		/// The setter dereferences overlay, so it may only be used while the sheet is shown.
		/// </summary>
		private bool OverlayEnabled
		{
			get
			{
				return this.overlayEnabled;
			}
			set
			{
				this.overlayEnabled = value;
				this.overlay.OverlayVisible = value;
			}
		}

		/// <summary>
		/// No-op when this sheet is not shown, because overlay is null then.
		/// </summary>
		private void SuspendOverlay(TransparentOverlay newOverlay)
		{
			if (overlay != null)
			{
				overlay.Suspend(newOverlay);
			}
		}

		private void ResumeOverlay()
		{
			if (overlay != null)
			{
				overlay.Resume();
			}
		}

		/// <summary>
		/// Trace: root client area 400x300 and sheet 500x200. The width is capped at 380, so the
		/// sheet becomes 380x200; 380 is not greater than 380, so the root keeps its size; left =
		/// (400-380)/2 = 10 and top = 10. With AutoSize GrowAndShrink and a preferred width of 450,
		/// the sheet stays 450 wide, the root's client width grows to 470, and left = 10.
		/// </summary>
		private void CenterMe()
		{
			if (this.rootForm != null)
			{
				int rootclientwidth, rootclientheight, borderwidth, borderheight;
				int neededw, neededh;

				#region Determine root formular state.
				rootclientwidth = this.rootForm.ClientRectangle.Width;
				rootclientheight = this.rootForm.ClientRectangle.Height;
				borderwidth = this.rootForm.Width - rootclientwidth;
				borderheight = this.rootForm.Height - rootclientheight;
				#endregion

				#region Determine the needed size of this formular.
				neededw = this.Width;
				neededh = this.Height;
				if (neededw > (rootclientwidth - 20))
				{
					neededw = rootclientwidth - 20;
				}
				if (neededh > (rootclientheight - 20))
				{
					neededh = rootclientheight - 20;
				}
				if (this.AutoSize && (this.AutoSizeMode == AutoSizeMode.GrowAndShrink))
				{
					if (neededw < this.PreferredSize.Width)
					{
						neededw = this.PreferredSize.Width;
					}
					if (neededh < this.PreferredSize.Height)
					{
						neededh = this.PreferredSize.Height;
					}
				}
				if ((this.Width != neededw) || (this.Height != neededh))
				{
					// Detached so this resize does not re-enter CenterMe through
					// SheetForm_SizeChanged.
					this.SizeChanged -= this.sheetFormSizeChangedEventHandler;
					Size = new Size(neededw, neededh);
					this.SizeChanged += this.sheetFormSizeChangedEventHandler;
				}
				#endregion

				#region Determine the needed size of the root formular.
				neededw = this.Width;
				neededh = this.Height;
				if (neededw > (rootclientwidth - 20))
				{
					rootclientwidth = neededw + 20;
				}
				if (neededh > (rootclientheight - 20))
				{
					rootclientheight = neededh + 20;
				}
				if ((this.rootForm.ClientRectangle.Width != rootclientwidth) || (this.rootForm.ClientRectangle.Height != rootclientheight))
				{
					bool detectedrootformsizechanged;

					// The root resize handler is detached so this resize does not re-enter
					// CenterMe, then restored to its earlier state. Root AutoSize is turned off so
					// the explicit size sticks; RestoreRootFormSize puts it back later.
					detectedrootformsizechanged = DisableRootFormSizeChangedHandler();
					this.rootForm.AutoSize = false;
					this.rootForm.Size = new Size(rootclientwidth + borderwidth, rootclientheight + borderheight);
					RestoreRootFormSizeChangedHandler(detectedrootformsizechanged);
				}
				#endregion

				#region Center the sheet form
				int left = (rootclientwidth - this.Width) / 2;
				if (left < 0)
				{
					left = 0;
				}
				int top = VerticalCenter ? ((rootclientheight - this.Height) / 2) : 10;
				if (top < 0)
				{
					top = 0;
				}
				if ((Location.X != left) || (Location.Y != top))
				{
					this.SizeChanged -= this.sheetFormSizeChangedEventHandler;
					Location = new Point(left, top);
					this.SizeChanged += this.sheetFormSizeChangedEventHandler;
				}
				#endregion
			}
		}

		private void SaveRootFormSize()
		{
			if (this.originSize.Width == 0)
			{
				this.originAutoSize = this.rootForm.AutoSize;
				this.originSize = this.rootForm.Size;
			}
		}

		/// <summary>
		/// The saved size is reapplied only when AutoSize was off.
		/// </summary>
		private void RestoreRootFormSize()
		{
			this.rootForm.AutoSize = this.originAutoSize;
			if (!this.originAutoSize)
			{
				this.rootForm.Size = this.originSize;
			}
		}

		private void RestoreRootFormSizeChangedHandler(bool oldState)
		{
			if (oldState)
			{
				EnableRootFormSizeChangedHandler();
			}
			else
			{
				DisableRootFormSizeChangedHandler();
			}
		}

		/// <summary>
		/// Returns the previous state. Under Mono it attaches to SizeChanged, elsewhere to Layout;
		/// each delegate is created lazily and reused so the same instance is later removed.
		/// </summary>
		private bool EnableRootFormSizeChangedHandler()
		{
			bool oldState;

			oldState = this.rootFormSizeChangedEventHandlerEnabled;
			if (!oldState)
			{
				if(inMono)
				{
					if (this.rootFormSizeChangedEventHandler == null)
					{
						this.rootFormSizeChangedEventHandler = new EventHandler(parentForm_SizeChanged);
					}
					this.rootForm.SizeChanged += this.rootFormSizeChangedEventHandler;
				}
				else
				{
					if (this.rootFormLayoutEventHandler == null)
					{
						this.rootFormLayoutEventHandler = new LayoutEventHandler(this.parentForm_Layout);
					}
					this.rootForm.Layout += this.rootFormLayoutEventHandler;
				}
				this.rootFormSizeChangedEventHandlerEnabled = true;
			}
			return oldState;
		}

		private bool DisableRootFormSizeChangedHandler()
		{
			bool oldState;

			oldState = this.rootFormSizeChangedEventHandlerEnabled;
			if (oldState)
			{
				if (inMono)
				{
					if (this.rootFormSizeChangedEventHandler == null)
					{
						this.rootFormSizeChangedEventHandler = new EventHandler(parentForm_SizeChanged);
					}
					this.rootForm.SizeChanged -= this.rootFormSizeChangedEventHandler;
				}
				else
				{
					if (this.rootFormLayoutEventHandler == null)
					{
						this.rootFormLayoutEventHandler = new LayoutEventHandler(this.parentForm_Layout);
					}
					this.rootForm.Layout -= this.rootFormLayoutEventHandler;
				}
				this.rootFormSizeChangedEventHandlerEnabled = false;
			}
			return oldState;
		}

		/// <summary>
		/// WM_SYSCOMMAND with SC_CLOSE is swallowed, so system close requests do nothing. For
		/// sheets, WM_NCLBUTTONDOWN on the caption (HTCAPTION, 2) is also swallowed, so the sheet
		/// cannot be dragged.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// Eliminate the system menu.
			if (m.Msg == 0x0112) // WM_SYSCOMMAND
			{
				if (m.WParam.ToInt32() == 0xF060) // SC_CLOSE
				{
					return;
				}
			}

			// Suppress the movement of the form if showing it as a sheet.
			if (this.showAsSheet && (m.Msg == 0xA1) && (m.WParam.ToInt32() == 2))
			{
				return;
			}

			base.WndProc (ref m);
		}

		/// <summary>
		/// Forces the root's close to proceed, flags closeParent, stops the loop and closes the
		/// sheet, which runs HideMe through SheetForm_FormClosing.
		/// </summary>
		private void rootForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = false;
			this.closeParent = true;
			this.stopEventLoop = true;
			this.Close();
		}

		/// <summary>
		/// Unlike the root case, the parent's closing only ends the sheet and does not set
		/// closeParent.
		/// </summary>
		private void parentForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.stopEventLoop = true;
			this.Close();
		}

		/// <summary>
		/// Clearing rootForm makes HideMe skip removing the controls and restoring the root's size.
		/// </summary>
		private void rootForm_Disposed(object sender, EventArgs e)
		{
			this.rootForm = null;
			this.stopEventLoop = true;
		}

		private void parentForm_Disposed(object sender, EventArgs e)
		{
			this.parent = null;
			this.stopEventLoop = true;
		}

		/// <summary>
		/// Reacts only when the root itself is the affected component, not on layouts caused by its
		/// children.
		/// </summary>
		private void parentForm_Layout(object sender, LayoutEventArgs e)
		{
			if (Object.ReferenceEquals(e.AffectedComponent, this.rootForm))
			{
				this.CenterMe();
			}
		}

		private void parentForm_SizeChanged(object sender, EventArgs e)
		{
			this.CenterMe();
		}

		/// <summary>
		/// Wired in InitializeComponent, so closing the sheet always unwinds ShowMe's changes.
		/// </summary>
		private void SheetForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.HideMe();
		}

		private void SheetForm_SizeChanged(object sender, EventArgs e)
		{
			this.CenterMe();
		}

		NativeForm parentWindow;
		/// <summary>
		/// While the sheet has a parent, every visibility change builds a new NativeForm from
		/// ParentForm and this sheet; the field keeps only the latest one.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Parent != null)
			{
				try
				{
					// Create the parent window in order to support modal child windows.
					// Even if a parent window can not resume after the child window closes, it is still useful.
					this.parentWindow = new NativeForm(this.ParentForm, this);
				}
				catch (ObjectDisposedException)
				{
				}
			}
		}

		// Designer stuff
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
			this.SuspendLayout();
			// 
			// SheetForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(426, 403);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SheetForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SheetForm_FormClosing);
			this.ResumeLayout(false);

		}
        #endregion
    }

}
