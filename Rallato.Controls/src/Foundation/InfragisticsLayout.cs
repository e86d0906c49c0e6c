/*
 * Turns the layout of an Infragistics toolbars manager and of a dock manager into text and back,
 * so that a SettingsArray can store it under a fixed key. Toolbars are written as a small XML
 * list, one element per toolbar, holding its visibility and docked place. The dock manager's
 * layout is its own XML, read through a memory stream. The Apply methods read that text and leave
 * the manager unchanged when it is null or empty. The second class publishes a usage event for
 * each tool click on a toolbars manager.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;

namespace Rallato.SettingsEngine
{
	/// <summary>
	/// The layout of a toolbars manager (which toolbars show, and where) and of a dock manager
	/// (the dock manager's own XML) as text, so settings files and customizer files can keep them.
	/// </summary>
	public static class InfragisticsLayout
	{
		public static string SaveToolbars(UltraToolbarsManager manager)
		{
			XElement root = new XElement("Toolbars");
			foreach (UltraToolbar toolbar in manager.Toolbars)
			{
				// One element per toolbar, for example <Toolbar Key="Main" Visible="true"
				// Position="Top" Row="0" Column="1" />. A null key is written as an empty string.
				root.Add(new XElement("Toolbar",
					new XAttribute("Key", toolbar.Key ?? ""),
					new XAttribute("Visible", toolbar.Visible),
					new XAttribute("Position", toolbar.DockedPosition.ToString()),
					new XAttribute("Row", toolbar.DockedRow),
					new XAttribute("Column", toolbar.DockedColumn)));
			}
			// DisableFormatting keeps the whole list on one line with no indentation.
			return root.ToString(SaveOptions.DisableFormatting);
		}

		public static void ApplyToolbars(UltraToolbarsManager manager, string layout)
		{
			if (String.IsNullOrEmpty(layout))
				return;
			foreach (XElement element in XElement.Parse(layout).Elements("Toolbar"))
			{
				string key = (string)element.Attribute("Key");
				UltraToolbar toolbar = null;
				// Looks the key up in a linear scan. If two toolbars share the key, the last one
				// wins. A saved key with no match is skipped, and toolbars that are not in the
				// text keep their current state.
				foreach (UltraToolbar t in manager.Toolbars)
				{
					if (t.Key == key)
						toolbar = t;
				}
				if (toolbar == null)
					continue;
				// The attribute casts read what SaveToolbars wrote. Position is parsed back from
				// the enum name that ToString produced.
				toolbar.Visible = (bool)element.Attribute("Visible");
				toolbar.DockedPosition = (DockedPosition)Enum.Parse(typeof(DockedPosition), (string)element.Attribute("Position"));
				toolbar.DockedRow = (int)element.Attribute("Row");
				toolbar.DockedColumn = (int)element.Attribute("Column");
			}
		}

		public static string SaveDock(UltraDockManager manager)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				manager.SaveAsXML(stream);
				// The stream's bytes are decoded as UTF-8. ApplyDock encodes the text back to
				// UTF-8 bytes before LoadFromXML reads it.
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		public static void ApplyDock(UltraDockManager manager, string layout)
		{
			if (String.IsNullOrEmpty(layout))
				return;
			using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(layout)))
			{
				manager.LoadFromXML(stream);
			}
		}

		#region SettingsArray
		/// <summary>
		/// The keys under which the two layouts are kept in a SettingsArray. The Add and Apply pair
		/// for each manager must use the same key.
		/// </summary>
		private const string TOOLBARS = "~Toolbars";
		private const string DOCK = "~Dock";

		public static void AddUtlraToolbarMananger(this SettingsArray settings, UltraToolbarsManager manager)
		{
			settings.AddItem(TOOLBARS, SaveToolbars(manager), false);
		}

		public static void ApplyUtlraToolbarMananger(this SettingsArray settings, SettingInfo info, UltraToolbarsManager manager)
		{
			ApplyToolbars(manager, settings.GetItem<string>(TOOLBARS));
		}

		public static void AddDockManagerState(this SettingsArray settings, UltraDockManager manager)
		{
			settings.AddItem(DOCK, SaveDock(manager), false);
		}

		public static void ApplyDockManagerState(this SettingsArray settings, UltraDockManager manager)
		{
			ApplyDock(manager, settings.GetItem<string>(DOCK));
		}
		#endregion
	}
}

namespace Pelnero.Tracing.EventTracking.Pendo
{
	using Rallato.Common;

	/// <summary>Tracks the use of a toolbar: every tool click becomes a usage event.</summary>
	public static class ToolStripPendoHelper
	{
		public static void InitToolbarManager(UltraToolbarsManager manager)
		{
			ITrackingEventService service = new TrackingEventServiceFactory().CreatePendoTrackingEventService(EPelneroModule.Perio);
			// Each call makes its own service and adds another handler. Calling it twice on one
			// manager publishes each click twice. A tool with key "Print" gives the event "Tool
			// Print".
			manager.ToolClick += (sender, e) =>
				service.Publish(service.GetEventBuilder().SetEventName("Tool " + e.Tool.Key).Build());
		}
	}
}
