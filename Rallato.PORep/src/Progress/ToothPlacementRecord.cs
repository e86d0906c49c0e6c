/*
 * Stores one placement per patient and tooth in ToothPlace_dat as seven double values, U, I, J, K,
 * X, Y and Z, keyed by the pair PatientId and ToothNumber. Records are loaded singly by that key,
 * all together, or for one patient through the LoadForPatient filter, and
 * DeleteToothPlacementRecords removes a loaded set. Setters mark a record dirty only when the
 * value changes, and the two key setters also flag a key change.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Progress
{
    [TableMapping("ToothPlace_dat")]
    [DefineFilter("LoadForPatient", "PatientId = ?", new string[] { "@PatientId" })]
    public class ToothPlacementRecord : Persistent
    {
        // First half of the composite key. Changing it sets KeyValueChanged as well as Dirty.
        private int m_patientId;
        [ColumnMapping("PatientId")]
        [KeyColumn()]
        public Int32 PatientId
        {
            get { return m_patientId; }
            set
            {
                if (m_patientId != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_patientId = value;
                }
            }
        }

        // Second half of the key, held as an ERallatoToothNumber enum value.
        private ERallatoToothNumber m_toothNumber;
        [ColumnMapping("ToothNumber")]
        [KeyColumn()]
        public ERallatoToothNumber ToothNumber
        {
            get { return m_toothNumber; }
            set
            {
                if (m_toothNumber != value)
                {
                    KeyValueChanged = true;
                    Dirty = true;
                    m_toothNumber = value;
                }
            }
        }

        private double m_u;

        [ColumnMapping("U")]
        public Double U
        {
            get { return m_u; }
            set
            {
                // A plain != test on doubles. NaN never equals itself, so assigning NaN marks the
                // record dirty every time.
                if (m_u != value)
                {
                    Dirty = true;
                    m_u = value;
                }
            }
        }


        private double m_i;

        [ColumnMapping("I")]
        public Double I
        {
            get { return m_i; }
            set
            {
                if (m_i != value)
                {
                    Dirty = true;
                    m_i = value;
                }
            }
        }

        private double m_j;

        [ColumnMapping("J")]
        public Double J
        {
            get { return m_j; }
            set
            {
                if (m_j != value)
                {
                    Dirty = true;
                    m_j = value;
                }
            }
        }

        private double m_k;

        [ColumnMapping("K")]
        public Double K
        {
            get { return m_k; }
            set
            {
                if (m_k != value)
                {
                    Dirty = true;
                    m_k = value;
                }
            }
        }

        private double m_x;

        [ColumnMapping("X")]
        public Double X
        {
            get { return m_x; }
            set
            {
                if (m_x != value)
                {
                    Dirty = true;
                    m_x = value;
                }
            }
        }

        private double m_y;

        [ColumnMapping("Y")]
        public Double Y
        {
            get { return m_y; }
            set
            {
                if (m_y != value)
                {
                    Dirty = true;
                    m_y = value;
                }
            }
        }

        private double m_z;

        [ColumnMapping("Z")]
        public Double Z
        {
            get { return m_z; }
            set
            {
                if (m_z != value)
                {
                    Dirty = true;
                    m_z = value;
                }
            }
        }

        public ToothPlacementRecord()
        {
        }

        public ToothPlacementRecord(int patientId, ERallatoToothNumber toothNumber)
        {
            // Both parts of the key are passed, so a single patient-tooth row is targeted.
            Load(patientId, toothNumber);
        }
        public static EntityCollection LoadAll()
        {
            Manager m = new Manager();
            Connection c = m.CreateConnection();

            return c.GetEntities(typeof(ToothPlacementRecord));
        }

        public static EntityCollection GetToothToothPlacementInfoForPatient(Connection con, int patientId)
        {
            if (con == null)
            {
                Manager m = new Manager();
                con = m.CreateConnection();
            }

            // Returns every tooth row for the patient. A null connection is swapped for a new one
            // first.
            return con.GetEntities(typeof(ToothPlacementRecord), "LoadForPatient", patientId);
        }

        // Calls Delete on each record, even after one fails, then empties the collection. Example:
        // with three records where the second Delete returns false, all three are tried, the
        // result is false and deleteMe ends empty. An item that is not a ToothPlacementRecord
        // makes the foreach cast throw InvalidCastException, and then Clear is skipped.
        public static bool DeleteToothPlacementRecords(EntityCollection deleteMe)
        {
            bool retVal = true;
            foreach (ToothPlacementRecord tpRec in deleteMe)
            {
                if (tpRec.Delete() == false)
                {
                    retVal = false;
                }
            }
            // Clear runs whatever Delete returned, so callers must check the result to learn
            // whether some rows may still be in the table.
            deleteMe.Clear();

            return retVal;
        }
    }
}
