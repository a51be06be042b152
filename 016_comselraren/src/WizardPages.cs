/*
 * Turns a TabControl into a step-by-step wizard with hidden tab headers and no keyboard page
 * switching. Steps maps each position to a page name plus optional validate, enter and leave
 * delegates. The host assigns outside Next, Back, Finish and Cancel buttons, whose Click handlers
 * move currentStepIdx, select the matching tab and run those delegates. After each successful
 * move, ValidatePage runs the step's check, sets the buttons and the owner's AcceptButton, and
 * raises PageValidated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class WizardPages : TabControl
    {
        /// <summary>
        /// Returning false refuses: the page is invalid, or entering or leaving is refused.
        /// </summary>
        public delegate bool ActionDelegate();

        #region Wizard step

        /// <summary>
        /// Binds one wizard position to a tab page by name; a null delegate counts as returning
        /// true.
        /// </summary>
        public class Step
        {
            public string pageName;
            public ActionDelegate validateAction;
            public ActionDelegate inAction;
            public ActionDelegate outAction;

            public Step() : this(null)
            {
            }

            public Step(TabPage page)
            {
                // A null page leaves pageName null, and Next and Back never move onto a step whose
                // name is null or empty.
                this.pageName = page?.Name;
                this.validateAction = null;
                this.inAction = null;
                this.outAction = null;
            }
        }

        #endregion

        #region PageValidated event

        public class PageValidatedEventArgs : EventArgs
        {
            public PageValidatedEventArgs(bool valid, Step step)
            {
                this.Valid = valid;
                this.Step = step;
            }

            public bool Valid { get; }

            public Step Step { get; }
        }

        public delegate void PageValidatedEvent(object sender, PageValidatedEventArgs e);

        /// <summary>
        /// Events start with an empty handler, so they can be raised without a null check.
        /// </summary>
        public event PageValidatedEvent PageValidated = delegate { };

        #endregion

        #region Finished event

        public delegate void FinishedEvent(object sender);

        public event FinishedEvent Finished = delegate { };

        #endregion

        #region Canceled event

        public delegate void CanceledEvent(object sender);

        public event CanceledEvent Canceled = delegate { };

        #endregion

        /// <summary>
        /// Index into Steps of the current page; only Next, Back and Reset change it.
        /// </summary>
        int currentStepIdx = 0;
        Button buttonNext;
        Button buttonBack;
        Button buttonFinish;
        Button buttonCancel;
        Step[] steps;

        public Step[] Steps
        {
            get
            {
                return steps;
            }
            set
            {
                // Setting Steps resizes the control to the largest page content and revalidates at
                // once, so buttons assigned earlier get their state now. Steps must not be empty,
                // since ValidatePage reads Steps[currentStepIdx].
                steps = value;

                AutoSizePages();

                ValidatePage();
            }
        }

        /// <summary>
        /// Re-entry guard for ValidatePage, true while a validation is running.
        /// </summary>
        public bool ValidatingPage { get; set; }

        public Form OwnerForm { get; set; }

        #region Navigation buttons

        public Button ButtonNext
        {
            get
            {
                return buttonNext;
            }

            // Moving the Click handler from the old button to the new one means only the newly
            // assigned button advances the wizard.
            set
            {
                if (this.buttonNext != value)
                {
                    if (this.buttonNext != null)
                    {
                        buttonNext.Click -= new EventHandler(this.ButtonNext_Click);
                    }

                    this.buttonNext = value;

                    if (this.buttonNext != null)
                    {
                        buttonNext.Click += new EventHandler(this.ButtonNext_Click);
                    }
                }
            }
        }

        public Button ButtonBack
        {
            get
            {
                return buttonBack;
            }

            set
            {
                if (this.buttonBack != value)
                {
                    if (this.buttonBack != null)
                    {
                        buttonBack.Click -= new EventHandler(this.ButtonBack_Click);
                    }

                    this.buttonBack = value;

                    if (this.buttonBack != null)
                    {
                        buttonBack.Click += new EventHandler(this.ButtonBack_Click);
                    }
                }
            }
        }

        public Button ButtonFinish
        {
            get
            {
                return buttonFinish;
            }

            set
            {
                if (this.buttonFinish != value)
                {
                    if (this.buttonFinish != null)
                    {
                        buttonFinish.Click -= new EventHandler(this.ButtonFinish_Click);
                    }

                    this.buttonFinish = value;

                    if (this.buttonFinish != null)
                    {
                        buttonFinish.Click += new EventHandler(this.ButtonFinish_Click);
                    }
                }
            }
        }

        public Button ButtonCancel
        {
            get
            {
                return buttonCancel;
            }

            set
            {
                if (this.buttonCancel != value)
                {
                    if (this.buttonCancel != null)
                    {
                        buttonCancel.Click -= new EventHandler(this.ButtonCancel_Click);
                    }

                    this.buttonCancel = value;

                    if (this.buttonCancel != null)
                    {
                        buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
                    }
                }
            }
        }

        #endregion

        #region Routines to hide the tab headers outside design mode and suppress keyboard page switching

        /// <summary>
        /// Outside design mode, answers TCM_ADJUSTRECT with 1 and skips the default handling, so no
        /// header area is reserved and pages fill the control; the designer still shows tabs.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int TCM_ADJUSTRECT = 0x1328;

            if (m.Msg == TCM_ADJUSTRECT)
            {
                if (!DesignMode)
                {
                    m.Result = (IntPtr)1;
                    return;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Ctrl+Tab skips the base handling, and Ctrl+Alt+Left/Right are marked handled, so neither
        /// shortcut switches pages.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs ke)
        {
            if (ke.Control && (ke.KeyCode == Keys.Tab))
            {
                return;
            }
            if (ke.Control && ke.Alt)
            {
                if ((ke.KeyCode == Keys.Left) || (ke.KeyCode == Keys.Right))
                {
                    ke.Handled = true;
                    return;
                }
            }

            base.OnKeyDown(ke);
        }

        #endregion

        #region Routines for "inAction" and "outAction"

        /// <summary>
        /// Runs the current step's inAction; the result is true when there is none.
        /// </summary>
        private bool OnEnterPage()
        {
            bool ret = true;

            if (Steps[currentStepIdx].inAction != null)
            {
                ret = Steps[currentStepIdx].inAction.Invoke();
            }

            return ret;
        }

        /// <summary>
        /// Runs the current step's outAction; the result is true when there is none.
        /// </summary>
        private bool OnLeavePage()
        {
            bool ret = true;

            if (Steps[currentStepIdx].outAction != null)
            {
                ret = Steps[currentStepIdx].outAction.Invoke();
            }

            return ret;
        }

        #endregion

        #region Other routines

        // Set step to first page
        public void Reset()
        {
            // Only the index changes; the selected tab, the buttons and PageValidated stay as they
            // are until a later ValidatePage or navigation.
            currentStepIdx = 0;
        }

        // Check, whether all data for the current page is available
        public void ValidatePage()
        {
            try
            {
                if (!this.ValidatingPage)
                {
                    this.ValidatingPage = true;

                    // Next or Finish is enabled only when Steps is set and the current step's
                    // validateAction, if any, returns true.
                    bool enableNextOrFinish = (Steps != null) && ((Steps[currentStepIdx].validateAction != null) ? Steps[currentStepIdx].validateAction.Invoke() : true);

                    SetNavigationButtonStates(enableNextOrFinish);

                    // Subscribers get the result and the current Step, or null when Steps is
                    // unset.
                    PageValidated(this, new PageValidatedEventArgs(enableNextOrFinish, Steps?[currentStepIdx]));

                    this.ValidatingPage = false;
                }
            }
            catch (ObjectDisposedException)
            {
                // Ignore 
            }
        }

        /// <summary>
        /// Sizes the whole control to fit the largest preferred size of any page's first child,
        /// plus the margin between a page and that child. For example, a 200x150 page holding a
        /// 180x130 panel, with a largest preferred size of 300x200, gives 320x220. The margin comes
        /// from the last page with a child, and childless pages are ignored.
        /// </summary>
        public void AutoSizePages()
        {
            Size diffSize = new Size(0, 0);
            Size controlsSize = new Size(0, 0);

            foreach (TabPage page in base.TabPages)
            {
                if (page.Controls.Count > 0)
                {
                    // <--- first child is the panel control
                    Control pageControl = page.Controls[0];
                    if (pageControl != null)
                    {
                        if (controlsSize.Height < pageControl.PreferredSize.Height)
                        {
                            controlsSize.Height = pageControl.PreferredSize.Height;
                        }
                        if (controlsSize.Width < pageControl.PreferredSize.Width)
                        {
                            controlsSize.Width = pageControl.PreferredSize.Width;
                        }
                        diffSize = page.Size - pageControl.Size;
                    }
                }
            }

            this.Size = controlsSize + diffSize;
        }

        /// <summary>
        /// With 3 steps at index 2, nextIsPossible is false, so Next hides and Finish shows; both
        /// take the page's validity as their enabled state. Finish is only updated when a Next
        /// button exists.
        /// </summary>
        private void SetNavigationButtonStates(bool pageIsValid)
        {
            int numSteps = Steps?.Length ?? 0;

            if (buttonBack != null)
            {
                buttonBack.Visible = (currentStepIdx > 0);
            }

            if (buttonNext != null)
            {
                bool nextIsPossible = currentStepIdx < (numSteps - 1);
                buttonNext.Visible = nextIsPossible;
                buttonNext.Enabled = pageIsValid;

                if (buttonFinish != null)
                {
                    buttonFinish.Visible = !nextIsPossible;
                    buttonFinish.Enabled = pageIsValid;
                }
            }

            // Enter goes to whichever of Next or Finish is visible and enabled, else to no button.
            // Visible reads false while any parent is hidden, so this may clear AcceptButton
            // before the form is shown.
            if ((buttonNext != null) && buttonNext.Enabled && buttonNext.Visible)
            {
                if (OwnerForm != null)
                {
                    OwnerForm.AcceptButton = buttonNext;
                }
            }
            else if ((buttonFinish != null) && buttonFinish.Enabled && buttonFinish.Visible)
            {
                if (OwnerForm != null)
                {
                    OwnerForm.AcceptButton = buttonFinish;
                }
            }
            else
            {
                if (OwnerForm != null)
                {
                    OwnerForm.AcceptButton = null;
                }
            }
        }

        /// <summary>
        /// Function performs transition to the next wizard page
        /// </summary>
        private void ButtonNext_Click(object sender, EventArgs e)
        {
            // The current page's outAction must agree before leaving, and it has already run even
            // if the next page then refuses.
            if (OnLeavePage())
            {
                if ((currentStepIdx < (Steps.Length - 1)) && !string.IsNullOrEmpty(Steps[currentStepIdx + 1].pageName))
                {
                    // The index moves before SelectTab so inAction sees the new step; if inAction
                    // refuses, the index and tab go back and no revalidation happens.
                    currentStepIdx++;
                    SelectTab(Steps[currentStepIdx].pageName);
                    if (!OnEnterPage())
                    {
                        currentStepIdx--;
                        SelectTab(Steps[currentStepIdx].pageName);
                    }
                    else
                    {
                        ValidatePage();
                    }
                }
            }
        }

        /// <summary>
        /// Going back runs the previous page's inAction but not the current page's outAction, and
        /// undoes the move if inAction refuses.
        /// </summary>
        private void ButtonBack_Click(object sender, EventArgs e)
        {
            //<--- previous page
            if ((currentStepIdx > 0) && !string.IsNullOrEmpty(Steps[currentStepIdx - 1].pageName))
            {
                currentStepIdx--;
                SelectTab(Steps[currentStepIdx].pageName);
                if (!OnEnterPage())
                {
                    currentStepIdx++;
                    SelectTab(Steps[currentStepIdx].pageName);
                }
                else
                {
                    ValidatePage();
                }
            }
        }

        //perform finishing operations
        private void ButtonFinish_Click(object sender, EventArgs e)
        {
            // Finished is raised only after the current page's outAction agrees; the index does
            // not change.
            if (OnLeavePage())
            {
                Finished(this);
            }
        }

        // Perform cancel operations
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Canceled(this);
        }

        /// <summary>
        /// Checks Finish before Next and acts like a click on the first that is visible and
        /// enabled; both buttons must be assigned, since their state is read directly.
        /// </summary>
        public void NextOrFinish()
        {
            if (buttonFinish.Visible && buttonFinish.Enabled)
            {
                ButtonFinish_Click(null, null);
            }
            else if (buttonNext.Visible && buttonNext.Enabled)
            {
                ButtonNext_Click(null, null);
            }
        }

        #endregion
    }
}
