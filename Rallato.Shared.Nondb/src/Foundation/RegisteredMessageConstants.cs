namespace Rallato.Shared
{
	/// <summary>
	/// The registered window messages that tell the open programs a patient's picture or patient
	/// alert has changed (WParam = patient id).
	/// </summary>
	public static class RegisteredMessageConstants
	{
		public const string PATIENT_PICTURE_MESSAGE = "PelneroPatientPicture";
		public const string PATIENT_ALERT_MESSAGE = "PelneroPatientAlert";

		public static uint GetPatientPictMessage()
		{
			return StartupInfo.GetRegisteredMessage(PATIENT_PICTURE_MESSAGE);
		}

		public static uint GetPatientAlertMessage()
		{
			return StartupInfo.GetRegisteredMessage(PATIENT_ALERT_MESSAGE);
		}
	}
}
