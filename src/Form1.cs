/*
 * Converts a VRML97 text file into files for a Java applet viewer and can open the result in
 * Internet Explorer. MenuOpenClick records the chosen file's folder and name, and Preview or
 * Publish then runs the same steps in order. ReadVRMLfile loads the text into vrmlInputString, and
 * WriteHTMLfile writes a page whose applet parameters come from the form controls. WriteZipfile
 * gzips the text into a .d3d file in a per-project subfolder, and GetImageFiles copies the texture
 * images the text names into that subfolder. WriteZipfile sets directoryProject, which
 * GetImageFiles reads, so it must run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SHDocVw;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip; 

namespace Dyn3D_UI_2
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button buttonPreview;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.CheckBox checkboxHeadlight;
		private System.Windows.Forms.Button buttonPublish;
		private System.Windows.Forms.TextBox textBoxWidth;
		private System.Windows.Forms.Label labelWidth;
		private System.Windows.Forms.Label labelHeight;
		private System.Windows.Forms.TextBox textBoxHeight;
		private System.Windows.Forms.Label labelRedScrollBar;
		private System.Windows.Forms.HScrollBar hScrollBarRed;
		private System.Windows.Forms.PictureBox pictureBoxColorChip;
		private System.Windows.Forms.HScrollBar hScrollBarGreen;
		private System.Windows.Forms.HScrollBar hScrollBarBlue;
		private System.Windows.Forms.Label labelGreenScrollBar;
		private System.Windows.Forms.Label labelBlueScrollBar;
		private System.Windows.Forms.Label labelBackground;
		private System.Windows.Forms.CheckBox checkBoxDebug;
		private System.Windows.Forms.Label labelCopyright;
		/// <summary>
		/// Folder of the opened VRML file including its trailing separator, so file names are
		/// appended to it directly.
		/// </summary>
		private string VRMLdirectory;
		private string VRMLfileNameExt;
		private string VRMLfileName;
		/// <summary>
		/// Whole VRML text as read by ReadVRMLfile, shared by WriteZipfile and GetImageFiles; it
		/// keeps its previous value (or null) if a read fails.
		/// </summary>
		private string vrmlInputString;
		private string directoryInitialFileOpenDialog = null;
		private string directoryPreview = null;
		private string directoryPublish = null;
		/// <summary>
		/// Project subfolder name plus a backslash, set by WriteZipfile and appended by
		/// GetImageFiles to its target folder.
		/// </summary>
		private string directoryProject = null;
		private System.Windows.Forms.TextBox textBoxStatus;
		private System.Windows.Forms.TrackBar trackBarSpeed;
		private System.Windows.Forms.Label labelSpeed;
		private System.Windows.Forms.Label labelSpeedValues;
		/// <summary>
		/// Status lines are joined with CR LF, which the multiline status box needs to show
		/// separate lines.
		/// </summary>
		private string EOLN = "\r\n";
		private System.Windows.Forms.Label labelRegistration;
		private System.Windows.Forms.Label labelWebSite;
		private System.Windows.Forms.TextBox textBoxRegistration;
		private System.Windows.Forms.TextBox textBoxWebSite;
		/// <summary>
		/// Applet speed written by WriteHTMLfile; 1.0 matches the speed track bar's initial
		/// position of 50 under trackBarSpeedValueChanged.
		/// </summary>
		private float speedValue = 1.0f;
		private System.Windows.Forms.MenuItem fileMenu;
		private System.Windows.Forms.MenuItem openItem;
		private System.Windows.Forms.MenuItem exitItem;
		private System.Windows.Forms.MenuItem helpMenu;
		private System.Windows.Forms.MenuItem helpItem;
		private System.Windows.Forms.MenuItem aboutItem;
		private System.Windows.Forms.CheckBox checkBoxAnimBtwnVP;
		private System.Windows.Forms.CheckBox checkBoxWalkThrough;
		private System.Windows.Forms.CheckBox checkBoxCreaseAngle;
		private System.Windows.Forms.TrackBar trackBarCreaseAngle;
		private System.Windows.Forms.Label labelTrackBarCreaseAngle;
		private static string version = "3.0.3";
		/// <summary>
		/// Crease angle in radians, track bar value times 0.025; the constructor recomputes it from
		/// the bar.
		/// </summary>
		private float creaseAngleValue = .5f;

		// At the top of class Form1, we create a new instance of the AboutForm and HelpForm objects:
		private System.Windows.Forms.Form  TheAboutForm = new Dynamic3DAboutForm.AboutForm(version);
		/// <summary>
		/// The About, Help and texture warning forms are created once with this form and shown
		/// again on each request.
		/// </summary>
		private System.Windows.Forms.Form TheHelpForm = new Dynamic3DHelpForm.HelpForm(version);
		private System.Windows.Forms.Form TextureMapNotFound = new Dynamic3DTextureMapNotFound.TextureMapWarningBox();
		/// <summary>
		/// One Internet Explorer automation object created with the form; buttonPreviewClicked
		/// replaces it when it can no longer be used.
		/// </summary>
		private SHDocVw.InternetExplorer ie=new SHDocVw.InternetExplorerClass();

	/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Black matches the three colour scroll bars, which all start at 0, so the chip and
			// the HTML background agree before any bar moves.
			pictureBoxColorChip.BackColor = Color.FromArgb(0,0,0);

			openFileDialog1.Filter = "VRML97 files (*.wrl)|*.wrl|All files (*.*)|*.*";
			speedValue = 1.0f;
			// Default track value 20 gives 20 * 0.025 = 0.5 radians.
			creaseAngleValue = trackBarCreaseAngle.Value * .025f;
			// create the preview directory
			try
			{
				// The preview and publish folders are created under the parent of the working
				// directory; CreateDirectory does nothing if they already exist.
				string parentDirectory = System.IO.Directory.GetParent(
					System.IO.Directory.GetCurrentDirectory()).ToString();
				directoryPreview = parentDirectory + "\\preview\\";
				directoryPublish = parentDirectory + "\\publish\\";
				directoryInitialFileOpenDialog = parentDirectory;
				System.IO.Directory.CreateDirectory(directoryPreview);
				System.IO.Directory.CreateDirectory(directoryPublish);
			}
			catch (Exception e)
			{
				// Failures only reach the console, so any folder field not yet assigned stays null
				// and later output paths lose their folder part.
				Console.WriteLine("The process failed: {0}", e.ToString());
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.fileMenu = new System.Windows.Forms.MenuItem();
			this.openItem = new System.Windows.Forms.MenuItem();
			this.exitItem = new System.Windows.Forms.MenuItem();
			this.helpMenu = new System.Windows.Forms.MenuItem();
			this.helpItem = new System.Windows.Forms.MenuItem();
			this.aboutItem = new System.Windows.Forms.MenuItem();
			this.buttonPreview = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.checkboxHeadlight = new System.Windows.Forms.CheckBox();
			this.buttonPublish = new System.Windows.Forms.Button();
			this.textBoxWidth = new System.Windows.Forms.TextBox();
			this.labelWidth = new System.Windows.Forms.Label();
			this.labelHeight = new System.Windows.Forms.Label();
			this.textBoxHeight = new System.Windows.Forms.TextBox();
			this.hScrollBarRed = new System.Windows.Forms.HScrollBar();
			this.labelRedScrollBar = new System.Windows.Forms.Label();
			this.pictureBoxColorChip = new System.Windows.Forms.PictureBox();
			this.hScrollBarGreen = new System.Windows.Forms.HScrollBar();
			this.hScrollBarBlue = new System.Windows.Forms.HScrollBar();
			this.labelGreenScrollBar = new System.Windows.Forms.Label();
			this.labelBlueScrollBar = new System.Windows.Forms.Label();
			this.labelBackground = new System.Windows.Forms.Label();
			this.checkBoxDebug = new System.Windows.Forms.CheckBox();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.textBoxStatus = new System.Windows.Forms.TextBox();
			this.trackBarSpeed = new System.Windows.Forms.TrackBar();
			this.labelSpeed = new System.Windows.Forms.Label();
			this.labelSpeedValues = new System.Windows.Forms.Label();
			this.labelRegistration = new System.Windows.Forms.Label();
			this.labelWebSite = new System.Windows.Forms.Label();
			this.textBoxRegistration = new System.Windows.Forms.TextBox();
			this.textBoxWebSite = new System.Windows.Forms.TextBox();
			this.checkBoxAnimBtwnVP = new System.Windows.Forms.CheckBox();
			this.checkBoxWalkThrough = new System.Windows.Forms.CheckBox();
			this.checkBoxCreaseAngle = new System.Windows.Forms.CheckBox();
			this.trackBarCreaseAngle = new System.Windows.Forms.TrackBar();
			this.labelTrackBarCreaseAngle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCreaseAngle)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.fileMenu,
																					  this.helpMenu});
			// 
			// fileMenu
			// 
			this.fileMenu.Index = 0;
			this.fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.openItem,
																					 this.exitItem});
			this.fileMenu.Text = "File";
			// 
			// openItem
			// 
			this.openItem.Index = 0;
			this.openItem.Text = "Open";
			this.openItem.Click += new System.EventHandler(this.MenuOpenClick);
			// 
			// exitItem
			// 
			this.exitItem.Index = 1;
			this.exitItem.Text = "Exit";
			this.exitItem.Click += new System.EventHandler(this.MenuExitClick);
			// 
			// helpMenu
			// 
			this.helpMenu.Index = 1;
			this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.helpItem,
																					 this.aboutItem});
			this.helpMenu.Text = "Help";
			// 
			// helpItem
			// 
			this.helpItem.Index = 0;
			this.helpItem.Text = "Help";
			this.helpItem.Click += new System.EventHandler(this.Load_HelpForm);
			// 
			// aboutItem
			// 
			this.aboutItem.Index = 1;
			this.aboutItem.Text = "About";
			this.aboutItem.Click += new System.EventHandler(this.Load_AboutForm);
			// 
			// buttonPreview
			// 
			this.buttonPreview.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.buttonPreview.Enabled = false;
			this.buttonPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonPreview.Location = new System.Drawing.Point(8, 8);
			this.buttonPreview.Name = "buttonPreview";
			this.buttonPreview.Size = new System.Drawing.Size(200, 20);
			this.buttonPreview.TabIndex = 0;
			this.buttonPreview.Text = "Preview";
			this.buttonPreview.Click += new System.EventHandler(this.buttonPreviewClicked);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.AddExtension = false;
			this.openFileDialog1.DefaultExt = "wrl";
			this.openFileDialog1.Title = "Dynamic-3D:  Get VRML File";
			// 
			// checkboxHeadlight
			// 
			this.checkboxHeadlight.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.checkboxHeadlight.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkboxHeadlight.Checked = true;
			this.checkboxHeadlight.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkboxHeadlight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkboxHeadlight.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.checkboxHeadlight.Location = new System.Drawing.Point(8, 112);
			this.checkboxHeadlight.Name = "checkboxHeadlight";
			this.checkboxHeadlight.Size = new System.Drawing.Size(80, 24);
			this.checkboxHeadlight.TabIndex = 4;
			this.checkboxHeadlight.Text = "Headlight";
			// 
			// buttonPublish
			// 
			this.buttonPublish.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.buttonPublish.Enabled = false;
			this.buttonPublish.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonPublish.Location = new System.Drawing.Point(8, 32);
			this.buttonPublish.Name = "buttonPublish";
			this.buttonPublish.Size = new System.Drawing.Size(200, 20);
			this.buttonPublish.TabIndex = 2;
			this.buttonPublish.Text = "Publish";
			this.buttonPublish.Click += new System.EventHandler(this.buttonPublishClicked);
			// 
			// textBoxWidth
			// 
			this.textBoxWidth.Location = new System.Drawing.Point(16, 72);
			this.textBoxWidth.MaxLength = 4;
			this.textBoxWidth.Name = "textBoxWidth";
			this.textBoxWidth.Size = new System.Drawing.Size(32, 20);
			this.textBoxWidth.TabIndex = 1;
			this.textBoxWidth.Text = "640";
			this.textBoxWidth.WordWrap = false;
			this.textBoxWidth.MouseLeave += new System.EventHandler(this.TextBoxWidthMouseLeave);
			// 
			// labelWidth
			// 
			this.labelWidth.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelWidth.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelWidth.Location = new System.Drawing.Point(16, 56);
			this.labelWidth.Name = "labelWidth";
			this.labelWidth.Size = new System.Drawing.Size(40, 16);
			this.labelWidth.TabIndex = 4;
			this.labelWidth.Text = "Width";
			this.labelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelHeight
			// 
			this.labelHeight.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelHeight.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelHeight.Location = new System.Drawing.Point(72, 56);
			this.labelHeight.Name = "labelHeight";
			this.labelHeight.Size = new System.Drawing.Size(48, 16);
			this.labelHeight.TabIndex = 5;
			this.labelHeight.Text = "Height";
			this.labelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxHeight
			// 
			this.textBoxHeight.Location = new System.Drawing.Point(80, 72);
			this.textBoxHeight.MaxLength = 4;
			this.textBoxHeight.Name = "textBoxHeight";
			this.textBoxHeight.Size = new System.Drawing.Size(32, 20);
			this.textBoxHeight.TabIndex = 2;
			this.textBoxHeight.Text = "480";
			this.textBoxHeight.MouseLeave += new System.EventHandler(this.TextBoxHeightMouseLeave);
			// 
			// hScrollBarRed
			// 
			this.hScrollBarRed.Location = new System.Drawing.Point(56, 208);
			this.hScrollBarRed.Maximum = 264;
			this.hScrollBarRed.Name = "hScrollBarRed";
			this.hScrollBarRed.Size = new System.Drawing.Size(152, 16);
			this.hScrollBarRed.TabIndex = 7;
			this.hScrollBarRed.TabStop = true;
			this.hScrollBarRed.ValueChanged += new System.EventHandler(this.scrollbarRedChange);
			// 
			// labelRedScrollBar
			// 
			this.labelRedScrollBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelRedScrollBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRedScrollBar.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelRedScrollBar.Location = new System.Drawing.Point(8, 208);
			this.labelRedScrollBar.Name = "labelRedScrollBar";
			this.labelRedScrollBar.Size = new System.Drawing.Size(40, 16);
			this.labelRedScrollBar.TabIndex = 8;
			this.labelRedScrollBar.Text = "red";
			this.labelRedScrollBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBoxColorChip
			// 
			this.pictureBoxColorChip.BackColor = System.Drawing.SystemColors.Info;
			this.pictureBoxColorChip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBoxColorChip.Location = new System.Drawing.Point(120, 176);
			this.pictureBoxColorChip.Name = "pictureBoxColorChip";
			this.pictureBoxColorChip.Size = new System.Drawing.Size(80, 24);
			this.pictureBoxColorChip.TabIndex = 9;
			this.pictureBoxColorChip.TabStop = false;
			// 
			// hScrollBarGreen
			// 
			this.hScrollBarGreen.Location = new System.Drawing.Point(56, 232);
			this.hScrollBarGreen.Maximum = 264;
			this.hScrollBarGreen.Name = "hScrollBarGreen";
			this.hScrollBarGreen.Size = new System.Drawing.Size(152, 16);
			this.hScrollBarGreen.TabIndex = 8;
			this.hScrollBarGreen.TabStop = true;
			this.hScrollBarGreen.ValueChanged += new System.EventHandler(this.scrollbarGreenChange);
			// 
			// hScrollBarBlue
			// 
			this.hScrollBarBlue.Location = new System.Drawing.Point(56, 256);
			this.hScrollBarBlue.Maximum = 264;
			this.hScrollBarBlue.Name = "hScrollBarBlue";
			this.hScrollBarBlue.Size = new System.Drawing.Size(152, 16);
			this.hScrollBarBlue.TabIndex = 9;
			this.hScrollBarBlue.TabStop = true;
			this.hScrollBarBlue.ValueChanged += new System.EventHandler(this.scrollbarBlueChange);
			// 
			// labelGreenScrollBar
			// 
			this.labelGreenScrollBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelGreenScrollBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelGreenScrollBar.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelGreenScrollBar.Location = new System.Drawing.Point(8, 232);
			this.labelGreenScrollBar.Name = "labelGreenScrollBar";
			this.labelGreenScrollBar.Size = new System.Drawing.Size(40, 16);
			this.labelGreenScrollBar.TabIndex = 12;
			this.labelGreenScrollBar.Text = "green";
			this.labelGreenScrollBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBlueScrollBar
			// 
			this.labelBlueScrollBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelBlueScrollBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBlueScrollBar.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelBlueScrollBar.Location = new System.Drawing.Point(8, 256);
			this.labelBlueScrollBar.Name = "labelBlueScrollBar";
			this.labelBlueScrollBar.Size = new System.Drawing.Size(40, 16);
			this.labelBlueScrollBar.TabIndex = 13;
			this.labelBlueScrollBar.Text = "blue";
			this.labelBlueScrollBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelBackground
			// 
			this.labelBackground.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelBackground.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBackground.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelBackground.Location = new System.Drawing.Point(8, 184);
			this.labelBackground.Name = "labelBackground";
			this.labelBackground.Size = new System.Drawing.Size(104, 16);
			this.labelBackground.TabIndex = 15;
			this.labelBackground.Text = "Background Color";
			// 
			// checkBoxDebug
			// 
			this.checkBoxDebug.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.checkBoxDebug.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.checkBoxDebug.Checked = true;
			this.checkBoxDebug.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDebug.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBoxDebug.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.checkBoxDebug.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxDebug.Location = new System.Drawing.Point(152, 56);
			this.checkBoxDebug.Name = "checkBoxDebug";
			this.checkBoxDebug.Size = new System.Drawing.Size(48, 32);
			this.checkBoxDebug.TabIndex = 3;
			this.checkBoxDebug.Text = "Debug";
			this.checkBoxDebug.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelCopyright
			// 
			this.labelCopyright.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelCopyright.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelCopyright.Location = new System.Drawing.Point(6, 592);
			this.labelCopyright.Name = "labelCopyright";
			this.labelCopyright.Size = new System.Drawing.Size(202, 16);
			this.labelCopyright.TabIndex = 17;
			this.labelCopyright.Text = "Copyright, 2004, Example Studio. All Rights Reserved";
			this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxStatus
			// 
			this.textBoxStatus.Location = new System.Drawing.Point(8, 536);
			this.textBoxStatus.Multiline = true;
			this.textBoxStatus.Name = "textBoxStatus";
			this.textBoxStatus.ReadOnly = true;
			this.textBoxStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxStatus.Size = new System.Drawing.Size(200, 48);
			this.textBoxStatus.TabIndex = 18;
			this.textBoxStatus.TabStop = false;
			this.textBoxStatus.Text = "Click on File,\r\nthen Open to select your 3D file";
			// 
			// trackBarSpeed
			// 
			this.trackBarSpeed.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.trackBarSpeed.LargeChange = 10;
			this.trackBarSpeed.Location = new System.Drawing.Point(56, 296);
			this.trackBarSpeed.Maximum = 100;
			this.trackBarSpeed.Name = "trackBarSpeed";
			this.trackBarSpeed.Size = new System.Drawing.Size(152, 42);
			this.trackBarSpeed.TabIndex = 10;
			this.trackBarSpeed.Tag = "";
			this.trackBarSpeed.TickFrequency = 10;
			this.trackBarSpeed.Value = 50;
			this.trackBarSpeed.ValueChanged += new System.EventHandler(this.trackBarSpeedValueChanged);
			// 
			// labelSpeed
			// 
			this.labelSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSpeed.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelSpeed.Location = new System.Drawing.Point(8, 304);
			this.labelSpeed.Name = "labelSpeed";
			this.labelSpeed.Size = new System.Drawing.Size(40, 24);
			this.labelSpeed.TabIndex = 20;
			this.labelSpeed.Text = "Speed";
			this.labelSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelSpeedValues
			// 
			this.labelSpeedValues.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelSpeedValues.Location = new System.Drawing.Point(56, 344);
			this.labelSpeedValues.Name = "labelSpeedValues";
			this.labelSpeedValues.Size = new System.Drawing.Size(152, 16);
			this.labelSpeedValues.TabIndex = 19;
			this.labelSpeedValues.Text = ".1                    1                 10";
			// 
			// labelRegistration
			// 
			this.labelRegistration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRegistration.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelRegistration.Location = new System.Drawing.Point(8, 472);
			this.labelRegistration.Name = "labelRegistration";
			this.labelRegistration.Size = new System.Drawing.Size(72, 24);
			this.labelRegistration.TabIndex = 22;
			this.labelRegistration.Text = "Registration";
			this.labelRegistration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelWebSite
			// 
			this.labelWebSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelWebSite.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelWebSite.Location = new System.Drawing.Point(8, 504);
			this.labelWebSite.Name = "labelWebSite";
			this.labelWebSite.Size = new System.Drawing.Size(72, 24);
			this.labelWebSite.TabIndex = 23;
			this.labelWebSite.Text = "Web Site";
			// 
			// textBoxRegistration
			// 
			this.textBoxRegistration.Location = new System.Drawing.Point(80, 472);
			this.textBoxRegistration.Name = "textBoxRegistration";
			this.textBoxRegistration.Size = new System.Drawing.Size(128, 20);
			this.textBoxRegistration.TabIndex = 13;
			this.textBoxRegistration.Text = "";
			this.textBoxRegistration.WordWrap = false;
			// 
			// textBoxWebSite
			// 
			this.textBoxWebSite.Location = new System.Drawing.Point(80, 504);
			this.textBoxWebSite.Name = "textBoxWebSite";
			this.textBoxWebSite.Size = new System.Drawing.Size(128, 20);
			this.textBoxWebSite.TabIndex = 14;
			this.textBoxWebSite.Text = "";
			// 
			// checkBoxAnimBtwnVP
			// 
			this.checkBoxAnimBtwnVP.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxAnimBtwnVP.Checked = true;
			this.checkBoxAnimBtwnVP.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAnimBtwnVP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBoxAnimBtwnVP.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.checkBoxAnimBtwnVP.Location = new System.Drawing.Point(8, 136);
			this.checkBoxAnimBtwnVP.Name = "checkBoxAnimBtwnVP";
			this.checkBoxAnimBtwnVP.Size = new System.Drawing.Size(192, 24);
			this.checkBoxAnimBtwnVP.TabIndex = 6;
			this.checkBoxAnimBtwnVP.Text = "Animate  Between  Cameras";
			// 
			// checkBoxWalkThrough
			// 
			this.checkBoxWalkThrough.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxWalkThrough.Checked = true;
			this.checkBoxWalkThrough.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxWalkThrough.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBoxWalkThrough.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.checkBoxWalkThrough.Location = new System.Drawing.Point(104, 112);
			this.checkBoxWalkThrough.Name = "checkBoxWalkThrough";
			this.checkBoxWalkThrough.Size = new System.Drawing.Size(96, 24);
			this.checkBoxWalkThrough.TabIndex = 5;
			this.checkBoxWalkThrough.Text = "Walk Through";
			// 
			// checkBoxCreaseAngle
			// 
			this.checkBoxCreaseAngle.Checked = true;
			this.checkBoxCreaseAngle.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCreaseAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.checkBoxCreaseAngle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.checkBoxCreaseAngle.Location = new System.Drawing.Point(16, 368);
			this.checkBoxCreaseAngle.Name = "checkBoxCreaseAngle";
			this.checkBoxCreaseAngle.Size = new System.Drawing.Size(192, 24);
			this.checkBoxCreaseAngle.TabIndex = 11;
			this.checkBoxCreaseAngle.Text = " Set crease angle to (radians):";
			// 
			// trackBarCreaseAngle
			// 
			this.trackBarCreaseAngle.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.trackBarCreaseAngle.LargeChange = 10;
			this.trackBarCreaseAngle.Location = new System.Drawing.Point(16, 392);
			this.trackBarCreaseAngle.Maximum = 60;
			this.trackBarCreaseAngle.Name = "trackBarCreaseAngle";
			this.trackBarCreaseAngle.Size = new System.Drawing.Size(192, 42);
			this.trackBarCreaseAngle.TabIndex = 12;
			this.trackBarCreaseAngle.Tag = "";
			this.trackBarCreaseAngle.TickFrequency = 10;
			this.trackBarCreaseAngle.Value = 20;
			this.trackBarCreaseAngle.ValueChanged += new System.EventHandler(this.trackBarCreaseAngleValueChanged);
			// 
			// labelTrackBarCreaseAngle
			// 
			this.labelTrackBarCreaseAngle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelTrackBarCreaseAngle.Location = new System.Drawing.Point(24, 440);
			this.labelTrackBarCreaseAngle.Name = "labelTrackBarCreaseAngle";
			this.labelTrackBarCreaseAngle.Size = new System.Drawing.Size(184, 16);
			this.labelTrackBarCreaseAngle.TabIndex = 30;
			this.labelTrackBarCreaseAngle.Text = "0     .25     .5      .75     1     1.25   1.5";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.ClientSize = new System.Drawing.Size(216, 609);
			this.Controls.Add(this.labelTrackBarCreaseAngle);
			this.Controls.Add(this.trackBarCreaseAngle);
			this.Controls.Add(this.textBoxWebSite);
			this.Controls.Add(this.textBoxRegistration);
			this.Controls.Add(this.trackBarSpeed);
			this.Controls.Add(this.textBoxStatus);
			this.Controls.Add(this.textBoxHeight);
			this.Controls.Add(this.textBoxWidth);
			this.Controls.Add(this.checkBoxCreaseAngle);
			this.Controls.Add(this.checkBoxWalkThrough);
			this.Controls.Add(this.checkBoxAnimBtwnVP);
			this.Controls.Add(this.labelWebSite);
			this.Controls.Add(this.labelRegistration);
			this.Controls.Add(this.labelSpeedValues);
			this.Controls.Add(this.labelSpeed);
			this.Controls.Add(this.labelCopyright);
			this.Controls.Add(this.checkBoxDebug);
			this.Controls.Add(this.labelBackground);
			this.Controls.Add(this.labelBlueScrollBar);
			this.Controls.Add(this.labelGreenScrollBar);
			this.Controls.Add(this.hScrollBarBlue);
			this.Controls.Add(this.hScrollBarGreen);
			this.Controls.Add(this.pictureBoxColorChip);
			this.Controls.Add(this.labelRedScrollBar);
			this.Controls.Add(this.hScrollBarRed);
			this.Controls.Add(this.labelHeight);
			this.Controls.Add(this.labelWidth);
			this.Controls.Add(this.buttonPublish);
			this.Controls.Add(this.checkboxHeadlight);
			this.Controls.Add(this.buttonPreview);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "Dynamic3D Creation";
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCreaseAngle)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the form is disposed; the STAThread attribute gives
			// Windows Forms and the Internet Explorer COM object the single-threaded apartment
			// they need.
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Each pass finds the next "ImageTexture", then the next "url", then the next double
		/// quote, and takes the text up to the closing quote as a file name relative to the VRML
		/// folder. For example, ImageTexture { url "tex/wood.jpg" } yields "tex/wood.jpg". Only the
		/// first quoted name after each url is taken, because the next search starts from that
		/// name.
		/// </summary>
		private void GetImageFiles(bool publish)
		{
			textBoxStatus.Text = "Copy Image Files:" + EOLN;
			string sourceDirectory = VRMLdirectory,
				   targetDirectory = null;
			
			// Same folder rule as WriteHTMLfile, so the images land beside the page and .d3d file
			// of this run.
			if( publish || !(checkBoxDebug.Checked) )
				targetDirectory = directoryPublish;
			else
				targetDirectory = directoryPreview;
			// Relies on WriteZipfile having set directoryProject in this same run.
			targetDirectory += directoryProject;

			bool doneFileCopy = false;
			int imageFileNameIndex = 0;
			string imageFileNameExt = null;
			string sourceImageFileNameExt = null;
			string targetImageFileNameExt = null;
			while (!doneFileCopy)
			{
				imageFileNameIndex = vrmlInputString.IndexOf("ImageTexture", 
					imageFileNameIndex);
				if (imageFileNameIndex == -1)
				{
					doneFileCopy = true;
					break;
				}
				imageFileNameIndex = vrmlInputString.IndexOf("url", 
					imageFileNameIndex);
				if (imageFileNameIndex == -1)
				{
					doneFileCopy = true;
					break;
				}
				imageFileNameIndex = vrmlInputString.IndexOf("\"", 
					imageFileNameIndex);
				if (imageFileNameIndex == -1)
				{
					doneFileCopy = true;
					break;
				}

				// Skip the opening quote so the name starts at its first character.
				++imageFileNameIndex;
				int imageFileNameExtLength = vrmlInputString.IndexOf("\"", 
					imageFileNameIndex) - imageFileNameIndex;
				imageFileNameExt = vrmlInputString.Substring(imageFileNameIndex, 
					imageFileNameExtLength);

				try
				{
					// The URL is joined to the folders as plain text, so only relative names that
					// sit next to the VRML file or in a folder under it resolve.
					sourceImageFileNameExt = sourceDirectory + imageFileNameExt;
					targetImageFileNameExt = targetDirectory + imageFileNameExt;
					textBoxStatus.Text += ("        Copy " + imageFileNameExt);
					bool fileExists = System.IO.File.Exists(sourceImageFileNameExt);
					// A name such as "../x.jpg" would resolve outside the project folder, so it is
					// reported and not copied.
					if (fileExists && !IsInsideDirectory(targetDirectory, targetImageFileNameExt))
					{
						textBoxStatus.Text += " - Failed: outside of project folder" + EOLN;
					}
					else if (fileExists)
					{
						// A URL such as "tex/wood.jpg" needs its folder in the target too.
						System.IO.Directory.CreateDirectory(
							System.IO.Path.GetDirectoryName(targetImageFileNameExt));
						System.IO.File.Copy(sourceImageFileNameExt, 
							targetImageFileNameExt, 
							true);	// overwrite - make true for 2nd use
						textBoxStatus.Text += " - Success!" + EOLN;
					}
					else
					{
						// A missing source opens the warning box, and this status line gets no
						// result suffix or line break.
						TextureMapNotFound.Show();
					}
				}
				catch (System.IO.FileNotFoundException fileNotFoundException)
				{
					System.Console.Out.WriteLine("Stuck in FileNotFoundException");
					System.Console.Out.WriteLine("Error: copying file: " + 
						fileNotFoundException.ToString());
				}
				catch ( NotSupportedException notSupportedException )
				{
					// Raised when the combined path has a form the file API does not accept.
					textBoxStatus.Text += " - Failed" + EOLN + notSupportedException +
						EOLN + "Save " + imageFileNameExt + 
						" is in same folder as VRML file." + EOLN;
				}
				catch ( UnauthorizedAccessException unauthorizedAccessException )
				{
					// If the .jpg file is read-only, UnauthorizedAccessException is thrown
					textBoxStatus.Text += " Failed:";
					// The status line reports only a likely read-only cause; the full exception
					// goes to the console.
					Console.Out.WriteLine(unauthorizedAccessException);
					textBoxStatus.Text += " may be Read Only." + EOLN;
				}
			}
		}
		/// <summary>
		/// Both paths are made absolute and the base is given a trailing separator, so
		/// "C:\pub\proj\" matches "C:\pub\proj\a.jpg" but not "C:\pub\proj2\a.jpg". The comparison
		/// ignores case, as Windows paths do.
		/// </summary>
		private static bool IsInsideDirectory(string baseDirectory, string path)
		{
			string basePath = System.IO.Path.GetFullPath(baseDirectory);
			string separator = System.IO.Path.DirectorySeparatorChar.ToString();
			if (!basePath.EndsWith(separator))
				basePath += separator;
			string fullPath = System.IO.Path.GetFullPath(path);
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		private void WriteHTMLfile(string projectName,
			bool publish)
		{
			// Get color values from colorChip
			Color color1 = pictureBoxColorChip.BackColor;

			// The applet parameters take colour channels as 0..1 fractions. For example 255 gives
			// 1.0 and 128 gives about 0.502. Fractions are written with a point in every locale.
			float red = color1.R/(float)255;
			// Same scaling as red.
			float green = color1.G/(float)255;
			float blue = color1.B/(float)255;

			string outputDirectory; 
			// Publishing or an unchecked Debug box writes to the publish folder; only a debug
			// preview uses the preview folder.
			if( publish || !(checkBoxDebug.Checked) )
				outputDirectory = directoryPublish;
			else
				outputDirectory = directoryPreview;

			textBoxStatus.Text += (EOLN + "Write " + 
				projectName + ".htm" + EOLN );

			// FileMode.Create replaces an earlier page of the same name, and FileShare.None keeps
			// other processes out while it is written.
			System.IO.FileStream outFileHTML  = new System.IO.FileStream (
				outputDirectory + projectName + ".htm",
				System.IO.FileMode.Create,
				System.IO.FileAccess.Write, 
				System.IO.FileShare.None);

			System.IO.StreamWriter outStreamHTML = 
				new System.IO.StreamWriter(outFileHTML);

			
			outStreamHTML.WriteLine("<HTML>");
			outStreamHTML.WriteLine("<HEAD>");
			outStreamHTML.Write("\t<TITLE>Dynamic-3D");
			if ( !publish )
				outStreamHTML.Write(" Preview");
			outStreamHTML.WriteLine(": " + projectName + "</TITLE>");
			outStreamHTML.WriteLine("</HEAD>");
			outStreamHTML.WriteLine("<BODY TEXT=WHITE BGCOLOR=\"#333333\">");
			outStreamHTML.Write("<B>" + projectName);
			if ( !publish )
			{
				outStreamHTML.Write(": Preview");
				if ((checkBoxDebug.Checked))
					outStreamHTML.Write(" Debug");
			}
			outStreamHTML.WriteLine("</B><P>");
			outStreamHTML.WriteLine();

			// A preview loads loose classes from the d3d folder, picking the debug class when
			// Debug is checked; a published page names the two zip archives instead.
			outStreamHTML.Write("<APPLET MAYSCRIPT CODEBASE=\".\"");
			if (!publish)
			{
				if( checkBoxDebug.Checked )
					outStreamHTML.Write(" CODE=\"d3d/GraphicsEngineAppletDebug.class\"");
				else
					outStreamHTML.Write(" CODE=\"d3d/GraphicsEngineApplet.class\"");
			}
			else
			{
				outStreamHTML.Write(" CODE=\"d3d/GraphicsEngineApplet.class\" ARCHIVE=\"GraphicsEngineInit.zip, GraphicsEngine.zip\"");
			}
			
			// Width and height are written exactly as typed; the text boxes only cap them at four
			// characters.
			outStreamHTML.WriteLine
				( " WIDTH=" + textBoxWidth.Text 
				+ " HEIGHT=" + textBoxHeight.Text + " NAME=\"Dynamic3D\" >");
			// This relative path matches where WriteZipfile puts the file: a subfolder named after
			// the project inside the same output folder.
			outStreamHTML.WriteLine
				( "\t<param name=\"src\" value=\"" 
				+ projectName + "/" + projectName + ".d3d\">");
			outStreamHTML.WriteLine
				( "\t<param name=\"backgroundColorR\" value=\"" + 
				red.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\">" );
			outStreamHTML.WriteLine
				( "\t<param name=\"backgroundColorG\" value=\"" + 
				green.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\">" );
			outStreamHTML.WriteLine
				( "\t<param name=\"backgroundColorB\" value=\"" + 
				blue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\">" );
			// Checkbox states are written through bool.ToString, giving "True" or "False".
			outStreamHTML.WriteLine
				( "\t<param name=\"headlightOn\" value=\"" + 
				(checkboxHeadlight.Checked) + "\">" );
			outStreamHTML.WriteLine
				( "\t<param name=\"speed\" value=\"" + 
				speedValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\">" );
			outStreamHTML.WriteLine
				( "\t<param name=\"animateVP\" value=\"" + 
				(checkBoxAnimBtwnVP.Checked) + "\">" );
			outStreamHTML.WriteLine
				( "\t<param name=\"walkthrough\" value=\"" + 
				(checkBoxWalkThrough.Checked) + "\">" );
			outStreamHTML.WriteLine
				( "\t<param name=\"creaseAngleDefault\" value=\"" + 
				(checkBoxCreaseAngle.Checked) + "\">" );
			outStreamHTML.WriteLine
				( "\t<param name=\"creaseAngle\" value=\"" + 
				creaseAngleValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\">" );
			// Registration and web site text go into the attribute unescaped.
			outStreamHTML.WriteLine
				( "\t<param name=\"registration\" value=\"" + 
				textBoxRegistration.Text + "\">" );
			outStreamHTML.WriteLine
				( "\t<param name=\"website\" value=\"" + 
				textBoxWebSite.Text + "\">" );
			outStreamHTML.WriteLine("</APPLET>");
			outStreamHTML.WriteLine();
			// Debug previews get instructions for finding the Java console and a script that warns
			// when Java is disabled.
			if (!publish && checkBoxDebug.Checked)
			{
				outStreamHTML.WriteLine("<P>Debug version:<BR>Use Java Console to see messages<BR>");
				outStreamHTML.WriteLine("&nbsp;&nbsp;&nbsp; Java Console located in View Menu --> Java Console or Sun JavaConsole<BR>");
				outStreamHTML.WriteLine("&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; " +
					"<FONT SIZE=2> If Java Console not found, go to Tools --> Internet Options --> Advanced --> check " + 
					"'Java console enabled'</FONT><P>");
				outStreamHTML.WriteLine("<FONT COLOR=YELLOW><B><SCRIPT>" + 
					"if ( !navigator.javaEnabled() ) " +
					"document.write('Java not enabled:<BR>&nbsp;&nbsp;&nbsp; " + 
					"in IE, go to Tools -> Internet Option -> Advanced, and scroll down to click Java on');" +
					"</SCRIPT></B></FONT>");
			}
			outStreamHTML.WriteLine("</BODY>");
			outStreamHTML.WriteLine("</HTML>");
			//to make sure that all written changes are reflected in the underlying file
			outStreamHTML.Flush();
			// Closing the writer also closes the underlying FileStream.
			outStreamHTML.Close();
		}

		// use input string vrmlInputString
		// use file name projectName
		private void WriteZipfile(string projectName, bool publish)
		{
			// set up buffer
			byte[] bvrmlInputString = new byte[vrmlInputString.Length];
			System.IO.Stream outZip = null;

			// GetImageFiles reads this value later, so WriteZipfile has to run before it.
			directoryProject = projectName + "\\"; // global variable

			string outputDirectory; 
			// Equivalent to the folder rule in WriteHTMLfile and GetImageFiles, written as three
			// cases.
			if( publish )
				outputDirectory = directoryPublish + directoryProject;
			else if( checkBoxDebug.Checked )
				outputDirectory = directoryPreview + directoryProject;
			else
				outputDirectory = directoryPublish + directoryProject;

			try
			{
				System.IO.Directory.CreateDirectory(outputDirectory);
			}
			catch (System.IO.IOException ioException)
			{
				// Only reported; the write below still runs and, with no folder, fails into the
				// outer catch.
				System.Console.Out.WriteLine("Error: file name creation: " +
					ioException.ToString());
				textBoxStatus.Text = "Error: file name creation: " +
					ioException.ToString() + EOLN;
			}
			try
			{
				textBoxStatus.Text += (EOLN + "Write " + 
					projectName + ".d3d" + EOLN );
				// FileMode.Create overwrites a .d3d left by an earlier run.
				outZip = new System.IO.FileStream(outputDirectory + projectName +
					".d3d", System.IO.FileMode.Create);
		
				// Bytes pass through gzip compression on their way to the file, and closing this
				// stream also closes outZip.
				Stream outStream = new GZipOutputStream(outZip);
				// Each character is cast to one byte; the text was decoded as ASCII, where bytes
				// above 127 become '?', so every character fits.
				for (int i=0; i<vrmlInputString.Length; ++i)
					bvrmlInputString[i] = (byte)vrmlInputString[i];
				try
				{
					outStream.Write(bvrmlInputString, 0, bvrmlInputString.Length);
					// Closing finishes the gzip data; a file left unclosed would be incomplete.
					outStream.Close();
					textBoxStatus.Text +=  projectName + ".d3d saved" + EOLN;
				}
				catch (System.Exception e)
				{
					textBoxStatus.Text += 
						"Error: Writing " + projectName + ".d3d file: " +
						e.ToString() + EOLN;
				}
			}
			catch (System.Exception e)
			{
				textBoxStatus.Text += 
					"Error: creating output stream: " +
					e.ToString() + EOLN;
			}
		}
		private void ReadVRMLfile()	
		{
			// Replaces the status text, so each read starts a fresh log.
			textBoxStatus.Text = "Read " + VRMLfileNameExt + EOLN;
			try
			{
				// VRMLdirectory ends with a separator, so plain concatenation gives the full path.
				System.IO.FileStream inFile = System.IO.File.OpenRead(VRMLdirectory + VRMLfileNameExt);
				System.IO.StreamReader inStream = new System.IO.StreamReader(inFile,
					System.Text.Encoding.ASCII);
				try
				{
					vrmlInputString = inStream.ReadToEnd();
					inStream.Close();
					textBoxStatus.Text += "Reading Complete." + EOLN;
				}
				catch (System.Exception e)
				{
					textBoxStatus.Text += 
						"Error: Reading " + VRMLfileNameExt + " file: "
						+ e.ToString();
				}
			}
			catch (System.Exception e)
			{
				textBoxStatus.Text += 
					"Error: Streaming " + VRMLfileNameExt + " file: " +
					e.ToString();
			}
		}

		/// <summary>
		/// The dialog's result is not checked; the handler goes only by whether FileName is
		/// non-empty.
		/// </summary>
		private void MenuOpenClick(object sender, System.EventArgs e)
		{
			openFileDialog1.ShowDialog();
			string filename = openFileDialog1.FileName;
			if ("" != filename)
			{
				// Everything up to and including the last directory separator is the folder, so
				// VRMLdirectory ends with a separator and file names can be appended directly.
				int lPos = filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				VRMLdirectory = filename.Substring(0, lPos+1);
				VRMLfileNameExt = filename.Substring(lPos+1, 
					filename.Length-(lPos+1));
				// Drops the last four characters to remove ".wrl", e.g. "scene.wrl" gives "scene";
				// this name is reused for the page, the .d3d file and the project folder.
				VRMLfileName = VRMLfileNameExt.Substring(0, 
					VRMLfileNameExt.Length-4);
				// Preview and Publish stay disabled until a file is chosen, because they need the
				// names set above.
				buttonPreview.Enabled = true;
				buttonPublish.Enabled = true;

				// Reading now shows read errors at once; both buttons read the file again before
				// writing.
				ReadVRMLfile();	// read before write
			}
		}

		private void MenuExitClick(object sender, System.EventArgs e)
		{
			// Disposing the main form closes it, which ends Application.Run.
			Dispose(true);
		}

		private void buttonPublishClicked(object sender, System.EventArgs e)
		{
			
			// Re-reading picks up edits to the VRML file made since it was opened.
			ReadVRMLfile();
			// Resets the status box, replacing the read messages with the publish log.
			textBoxStatus.Text = "Publish" + EOLN;
			WriteHTMLfile(VRMLfileName, true);
			// Must precede GetImageFiles because it sets directoryProject.
			WriteZipfile(VRMLfileName, true);
			GetImageFiles(true);

			textBoxStatus.Text += "Publishing Complete." + EOLN;
		}
		private void buttonPreviewClicked(object sender, System.EventArgs e)
		{
			ReadVRMLfile();
			if ( checkBoxDebug.Checked )
				textBoxStatus.Text = "Preview: Debug: " + VRMLfileName + EOLN;
			else
				textBoxStatus.Text = "Preview:" + VRMLfileName + EOLN;
			WriteHTMLfile(VRMLfileName, false);
			WriteZipfile(VRMLfileName, false);
			GetImageFiles(false);
			// Navigate takes its optional COM arguments by reference, so a null object is passed
			// for each of them.
			object noArgument=null;
			try
			{
				// If the earlier browser window was closed, this call throws, and a new browser
				// object is created in its place.
				ie.Visible=true;
			}
			catch
			{
				textBoxStatus.Text += "Please wait for New Window" + EOLN;
				ie = new SHDocVw.InternetExplorerClass();
				ie.Visible=true;
			}
			try
			{
				// Uses the same folder choice WriteHTMLfile made for a preview.
				if ((checkBoxDebug.Checked))
					ie.Navigate(directoryPreview + VRMLfileName + 
						".htm", ref noArgument, ref noArgument, ref noArgument, ref noArgument);
				else
					ie.Navigate(directoryPublish  + VRMLfileName + 
						".htm", ref noArgument, ref noArgument, ref noArgument, ref noArgument);
			}
			catch
			{
				textBoxStatus.Text += "Delay Error, Wait a Moment and Try Again" +
					EOLN;
			}
		}

		/// <summary>
		/// Red, green and blue each have a handler like this one that changes one channel of the
		/// chip and keeps the other two. With Maximum 264 and the default LargeChange of 10, the
		/// largest value reachable by the user is 264 - 10 + 1 = 255; Math.Min still caps a value
		/// set in code. The status shows the raw bar values.
		/// </summary>
		private void scrollbarRedChange(object sender, System.EventArgs e)
		{
			// alter color chip
			Color color1 = pictureBoxColorChip.BackColor;
			// take min to ensure that value settings don't exceed byte[] bounds
			this.pictureBoxColorChip.BackColor = 
				Color.FromArgb(Math.Min(hScrollBarRed.Value, 255), 
				color1.G, color1.B);

			this.textBoxStatus.Text = "RGB = (" + hScrollBarRed.Value + 
				", " + hScrollBarGreen.Value + ", " + 
				hScrollBarBlue.Value + ")" + EOLN;
		}
		
		private void scrollbarGreenChange(object sender, System.EventArgs e)
		{
			// alter color chip
			Color color1 = pictureBoxColorChip.BackColor;
			// take min to ensure that value settings don't exceed byte[] bounds
			this.pictureBoxColorChip.BackColor = 
				Color.FromArgb(color1.R, Math.Min(hScrollBarGreen.Value, 255), color1.B);

			this.textBoxStatus.Text = "RGB = (" + hScrollBarRed.Value + 
				", " + hScrollBarGreen.Value + ", " + 
				hScrollBarBlue.Value + ")" + EOLN;
		}

		private void scrollbarBlueChange(object sender, System.EventArgs e)
		{
			// alter color chip
			Color color1 = pictureBoxColorChip.BackColor;
			// take min to ensure that value settings don't exceed byte[] bounds
			this.pictureBoxColorChip.BackColor = 
				Color.FromArgb(color1.R, color1.G, Math.Min(hScrollBarBlue.Value, 255));

			this.textBoxStatus.Text = "RGB = (" + hScrollBarRed.Value + 
				", " + hScrollBarGreen.Value + ", " + 
				hScrollBarBlue.Value + ")" + EOLN;
		}

		/// <summary>
		/// Empty handler attached to the box's MouseLeave event in InitializeComponent.
		/// </summary>
		private void TextBoxWidthMouseLeave(object sender, System.EventArgs e)
		{
			//this is a callback function, and needs to be kept
		}

		private void TextBoxHeightMouseLeave(object sender, System.EventArgs e)
		{
			//this is a callback function, and needs to be kept
		}

		/// <summary>
		/// Maps the 0..100 bar onto speeds from about 0.1 to 10 in two linear pieces meeting at
		/// 1.0. From 50 up, 0.18*v - 8 is kept to one decimal, so 50 gives 1.0 and 100 about 10.
		/// Below 50, 0.018*v + 0.1 is kept to two decimals, so 0 gives about 0.1. The int cast
		/// truncates rather than rounds.
		/// </summary>
		private void trackBarSpeedValueChanged(object sender, System.EventArgs e)
		{
			int trackValue = 1;

			if ( trackBarSpeed.Value>=50)
			{
				trackValue = (int) ((.18*trackBarSpeed.Value - 8) * 10);
				speedValue = trackValue/10f; // 1 place
			}
			else
			{
				trackValue = (int) ((.018*trackBarSpeed.Value + .1) * 100);
				speedValue = trackValue/100f; // 2 places
			}

			this.textBoxStatus.Text = "speed = " + speedValue + EOLN;
		}

		private void trackBarCreaseAngleValueChanged(object sender, System.EventArgs e)
		{
			// The bar runs from 0 to 60, giving 0 to 1.5 radians in steps of 0.025, matching the
			// label under the bar.
			creaseAngleValue = trackBarCreaseAngle.Value * .025f;

			this.textBoxStatus.Text = "crease angle = " + creaseAngleValue + EOLN;
		}

		// Shows the About Form (add this event trigger anywhere you feel you 
		// may need it)
		private void Load_AboutForm(object Sender, System.EventArgs e)
		{
		    // show the form, but don't pass a reference to the calling form
			TheAboutForm.Show();
		}

		/// <summary>
		/// Like the About form, the Help form is created once and shown again on each click.
		/// </summary>
		private void Load_HelpForm(object Sender, System.EventArgs e)
		{
			// show the form, but don't pass a reference to the calling form
			TheHelpForm.Show();
		}

	}
}
