// Stand-in for Internet Explorer's COM server (SHDocVw), which no machine here has.
// It holds only the members that Form1 calls: Navigate prints the address that it is given,
// so whoever runs Preview sees which page the browser would show.
using System;

namespace SHDocVw
{
	/// <summary>
	/// The browser window that Form1 shows and sends to a page.
	/// </summary>
	public interface InternetExplorer
	{
		bool Visible { get; set; }
		void Navigate(string URL, ref object Flags, ref object TargetFrameName,
			ref object PostData, ref object Headers);
	}

	/// <summary>
	/// Stand-in browser: it keeps Visible and writes each address to standard output.
	/// </summary>
	public class InternetExplorerClass : InternetExplorer
	{
		public bool Visible { get; set; }

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName,
			ref object PostData, ref object Headers)
		{
			Console.WriteLine("Navigate: " + URL);
		}
	}
}
