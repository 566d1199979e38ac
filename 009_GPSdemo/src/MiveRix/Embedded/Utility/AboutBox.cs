using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace MiveRix.Embedded.Utility
{
	public class AboutBox : System.Windows.Forms.Form
	{
		string m_appName;
		string m_assVersion;
		string m_appCopyright;
		/// <summary>
		/// Defaults to false, so the parameterless constructor gives the landscape layout.
		/// </summary>
		bool m_bPortrait;

		// Constructor
		public AboutBox()
		{
			try
			{
				m_appName = string.Empty;
				m_assVersion = string.Empty;
				m_appCopyright = string.Empty;

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		// Constructor
		public AboutBox(System.Reflection.Assembly oAssembly, bool bPortrait)
		{
			try
			{
				m_appName = oAssembly.GetName().Name;
				m_assVersion = oAssembly.GetName().Version.ToString();
				object oCopyright = Attribute.GetCustomAttribute(oAssembly, typeof(AssemblyCopyrightAttribute ));
				m_appCopyright = oCopyright == null ? string.Empty : ((AssemblyCopyrightAttribute)oCopyright).Copyright.ToString();
				
				m_bPortrait = bPortrait;

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		/// <summary>
		/// These values are read only in OnLoad, so setting them after the form is shown changes
		/// nothing on screen.
		/// </summary>
		public string ApplicationName
		{
			get{ return m_appName; }
			set{ m_appName = value; }
		}

		public string AssemblyVersion
		{
			get{ return m_assVersion; }
			set{ m_assVersion = value; }
		}

		public string AssemblyCopyrightAttribute
		{
			get{ return m_appCopyright; }
			set{ m_appCopyright = value; }
		}

		public bool IsPortrait
		{
			get{ return m_bPortrait; }
			set{ m_bPortrait = value; }
		}

		//// EVENTS
		private void btn_Click(object sender, System.EventArgs e)
		{
			try{Close();}
			catch(Exception ex){ throw ex;}
		}

		private void AboutBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// KeyPreview is set in InitializeComponent, so Escape reaches the form even while
				// a button has focus.
				if(Keys.Escape == e.KeyCode)
					Close();
			}
			catch(Exception ex){ throw ex;}
		}

		protected override void OnLoad(System.EventArgs e)
		{
			try
			{
				base.OnLoad(e);

				this.Text = m_appName;

				string strBuild = "Ver. " + m_assVersion + "\r\n\r\n" + m_appCopyright;
				if(m_bPortrait)
				{
					// Fill docking overrides the designer location and size of the panel.
					pnPor.Dock = DockStyle.Fill;
					lblPorName.Text = m_appName;
					lblPor.Text = strBuild;
					pnPor.Visible = true;
				}
				else
				{
					pnLan.Dock = DockStyle.Fill;
					lblLanName.Text = m_appName;
					lblLan.Text = strBuild;
					pnLan.Visible = true;
				}
			}
			catch(Exception ex){ throw ex;}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.pnPor = new System.Windows.Forms.Panel();
            this.lblPorName = new System.Windows.Forms.Label();
            this.btnPorOK = new System.Windows.Forms.Button();
            this.lblPor = new System.Windows.Forms.Label();
            this.picPor = new System.Windows.Forms.PictureBox();
            this.pnLan = new System.Windows.Forms.Panel();
            this.lblLanName = new System.Windows.Forms.Label();
            this.btnLanOK = new System.Windows.Forms.Button();
            this.lblLan = new System.Windows.Forms.Label();
            this.picLan = new System.Windows.Forms.PictureBox();
            this.pnPor.SuspendLayout();
            this.pnLan.SuspendLayout();
            this.SuspendLayout();

            #region Portait
            // Portrait
             this.pnPor.BackColor = System.Drawing.Color.Transparent;
            this.pnPor.Controls.Add(this.lblPorName);
            this.pnPor.Controls.Add(this.btnPorOK);
            this.pnPor.Controls.Add(this.lblPor);
            this.pnPor.Controls.Add(this.picPor);
            this.pnPor.Location = new System.Drawing.Point(17, 19);
            this.pnPor.Name = "pnPor";
            this.pnPor.Size = new System.Drawing.Size(240, 270);
            this.pnPor.Visible = false;
            // 
            // lblPorName
            // 
            this.lblPorName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblPorName.Location = new System.Drawing.Point(0, 0);
            this.lblPorName.Name = "lblPorName";
            this.lblPorName.Size = new System.Drawing.Size(240, 30);
            this.lblPorName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnPorOK
            // 
            this.btnPorOK.Location = new System.Drawing.Point(84, 247);
            this.btnPorOK.Name = "btnPorOK";
            this.btnPorOK.Size = new System.Drawing.Size(72, 20);
            this.btnPorOK.TabIndex = 2;
            this.btnPorOK.Text = "OK";
            this.btnPorOK.Click += new System.EventHandler(this.btn_Click);
            // 
            // lblPor
            // 
            this.lblPor.Location = new System.Drawing.Point(0, 30);
            this.lblPor.Name = "lblPor";
            this.lblPor.Size = new System.Drawing.Size(240, 119);
            this.lblPor.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picPor
            // 
            this.picPor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.picPor.Image = ((System.Drawing.Image)(resources.GetObject("picPor.Image")));
            this.picPor.Location = new System.Drawing.Point(0, 152);
            this.picPor.Name = "picPor";
            this.picPor.Size = new System.Drawing.Size(240, 64);
            this.picPor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            #endregion

            #region Landscape
            // Landscape
            this.pnLan.BackColor = System.Drawing.Color.Transparent;
            this.pnLan.Controls.Add(this.lblLanName);
            this.pnLan.Controls.Add(this.btnLanOK);
            this.pnLan.Controls.Add(this.lblLan);
            this.pnLan.Controls.Add(this.picLan);
            this.pnLan.Location = new System.Drawing.Point(276, 19);
            this.pnLan.Name = "pnLan";
            this.pnLan.Size = new System.Drawing.Size(320, 190);
            this.pnLan.Visible = false;
            // 
            // lblLanName
            // 
            this.lblLanName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblLanName.Location = new System.Drawing.Point(1, 0);
            this.lblLanName.Name = "lblLanName";
            this.lblLanName.Size = new System.Drawing.Size(318, 29);
            this.lblLanName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnLanOK
            // 
            this.btnLanOK.Location = new System.Drawing.Point(119, 167);
            this.btnLanOK.Name = "btnLanOK";
            this.btnLanOK.Size = new System.Drawing.Size(72, 20);
            this.btnLanOK.TabIndex = 2;
            this.btnLanOK.Text = "OK";
            this.btnLanOK.Click += new System.EventHandler(this.btn_Click);
            // 
            // lblLan
            // 
            this.lblLan.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblLan.Location = new System.Drawing.Point(0, 30);
            this.lblLan.Name = "lblLan";
            this.lblLan.Size = new System.Drawing.Size(320, 54);
            this.lblLan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picLan
            // 
            this.picLan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.picLan.Image = ((System.Drawing.Image)(resources.GetObject("picLan.Image")));
            this.picLan.Location = new System.Drawing.Point(0, 87);
            this.picLan.Name = "picLan";
            this.picLan.Size = new System.Drawing.Size(320, 66);
            this.picLan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            #endregion

			// 
			// AboutBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Controls.Add(this.pnLan);
			this.Controls.Add(this.pnPor);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutBox_KeyDown);

            this.pnPor.ResumeLayout(false);
            this.pnLan.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

        private System.Windows.Forms.Panel pnPor;
        private System.Windows.Forms.Label lblPor;
        private System.Windows.Forms.PictureBox picPor;
        private System.Windows.Forms.Panel pnLan;
        private System.Windows.Forms.Label lblLan;
        private System.Windows.Forms.PictureBox picLan;
        private System.Windows.Forms.Button btnPorOK;
        private System.Windows.Forms.Label lblPorName;
        private System.Windows.Forms.Label lblLanName;
        private System.Windows.Forms.Button btnLanOK;
	}

}
