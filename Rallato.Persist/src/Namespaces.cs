// Namespaces of the newer Persist API that the records and the business code (Rallato.PORep, Rallato.POAssist and the shared code in Rallato/) import although nothing they call
// lives in them; each holds only this internal marker so that the imports resolve.
namespace Rallato.Persist.Common.DbConnectionParams { internal static class NamespaceMarker { } }
namespace Rallato.Persist.Common.DbUtility { internal static class NamespaceMarker { } }
namespace Rallato.Persist.Transactions { internal static class NamespaceMarker { } }
namespace Rallato.Persist.Errors { internal static class NamespaceMarker { } }
namespace Rallato.Persist.Debug { internal static class NamespaceMarker { } }
namespace Rallato.Persist.Core.Query { internal static class NamespaceMarker { } }
namespace Rallato.Persist.Core.Compare { internal static class NamespaceMarker { } }
namespace Rallato.Persist.Repository.ProgressLib { internal static class NamespaceMarker { } }
namespace Rallato.Persist.Repository.AccountLib { internal static class NamespaceMarker { } }
namespace Rallato.Persist.InterFaces { internal static class NamespaceMarker { } }
namespace Rallato.Persist.Extensions { internal static class NamespaceMarker { } }
