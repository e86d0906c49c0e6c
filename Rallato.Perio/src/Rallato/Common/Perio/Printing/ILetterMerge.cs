/*
 * Returns the available letter merges as an untyped ArrayList of objects.
 */
using System.Collections;

namespace Rallato.Common.Perio.Printing
{
    public interface ILetterMerge
    {
        ArrayList GetListOfLetterMerges();
    }
}
