using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dynamic3DTextureMapNotFound
{
	/// <summary>
	/// Shown when a texture map that the VRML file names is not found beside it.
	/// </summary>
	public class TextureMapWarningBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelWarning;
		private System.Windows.Forms.Button buttonOK;

		public TextureMapWarningBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelWarning = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelWarning
			// 
			this.labelWarning.Location = new System.Drawing.Point(8, 8);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(264, 48);
			this.labelWarning.TabIndex = 0;
			this.labelWarning.Text = "A texture map named in the VRML file was not found.\r\n" +
				"Texture images must be kept in the same folder as the VRML file.";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(104, 64);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOKClicked);
			// 
			// TextureMapWarningBox
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 96);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelWarning);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextureMapWarningBox";
			this.Text = "Dynamic-3D: Texture Map Not Found";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.TextureMapWarningBoxClosing);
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
		private void TextureMapWarningBoxClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			Hide();
		}
	}
}
