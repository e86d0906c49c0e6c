// Namespaces of Rallato.Common that the records and forms import although nothing they call lives in them; each holds only this
// internal marker so that the imports resolve.
namespace Rallato.Common.Utilities { internal static class NamespaceMarker { } }
namespace Rallato.Common.IO { internal static class NamespaceMarker { } }
namespace Rallato.Common.TxPresenter { internal static class NamespaceMarker { } }
