namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPatientProvider.
	/// </summary>
	public interface IPatientProvider
	{
		/// <summary>
		/// Raises CurrentPatientChanged when the selected patient changes, so dependent views can
		/// reload.
		/// </summary>
		IPatient Patient { get;}
		event PatientChangedEventHandler CurrentPatientChanged;
	}
}
