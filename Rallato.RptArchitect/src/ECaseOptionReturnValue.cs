namespace Rallato.RptArchitect
{
	/// <summary>
	/// Indicate what was chosen when a form with this interface is exited.
	/// </summary>
	public enum ECaseOptionReturnValue : byte
	{
		Undefined		= 0,		//Not Set Yet
		Cancel			= 1,		//Cancel Button Clicked
		OK				= 2,		//Ok Button Clicked
		/// <summary>
		/// No comment is given for this value in the enum itself.
		/// </summary>
		SelectOKButton	= 3,
	}
}
