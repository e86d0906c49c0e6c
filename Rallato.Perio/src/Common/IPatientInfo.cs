namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPatientInfo.
	/// </summary>
	public interface IPatientInfo
	{
		/// <summary>
		/// Compact patient identity used where the full patient object is not needed.
		/// </summary>
		int PatientId { get; }
		string SSN { get; }
		string ChartNumber { get; }
		string Name_FML { get; }
	}
}
