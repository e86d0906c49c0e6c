/*
 * The posting-option handler delegate and a choice between posting one procedure and posting
 * several.
 */
#region usings ...


#endregion usings ...

namespace Rallato.Controls
{
    public delegate void ProcPostOptionEventHandler(object sender, ProcPostingOptionChangedEventArgs e);

    public enum ProcPostingOption
    {
        SingleProcPost = 0,
        MultipleProcsPost = 1,
    }
}
