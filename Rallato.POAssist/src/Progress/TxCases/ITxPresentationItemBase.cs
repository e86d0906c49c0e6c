/*
 * Base contract for presentation items: type, position and description, with ItemPosition tied to
 * an XML node named Position.
 */
using Rallato.XMLEngine;

namespace Rallato.POAssist.Progress.TxCases
{
    public interface ITxPresentationItemBase
    {
        ETxPresentationItemType	ItemType	{ get; }
        [XMLSingleNode("Position")]
        int						ItemPosition{ get; }

        string					Description	{ get; }
    }
}
