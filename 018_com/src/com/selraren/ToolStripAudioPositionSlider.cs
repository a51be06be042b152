/*
 * Wraps an AudioPositionSlider so it can sit on a ToolStrip or StatusStrip, exposing its TotalTime
 * and CurrentTime and re-raising its PositionChanged event as the host's own. The host subscribes
 * to the slider in the ToolStripControlHost subscribe hook and unsubscribes in the matching hook,
 * so handlers attached to the host see slider moves. It also stretches to fill whatever width the
 * other items on the parent strip leave free.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace com.selraren
{
    [DesignerCategory("code")]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripAudioPositionSliderControl : ToolStripControlHost
    {
        #region Public Properties
    
        /// <summary>
        /// Gets the AudioPositionSlider displayed on the ToolStrip.
        /// </summary>
        public AudioPositionSlider AudioPositionSlider
        {
            // Returns null if the hosted control is not an AudioPositionSlider.
            get { return Control as AudioPositionSlider; }
        }
        #endregion

        #region Public Events
        
        /// <summary>
        /// Fires when the position changed.
        /// </summary>
        public event EventHandler PositionChanged;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Creates a new ToolStripAudioPositionSlider, which hosts an
        /// AudioPositionSlider control.
        /// </summary>
        public ToolStripAudioPositionSliderControl() : base(CreateControlInstance())
        {
            
            
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Static because it runs in the base constructor call, before this instance exists.
        /// </summary>
        private static Control CreateControlInstance()
        {
            AudioPositionSlider t = new AudioPositionSlider();

            return t;
        }

        #endregion

        #region Public Properties

          public TimeSpan TotalTime
          {
              get { return AudioPositionSlider.TotalTime; }
              set 
              {
                  // Pass-through; the host keeps no copy of the time values.
                  AudioPositionSlider.TotalTime = value;
                  
              }
          }
        public TimeSpan CurrentTime
          {
              get { return AudioPositionSlider.CurrentTime; }
              set
              {
                  AudioPositionSlider.CurrentTime = value;
           
              }
          }
        #endregion


        #region Control Event Subscription

        protected override void OnSubscribeControlEvents(Control control)
        {
            
            base.OnSubscribeControlEvents(control);

            AudioPositionSlider apsc = control as AudioPositionSlider;
            // The handler must be the same method used in OnUnsubscribeControlEvents so that the
            // -= there removes it, since delegate equality compares target and method.
            apsc.PositionChanged += new System.EventHandler(audioPositionSlider_PositionChanged);

        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
 
            base.OnUnsubscribeControlEvents(control);

            AudioPositionSlider apsc = control as AudioPositionSlider;
            apsc.PositionChanged -= new System.EventHandler(audioPositionSlider_PositionChanged);

        }
        #endregion
        #region Control Event Firing


        private void audioPositionSlider_PositionChanged(Object sender, EventArgs e)
        {
            if (PositionChanged != null)
            {
                // The sender passed on is the hosted slider, not this host item.
                PositionChanged(sender, e);
            }
        }

        
        #endregion

    
        #region Manage Preferred Width

        /// <summary>
        /// Only the width is recomputed; the height comes from the base. Without a parent, the base
        /// size is returned unchanged.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(Size constrainingSize)
        {
            Size pref = base.GetPreferredSize(constrainingSize);
            if (this.Parent != null)
            {
                int otherItemsWidth = this.Parent.Width;
                foreach (ToolStripItem c in this.Parent.Items)
                {
                  
                    if (c != this)
                    {
                 
                        otherItemsWidth -= c.Width;
                    }
                    // The margin of every item is subtracted, this one included, while only the
                    // other items' widths are.
                    otherItemsWidth -= c.Margin.Horizontal;
                }

                otherItemsWidth -= 4; //4= parent.padding.horizontal;

                // Clamps to a floor of 20 pixels. Example: a parent 300 wide, two other items 50
                // and 30 wide, and three items each with horizontal margin 2 give 300-50-30-6-4 =
                // 210. If the others were 200 and 80 wide, the result of -36 becomes 20.
                if (otherItemsWidth < 20) 
                { 
                    otherItemsWidth = 20; 
                }
                pref.Width = otherItemsWidth;
            }
            return pref;
        }

        #endregion

    }
}
