namespace Rallato.Perio.Main
{
    /// <summary>
    /// Index of a patient information toolbar image in the ToggleImagesSmall/Large image lists
    /// (keys Image0, Image1, ...).
    /// </summary>
    public enum ePerioPatientInformationCategory
    {
        CriticalAlert = 0,
        MedicalAlert,
        MedicalConsiderations,
        PatientAlert,
        PatientAlertOff,
        PatientPicture,
        Referral,
        ReferralOff
    }
}
