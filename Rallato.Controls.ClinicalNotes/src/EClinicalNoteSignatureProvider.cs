/*
 * Named choices for a signature provider setting; Undefined is the default value 0.
 */
namespace Rallato.Controls.ClinicalNotes;

public enum EClinicalNoteSignatureProvider
{
    Undefined,
    Note,
    Chart,
    LoggedIn,
    PatientPrimary,
    Specific,
}
