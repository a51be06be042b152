/*
 * Hosts a VolumeSlider on a ToolStrip or StatusStrip, passing its Volume through and re-raising
 * the slider's VolumeChanged event as the host's own. The handler is attached in
 * OnSubscribeControlEvents and detached in OnUnsubscribeControlEvents, the hooks
 * ToolStripControlHost calls for the hosted control, so host listeners hear changes from the
 * slider.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace com.selraren
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    [DesignerCategory("code")]
    public class ToolStripVolumeSliderControl : ToolStripControlHost
    {
        #region Public Events
        
        /// <summary>
        /// Fires when the volume changed.
        /// </summary>
        public event EventHandler VolumeChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the VolumeSlider displayed on the ToolStrip.
        /// </summary>
        public VolumeSlider VolumeSlider
        {
            // Null when the hosted control is not a VolumeSlider.
            get { return Control as VolumeSlider; }
        }

        #endregion

        #region Public Constructor

        /// <summary>
        /// Creates a new ToolStripVolumeSlider, which hosts a
        /// VolumeSlider control.
        /// </summary>
        public ToolStripVolumeSliderControl() : base(CreateControlInstance())
        {
            
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Static because it supplies the control to the base constructor before the instance
        /// exists.
        /// </summary>
        private static Control CreateControlInstance()
        {
            VolumeSlider t = new VolumeSlider();

            return t;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the value assigned to the Volume property of the hosted
        /// VolumeSlider control.
        /// </summary>
        [DefaultValue(0f)]
        public float Volume
        {
            // DefaultValue(0f) only affects designer serialization; the value read here always
            // comes from the slider.
            get { return VolumeSlider.Volume; }
            set { 
                VolumeSlider.Volume = value;
                 }
        }
        
        #endregion

        #region Control Event Subscription

        protected override void OnSubscribeControlEvents(Control control)
        {
            
            base.OnSubscribeControlEvents(control);

            VolumeSlider volumeSlider = control as VolumeSlider;
            // Same handler method as the one removed in OnUnsubscribeControlEvents, so the -=
            // there matches this +=.
            volumeSlider.VolumeChanged += new System.EventHandler(volumeSlider_VolumeChanged);

        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
 
            base.OnUnsubscribeControlEvents(control);

            VolumeSlider volumeSlider = control as VolumeSlider;
            volumeSlider.VolumeChanged -= new System.EventHandler(volumeSlider_VolumeChanged);

        }
        #endregion
        #region Control Event Firing


        private void volumeSlider_VolumeChanged(Object sender, EventArgs e)
        {
            if (VolumeChanged != null)
            {
                // The sender stays the slider, so handlers receive the VolumeSlider rather than
                // this item.
                VolumeChanged(sender, e);
            }
        }

        
        #endregion

   

    }
}
