/*
 * A checkbox drawn as a flat, bordered button with a stretched background image taken from an
 * embedded two-image list: index 0 while unchecked, index 1 while checked. The click override and
 * both check-change overrides run the base handler first and then pick the image again, so the
 * picture follows the state however it changes.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace com.selraren
{
 public class CheckButtonControl : ThemedCheckBox
 {
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.ImageList imageListBackground;

  public CheckButtonControl()
  {
   InitializeComponent();

   UseVisualStyleBackColor = false;
   FlatStyle = FlatStyle.Flat;
   FlatAppearance.BorderSize = 1;
   // Index 0 matches the unchecked state a new checkbox starts in.
   BackgroundImage = imageListBackground.Images[0];
   BackgroundImageLayout  = ImageLayout.Stretch;
   FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveBorder;
  }


  protected override void OnClick(EventArgs e)
  {
   base.OnClick(e);
   BackgroundImage = imageListBackground.Images[Checked ? 1 : 0];
  }

  protected override void OnCheckedChanged(EventArgs e)
  {
   base.OnCheckedChanged(e);
   BackgroundImage = imageListBackground.Images[Checked ? 1 : 0];
  }

  protected override void OnCheckStateChanged(EventArgs e)
  {
   base.OnCheckStateChanged(e);
   BackgroundImage = imageListBackground.Images[Checked ? 1 : 0];
  }

  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
    components.Dispose();
   base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
   this.components = new System.ComponentModel.Container();
   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckButtonControl));
   this.imageListBackground = new System.Windows.Forms.ImageList(this.components);
   
   this.SuspendLayout();
   // 
   // imageListBackground
   // 
   this.imageListBackground.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBackground.ImageStream")));
   this.imageListBackground.TransparentColor = System.Drawing.Color.Transparent;
   this.imageListBackground.Images.SetKeyName(0, "checkButtonNormal.png");
   this.imageListBackground.Images.SetKeyName(1, "checkButtonPressed.png");
   

   this.ResumeLayout(false);
  }
 } // end class CheckButtonControl
}
