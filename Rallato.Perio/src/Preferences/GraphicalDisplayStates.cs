/*
 * Keeps an on/off flag for each of nine display states, indexed by the enum's integer value, and
 * maps each state to a label through a parallel string array. The label array and the enum must
 * stay in the same order.
 */
namespace Rallato.Perio.Preferences
{
	public class GraphicalDisplayStates
	{
		public enum DisplayStates 
		{
			Bld, CAL, Fur, GM, MGJ, Mob, PD, Prb, Sup 
		};

		// number of display states
		public const int numberOfDisplayStates = 9;
		
		// display states
		private bool[] _displayStates;

		private static string[] DisplayStatesStrings =
			new string[] { "Display Bld", "Display CAL", "Display Fur", "Display GM", "Display MGJ", "Display Mob", "Display PD", "Display Prb", "Display Sup"};
		
		// public indexer for display states
		public bool this[DisplayStates state]
		{
			get { return _displayStates[(int) state]; }
			set { _displayStates[(int) state] = value; }
		}

		// constructor
		public GraphicalDisplayStates()
		{
			_displayStates = new bool[numberOfDisplayStates];
		}

		public string GetDisplayName(DisplayStates state)
		{
			// For example, PD (value 6) returns "Display PD".
			return DisplayStatesStrings[(int)state];
		}
	}
}
