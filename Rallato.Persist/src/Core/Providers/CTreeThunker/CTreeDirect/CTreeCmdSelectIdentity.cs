using Rallato.Persist.Core;
using Rallato.Persist.Core.Providers.CTreeThunker;

namespace Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect
{
}
