using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Rallato.Tests
{
	/// <summary>
	/// What the tests that drive the programs' forms share: walking a form's controls and toolbar
	/// items, reading a form's fields and acting on a dialog once its modal loop shows it.
	/// </summary>
	internal static class Ui
	{
		public static IEnumerable<Control> Descendants(Control control)
		{
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (Control grandChild in Descendants(child))
					yield return grandChild;
			}
		}

		public static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items.Cast<ToolStripItem>().ToList())
			{
				yield return item;
				if (item is ToolStripDropDownItem menu)
				{
					menu.ShowDropDown();    // the toolbars manager fills a menu when it opens
					foreach (ToolStripItem child in Items(menu.DropDownItems))
						yield return child;
					menu.HideDropDown();
				}
			}
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		/// <summary>
		/// The text of the PDF files that the print jobs the action sends leave in the user's PDF folder
		/// (the default printer, cups-pdf, that tools/start-services.sh sets up), read once cups has done them.
		/// </summary>
		public static string PrintedText(Action print)
		{
			string home = File.ReadLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5];
			Func<IEnumerable<string>> pdfs = () => Directory.Exists(Path.Combine(home, "PDF")) ? Directory.GetFiles(Path.Combine(home, "PDF"), "*.pdf") : new string[0];
			List<string> before = pdfs().ToList(), added = new List<string>();
			print();
			for (int wait = 0; wait < 300 && (added.Count == 0 || Run("lpstat", "-o") != ""); wait++)
			{
				System.Threading.Thread.Sleep(100);
				Application.DoEvents();
				added = pdfs().Except(before).ToList();
			}
			return string.Join("\n", added.OrderBy(File.GetLastWriteTime).Select(f => Run("pdftotext", "\"" + f + "\" -")));
		}

		private static string Run(string program, string arguments)
		{
			using (Process p = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output.Trim();
			}
		}

		/// <summary>Runs the action on the first visible form of type T once the modal loop shows it.</summary>
		public static void WhenShown<T>(Action<T> action) where T : Form
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault();
				if (form == null || !form.Visible)
					return;
				timer.Stop();
				timer.Dispose();
				try
				{
					action(form);
				}
				catch
				{
					// a dialog the test cannot drive is closed, so the test fails instead of waiting
					form.Close();
				}
			};
			timer.Start();
		}
	}
}
