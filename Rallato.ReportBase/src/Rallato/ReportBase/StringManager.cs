/*
 * Looks up text by ID in a resource set embedded in the executing assembly.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

namespace Rallato.ReportBase
{
	public class StringManager
	{
		private static ResourceManager ResMgr = new ResourceManager("ReportBase.StringResource", Assembly.GetExecutingAssembly());

		public static string GetString (string StringID)
		{ string Result;
			try
			{ Result = ResMgr.GetString(StringID);
			}
			catch (Exception)
			{ Result = StringID + "not Found";
				MessageBox.Show(Result);
			}

			return Result;
		}

	}
}
