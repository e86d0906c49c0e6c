/*
 * Reads display strings by ID from the assembly's embedded string resources; when a lookup throws,
 * it shows and returns a not-found message.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace RptTreatmentCase
{
	internal class StringManager
	{
		/// <summary>
		/// One static instance is created when the class is first used and is shared by every call.
		/// </summary>
		private static ResourceManager ResMgr = new ResourceManager("RptTreatmentCase.StringResource", Assembly.GetExecutingAssembly());
		public static string GetString(string StringID)
		{
			try
			{
				return ResMgr.GetString(StringID);
			}
			catch (Exception)
			{
				string sMsg = StringID + "not Found";
				MessageBox.Show(sMsg);
				return sMsg;
			}
		}
	}
}
