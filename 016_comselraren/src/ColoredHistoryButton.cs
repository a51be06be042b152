/*
 * Wraps one ThemedToolStripColoredHistoryButton inside a fill-docked ToolStrip so that the
 * toolstrip item can sit on a form as an ordinary control. The constructor builds both parts in
 * InitializeComponent and swaps in a renderer that hides the outer strip's border. It then
 * subscribes to the item's eight events, and each handler re-raises the matching public event with
 * the item as sender and the same args. Properties pass straight through to the item or the strip,
 * while AutoSize, MinimumSize and MaximumSize are written both to the inner parts and to the
 * control itself.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace com.selraren
{
    public class ColoredHistoryButton : UserControl
    {
        /// <summary>
        /// Skips the border only when the strip's runtime type is exactly ToolStrip. Unlike an "is"
        /// test, this exact-type comparison lets derived strip types keep their system border while
        /// the hosting strip draws none.
        /// </summary>
        private class FixedToolStripRenderer : ToolStripSystemRenderer
        {
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                if (e.ToolStrip.GetType() != typeof(ToolStrip))
                {
                    base.OnRenderToolStripBorder(e);
                }
            }
        }

        private IContainer components;
        private ToolStrip toolStrip;
        private ThemedToolStripColoredHistoryButton toolStripColoredHistoryButton;

        public delegate void DefaultObjectChangedEventHandler(object sender, ColoredHistoryItemEventArgs e);
        public event DefaultObjectChangedEventHandler DefaultObjectChanged;
        
        public delegate void DefaultObjectActiveChangedEventHandler(object sender, ColoredHistoryItemEventArgs e);
        public event DefaultObjectActiveChangedEventHandler DefaultObjectActiveChanged;

        public delegate void AddingNewItemEventHandler(object sender, ColoredHistoryItemEventArgs e);
        public event AddingNewItemEventHandler AddingNewItem;

        public delegate void AddedNewItemEventHandler(object sender, ColoredHistoryItemEventArgs e);
        public event AddedNewItemEventHandler AddedNewItem;

        public delegate void EditingItemEventHandler(object sender, ColoredHistoryItemEventArgs e);
        public event EditingItemEventHandler EditingItem;

        public delegate void EditedItemEventHandler(object sender, ColoredHistoryItemEventArgs e);
        public event EditedItemEventHandler EditedItem;

        public delegate void RemovingItemEventHandler(object sender, ColoredHistoryItemEventArgs e);
        public event RemovingItemEventHandler RemovingItem;

        public delegate void EffectiveObjectChangedEventHandler(object sender, ColoredHistoryItemEventArgs e);
        public event EffectiveObjectChangedEventHandler EffectiveObjectChanged;
        

        public ColoredHistoryButton()
        {
            // This must run first, because it creates toolStrip and the item that the following
            // lines dereference.
            InitializeComponent();
            // Assigning a renderer object replaces the System render mode chosen in
            // InitializeComponent with this custom renderer.
            this.toolStrip.Renderer = new FixedToolStripRenderer();
            this.toolStripColoredHistoryButton.DefaultObjectChanged += toolStripColoredHistoryButton_DefaultObjectChanged;
            this.toolStripColoredHistoryButton.DefaultObjectActiveChanged += toolStripColoredHistoryButton_DefaultObjectActiveChanged;
            this.toolStripColoredHistoryButton.AddingNewItem += toolStripColoredHistoryButton_AddingNewItem;
            this.toolStripColoredHistoryButton.AddedNewItem += toolStripColoredHistoryButton_AddedNewItem;
            this.toolStripColoredHistoryButton.EditingItem += toolStripColoredHistoryButton_EditingItem;
            this.toolStripColoredHistoryButton.EditedItem += toolStripColoredHistoryButton_EditedItem;
            this.toolStripColoredHistoryButton.RemovingItem += toolStripColoredHistoryButton_RemovingItem;
            this.toolStripColoredHistoryButton.EffectiveObjectChanged += toolStripColoredHistoryButton_EffectiveObjectChanged;
        }

        /// <summary>
        /// The null check skips raising the event when nobody has subscribed, since invoking a null
        /// delegate throws. The sender passed on is the inner toolstrip item, not this control, so
        /// a subscriber comparing sender with this control will not find a match.
        /// </summary>
        private void toolStripColoredHistoryButton_DefaultObjectChanged(object sender, ColoredHistoryItemEventArgs e)
        {
            if (DefaultObjectChanged != null)
            {
                DefaultObjectChanged(sender, e);
            }
        }

        private void toolStripColoredHistoryButton_DefaultObjectActiveChanged(object sender, ColoredHistoryItemEventArgs e)
        {
            if (DefaultObjectActiveChanged != null)
            {
                DefaultObjectActiveChanged(sender, e);
            }
        }

        private void toolStripColoredHistoryButton_AddingNewItem(object sender, ColoredHistoryItemEventArgs e)
        {
            if (AddingNewItem != null)
            {
                AddingNewItem(sender, e);
            }
        }

        private void toolStripColoredHistoryButton_AddedNewItem(object sender, ColoredHistoryItemEventArgs e)
        {
            if (AddedNewItem != null)
            {
                AddedNewItem(sender, e);
            }
        }

        private void toolStripColoredHistoryButton_EditingItem(object sender, ColoredHistoryItemEventArgs e)
        {
            if (EditingItem != null)
            {
                EditingItem(sender, e);
            }
        }

        private void toolStripColoredHistoryButton_EditedItem(object sender, ColoredHistoryItemEventArgs e)
        {
            if (EditedItem != null)
            {
                EditedItem(sender, e);
            }
        }

        private void toolStripColoredHistoryButton_RemovingItem(object sender, ColoredHistoryItemEventArgs e)
        {
            if (RemovingItem != null)
            {
                RemovingItem(sender, e);
            }
        }

        private void toolStripColoredHistoryButton_EffectiveObjectChanged(object sender, ColoredHistoryItemEventArgs e)
        {
            if (EffectiveObjectChanged != null)
            {
                EffectiveObjectChanged(sender, e);
            }
        }


        /// <summary>
        /// Both accessors act on the item's own collection, so assigning here replaces the item's
        /// list and this control keeps no copy.
        /// </summary>
        [Category("Behaviour")]
        public ColoredHistoryItemCollection Items
        {
            get { return this.toolStripColoredHistoryButton.Items; }
            set { this.toolStripColoredHistoryButton.Items = value; }
        }

        [Category("Behaviour")]
        public object DefaultObject
        {
            get { return this.toolStripColoredHistoryButton.DefaultObject; }
            set { this.toolStripColoredHistoryButton.DefaultObject = value; }
        }

        /// <summary>
        /// This property has no Category attribute, so the designer's property grid lists it under
        /// Misc.
        /// </summary>
        public bool DefaultObjectActive { get => toolStripColoredHistoryButton.DefaultObjectActive; set => toolStripColoredHistoryButton.DefaultObjectActive = value; }

        [Category("Behaviour")]
        public string AddNewItemEntryText { get => toolStripColoredHistoryButton.AddNewItemEntryText; set => toolStripColoredHistoryButton.AddNewItemEntryText = value; }

        [Category("Behaviour")]
        public string EditCurrentItemText { get => toolStripColoredHistoryButton.EditCurrentItemText; set => toolStripColoredHistoryButton.EditCurrentItemText = value; }

        [Category("Behaviour")]
        public string RemoveCurrentItemText { get => toolStripColoredHistoryButton.RemoveCurrentItemText; set => toolStripColoredHistoryButton.RemoveCurrentItemText = value; }

        [Category("Behaviour")]
        public string ClearItemsText { get => toolStripColoredHistoryButton.ClearItemsText; set => toolStripColoredHistoryButton.ClearItemsText = value; }

        [Category("Behaviour")]
        public string NewItemTemplateText { get => toolStripColoredHistoryButton.NewItemTemplateText; set => toolStripColoredHistoryButton.NewItemTemplateText = value; }

        [Category("Behaviour")]
        public string NormalToolTipText { get => toolStripColoredHistoryButton.NormalToolTipText; set => toolStripColoredHistoryButton.NormalToolTipText = value; }

        [Category("Behaviour")]
        public string DisableTooTipText { get => toolStripColoredHistoryButton.DisableToolTipText; set => toolStripColoredHistoryButton.DisableToolTipText = value; }

        [Category("Appearance")]
        public Image DisableImage { get => toolStripColoredHistoryButton.DisableImage; set => toolStripColoredHistoryButton.DisableImage = value; }
        
        [Category("Appearance")]
        public Image NormalImage { get => toolStripColoredHistoryButton.NormalImage; set => toolStripColoredHistoryButton.NormalImage = value; }

        /// <summary>
        /// The getter reads only base, but the setter pushes the value to the strip and the item
        /// before base. That way both already hold the new setting when base lays out the control.
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                this.toolStrip.AutoSize = value;
                this.toolStripColoredHistoryButton.AutoSize = value;
                base.AutoSize = value;
            }
        }


        /// <summary>
        /// Read-only and hidden from the designer grid by Browsable(false); the value comes
        /// entirely from the item.
        /// </summary>
        [Browsable(false)]
        public object DefaultItem
        {
            get { return this.toolStripColoredHistoryButton.DefaultItem; }
        }

        /// <summary>
        /// Stored on the strip, which scales the images of the items it hosts, here just the one
        /// button.
        /// </summary>
        [Category("Appearance")]
        public Size ImageScalingSize
        {
            get { return this.toolStrip.ImageScalingSize; }
            set { this.toolStrip.ImageScalingSize = value; }
        }

        /// <summary>
        /// The limits are copied to the fill-docked strip as well, so it stays within the same
        /// bounds; reading returns only the base value.
        /// </summary>
        public override System.Drawing.Size MinimumSize { get => base.MinimumSize; set { this.toolStrip.MinimumSize = value; base.MinimumSize = value; } }
        public override System.Drawing.Size MaximumSize { get => base.MaximumSize; set { this.toolStrip.MaximumSize = value; base.MaximumSize = value; } }

        /// <summary>
        /// Disposes the components container only when called with disposing true; the base call
        /// then disposes the control and its child controls, including the strip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoSize with GrowAndShrink lets the control fit the strip, and Flow layout with a
        /// hidden grip leaves just the button showing. The item image is loaded from resources by
        /// key, with magenta pixels drawn transparent. DefaultObject starts null and inactive, and
        /// the menu texts start as defaults that callers can replace through the pass-through
        /// properties.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColoredHistoryButton));
            this.toolStrip = new ToolStrip();
            this.toolStripColoredHistoryButton = new ThemedToolStripColoredHistoryButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = Color.Transparent;
            this.toolStrip.Dock = DockStyle.Fill;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.toolStripColoredHistoryButton });
            this.toolStrip.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip.Location = new Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = ToolStripRenderMode.System;
            this.toolStrip.Size = new Size(71, 23);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripColoredHistoryButton
            // 
            this.toolStripColoredHistoryButton.AddNewItemEntryText = "Add new item";
            this.toolStripColoredHistoryButton.BackColor = SystemColors.Control;
            this.toolStripColoredHistoryButton.ClearItemsText = "Clear";
            this.toolStripColoredHistoryButton.DefaultObject = null;
            this.toolStripColoredHistoryButton.DefaultObjectActive = false;
            this.toolStripColoredHistoryButton.DisableImage = null;
            this.toolStripColoredHistoryButton.DisableToolTipText = null;
            this.toolStripColoredHistoryButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripColoredHistoryButton.DropDownButtonWidth = 18;
            this.toolStripColoredHistoryButton.EditCurrentItemText = "Edit";
            this.toolStripColoredHistoryButton.Image = ((Image)(resources.GetObject("toolStripColoredHistoryButton.Image")));
            this.toolStripColoredHistoryButton.ImageTransparentColor = Color.Magenta;
            this.toolStripColoredHistoryButton.Name = "toolStripColoredHistoryButton";
            this.toolStripColoredHistoryButton.NewItemTemplateText = "Item";
            this.toolStripColoredHistoryButton.NormalImage = null;
            this.toolStripColoredHistoryButton.NormalToolTipText = null;
            this.toolStripColoredHistoryButton.RemoveCurrentItemText = "Remove";
            this.toolStripColoredHistoryButton.Size = new Size(39, 20);
            this.toolStripColoredHistoryButton.Text = "toolStripColoredHistoryButton1";
            // 
            // ColoredHistoryButton
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.toolStrip);
            this.Name = "ColoredHistoryButton";
            this.Size = new Size(71, 23);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
