namespace Rallato
{
	/// <summary>
	/// Which of the patient's dental plans an insurance note or benefit view is for.
	/// </summary>
	public enum InsClassEnum
	{
		Primary,
		Secondary
	}
}
