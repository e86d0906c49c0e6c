/*
 * Static helper for the treatment-case presenter. The static constructor loads the default case
 * template, future-date range and outline theme from stored options. PopulatePSImages loads the
 * embedded icons into PSImages. GetIconForCase and GetCaseLinkBitmap then pick images from
 * PSImages by fixed positions that must line up with ImageResourceID, so PopulatePSImages has to
 * run first. Other methods change case status after checking a setting and a permission, create a
 * new default case when the default one is closed out, and summarise consent signatures. Nested
 * types compute expiration dates and swap the mouse cursor for the length of a using block.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using Rallato.Common;
using Rallato.Common.Progress;
using Rallato.Common.Security;
using Rallato.Common.TxPresenter;
using Rallato.POAssist.Progress.TxCases;
using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.PORep.TreatmentPlan;
using Rallato.Shared;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.POAssist;
using Rallato.Persist;
using Rallato.PORep.Consents;

namespace Rallato.Controls.TxPresenter
{
    /// <summary>Helper functions (and variables) to consolidate TxPlanner functions.</summary>
    public class TxCaseHelper
    {
        /// <summary>
        /// The constructor is private and every member is static, so the class is used without
        /// instances.
        /// </summary>
        private TxCaseHelper() { }

        public const string PELNERO_DENTAL_SYSTEMS = "PELNERO Treatment Planner";
        /// <summary>
        /// Size of the bitmap built by GetCaseLinkBitmap: 28 pixels wide and 24 high.
        /// </summary>
        public const int RightImageHeight = 24;
        public const int RightImageWidth = 28;

        public const int MAXALLOWED_FILES = 20;

        /// <summary>TxPlanner's Parent Module.</summary>
        public static EPelneroModule ParentModule { get; set; }

        /// <summary>
        /// Static, so one flag is shared by everything in the process that reads or writes it.
        /// </summary>
        public static bool IsTxPlannerClosing { get; set; } = false;

        /// <summary>
        /// Created once at type initialization and never replaced. Callers change its contents
        /// rather than the reference.
        /// </summary>
        public static PaneBSettingOptions PaneBSettingOptions { get; } = new PaneBSettingOptions();

        /// <summary>
        /// Where the Future Date Range settings from the options form is stored.
        /// </summary>
        public static EFutureDateRange CurrentFDR { get; set; } = EFutureDateRange.OneYearFromCurrentDate;

        #region StaticResources
        private static ResourceManager ResMgr;
        /// <summary>
        /// Stays null until PopulatePSImages runs. Both image methods index it directly, so calling
        /// them earlier throws a NullReferenceException.
        /// </summary>
        private static Bitmap[] PSImages;
        /// <summary>
        /// Order is significant: GetIconForCase and GetCaseLinkBitmap use hard-coded positions in
        /// this array. In each pair from 0 to 47, the even index is the collapsed image and the odd
        /// index is the expanded one. Positions 48 and 49 are the two link-button images. Inserting
        /// or moving an entry shifts every later index.
        /// </summary>
        private static string[] ImageResourceID =
        {
                #region Image Identifiers
                "RALLATO12_ci_none_none_cl.png", //0
                "RALLATO12_ci_none_none_op.png", //1
                "RALLATO12_ci_high_prop_cl.png", //2
                "RALLATO12_ci_high_prop_op.png", //3
                "RALLATO12_ci_med_prop_cl.png", //4
                "RALLATO12_ci_med_prop_op.png", //5
                "RALLATO12_ci_low_prop_cl.png", //6
                "RALLATO12_ci_low_prop_op.png", //7
                "RALLATO12_ci_none_prop_cl.png", //8
                "RALLATO12_ci_none_prop_op.png", //9
                "RALLATO12_ci_high_acc_cl.png", //10
                "RALLATO12_ci_high_acc_op.png", //11
                "RALLATO12_ci_med_acc_cl.png", //12
                "RALLATO12_ci_med_acc_op.png", //13
                "RALLATO12_ci_low_acc_cl.png", //14
                "RALLATO12_ci_low_acc_op.png", //15
                "RALLATO12_ci_none_acc_cl.png", //16
                "RALLATO12_ci_none_acc_op.png", //17
                "RALLATO12_ci_high_rej_cl.png", //18
                "RALLATO12_ci_high_rej_op.png", //19
                "RALLATO12_ci_med_rej_cl.png", //20
                "RALLATO12_ci_med_rej_op.png", //21
                "RALLATO12_ci_low_rej_cl.png", //22
                "RALLATO12_ci_low_rej_op.png", //23
                "RALLATO12_ci_none_rej_cl.png", //24
                "RALLATO12_ci_none_rej_op.png", //25
                "RALLATO12_ci_high_comp_cl.png", //26
                "RALLATO12_ci_high_comp_op.png", //27
                "RALLATO12_ci_med_comp_cl.png", //28
                "RALLATO12_ci_med_comp_op.png", //29
                "RALLATO12_ci_low_comp_cl.png", //30
                "RALLATO12_ci_low_comp_op.png", //31
                "RALLATO12_ci_none_comp_cl.png", //32
                "RALLATO12_ci_none_comp_op.png", //33
                "RALLATO12_ci_high_none_cl.png", //34
                "RALLATO12_ci_high_none_op.png", //35
                "RALLATO12_ci_med_none_cl.png", //36
                "RALLATO12_ci_med_none_op.png", //37
                "RALLATO12_ci_low_none_cl.png", //38
                "RALLATO12_ci_low_none_op.png",  //39
                "RALLATO12_ci_referred_cl.png", //40
                "RALLATO12_ci_referred_op.png", //41
                "RALLATO12_ci_high_referred_cl.png", //42
                "RALLATO12_ci_high_referred_op.png", //43
                "RALLATO12_ci_med_referred_cl.png", //44
                "RALLATO12_ci_med_referred_op.png", //45
                "RALLATO12_ci_low_referred_cl.png",  //46
                "RALLATO12_ci_low_referred_op.png",   //47
                "RALLATO12_LinkCasesBtn.PNG", //48
                "RALLATO12_RecommendedLinkBtn.png" //49
                #endregion Image Identifiers
            };
        #endregion StaticResources

        /// <summary>
        /// Stays null when no stored template record matches DefaultCaseTemplateRecordID. It is
        /// then passed as null to TreatmentCases.CreateNewDefaultCase.
        /// </summary>
        public static TxTemplateNameRecord DefaultCaseTemplate { get; set; }

        public static string DefaultCasePresentationOutline { get; set; }

        public static int DefaultCaseTemplateRecordID { get; set; }

        /// <summary>
        /// Runs once, before the first use of any static member. If an options or database call
        /// here throws, the whole type becomes unusable through a TypeInitializationException.
        /// </summary>
        static TxCaseHelper()
        {
            DefaultCaseTemplateRecordID = OptionsRecord.GetOptionsValue("TxPlanner", "DEFCASENOTEID", 0);
            // The stored integer is cast to the enum without a range check. A missing option gives
            // 0.
            CurrentFDR = (EFutureDateRange)OptionsRecord.GetOptionsValue("TxPlanner", "DEFCASEEXPDATEINDEX", 0);
            DefaultCasePresentationOutline = RegFuncs.GetInfString("TxPlanner", "DEFCASEOUTLINETHEME",
                        "Standard Outline");
            // Scans every template record. If several records share the id, the last one in the
            // returned order wins.
            foreach (TxTemplateNameRecord record in TxTemplateNameRecord.LoadAll())
            {
                if (record.NoteTemplateId == DefaultCaseTemplateRecordID)
                {
                    DefaultCaseTemplate = record;
                    DefaultCaseTemplateRecordID = record.NoteTemplateId;
                }
            }
        }

        /// <summary>Retrieves embedded icon images.</summary>
        public static void PopulatePSImages()
        {
            // The base name must match the embedded resource file. Each entry of ImageResourceID
            // is looked up in it by name.
            ResMgr = new ResourceManager("Rallato.Controls.TxPresenter.PSImages", Assembly.GetExecutingAssembly());
            PSImages = new Bitmap[ImageResourceID.Length];
            for (int i = 0; i < ImageResourceID.Length; i++)
            {
                // Every icon becomes a new 32x32 copy, whatever its source size. Later drawing
                // scales it again as needed.
                Bitmap image = new Bitmap((Bitmap)ResMgr.GetObject(ImageResourceID[i]), new Size(32, 32));
                PSImages[i] = image;
            }
        }
        public static Bitmap GetCaseLinkBitmap(Color backColor, bool isRecommendedCase)
        {
            // The caller owns the returned bitmap and should dispose it. Unlike GetIconForCase,
            // the result is not shared.
            Bitmap caselink = new Bitmap(TxCaseHelper.RightImageWidth, TxCaseHelper.RightImageHeight);
            Graphics graphics = Graphics.FromImage(caselink);
            // Fills 27 by 23 pixels of the 28 by 24 bitmap, so the last column and last row keep
            // the bitmap's initial pixels.
            Rectangle rect = new Rectangle(0, 0, 27, 23);
            SolidBrush brush = new SolidBrush(backColor);
            graphics.FillRectangle(brush, rect);
            if (isRecommendedCase)
            {
                // The chosen button image is drawn scaled to 16x16 with a 2-pixel margin from the
                // top-left corner.
                graphics.DrawImage(PSImages[49], 2, 2, 16, 16);
            }
            else
            {
                graphics.DrawImage(PSImages[48], 2, 2, 16, 16);
            }
            brush.Dispose();
            graphics.Dispose();
            return caselink;
        }

        /// <summary>
        /// Used to determine which icon to display next to name of a Case.
        /// </summary>
        /// <param name="casePriority">The priority associated with the Case.</param>
        /// <param name="caseStatus">The Case's current status.</param>
        /// <param name="bExpanded">True if object to be rendered is expanded.</param>
        static public Bitmap GetIconForCase(ECasePriority casePriority, ECaseStatus caseStatus,
                                            bool bExpanded)
        {
            // The index comes from the status block, then the priority, plus one when expanded.
            // Proposed, Accepted, Rejected and Completed start at 2, 10, 18 and 26, and within
            // each block Immediate, Eventual, Optional and None add 0, 2, 4 and 6. For example,
            // Eventual and Rejected expanded gives 18 + 2 + 1 = 21. The returned bitmap is the
            // shared cached instance, so callers must not dispose it.
            Bitmap icon = null;
            // A priority outside the four tested values matches no branch, and the method returns
            // null.
            if (casePriority == ECasePriority.Immediate)
            {
                if (caseStatus == ECaseStatus.Proposed)
                {
                    if (bExpanded == false)
                        icon = PSImages[2];
                    else
                        icon = PSImages[3];
                }
                else if (caseStatus == ECaseStatus.Accepted)
                {
                    if (bExpanded == false)
                        icon = PSImages[10];
                    else
                        icon = PSImages[11];
                }
                else if (caseStatus == ECaseStatus.Rejected)
                {
                    if (bExpanded == false)
                        icon = PSImages[18];
                    else
                        icon = PSImages[19];
                }
                else if (caseStatus == ECaseStatus.Completed)
                {
                    if (bExpanded == false)
                        icon = PSImages[26];
                    else
                        icon = PSImages[27];
                }
                else if(caseStatus == ECaseStatus.Referred)
                {
                    // Referred uses positions 40 to 47, which are not ordered like the other
                    // statuses. Immediate is 42, Eventual 44, Optional 46 and None 40.
                    if (bExpanded == false)
                        icon = PSImages[42];
                    else
                        icon = PSImages[43];
                }
                else
                {
                    // Any status other than the five tested ones falls here. Immediate uses 34,
                    // Eventual 36 and Optional 38, while None uses 0.
                    if (bExpanded == false)
                        icon = PSImages[34];
                    else
                        icon = PSImages[35];
                }
            }
            else if (casePriority == ECasePriority.Eventual)
            {
                if (caseStatus == ECaseStatus.Proposed)
                {
                    if (bExpanded == false)
                        icon = PSImages[4];
                    else
                        icon = PSImages[5];
                }
                else if (caseStatus == ECaseStatus.Accepted)
                {
                    if (bExpanded == false)
                        icon = PSImages[12];
                    else
                        icon = PSImages[13];
                }
                else if (caseStatus == ECaseStatus.Rejected)
                {
                    if (bExpanded == false)
                        icon = PSImages[20];
                    else
                        icon = PSImages[21];
                }
                else if (caseStatus == ECaseStatus.Completed)
                {
                    if (bExpanded == false)
                        icon = PSImages[28];
                    else
                        icon = PSImages[29];
                }
                else if (caseStatus == ECaseStatus.Referred)
                {
                    if (bExpanded == false)
                        icon = PSImages[44];
                    else
                        icon = PSImages[45];
                }
                else
                {
                    if (bExpanded == false)
                        icon = PSImages[36];
                    else
                        icon = PSImages[37];
                }
            }
            else if (casePriority == ECasePriority.Optional)
            {
                if (caseStatus == ECaseStatus.Proposed)
                {
                    if (bExpanded == false)
                        icon = PSImages[6];
                    else
                        icon = PSImages[7];
                }
                else if (caseStatus == ECaseStatus.Accepted)
                {
                    if (bExpanded == false)
                        icon = PSImages[14];
                    else
                        icon = PSImages[15];
                }
                else if (caseStatus == ECaseStatus.Rejected)
                {
                    if (bExpanded == false)
                        icon = PSImages[22];
                    else
                        icon = PSImages[23];
                }
                else if (caseStatus == ECaseStatus.Completed)
                {
                    if (bExpanded == false)
                        icon = PSImages[30];
                    else
                        icon = PSImages[31];
                }
                else if (caseStatus == ECaseStatus.Referred)
                {
                    if (bExpanded == false)
                        icon = PSImages[46];
                    else
                        icon = PSImages[47];
                }
                else
                {
                    if (bExpanded == false)
                        icon = PSImages[38];
                    else
                        icon = PSImages[39];
                }
            }
            else if (casePriority == ECasePriority.None)
            {
                if (caseStatus == ECaseStatus.Proposed)
                {
                    if (bExpanded == false)
                        icon = PSImages[8];
                    else
                        icon = PSImages[9];
                }
                else if (caseStatus == ECaseStatus.Accepted)
                {
                    if (bExpanded == false)
                        icon = PSImages[16];
                    else
                        icon = PSImages[17];
                }
                else if (caseStatus == ECaseStatus.Rejected)
                {
                    if (bExpanded == false)
                        icon = PSImages[24];
                    else
                        icon = PSImages[25];
                }
                else if (caseStatus == ECaseStatus.Completed)
                {
                    if (bExpanded == false)
                        icon = PSImages[32];
                    else
                        icon = PSImages[33];
                }
                else if (caseStatus == ECaseStatus.Referred)
                {
                    if (bExpanded == false)
                        icon = PSImages[40];
                    else
                        icon = PSImages[41];
                }
                else
                {
                    // None priority with an untested status uses the first pair, 0 and 1, rather
                    // than continuing the 34–39 run.
                    if (bExpanded == false)
                        icon = PSImages[0];
                    else
                        icon = PSImages[1];
                }
            }
            // Returns null only when casePriority matched none of the four branches.
            return icon;
        }
        /// <summary>
        /// Checks the Proposed setting and the case current status.
        /// If the setting is on and the case is not complete, sets the Status to Proposed.
        /// </summary>
        /// <param name="txcase"></param>
        public static void CreateProposedStatus(TxCase txcase)
        {
            // The setting is read as text on every call, and only the exact string "1" enables it.
            // Completed cases are never moved back to Proposed.
            if (RegFuncs.GetInfString("TxPlanner", "Proposed", "0") == "1"
                && txcase.Status != ECaseStatus.Completed)
            {
                // Without the permission the method returns silently. The status stays as it was
                // and the caller is not told.
                if (!Password.CheckRights(EPermission.TxPlanChangeCaseStatus))
                {
                    return;
                }

                // The status change is recorded with a fixed note and the current local time.
                txcase.ChangeCaseStatus(ECaseStatus.Proposed, "Case Proposed using Presenter.",
                                        DateTime.Now);

            }
        }

        /// <summary>
        /// Creates a new Default case, if case meets certain standards. The input case
        /// must be the Default case, and its new status must be one of the following:
        /// "Referred", "Accepted", "Declined" or "Complete".
        /// </summary>
        /// <param name="currentCase">Case to create a New Default case after.</param>
        /// <param name="newStatus">Case's new status. Changing it to one of the
        ///      above statuses fires the creation of a new default case.</param>
        /// <returns></returns>
        public static bool CreateNewDefaultIfNeeded(TxCase currentCase, ECaseStatus newStatus)
        {
            // Starts true, so a non-default case, or a status outside the four below, returns true
            // without creating anything. For example, a default case moved to Proposed creates
            // nothing and returns true.
            bool success = true;

            if (currentCase.IsDefaultCase)
            {
                // Only allow the Referred, Accepted, Declined, Complete statuses
                if (newStatus == ECaseStatus.Referred || newStatus == ECaseStatus.Accepted
                    || newStatus == ECaseStatus.Rejected || newStatus == ECaseStatus.Completed)
                {
                    // The four triggering statuses are Referred, Accepted, Rejected and Completed.
                    // The result is false only when the new default case could not be created.
                    success = CreateNewDefaultCase(currentCase.TreamentCases);
                }
            }
            return success;
        }

        /// <summary>
        /// Helper to identify if a Tx Case has an unsigned consent.
        /// 
        /// </summary>
        /// <param name="currentCase">TxCase whose consents are to be checked</param>
        public static TxCaseConsentStatus GetCaseConsentStatus(TxCase currentCase)
        {
            //This step is needed to identify if there are any unsigned consents
            var caseConsent =
                SignedConsentRecord.LoadAllByOwner(EConsentType.TreatmentCaseConsent, currentCase.CaseId);

            // An owner with no consent records at all reports NoConsents rather than AllSigned.
            if (caseConsent.Count == 0) {
                return TxCaseConsentStatus.NoConsents;
            }

            // A signature id of 0 counts as absent. The first consent missing either signature
            // decides the result. For example, if the first consent has only a patient signature
            // and a later one has none, the result is MissingSignature.
            foreach (SignedConsentRecord consent in caseConsent)
            {
                if (consent.PatientSignatureId == 0 && consent.PraticeSignatureId == 0)
                {
                    return TxCaseConsentStatus.UnsignedConsents;
                }
                else
                {
                    if (consent.PatientSignatureId == 0 || consent.PraticeSignatureId == 0) 
                    {
                        return TxCaseConsentStatus.MissingSignature;
                    }
                }
            }

            // Reached only when every consent has both signature ids non-zero.
            return TxCaseConsentStatus.AllSigned;

        }


        /// <summary>
        /// Helper to create a new Default case from a Treatment Cases class.
        /// </summary>
        /// <param name="treatmentCases">TreatmentCases to get the Patient
        ///     info from and to create the case in.</param>
        public static bool CreateNewDefaultCase(TreatmentCases treatmentCases)
        {
            // An invalid patient returns false and creates no case.
            bool success = treatmentCases.Progress.Patient.IsValid;

            if (success)
            {
                DateTime defaultCaseFutureDate;
                // Re-reads the stored option on each call, so CurrentFDR is not consulted here.
                EFutureDateRange efdr = (EFutureDateRange)OptionsRecord.GetOptionsValue("TxPlanner", "DEFCASEEXPDATEINDEX", 0);
                // The expiration date is computed from today for this patient and used as the new
                // case's expiration date.
                TxCaseHelper.CalcFutureDate.GetFutureDate(DateTime.Today, out defaultCaseFutureDate, efdr, treatmentCases.Progress.Patient.PatientId);

                // Add Note
                string addNote = string.Empty;
                // A null user id gives the fixed "unknown" note. Otherwise the id is formatted
                // into the note text.
                if (Password.GetLoggedUserId() == null)
                {
                    addNote = "Case created by user: unknown"; //lets not localize this
                }
                else
                {
                    addNote = string.Format("Case created by user: {0}", Password.GetLoggedUserId()); //lets not localize this
                }

                //
                // Create the new default case.
                //
                success = treatmentCases.CreateNewDefaultCase(addNote, defaultCaseFutureDate, DefaultCaseTemplate) != null;
            }
            return success;
        }
        

        /// <summary>
        /// Returns the appointment info for a patient; always reports a scheduled appointment.
        /// </summary>
        /// <returns></returns>
        public static EApptInfo CheckApptInfo()
        {
            // Always returns ScheduledAppointment. The other EApptInfo values never come from this
            // method.
            EApptInfo apptInfo = EApptInfo.ScheduledAppointment;

            return apptInfo;
        }

        #region Nested type: CalcFutureDate
        // Net wrapper for GetFutureDate function
        // Calculate future date for convenience
        public class CalcFutureDate
        {
            /// <summary>
            ///  Net wrapper that provides the the ability to set the expiration
            /// date and time for new cases.
            /// </summary>
            /// <param name="PatientId">Patient information.</param>
            /// <param name="year">New Case's expiration year.</param>
            /// <param name="month">New Case's expiration month.</param>
            /// <param name="day">New Case's expiration day.</param>
            /// <returns></returns>
            static public bool GetFutureDateNetWrapper(int PatientId, out short year, out short month, out short day)
            {
                // Get future date.
                DateTime futureDate;
                // Reads the range option fresh rather than using CurrentFDR. The expiration is
                // always counted from today.
                EFutureDateRange efdr = (EFutureDateRange)OptionsRecord.GetOptionsValue("TxPlanner", "DEFCASEEXPDATEINDEX", 0);
                bool success = GetFutureDate(DateTime.Today, out futureDate, efdr, PatientId);

                // The parts are copied whatever GetFutureDate returned. A DateTime year is at most
                // 9999, so it fits in a short.
                year = (short)futureDate.Year;
                month = (short)futureDate.Month;
                day = (short)futureDate.Day;

                return success;
            }

            /// <summary>Calculates a future date from the given date and the future date range, for the given patient.</summary>
            /// <param name="curDate">Date to start from.</param>
            /// <param name="futureDate">Returned future date.</param>
            /// <param name="offset">The EFutureDateRange from TxPlannerSettings.</param>
            /// <param name="PatientId">Id of the patient.</param>
            /// <returns></returns>
            public static bool GetFutureDate(DateTime curDate, out DateTime futureDate,
                                             EFutureDateRange offset, int PatientId)
            {
                // Builds a Patient from the id on every call, then passes it to
                // TxCase.GetFutureDate, which produces both the date and the result.
                Patient curPatient = new Patient(PatientId);

                return TxCase.GetFutureDate(curDate, out futureDate, offset, curPatient);
            }
        }
        #endregion

        #region Nested type: CCursor
        /// <summary>
        /// Replaces the current cursor for the life of the object and puts the saved one back on
        /// Dispose, so it is meant for a using block. Nested instances restore correctly only when
        /// disposed in reverse order of creation.
        /// </summary>
        internal class CCursor : IDisposable
        {
            private Cursor saved = null;

            public CCursor(Cursor newCursor)
            {
                // The current cursor is captured before replacing it, so Dispose restores whatever
                // was showing when the scope began.
                saved = Cursor.Current;
                Cursor.Current = newCursor;
            }

            public void Dispose()
            {
                Cursor.Current = saved;
            }
        }
        #endregion

        #region Nested type: CWaitCursor
        /// <summary>
        /// Shows the wait cursor for the duration of a using block.
        /// </summary>
        internal class CWaitCursor : CCursor
        {
            public CWaitCursor() : base(Cursors.WaitCursor) { }
        }
        #endregion

        #region Nested type: EApptInfo
        /// <summary>
        /// Backed by a short. The implicit values run from 0 for Undefined to 4 for
        /// DifferentAppointments, so ScheduledAppointment is 2.
        /// </summary>
        public enum EApptInfo : short
        {
            Undefined,
            NoAppointments,
            ScheduledAppointment,
            SameUnscheduled,
            DifferentAppointments
        }
        #endregion
    }
}
