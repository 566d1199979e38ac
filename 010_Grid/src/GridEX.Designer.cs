namespace Grid
{
    using System;
    using System.Windows.Forms;
    public partial class Grid
    {
        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel itemsPanel;
        private System.Windows.Forms.Timer tmUpDown;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;

        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> Required method for Designer support - do not modify  the contents of this method with the code editor. </summary>
        private void InitializeComponent()
        {
            this.itemsPanel = new System.Windows.Forms.Panel();
            this.tmUpDown = new System.Windows.Forms.Timer();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // itemsPanel
            // 
            this.itemsPanel.Location = new System.Drawing.Point(0, 0);
            this.itemsPanel.Name = "itemsPanel";
            this.itemsPanel.Size = new System.Drawing.Size(100, 22);
            // 
            // tmUpDown
            // 
            this.tmUpDown.Interval = 30;
            this.tmUpDown.Tick += new System.EventHandler(this.tmUpDown_Tick);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "nic";
            // 
            // Grid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ContextMenu = this.contextMenu1;
            this.Controls.Add(this.itemsPanel);
            this.Name = "Grid";
            this.ResumeLayout(false);

        }
        #endregion

        
    }
}
