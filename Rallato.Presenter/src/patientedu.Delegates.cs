/*
 * Declares item click, double-click and removal callbacks; the removal callback passes only
 * pe_args, with no sender.
 */
namespace Rallato.Presenter
{
    public delegate void ItemClicked(patientedu instance, pe_args info);

    public delegate void ItemDoubleClicked(patientedu instance, pe_args info);

    public delegate void RemoveItem(pe_args info);
}
