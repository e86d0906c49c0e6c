/*
 * Returns the reports available to print as an untyped ArrayList.
 */
using System.Collections;

namespace Rallato.Common.Perio.Printing
{
    public interface IReportsToPrint
    {
        ArrayList GetListOfReportsToPrint();
    }
}
