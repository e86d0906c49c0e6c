/*
 * Fixed-layout report parameter record that LegacyReportRecordGen marshals byte for byte into the
 * report blob. Only some fields carry audit settings; the Unused_ fields and fillers keep every
 * later field at its offset. The generators fill it through StartDate, EndDate, SetProviderList,
 * SetAuditCategories and SetFilename, which turn dates and strings into the stored integer and
 * zero-padded ASCII forms.
 */
using Rallato.Persist;
using Rallato.PORep;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Rallato.LegacyReports.Data
{
    /// <summary>
    /// Pack = 1 removes all padding, so field order and each SizeConst fix the byte offsets;
    /// adding, removing or resizing a field shifts everything after it and changes Marshal.SizeOf,
    /// which sizes the blob.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AuditReport_DODA
    {
        public Int32 Report_Date;                                        //  Date Of Report
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)]
        public byte[] Unused_Patient_Start_Patient_End;                   //  Patient ID    Length = 60
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Unused_Provider_Start_Provider_End;
        public byte Unused_Bill_Code_Start;
        public byte Unused_Bill_Code_End;
        /// <summary>
        /// Held in RALLATODateConverter's integer date form; set them through StartDate and
        /// EndDate.
        /// </summary>
        public Int32 Date_Start;                                         //  Start Date
        public Int32 Date_End;                                           //  End Date
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)]
        public byte[] Unused_Guar_Start_Guar_End;
        /// <summary>
        /// Each category flag is 0 or 1; when AllChecked is 1, SetAuditCategories leaves the
        /// individual flags as they are.
        /// </summary>
        public byte AuditCategory_AllChecked; //AuditCategory_AllChecked
        public byte AuditCategory_CompletedProcedure; //AuditCategory_CompletedProcedure
        public byte AuditCategory_GuarantorPayments; //AuditCategory_GuarantorPayments
        public byte AuditCategory_InsurancePayments; //AuditCategory_InsurancePayments
        public byte AuditCategory_Adjustments; //AuditCategory_Adjustments
        public byte AuditCategory_PreviouslyUsedForTxPlans; //AuditCategory_PreviouslyUsedForTxPlans
        public byte AuditCategory_PatientChanges; //AuditCategory_PatientChanges
        public byte AuditCategory_AppointmentChanges; //AuditCategory_AppointmentChanges
        public byte AuditCategory_Prescriptions; //AuditCategory_Prescriptions
        public byte AuditCategory_InsEmpJoin; //AuditCategory_InsEmpJoin
        public byte AuditCategory_Password; //AuditCategory_Password
        public byte AuditCategory_DaySheets; //AuditCategory_DaySheets
        public byte AuditCategory_AuditTrails; //AuditCategory_AuditTrails

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 107)]
        public byte[] Unused_HeadStart_HeadEnd_Bytes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] Unused_Proc_Start_Proc_End;                        //  Proc Codes     5 each
        public Int32 Unused_Min_Past_Due_Bal;
        public Int32 Unused_Min_Fin_Charge;
        public Int32 Unused_Min_Past_Due_Date;
        public byte Unused_Fin_Charge_Percent;
        public byte Unused_AttachRpt;
        public Int32 Unused_Last_Pay_Start;
        public Int32 Unused_Last_Pay_End;
        public Int32 Unused_Last_Visit_Start;
        public Int32 Unused_Last_Visit_End;
        public Int32 Unused_Birthday_Start;
        public Int32 Unused_Birthday_End;
        public Int32 Unused_First_Visit_Start;
        public Int32 Unused_First_Visit_End;

        public Int32 Audit_Trans_Start;
        public Int32 Audit_Trans_End;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Unused_Operatory_Start_Operatory_End;
        public byte Unused_ASAP_Appointment;
        public byte Unused_Recall_Appointment;
        public byte Unused_Missed_Appointment;
        public byte Unused_Output_Option;
        public byte Unused_Test_Pattern;
        public byte ByInactivatedProvider;
        public Int32 Unused_Recall_Start;
        /// <summary>
        /// 0 is what the base generator writes for all providers.
        /// </summary>
        public Int32 NumberOfProviders;
        /// <summary>
        /// Provider ids concatenated with no separator and padded with zero bytes to 360.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 360)]
        public byte[] ProviderIds;
        public Int32 Unused_Transactions_Start;
        public Int32 Unused_Transactions_End;
        public Int32 Unused_Balance_Due_Start;
        public Int32 Unused_Balance_Due_End;
        public byte Unused_Gender;
        public byte IncludeInactiveProviders;
        public byte IncludeExternalUsers;
        public byte IncludeDetails;
        public byte PrintReportToFile;
        /// <summary>
        /// ASCII file name, zero padded to 80 bytes, with no terminator when the name fills all 80.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
        public byte[] PrintReportToFileName;
        public byte unused3;
        public Int16 Unused_CovTabStart;
        public Int16 Unused_CovTabEnd;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 208)]
        public byte[] Doda_Rec_Unused;                   //208 filler  

        public DateTime StartDate { get => RALLATODateConverter.ToDateTime(Date_Start); set => Date_Start = RALLATODateConverter.ToRallatoDate(value); }
        public DateTime EndDate { get => RALLATODateConverter.ToDateTime(Date_End); set => Date_End = RALLATODateConverter.ToRallatoDate(value); }
        
        /// <summary>
        /// Example: ["A1","B2"] becomes "A1B2" in the first four bytes and zeros after; text beyond
        /// 360 bytes is cut off, while the count still reflects the list length.
        /// </summary>
        public void SetProviderList(List<string> providers)
        {
            var allProviders = string.Join("", providers);
            NumberOfProviders = providers.Count;

            ProviderIds = StringToByteArray(allProviders, 360);
        }

        /// <summary>
        /// Returns a new array of exactly size bytes: the string's ASCII bytes, then zeros. Longer
        /// strings are truncated and non-ASCII characters become '?' under ASCIIEncoding's default
        /// replacement. Example: "AB" with size 4 gives 41 42 00 00 in hex.
        /// </summary>
        private byte[] StringToByteArray(string theString, int size)
        {
            byte[] SpaceHolder = new byte[size];

            for (int cpCount = 0; cpCount < size; cpCount++)
                SpaceHolder[cpCount] = 0;

            byte[] theStringBytes = new System.Text.ASCIIEncoding().GetBytes(theString);

            for (int cpCount = 0; cpCount < theStringBytes.Length && cpCount < size; cpCount++)
                SpaceHolder[cpCount] = theStringBytes[cpCount];

            return SpaceHolder;
        }

        private byte ShouldSetAuditCategoryFlag(List<EAuditCategory> auditCategories, EAuditCategory eCategory)
        {
            // The list must be non-null; duplicates make no difference.
            return auditCategories.Contains(eCategory) ? (byte)1 : (byte)0;
        }

        /// <summary>
        /// With allChecked false each flag follows list membership, and PreviouslyUsedForTxPlans is
        /// always cleared since no category maps to it.
        /// </summary>
        internal void SetAuditCategories(bool allChecked, List<EAuditCategory> selectedAuditCategories)
        {
            if (allChecked)
            {
                AuditCategory_AllChecked = 1;
            }
            else
            {
                AuditCategory_AllChecked = 0;
                AuditCategory_CompletedProcedure = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.CompletedProcedures);
                AuditCategory_GuarantorPayments = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.GuarantorPayments);
                AuditCategory_InsurancePayments = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.InsurancePayments);
                AuditCategory_Adjustments = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.Adjustments);
                AuditCategory_PreviouslyUsedForTxPlans = 0;
                AuditCategory_PatientChanges = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.PatientChanges);
                AuditCategory_AppointmentChanges = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.AppointmentChanges);
                AuditCategory_Prescriptions = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.Prescriptions);
                AuditCategory_InsEmpJoin = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.InsEmpJoin);
                AuditCategory_Password = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.Passwords);
                AuditCategory_DaySheets = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.DaySheets);
                AuditCategory_AuditTrails = ShouldSetAuditCategoryFlag(selectedAuditCategories, EAuditCategory.AuditTrails);
            }
        }

        internal void SetFilename(string fileName)
        {
            // The match is case-sensitive and anywhere in the name: "audit" becomes "audit.txt",
            // "a.txt.bak" is kept, "AUDIT.TXT" gets a second suffix. The name must be non-null,
            // and one over 80 bytes loses its tail, suffix included.
            var updatedFileName = fileName.Contains(".txt") ? fileName : $"{fileName}.txt";
            PrintReportToFileName = StringToByteArray(updatedFileName, 80);
        }
    }
}
