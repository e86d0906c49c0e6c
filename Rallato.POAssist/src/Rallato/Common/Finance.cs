namespace Rallato.Common.Finance
{
    /// <summary>
    /// The kind of a payment-agreement note (AgreementNotes_dat.NoteType).
    /// </summary>
    public enum ENoteType : byte
    {
        ntAgreement = 1,
    }
}
