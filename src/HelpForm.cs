/*
 * Builds a fixed-size dialog with a bold title line holding the version given to the constructor,
 * above a read-only, scrollable box of numbered usage steps. OK and the close box both only hide
 * it, because closing is cancelled, so the instance can be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dynamic3DHelpForm
{
	/// <summary>
	/// Help > Help: how to use the main window.
	/// </summary>
	public class HelpForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.TextBox textBoxHelp;
		private System.Windows.Forms.Button buttonOK;

		public HelpForm(string version)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This runs after InitializeComponent, which creates the label. For version "3.0.3"
			// the label reads "Dynamic-3D version 3.0.3".
			labelVersion.Text = "Dynamic-3D version " + version;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelVersion = new System.Windows.Forms.Label();
			this.textBoxHelp = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelVersion
			// 
			this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelVersion.Location = new System.Drawing.Point(8, 8);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(384, 16);
			this.labelVersion.TabIndex = 0;
			// 
			// textBoxHelp
			// 
			this.textBoxHelp.Location = new System.Drawing.Point(8, 32);
			this.textBoxHelp.Multiline = true;
			this.textBoxHelp.Name = "textBoxHelp";
			this.textBoxHelp.ReadOnly = true;
			this.textBoxHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxHelp.Size = new System.Drawing.Size(384, 320);
			this.textBoxHelp.TabIndex = 1;
			this.textBoxHelp.TabStop = false;
			this.textBoxHelp.Text = "1. Click on File, then Open, and select your VRML97 (.wrl) file.\r\n" +
				"Keep its texture images in the same folder as the .wrl file.\r\n\r\n" +
				"2. Width and Height: the size of the 3D window on the web page.\r\n\r\n" +
				"3. Debug: when checked, Preview writes to the preview folder and the page loads " +
				"the debug applet, whose messages show in the Java Console. When not checked, " +
				"Preview writes to the publish folder.\r\n\r\n" +
				"4. Headlight, Walk Through and Animate Between Cameras switch these viewer " +
				"options on or off.\r\n\r\n" +
				"5. Background Color: the red, green and blue scroll bars set the color chip.\r\n\r\n" +
				"6. Speed: how fast the viewer moves, from .1 to 10.\r\n\r\n" +
				"7. Set crease angle: when checked, the track bar sets the crease angle, " +
				"from 0 to 1.5 radians.\r\n\r\n" +
				"8. Registration and Web Site go into the page for the viewer.\r\n\r\n" +
				"9. Preview writes the page, the compressed scene and its texture images, " +
				"and opens the page in the browser.\r\n\r\n" +
				"10. Publish writes them to the publish folder, with the viewer's archives, " +
				"ready for your web site.";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(164, 360);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOKClicked);
			// 
			// HelpForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 392);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxHelp);
			this.Controls.Add(this.labelVersion);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HelpForm";
			this.Text = "Dynamic-3D Help";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.HelpFormClosing);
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
		private void HelpFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			Hide();
		}
	}
}
