using System;
using System.Collections.Generic;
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
