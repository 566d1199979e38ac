namespace SignalStrength
{
    partial class SignalStrength
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
            // SignalStrength
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ForeColor = System.Drawing.Color.Red;
            this.Name = "SignalStrength";
            this.Size = new System.Drawing.Size(200, 10);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SignalStrength_Paint);
            this.Resize += new System.EventHandler(this.SignalStrength_Resize);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
