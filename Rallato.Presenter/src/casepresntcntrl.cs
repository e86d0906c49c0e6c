/*
 * Declares the select-patient callback, passing the CasePresentationControl and a pe_args value.
 */
namespace Rallato.Presenter
{
    public delegate void SelectPatientClicked(CasePresentationControl instance, pe_args info);
}
