using Rallato.POAssist;
using Rallato.Persist.Common;

namespace Rallato.POAssist.POACollection
{
    /// <summary>
    /// A category record must have exactly one of the flags described below set to match its type.
    /// </summary>
    public enum ECategoryType
    {
        /// <summary>
        /// POACategoryRecord must have ProcedureEnabled to be true and DXCCategoryCode & DiagnosticCategoryCode to be false
        /// </summary>
        Procedure = 0,
        /// <summary>
        /// POACategoryRecord must have DXCCategoryCode to be true and ProcedureEnabled & DiagnosticCategoryCode to be false
        /// </summary>
        Diagnostic
    }
}
