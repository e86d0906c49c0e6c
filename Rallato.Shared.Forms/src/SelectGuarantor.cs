using Rallato.POAssist;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Forms
{
    //---------------------------------------------------------------------------------
    /// <summary>
    /// Provides a method for others to launch a guarantor selection
    /// </summary>
    /// <remarks>
    /// External apps should NEVER use this class - only Pelnero systems.
    /// </remarks>
    //---------------------------------------------------------------------------------
    public abstract class SelectGuarantor
    {
        /// <summary>
        /// launches a SelectGuarantor dialog box and returns the guarantor ID selected by the user.
        /// </summary>
        /// <param name="guarantorID">ID of the guarantor currently selected.  This value may end up being different
        /// than the original if the user selects a new guarantor to use.  This value will be 0 if someone 
        /// cancels the selection.
        /// </param>
        public static void Launch(ref int guarantorID)
        {
            // A setting of 1 switches to the legacy selector. Any other value, or no setting, uses
            // SelectPatientForm.
            if (RegFuncs.GetAppSettingsInt("General", "UseSimpleSelectPatient", 0) == 1)
            {
                guarantorID = LegacyFuncs.SelectGuarantor();
            }
            else
            {
                Patient guarantor;
                if (guarantorID != 0)
                {
                    // Opens the dialog on the current guarantor. With an id of 0 it opens on an
                    // empty patient.
                    guarantor = new Patient(guarantorID);
                }
                else
                {
                    guarantor = new Patient();
                }

                bool changed = false;

                SelectPatientForm.Launch(ref guarantor, ref changed, "", SelectPatientForm.SelectPatientFormFlavor.Guarantor);

                if (changed)
                {
                    // Returns the guarantor's GuarantorId rather than the chosen PatientId, so
                    // picking a dependent still yields their guarantor.
                    guarantorID = guarantor.GuarantorId;
                }
                else
                {
                    // An unchanged selection also returns 0, the same value a cancel returns.
                    guarantorID = 0;
                }
            }
        }
    }
}
