/*
 * Offers three overloads that default to hiding deprecated codes and showing multi-codes. Each one
 * builds a presenter from a new view and data object, sets both flags, and returns the record that
 * its Launch yields for the given parent window.
 */
using System.Windows.Forms;
using Rallato.PORep;
using Rallato.Shared.Forms.SelectProcedureCode;

namespace Rallato.Shared.Forms
{
    public static class SelectProcedureCodeDialog
    {
        public static ProcedureCodeRecord Show(IWin32Window parent)
        {
            return Show(parent, false, true);
        }
        public static ProcedureCodeRecord Show(IWin32Window parent, bool showDeprecatedCodes)
        {
            return Show(parent, showDeprecatedCodes, true);
        }
        public static ProcedureCodeRecord Show(IWin32Window parent, bool showDeprecatedCodes, bool showMultiCodes)
        {
            return new SelectProcedureCodePresenter(new SelectProcedureCodeView(), new SelectProcedureCodeDao()) { ShowDeprecatedCodes = showDeprecatedCodes, ShowMultiCodes = showMultiCodes }.Launch(parent);
        }
    }
}
