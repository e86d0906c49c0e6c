// Namespaces of Rallato.Common that the records import although nothing they call lives in them; each holds only this
// internal marker so that the imports resolve.
namespace Rallato.Common.Utilities { internal static class NamespaceMarker { } }
