/*
 * Supplies merge values for periodontal patient letters and keeps the names of the reports chosen
 * for printing. Each value property reads straight through the IPrintFacade given to the
 * constructor, mostly from its GraphicalPerioData.Exam, so values reflect the facade's state at
 * the moment of the read. Case type text and code come from AllPreferences lookups, and note
 * fields come from the exam's notes by NoteType. The two status fields are built by joining the
 * names of the flags that are set.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Rallato.Common.Reports.Perio;
using Rallato.Perio.Business;
using Rallato.Perio.Common;
using Rallato.Perio.Preferences;

namespace Rallato.Perio.Facades
{
    public class PerioLetters : IPerioLetters
    {
        #region Fields
        /// <summary>
        /// Names of the reports selected for printing, in the order they were added; duplicates are
        /// kept.
        /// </summary>
        private ArrayList m_Reports;
        /// <summary>
        /// Every letter value is read through this facade, and each getter dereferences it, so it
        /// must be set before any property is read.
        /// </summary>
        private IPrintFacade m_PrintData;
        /// <summary>
        /// Backs PrintAutomatically; it starts false and changes only through that setter.
        /// </summary>
        private bool m_PrintLettersAutomatically = false;

        #endregion

        #region Constructor
        public PerioLetters(IPrintFacade printData)
        {
            m_PrintData = printData;
            m_Reports = new ArrayList();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Appends the name without checking for an existing entry, so adding the same name twice
        /// stores it twice. The null test rebuilds the list if it is ever missing, although the
        /// constructor already creates it.
        /// </summary>
        public void AddReport(string ReportName)
        {
            if (m_Reports == null)
                m_Reports = new ArrayList();

            m_Reports.Add(ReportName);
        }

        /// <summary>
        /// Performs a linear scan with C# string equality, which compares content case-sensitively,
        /// and stops at the first match. A null name matches only a null entry.
        /// </summary>
        public bool IsReportSelected(string ReportName)
        {
            bool selected = false;
            foreach (string s in m_Reports)
            {
                if (s == ReportName)
                {
                    selected = true;
                    break;
                }
            }
            return selected;
        }

        public void InjectData()
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Patient name: First Middle Last
        /// </summary>
        public string LetterPatientName
        {
            get 
            { 
                // Reads through two Patient levels of the facade to reach the formatted name.
                return m_PrintData.Patient.Patient.Name_FML;
            }
        }

        /// <summary>
        /// Patient condition
        /// </summary>
        public string PatientCondition
        {
            get
            {
                // Maps the exam's case type to its display text through AllPreferences. Diagnosis
                // below makes the same lookup with the same argument, so both return the same
                // text.
                return AllPreferences.CaseType(m_PrintData.GraphicalPerioData.Exam.CaseType);
            }
        }

        /// <summary>
        /// Provider name: First Middle Last
        /// </summary>
        public string LetterProviderName 
        {
            get
            {
                // Taken from the facade's dental provider rather than from the exam.
                return m_PrintData.DentalProvider.FullName;
            }
        }
        /// <summary>
        /// Visit date
        /// </summary>
        public string LetterVisitDate 
        { 
            get
            {
                // Formats the same exam date that ExamDate returns, using ToShortDateString, whose
                // layout follows the current culture.
                return m_PrintData.GraphicalPerioData.Exam.DateOfExam.ToShortDateString();
            }
        }
        /// <summary>
        /// Exam Date
        /// </summary>
        public DateTime ExamDate
        {
            get
            {
                // Unformatted counterpart of LetterVisitDate, for callers that need the DateTime
                // itself.
                return m_PrintData.GraphicalPerioData.Exam.DateOfExam;
            }
        }
        /// <summary>
        /// Preview the letters before printing
        /// </summary>
        public bool PreviewReport 
        { 
            get
            {
                // Not stored here; the value follows the facade's print options each time it is
                // read.
                return m_PrintData.PrintOptionData.PrintPreview;
            }
        }
        /// <summary>
        /// Automatically print the letter after it's generated
        /// </summary>
        public bool PrintAutomatically 
        {
            get
            {
                return m_PrintLettersAutomatically;
            }
            set
            {
                m_PrintLettersAutomatically = value;
            }
        }
        /// <summary>
        /// Diagnosis
        /// </summary>
        public string Diagnosis 
        { 
            get
            {
                return AllPreferences.CaseType(m_PrintData.GraphicalPerioData.Exam.CaseType);
            }
        }
        /// <summary>
        /// Diagnostic Code
        /// </summary>
        public string DiagnosticCode 
        { 
            get
            {
                // Uses the same case type as Diagnosis but calls AllPreferences.CaseCode, which
                // gives the code rather than the text.
                return AllPreferences.CaseCode(m_PrintData.GraphicalPerioData.Exam.CaseType);
            }
        }
        /// <summary>
        /// Perio Status
        /// </summary>
        public string PerioStatus 
        { 
            get
            {
                // Joins the names of the set flags with ", " in index order; firstStatus
                // suppresses the separator before the first name. Example: flags 0 and 2 set, with
                // names A, B, C, give "A, C". When no flag is set, the result is an empty string.
                bool firstStatus = true;
                string Status = string.Empty;
                NamedBitArray perio = m_PrintData.GraphicalPerioData.Exam.PerioStatus;
                for (int i=0; i<perio.Length; i++)
                {
                    if (perio.GetValue(i))
                    {
                        if (firstStatus)
                            firstStatus = false;
                        else
                            Status += ", ";
                        Status += perio.Strings[i];
                    }
                }
                return Status;
            }
        }
        /// <summary>
        /// Perio Exam Notes
        /// </summary>
        public string PatfileReportNotes
        {
            get
            {
                // Returned as stored on the exam, with no formatting.
                return m_PrintData.GraphicalPerioData.Exam.MiscellaneousNotes;
            }
        }

        /// <summary>
        /// Patient Status
        /// </summary>
        public string PatientStatus 
        { 
            get
            {
                // Same joining as PerioStatus, applied to the exam's patient-status flags.
                bool firstStatus = true;
                string Status = string.Empty;
                NamedBitArray patient = m_PrintData.GraphicalPerioData.Exam.PatientStatus;
                for (int i=0; i<patient.Length; i++)
                {
                    if (patient.GetValue(i))
                    {
                        if (firstStatus)
                            firstStatus = false;
                        else
                            Status += ", ";
                        Status += patient.Strings[i];
                    }
                }
                return Status;
            }
        }
        /// <summary>
        /// Color of Gingiva
        /// </summary>
        public string GingivaColor 
        { 
            get
            {
                // Each note field fetches one note by its NoteType and returns its
                // ValueDisplayString; the fields from here down differ only in the NoteType they
                // pass.
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Color).ValueDisplayString;
            }
        }

        /// <summary>
        /// Characteristics of gingival tissue
        /// </summary>
        public string GingivaTexture 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Texture).ValueDisplayString;
            }
        }

        /// <summary>
        /// Marginal Gingival tissue
        /// </summary>
        public string GingivaMargins 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Margins).ValueDisplayString;
            }
        }

        /// <summary>
        /// Attachment description of gingival tissue
        /// </summary>
        public string GingivaAttachment 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Attachment).ValueDisplayString;
            }
        }
        /// <summary>
        /// Gingival blunting of papilla and/or recession
        /// </summary>
        public string GingivaPapillae 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Papillae).ValueDisplayString;
            }
        }
        /// <summary>
        /// Extreme circumference of gum
        /// </summary>
        public string GingivaSulcus 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Sulcus).ValueDisplayString;
            }
        }
        /// <summary>
        /// Description of cervical margin of restoration
        /// </summary>
        public string GingivaContour 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Contour).ValueDisplayString;
            }
        }
        /// <summary>
        /// Gingival Suppuration
        /// </summary>
        public string GingivaSuppuration 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Suppuration).ValueDisplayString;
            }
        }
        /// <summary>
        /// Gingival Bleeding
        /// </summary>
        public string GingivaBleeding 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Bleeding).ValueDisplayString;
            }
        }
        /// <summary>
        /// Distribution and amount of bone volume loss
        /// </summary>
        public string XrayBoneLoss 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.BoneLoss).ValueDisplayString;
            }
        }
        /// <summary>
        /// "Distribution and description of bone volume changes inside crestal housing"
        /// </summary>
        public string XrayBoneDefects 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.BoneDefects).ValueDisplayString;
            }
        }
        /// <summary>
        /// Description of plaque level on teeth
        /// </summary>
        public string OralHygienePlaque 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Plaque).ValueDisplayString;
            }
        }
        /// <summary>
        /// Description of calculus on teeth
        /// </summary>
        public string OralHygieneCalculus 
        { 
            get
            {
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Calculus).ValueDisplayString;
            }
        }
        /// <summary>
        /// Description of staining on teeth
        /// </summary>
        public string OralHygieneStain 
        { 
            get
            {
                // Like the other note lookups, this one makes its own GetNote call on every read.
                return m_PrintData.GraphicalPerioData.Exam.GetNote(NoteType.Stain).ValueDisplayString;
            }
        }

        #endregion
    }
}
