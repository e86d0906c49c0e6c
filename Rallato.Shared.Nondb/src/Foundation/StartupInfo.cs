using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Rallato.Shared
{
	/// <summary>
	/// The window messages the Pelnero programs send each other (registered messages: every
	/// process gets the same number for the same name) and start-up helpers.
	/// </summary>
	public static class StartupInfo
	{
		public const string SELECT_PATIENT_MESSAGE = "PelneroSelectPatient";
		public const string CLOSE_MODULES_MESSAGE = "PelneroCloseModules";

		private static uint s_selectPat;
		private static uint s_closeModules;

		[DllImport("user32", CharSet = CharSet.Auto)]
		private static extern uint RegisterWindowMessage(string message);

		/// <summary>Message asking a program to show a patient (LParam = patient id).</summary>
		public static uint SelectPatRegisteredMsgId
		{
			get
			{
				if (s_selectPat == 0)
					s_selectPat = GetRegisteredMessage(SELECT_PATIENT_MESSAGE);
				return s_selectPat;
			}
		}

		/// <summary>Message asking the programs to close.</summary>
		public static uint RallatoCloseModulesRegisteredMsgId
		{
			get
			{
				if (s_closeModules == 0)
					s_closeModules = GetRegisteredMessage(CLOSE_MODULES_MESSAGE);
				return s_closeModules;
			}
		}

		/// <summary>True when another form of this process is showing as a modal dialog.</summary>
		public static bool DoesFormHaveModalFormUp(Form form)
		{
			foreach (Form open in Application.OpenForms)
			{
				if (open != form && open.Visible && open.Modal)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The system's registered message of that name; where the window system has none to
		/// give, a number in the registered-message range (0xC000-0xFFFF) made from the name, so
		/// the programs still agree on it.
		/// </summary>
		internal static uint GetRegisteredMessage(string name)
		{
			try
			{
				uint id = RegisterWindowMessage(name);
				if (id != 0)
					return id;
			}
			catch (DllNotFoundException) { }
			catch (EntryPointNotFoundException) { }

			uint hash = 2166136261;
			foreach (char c in name)
				hash = (hash ^ c) * 16777619;
			return 0xC000 + hash % 0x4000;
		}
	}
}
