/*
 * Defines the exceptions the perio code throws for disabled calls, out-of-range measurements and
 * missing patient or exam data. Every constructor except that of PerioValueOutOfRangeException
 * writes its text to the console at construction. None of them passes a message to the base
 * Exception, so Message holds the framework's default text, and a caller that wants the rejected
 * value must read Amount where one exists.
 */
using System;

namespace Rallato.Perio.Common
{
    #region DisabledFunctionCalled

    /// <summary>
    /// Designed to catch hitting functions that should
    /// no longer be called, but are necessary to type license
    /// new files so forms can still open.
    /// </summary>
    public class DisabledFunctionCalled : Exception
    {
        /// <param name="className">Name of class</param>
        /// <param name="functionName">Name of function</param>
        public DisabledFunctionCalled(string className, string functionName)
        {
            // The console line is written when the object is built, even if it is never thrown.
            System.Console.WriteLine("Function " + functionName +
                " in Class " + className +
                " is disabled and should not have been called.");
        }
    }

    #endregion disabledFunction called

    #region mobilityOutOfRange

    /// <summary>
    /// Thrown when someone attempts to set mobility to below 0 or greater than 4.
    /// </summary>
    public class MobilityOutOfRange : Exception
    {
        /// <summary>
        /// Overwritten by the only constructor with the rejected value, so Amount returns what was
        /// passed in.
        /// </summary>
        private int val = -1;
        /// <summary>
        /// The 0-4 range appears only in the printed text; no value is checked here.
        /// </summary>
        public MobilityOutOfRange(int mobilityValue)
        {
            val = mobilityValue;
            System.Console.WriteLine("Mobility Must be between 0 and 4. Actual value is :" + mobilityValue.ToString());
        }
        public int Amount { get { return val; } }
    }

    #endregion

    #region PlaqueOutOfRange

    /// <summary>
    /// Thrown when someone attempts to set plaque to below 0 or greater than 3.
    /// </summary>
    public class PlaqueOutOfRange : Exception
    {
        private int val = -1;
        /// <summary>
        /// Same pattern as MobilityOutOfRange, with 0-3 in the printed text.
        /// </summary>
        public PlaqueOutOfRange(int plaqueValue)
        {
            val = plaqueValue;
            System.Console.WriteLine("Plaque must be between 0 and 3. Actual value is :" + plaqueValue.ToString());
        }
        public int Amount { get { return val; } }
    }

    #endregion

    #region ToothBoneLoss

    /// <summary>
    /// Thrown when someone attempts to set bone loss 
    /// to below 0 or greater than 3.
    /// </summary>
    public class BoneLossOutOfRange : Exception
    {
        private int val = -1;
        /// <summary>
        /// Same pattern again, for bone loss, with 0-3 in the printed text.
        /// </summary>
        public BoneLossOutOfRange(int bonelossValue)
        {
            val = bonelossValue;
            System.Console.WriteLine("Bone Loss must be between 0 and 3. Actual value is :" + bonelossValue.ToString());
        }
        public int Amount { get { return val; } }
    }

    #endregion

    #region IllegalTooth

    public class ToothOutOfRange : Exception
    {
        /// <summary>
        /// Keeps no copy of the tooth number; it reaches only the console text.
        /// </summary>
        public ToothOutOfRange(int toothPosition)
        {
            System.Console.WriteLine("Tooth " + toothPosition.ToString() + " is illegal");
        }
    }

    #endregion

    #region FURCATIONOUTOFRANGEEXCEPTION

    /// <summary>
    /// Thrown when someone attempts to set furcation to below 0 or greater than 4
    /// </summary>
    public class FurcationOutOfRange : Exception
    {
        private int val = -1;
        /// <summary>
        /// Same pattern as MobilityOutOfRange, with furcation's 0-4 in the printed text.
        /// </summary>
        public FurcationOutOfRange(int furcValue)
        {
            val = furcValue;
            System.Console.WriteLine("Furcation must be between 0 and 4. Actual value is :" + furcValue.ToString());
        }
        public int Amount { get { return val; } }
    }

    #endregion

    #region patientMustAlwaysBeSet
    /// <summary>
    /// Carries no data; the console line is its only detail.
    /// </summary>
    public class PatientMustAlwaysBeSet : Exception
    {
        public PatientMustAlwaysBeSet()
        {
            System.Console.WriteLine("Patient must never be null.");
        }

    }
    #endregion
    #region ExamMustAlwaysBeSet
    public class ExamMustAlwaysBeSet : Exception
    {
        public ExamMustAlwaysBeSet()
        {
            System.Console.WriteLine("Exam must never be null.");
        }

    }
    #endregion
    public class PatientIDNotSet : Exception
    {
        public PatientIDNotSet()
        {
            System.Console.WriteLine("Patient ID not set.");
        }
    }

    public class IllegalPatientID : Exception
    {
        public IllegalPatientID()
        {
            System.Console.WriteLine("Illegal Patient ID (probably 0).");
        }
    }
    public class NonExistantPatient : Exception
    {
        public NonExistantPatient(int patientID)
        {
            System.Console.WriteLine("No Patient with ID " + patientID.ToString() + " exists in the database.");
        }
    }

    #region BitValueOutOfBounds
    /// <summary>
    /// Only the bit index is printed; the 32-bit limit is stated in the text, not checked here.
    /// </summary>
    public class BitValueOutOfBounds : Exception
    {
        public BitValueOutOfBounds(int bitPosition)
        {
            System.Console.WriteLine("An integer only has 32 bits, you are trying to get/set bit #" + bitPosition.ToString());
        }
    }
    #endregion

    #region ComputedFieldSet
    public class ComputedFieldSet : Exception
    {
        /// <summary>
        /// computedField names the field in the console text only.
        /// </summary>
        public ComputedFieldSet(string computedField)
        {
            System.Console.WriteLine("The field:" + computedField + " is computed and should not be set directly.");
        }
    }
    #endregion

    #region PerioValueOutOfRange
    /// <summary>
    /// Base class for measurements set outside their allowed range.
    /// </summary>
    public class PerioValueOutOfRangeException : Exception
    {
        /// <summary>
        /// Lets callers catch all four measurement range errors below with one catch clause; it
        /// prints nothing itself.
        /// </summary>
        public PerioValueOutOfRangeException()
        {
        }
    }

    public class PocketDepthOutOfRangeException : PerioValueOutOfRangeException
    {
        public PocketDepthOutOfRangeException(int val)
        {
            System.Console.WriteLine("Pocket depth must be between 0-19 mm. Attempt to set it to " + val.ToString());
        }
    }

    public class GingivalMarginOutOfRangeException : PerioValueOutOfRangeException
    {
        public GingivalMarginOutOfRangeException(int val)
        {
            // Unlike the other three, gingival margin allows negative values, per the printed
            // range.
            System.Console.WriteLine("Gingival Margin must be between -19 - 19 mm. Attempt to set it to " + val.ToString());
        }
    }

    public class ClinicalAttachmentLevelOutOfRangeException : PerioValueOutOfRangeException
    {
        public ClinicalAttachmentLevelOutOfRangeException(int val)
        {
            System.Console.WriteLine("Clinical Attachment Level must be between 0 - 19 mm. Attempt to set it to " + val.ToString());
        }
    }

    public class MucogingivalJunctionOutOfRangeException : PerioValueOutOfRangeException
    {
        public MucogingivalJunctionOutOfRangeException(int val)
        {
            System.Console.WriteLine("Mucco Gingival Junction must be between 0 - 19 mm. Attempt to set it to " + val.ToString());
        }
    }
    #endregion
}
