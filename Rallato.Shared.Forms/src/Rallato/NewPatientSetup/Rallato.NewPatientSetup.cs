/*
 * Creates a new patient, either as head of a household or as a member of an existing guarantor's
 * family. The first CreateNewPatient asks for the type and the guarantor through dialogs when they
 * are not given. It then calls BuildPatient, which normalises the name and fills defaults before
 * handing off to the household-head or family-member routine that adds the patient to the
 * database. The second overload skips the dialogs and attaches the patient to a given guarantor
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.Common.Patient;
using Rallato.Common.Progress;
using Rallato.POAssist;
using Rallato.PORep;
using Rallato.Persist;
using Rallato.Shared.Forms;
using Rallato.POAssist.Exceptions;
using Rallato.Controls;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.PORep.Practice;
using Rallato.PORep.Finance;
using Rallato.PORep.Misc;



namespace Rallato.NewPatientSetup
{
    public static class NewPatient
    {
        /// <summary>
        /// Returns false when the type dialog is cancelled, when no guarantor is picked for a
        /// family member, or when the build fails; a guarantorID of 0 means none was supplied.
        /// </summary>
        static public bool CreateNewPatient(ref Patient patient, DateTime apptDate, ENewPatientType newPatientType, int guarantorID)
        {
            int localGuarantorID = guarantorID;

            if (newPatientType == ENewPatientType.Undefined)
            {
                NewPatientForm form = new NewPatientForm();
                form.ShowDialog();
                if (form.DialogResult == DialogResult.Cancel) return false;

                newPatientType = form.Type;
            }

            if ((localGuarantorID == 0) && (newPatientType == ENewPatientType.FamilyMember))
            {
                SelectGuarantor.Launch(ref localGuarantorID);
                if (localGuarantorID == 0) return false;
            }

            bool built = BuildPatient(ref patient, apptDate, localGuarantorID, newPatientType);
            
            // Success needs both BuildPatient's return value and a valid patient object, so a
            // build that failed part way reports false.
            return built && patient.IsValid;
        }
        
        /// <summary>
        /// Returns false for an empty last name or when an exception escapes, including the
        /// rethrown insert failure from CreateNewPatientAsHOH; the family-member routine catches
        /// its own errors.
        /// </summary>
        static private bool BuildPatient(ref Patient patient, DateTime apptDate, int guarantorID, ENewPatientType type)
        {
            bool retVal = true;

            try
            {
                if (patient.LastName.Length == 0) return false;

                //remove "NP-" appointment tag
                if (patient.LastName.StartsWith("NP-"))
                    patient.LastName = patient.LastName.Substring(3, patient.LastName.Length - 3);
                
                patient.FirstVisit = apptDate;
                patient.ConsentDate = apptDate;
                // Example: "NP-Smith" becomes "Smith" above, and the chart number is made
                // afterwards, so it uses the stripped name.
                patient.ChartNum = patient.CreateChartNumber(patient.LastName);
                
                // Only unset fields get defaults; values already on the patient are kept.
                if (patient.Gender == ESex.Unknown)
                    patient.Gender = ESex.Male;
                if (patient.FamPos == EFamilyPosition.Unknown)
                    patient.FamPos = EFamilyPosition.Patient;
                if (patient.Status == EPatientStatus.Undefined)
                    patient.Status = EPatientStatus.Active;

                // For a type other than HoH or FamilyMember, neither branch runs and the patient
                // is not added here.
                if (type == ENewPatientType.HoH)
                {
                    //this type is used when adding New Patients from Appointments and new
                    //Patient is a Head of a Household
                    CreateNewPatientAsHOH(ref patient);
                }
                else if (type == ENewPatientType.FamilyMember)
                {
                    AddNewPatientToAnExistingGuarantor(ref patient, guarantorID);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error building patient : " + ex.Message);
                retVal = false;
            }

            return retVal;
        }

        static private void CreateNewPatientAsHOH(ref Patient patient)
        {
            try
            {
                // The default provider comes from the options; when that is blank, the first
                // active Doctor with Class 0 in load order is used, and the id stays blank if none
                // matches.
                string defProviderId = OptionsProvider.Default.GetOptionValue(OptionKey.FinDefaultProviderForNewPatients, string.Empty);
				if (string.IsNullOrWhiteSpace(defProviderId))
				{
					foreach (ProviderRecord rec in (List<ProviderRecord>)EntityCollection<ProviderRecord>.LoadAll())
					{
						if (rec.Type == EResourceType.Doctor && rec.Class == 0 && rec.Inactive == false)
						{
							defProviderId = rec.ProviderId;
							break;
						}
					}
				}
				patient.PrimaryProviderId = defProviderId;  

                patient.GuarFlag = true;
                patient.HeadHFlag = true;              
                // Both Success and SuccessWithInfo count as success; any other result throws with
                // the additional info text.
                DBOpResult added = patient.DbAdd();
                if (added.Result != EDBResult.Success && added.Result != EDBResult.SuccessWithInfo)
                    throw new Exception(added.AdditionalInfoText);
                
            }
            catch (Exception ex)
            {
                RallatoMessageBox.Show(ex.StackTrace, "Error : Creating a new patient");
                // Rethrowing lets BuildPatient report false.
                throw;
            }
            
            // This block runs only if the patient insert above succeeded, because that error is
            // shown and then rethrown.
            try
            {
                AgingRecord ar = new AgingRecord(patient.GuarantorId);
                // A MinValue AgingDate is taken to mean no aging record exists yet; the record
                // then gets the guarantor id and the last month-end close date.
                if (ar.AgingDate == DateTime.MinValue)
                {
                    ar.GuarantorId = patient.GuarantorId;
                    ar.AgingDate = LegacyFuncs.LastMonthEndCloseDate();
                }

                // An option value of 0 means no default is set, so the first billing type
                // definition loaded is used instead.
                byte defBillingTypeId = (byte)OptionsRecord.GetOptionsValue("General", "DefaultBillingType", 0);
                if (defBillingTypeId == 0)
                {
                    foreach (DefBillingTypeRecord rec in (List<DefBillingTypeRecord>)EntityCollection<DefBillingTypeRecord>.LoadAll())
                    {
                        defBillingTypeId = (byte)rec.DefId;
                        break;
                    }
                }

                ar.BillingType = defBillingTypeId;
                if (ar.KeyValueChanged)
                    ar.Insert(); //insert new record
                else
                    ar.Update(); //update existing
            }
            catch (Exception ex)
            {
                // Aging errors are shown but not rethrown, so the added patient stays and the
                // build still counts as success.
                RallatoMessageBox.Show(ex.StackTrace, "Error : Aging Record and Totals Record associated with new patient.");
            }
        }

        /// <summary>
        /// Sets both the family id and the guarantor id to the guarantor, and takes the household
        /// head's provider and address.
        /// </summary>
        static private void AddNewPatientToAnExistingGuarantor(ref Patient patient, int guarantorID)
        {
            try
            {
                patient.GuarantorId = guarantorID;
                patient.FamilyId = guarantorID;
                patient.GuarFlag = false;

                // Assing patient address and primary provider from HOH
                Patient hoh = new Patient(guarantorID);
                
                // Increment usage count
                hoh.Address.PtrCount++;
                
                patient.PrimaryProviderId = hoh.PrimaryProviderId;
                patient.Address = hoh.Address;

                patient.HeadHFlag = false;
                // The result of DbAdd isn't checked and exceptions are shown and swallowed, so
                // only patient.IsValid in the caller can show a failure.
                patient.DbAdd();
            }
            catch (Exception ex)
            {
                Rallato.Controls.RallatoMessageBox.Show(ex.StackTrace, "Error : Creating a new patient");
            }
        }


        /// <summary>
        /// Status is always set to Active, and only the provider comes from the household head, not
        /// the address. Returns true unless the last name is empty or an exception occurs; the
        /// result of DbAdd isn't examined.
        /// </summary>
        static public bool CreateNewPatient(ref Patient patient, int guarantorID)
        {
            try
            {
                if (patient.LastName.Length == 0) return false;

                patient.ChartNum = patient.CreateChartNumber(patient.LastName);
                patient.Status = EPatientStatus.Active;
                patient.GuarantorId = guarantorID;
                patient.FamilyId = guarantorID;
                patient.GuarFlag = false;

                // Assing patient primary provider from HOH
                Patient hoh = new Patient(guarantorID);
                patient.PrimaryProviderId = hoh.PrimaryProviderId;

                patient.HeadHFlag = false;
                patient.DbAdd();
            }
            catch (Exception ex)
            {
                Rallato.Controls.RallatoMessageBox.Show(ex.StackTrace, "Error : Creating a new patient");
                return false;
            }

            return true;
        }
    }
}
