/*
 * Declares the handler types for the cancelable InfoChanging event and the InfoChanged event of
 * POAssist objects.
 */
using Rallato.POAssist;
using Rallato.POAssist.Documents;
using Rallato.POAssist.Finance;

namespace Rallato.POAssist
{
    public delegate void CancelablePOAssistEventHandler(object sender, POAssistCancelEventArgs e);

    public delegate void InfoChanged(object changedObject, POAEventArgs e);
}
