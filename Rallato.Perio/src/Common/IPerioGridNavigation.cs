namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPerioGridNavigation.
	/// </summary>
	public interface IPerioGridNavigation
	{
		// the number of values to skip down when pressing U or D
		int Columns { get;}
		CursorPosition GetCursorPosition(int row, int col);
	}
}
