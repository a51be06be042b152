namespace com.selraren.CallIndicator.UI.View.WinForms
{
    partial class MainView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonConfiguration = new com.selraren.ThemedButton();
            this.panelButtonConfiguration = new System.Windows.Forms.Panel();
            this.contextMenuStrip.SuspendLayout();
            this.panelButtonConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemConfiguration});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(149, 26);
            // 
            // toolStripMenuItemConfiguration
            // 
            this.toolStripMenuItemConfiguration.Image = global::com.selraren.DefaultResources.preferences_columns;
            this.toolStripMenuItemConfiguration.Name = "toolStripMenuItemConfiguration";
            this.toolStripMenuItemConfiguration.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemConfiguration.Text = "Configuration";
            this.toolStripMenuItemConfiguration.Click += new System.EventHandler(this.toolStripMenuItemConfiguration_Click);
            // 
            // buttonConfiguration
            // 
            this.buttonConfiguration.AutoSize = true;
            this.buttonConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonConfiguration.Image = null;
            this.buttonConfiguration.Location = new System.Drawing.Point(30, 30);
            this.buttonConfiguration.MinimumSize = new System.Drawing.Size(90, 27);
            this.buttonConfiguration.Name = "buttonConfiguration";
            this.buttonConfiguration.Size = new System.Drawing.Size(90, 90);
            this.buttonConfiguration.TabIndex = 1;
            this.buttonConfiguration.Text = "Configuration";
            this.buttonConfiguration.UseVisualStyleBackColor = true;
            this.buttonConfiguration.Click += new System.EventHandler(this.buttonConfiguration_Click);
            // 
            // panelButtonConfiguration
            // 
            this.panelButtonConfiguration.AutoSize = true;
            this.panelButtonConfiguration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelButtonConfiguration.Controls.Add(this.buttonConfiguration);
            this.panelButtonConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtonConfiguration.Location = new System.Drawing.Point(0, 0);
            this.panelButtonConfiguration.Name = "panelButtonConfiguration";
            this.panelButtonConfiguration.Padding = new System.Windows.Forms.Padding(30);
            this.panelButtonConfiguration.Size = new System.Drawing.Size(150, 150);
            this.panelButtonConfiguration.TabIndex = 2;
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.panelButtonConfiguration);
            this.Name = "MainView";
            this.contextMenuStrip.ResumeLayout(false);
            this.panelButtonConfiguration.ResumeLayout(false);
            this.panelButtonConfiguration.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConfiguration;
        private ThemedButton buttonConfiguration;
        private System.Windows.Forms.Panel panelButtonConfiguration;
    }
}
