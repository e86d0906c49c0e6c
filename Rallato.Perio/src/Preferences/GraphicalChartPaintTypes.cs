/*
 * Stores which of 500 numbered paint types are enabled as a flag array, and converts that set to
 * and from a comma-separated list of indices. Loading a string first clears every flag, so the
 * string fully replaces the previous set.
 */
using System;
using System.Text;

namespace Rallato.Perio.Preferences
{
	/// <summary>
	/// Paint Types to Display in Graphical Perio Chart
	/// </summary>
	public class GraphicalChartPaintTypes
	{
		//Private Data
		private bool[] _hasPaintType;

		private int numberOfPaintTypes = 500;

		// Constructor
		public GraphicalChartPaintTypes()
		{
			_hasPaintType = new bool[numberOfPaintTypes];
			ResetAllToFalse();
		}

		private void ResetAllToFalse()
		{
			for (int i = 0; i < numberOfPaintTypes; i++)
			{
				_hasPaintType[i] = false;
			}

		}

		/// <summary>
		/// retrieve values as string. format: 1,2,3,4,5
		/// </summary>
		public string GetAllPaintTypesAsString()
		{
			StringBuilder sb = new StringBuilder();
			int i = 0;
			foreach (bool b in _hasPaintType)
			{
				if (b == true)
				{
					sb.AppendFormat("{0},", i.ToString());
				}
				i++;
			}
			// Flags set at 2 and 7 give "2,7," trimmed to "2,7"; with no flags set the result is
			// an empty string.
			return sb.ToString().TrimEnd(',');
		}

		public void SetAllPaintTypesFromString(string values)
		{
			ResetAllToFalse();

			values = values.TrimEnd(',');
			foreach (string enabledPaintType in values.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				_hasPaintType[int.Parse(enabledPaintType)] = true;
			}
		}
	}
}
