/*
 * Holds a numeric patient identifier in which zero counts as not legal; only the int constructor
 * refuses zero.
 */
using System;

namespace Rallato.Perio.Common
{
    public class PatientID {
        private long  _patientId = 0;

        public PatientID( int id ) {
            _patientId = id;
            if ( !IsLegal ) {
                throw new IllegalPatientID();
            }
        }

        public PatientID( long id ) {
            _patientId = id;
        }

        public int Value {
            get {
                // Narrows the stored long to int; in the default unchecked context, ids beyond int
                // range keep only their low 32 bits.
                return (int) _patientId;
            }
        }

        public bool IsLegal {
            get {
                return (_patientId != 0L);
            }
        }

        [Obsolete]
        public bool IsMock {
            get {
                return false;
            }
        }
    }
}
