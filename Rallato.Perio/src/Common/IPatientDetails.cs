namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPatientDetails.
	/// </summary>
	public interface IPatientDetails
	{
		/// <summary>
		/// Identity fields used on printouts and exports; Name_LFMP is the name in that field
		/// order.
		/// </summary>
		string SSN { get; }
		string ChartNumber { get; }
		string DOB { get; }
		string Name_LFMP { get; }
	}
}
