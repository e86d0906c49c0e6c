namespace Rallato.Perio.DataEntryPane
{
	/// <summary>
	/// The groups of teeth that take furcation grades, each with its own set of furcation
	/// lists in the furcation grade form: upper molars 1-3 and 14-16, first premolars 5 and 12,
	/// lower molars 17-19 and 30-32.
	/// </summary>
	public enum FurcationGradeCombo
	{
		ONE_THREE,
		FIVE,
		TWELVE,
		FOURTEEN_SIXTEEN,
		SEVENTEEN_THIRTYTWO
	}
}
