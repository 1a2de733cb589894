using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dynamic3DAboutForm
{
	/// <summary>
	/// Help > About: the program's name, its version and the copyright line.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Button buttonOK;

		public AboutForm(string version)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This runs after InitializeComponent because the label only exists once that call has
			// created it; before then labelVersion is null.
			labelVersion.Text = "version " + version;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelName.Location = new System.Drawing.Point(8, 8);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(264, 24);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Dynamic-3D";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(8, 40);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(264, 16);
			this.labelVersion.TabIndex = 1;
			this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelCopyright
			// 
			this.labelCopyright.Location = new System.Drawing.Point(8, 64);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(264, 16);
			this.labelCopyright.TabIndex = 2;
			this.labelCopyright.Text = "Copyright, 2004, Example Studio. All Rights Reserved";
			this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(104, 96);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOKClicked);
			// 
			// AboutForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 128);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.Text = "About Dynamic-3D";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AboutFormClosing);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOKClicked(object sender, System.EventArgs e)
		{
			Hide();
		}

		/// <summary>
		/// Form1 keeps this one window and shows it again, so closing hides it instead of
		/// disposing it.
		/// </summary>
		private void AboutFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			Hide();
		}
	}
}
