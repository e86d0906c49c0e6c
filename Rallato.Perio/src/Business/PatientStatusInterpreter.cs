/*
 * Empty class with no state or behaviour, carrying an Obsolete attribute.
 */
using System;

namespace Rallato.Perio.Business
{
    [Obsolete("is this obsolete?")]
    public class PatientStatusInterpreter
    {
        public PatientStatusInterpreter()
        {
        }
    }
}
