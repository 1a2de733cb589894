/*
 * Runs the main window's jobs by calling Form1's private handlers and reading its private fields
 * through reflection, then checks the files written under the temporary root and the text left in
 * the status box. The constructor builds the folder tree and changes directory before Form1
 * exists, and in these tests OpenScene runs before any handler that reads the scene. xUnit makes a
 * new instance for each test, so each one gets a fresh Form1 and a fresh root.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Each test sets the working directory, which is global, so none of them run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dyn3D_UI_2.Tests
{
	/// <summary>
	/// The main window's jobs, run through Form1's own handlers as the program joins them.
	/// Each test starts Form1 in a working directory of its own, so preview/ and publish/
	/// appear beside it, and keeps its scene in a scenes/ folder beside those.
	/// </summary>
	public class Form1Tests
	{
		/// <summary>
		/// The folder name comes from a new Guid, so each test instance gets a tree under the temp
		/// path that no other test uses.
		/// </summary>
		private string root = Path.Combine(Path.GetTempPath(), "d3d-" + Guid.NewGuid().ToString("N"));
		private Form1 form;

		public Form1Tests()
		{
			Directory.CreateDirectory(Path.Combine(root, "scenes"));
			Directory.CreateDirectory(Path.Combine(root, "work"));
			// The directory is set before Form1 is built, so any path Form1 resolves against the
			// working directory, whether at construction or later, falls under root.
			Directory.SetCurrentDirectory(Path.Combine(root, "work"));
			form = new Form1();
		}

		private object Field(string name)
		{
			// If the name is misspelled, GetField returns null and the test fails with a
			// NullReferenceException rather than an assertion.
			return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private void SetField(string name, object value)
		{
			typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
		}

		private void Call(string method, params object[] arguments)
		{
			// Invoke passes the array as the method's parameters. A count that does not match
			// throws TargetParameterCountException.
			typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments);
		}

		private void Click(string handler)
		{
			// Event handlers take (sender, EventArgs), so a null sender and EventArgs.Empty fit
			// their signature.
			Call(handler, null, EventArgs.Empty);
		}

		private string Status()
		{
			return ((TextBox)Field("textBoxStatus")).Text;
		}

		/// <summary>
		/// Writes scenes/scene.wrl and sets the three fields as File > Open sets them; the
		/// dialog itself is modal.
		/// </summary>
		private void OpenScene(string vrml)
		{
			File.WriteAllText(Path.Combine(root, "scenes", "scene.wrl"), vrml);
			SetField("VRMLdirectory", Path.Combine(root, "scenes") + Path.DirectorySeparatorChar);
			SetField("VRMLfileNameExt", "scene.wrl");
			SetField("VRMLfileName", "scene");
		}

		private string Gunzip(string path)
		{
			// Disposing the reader also closes the GZipStream and the file under it, so the file
			// is not left open.
			using (StreamReader reader = new StreamReader(new GZipStream(File.OpenRead(path), CompressionMode.Decompress)))
			{
				return reader.ReadToEnd();
			}
		}

		[Fact]
		public void HelpAndAboutShowTheVersionHideOnCloseAndShowAgain()
		{
			// Each pair is a menu handler's name and the field holding the window it shows, so
			// both windows get the same checks.
			foreach (string[] item in new string[][] { new string[] { "Load_HelpForm", "TheHelpForm" }, new string[] { "Load_AboutForm", "TheAboutForm" } })
			{
				Click(item[0]);
				Form window = (Form)Field(item[1]);
				Assert.True(window.Visible);
				string text = "";
				foreach (Control control in window.Controls)
					text += control.Text;
				// Joining every control's Text lets one check fit both windows: About shows
				// "version ..." and Help shows "Dynamic-3D version ...".
				Assert.Contains("version 3.0.3", text);
				// Close raises Closing, whose handler cancels and hides. The window ends up hidden
				// but not disposed, and the second click shows that same instance.
				window.Close();
				Assert.False(window.Visible);
				Assert.False(window.IsDisposed);
				Click(item[0]);
				Assert.True(window.Visible);
			}
		}

		[Fact]
		public void ExitDisposesTheMainWindow()
		{
			Click("MenuExitClick");
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void OpenReadsTheSceneFromItsOwnFolderAndReportsAMissingOne()
		{
			OpenScene("#VRML V2.0 utf8\nShape { }\n");
			Call("ReadVRMLfile");
			// The whole file text is held unchanged, with its \n newlines.
			Assert.Equal("#VRML V2.0 utf8\nShape { }\n", Field("vrmlInputString"));
			Assert.Contains("Reading Complete.", Status());

			// A name that does not exist ends as an error line in the status box, not as an
			// exception from the call.
			SetField("VRMLfileNameExt", "missing.wrl");
			Call("ReadVRMLfile");
			Assert.Contains("Error: Streaming missing.wrl", Status());
		}

		[Fact]
		public void PreviewWritesPageSceneAndTextureToPreviewWithDebugAndToPublishWithout()
		{
			// One texture sits beside the scene and one sits in tex/, so the output must keep the
			// relative subfolder under the scene's own folder.
			string vrml = "#VRML V2.0 utf8\nShape { appearance Appearance { texture ImageTexture { url \"wood.jpg\" } } }\nImageTexture { url \"tex/leaf.jpg\" }\n";
			OpenScene(vrml);
			File.WriteAllText(Path.Combine(root, "scenes", "wood.jpg"), "wood");
			Directory.CreateDirectory(Path.Combine(root, "scenes", "tex"));
			File.WriteAllText(Path.Combine(root, "scenes", "tex", "leaf.jpg"), "leaf");

			Click("buttonPreviewClicked");
			// Debug starts checked, so the first Preview writes to preview/ and the page names the
			// debug applet class.
			Assert.Contains("CODE=\"d3d/GraphicsEngineAppletDebug.class\"", File.ReadAllText(Path.Combine(root, "preview", "scene.htm")));
			// scene.d3d is the gzip-compressed scene text, and decompressing it must give back the
			// input exactly.
			Assert.Equal(vrml, Gunzip(Path.Combine(root, "preview", "scene", "scene.d3d")));
			Assert.Equal("wood", File.ReadAllText(Path.Combine(root, "preview", "scene", "wood.jpg")));
			Assert.Equal("leaf", File.ReadAllText(Path.Combine(root, "preview", "scene", "tex", "leaf.jpg")));

			((CheckBox)Field("checkBoxDebug")).Checked = false;
			Click("buttonPreviewClicked");
			Assert.Contains("CODE=\"d3d/GraphicsEngineApplet.class\"", File.ReadAllText(Path.Combine(root, "publish", "scene.htm")));
			Assert.Equal(vrml, Gunzip(Path.Combine(root, "publish", "scene", "scene.d3d")));
			Assert.True(File.Exists(Path.Combine(root, "publish", "scene", "wood.jpg")));
		}

		[Fact]
		public void PublishWritesTheOptionsAsSetAndCopiesNoTextureThatIsMissingOrOutside()
		{
			// The first texture names a file that does not exist; the second climbs out of scenes/
			// through ..\\ to a file that does.
			OpenScene("#VRML V2.0 utf8\nImageTexture { url \"missing.jpg\" }\nImageTexture { url \"..\\x.jpg\" }\n");
			// x.jpg exists at root, so its rejection can only come from the outside-of-folder
			// check, not from absence.
			File.WriteAllText(Path.Combine(root, "x.jpg"), "x");
			((HScrollBar)Field("hScrollBarRed")).Value = 255;
			((CheckBox)Field("checkboxHeadlight")).Checked = false;
			((TrackBar)Field("trackBarSpeed")).Value = 100;
			((TrackBar)Field("trackBarCreaseAngle")).Value = 60;

			// A locale with a decimal comma must still give the applet "1.5".
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// de-DE formats 1.5 as "1,5", so any number written with the current culture would
			// fail the creaseAngle check.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Click("buttonPublishClicked");
			}
			finally
			{
				// The culture is restored in finally so that a failing click cannot leave later
				// tests running under de-DE.
				Thread.CurrentThread.CurrentCulture = culture;
			}
			string page = File.ReadAllText(Path.Combine(root, "publish", "scene.htm"));
			Assert.Contains("ARCHIVE=\"GraphicsEngineInit.zip, GraphicsEngine.zip\"", page);
			// A red value of 255 on the scroll bar appears as 1 in the page.
			Assert.Contains("\"backgroundColorR\" value=\"1\"", page);
			Assert.Contains("\"headlightOn\" value=\"False\"", page);
			Assert.Contains("\"speed\" value=\"10\"", page);
			Assert.Contains("\"creaseAngle\" value=\"1.5\"", page);

			Assert.True(((Form)Field("TextureMapNotFound")).Visible);
			Assert.DoesNotContain("Success", Status());
			Assert.Contains("Copy ..\\x.jpg - Failed: outside of project folder", Status());
			// Taken relative to publish/scene, ..\\x.jpg would land at publish/x.jpg, and no file
			// may appear there.
			Assert.False(File.Exists(Path.Combine(root, "publish", "x.jpg")));
		}

		[Fact]
		public void SettingsFollowTheirTrackBarsAndScrollBars()
		{
			TrackBar speed = (TrackBar)Field("trackBarSpeed");
			speed.Value = 0;
			// The three points are ten times apart for every 50 steps: 0 gives 0.1, 50 gives 1 and
			// 100 gives 10.
			Assert.Equal(0.1f, Field("speedValue"));
			speed.Value = 50;
			Assert.Equal(1f, Field("speedValue"));
			speed.Value = 100;
			Assert.Equal(10f, Field("speedValue"));

			((TrackBar)Field("trackBarCreaseAngle")).Value = 60;
			// A value of 60 gives 1.5 radians, the upper end that Help gives for the crease angle.
			Assert.Equal(1.5f, Field("creaseAngleValue"));

			((HScrollBar)Field("hScrollBarGreen")).Value = 260;
			// 260 is above 255, so the chip's green channel stays at 255 while the status line
			// still reports the raw 260.
			Assert.Equal(255, ((PictureBox)Field("pictureBoxColorChip")).BackColor.G);
			Assert.Contains("RGB = (0, 260, 0)", Status());
		}
	}
}
