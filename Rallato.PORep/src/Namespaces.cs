// Namespaces that the records (and callers of Rallato.PORep) import although the code at hand declares none of their
// types (or not yet); each holds only this internal marker so that the imports resolve.
namespace Rallato.PORep.Admin { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Categories { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Lab { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Library { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Provider { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Reports { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Treatment { internal static class NamespaceMarker { } }
namespace Rallato.PORep.ProviderDB { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Scheduling { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Repository { internal static class NamespaceMarker { } }
namespace Rallato.PORep.DBMaps { internal static class NamespaceMarker { } }
namespace Rallato.PORep.CaseManagement { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Patient { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Operatory { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Accessories { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Clinical { internal static class NamespaceMarker { } }
namespace Rallato.PORep.HIPAA { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Partners { internal static class NamespaceMarker { } }
namespace Rallato.PORep.RecurringTask { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Forms { internal static class NamespaceMarker { } }
namespace Rallato.PORep.Security { internal static class NamespaceMarker { } }
namespace Rallato.Drawing { internal static class NamespaceMarker { } }
namespace Rallato.Drawing.Geo { internal static class NamespaceMarker { } }
namespace Rallato.Drawing.Toolkit { internal static class NamespaceMarker { } }
namespace Rallato.Drawing.SAModes { internal static class NamespaceMarker { } }
