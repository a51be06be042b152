/*
 * Hosts a PanSliderControl on a ToolStrip or StatusStrip, forwarding the Pan value and write-only
 * left and right amplitudes to it and relaying its PanChanged event to listeners on the host. The
 * handler is added in OnSubscribeControlEvents and removed in OnUnsubscribeControlEvents,
 * following the ToolStripControlHost hooks. Unless sized otherwise, the item starts at 80 by 16
 * pixels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace com.selraren.CallBrowser
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    [DesignerCategory("code")]
    public class ToolStripPanSliderControl : ToolStripControlHost
    {
        #region Public Events

        /// <summary>
        /// Fires when the pan changed.
        /// </summary>
        public event EventHandler PanChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the PanSlider displayed on the ToolStrip.
        /// </summary>
        public PanSliderControl PanSlider
        {
            // Returns null if the hosted control is not a PanSliderControl.
            get { return Control as PanSliderControl; }
        }

        #endregion

        #region Public Constructor

        /// <summary>
        /// Creates a new ToolStripPanSlider, which hosts a
        /// PanSlider control.
        /// </summary>
        public ToolStripPanSliderControl()
            : base(CreateControlInstance())
        {
            
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Runs inside the base constructor call, so it must be static.
        /// </summary>
        private static Control CreateControlInstance()
        {
            PanSliderControl t = new PanSliderControl();

            return t;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the value assigned to the Pan property of the hosted
        /// PanSlider control.
        /// </summary>
        [DefaultValue(0f)]
        public float Pan
        {
            // DefaultValue only tells the designer that 0 need not be serialized; the value read
            // here always comes from the hosted slider.
            get {;
                return PanSlider.Pan; }
            set { PanSlider.Pan = value; }
        }

        /// <summary>
        /// Write-only: values go straight to the slider and cannot be read back through the host.
        /// </summary>
        public float LeftAmplitude
        {
            set { PanSlider.LeftAmplitude = value; }
        }
        public float RightAmplitude {
            set { PanSlider.RightAmplitude = value; }
        }
        
        #endregion

        #region Control Event Subscription

        protected override void OnSubscribeControlEvents(Control control)
        {
            
            base.OnSubscribeControlEvents(control);

            PanSliderControl panSlider = control as PanSliderControl;
            // Uses the same handler method that the unsubscribe override removes, so the two stay
            // balanced.
            panSlider.PanChanged += new System.EventHandler(panSlider_PanChanged);

        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
 
            base.OnUnsubscribeControlEvents(control);

            PanSliderControl volumeSlider = control as PanSliderControl;
            volumeSlider.PanChanged -= new System.EventHandler(panSlider_PanChanged);

        }
        #endregion
        #region Control Event Firing


        private void panSlider_PanChanged(Object sender, EventArgs e)
        {
            if (PanChanged != null)
            {
                // Re-raised with the slider as sender, not this host item.
                PanChanged(sender, e);
            }
        }

        
        #endregion

   
        /// <summary>
        /// The base uses this as the item's size when no other size is set.
        /// </summary>
        protected override Size DefaultSize
        {
            get { return new Size(80, 16); }
        }

    }
}
