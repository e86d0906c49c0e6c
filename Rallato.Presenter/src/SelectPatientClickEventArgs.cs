namespace Rallato.Presenter
{
	/// <summary>
	/// Arguments of CasePresentationControl.SelectPatientClickedEvent (the Select Patient tool):
	/// they carry no data; the listener selects the patient itself.
	/// </summary>
	public class SelectPatientClickEventArgs : pe_args
	{
	}
}
