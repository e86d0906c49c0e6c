/*
 * Declares handler delegates for CTree row-updated and row-updating events.
 */
namespace Rallato.Persist.Core.Providers.CTreeThunker
{
	public delegate void CTreeRowUpdatedEventHandler(object sender, CTreeRowUpdatedEventArgs e);
	public delegate void CTreeRowUpdatingEventHandler(object sender, CTreeRowUpdatingEventArgs e);
}
