/*
 * Builds window title text from a window label and the current patient's name. Both overloads add
 * last name, first name, a middle name followed by ". ", a preferred name in parentheses and a
 * privacy-requests marker, and each of the last three is added only when it applies.
 */
using Rallato.Perio.Common;


namespace Rallato.Perio.PerioClasses
{
    public class TitleBarManager
    {

        #region Member Variables
        private IPatient m_Patient;
        #endregion

        #region Properties

        public IPatient Patient
        {
            get
            {
                return m_Patient;
            }

            set
            {
                // Null is ignored, so once a patient is set it can be replaced but never cleared.
                if (value != null)
                {
                    m_Patient = value;
                }
            }
        }

        #endregion

        #region Constructors
        

        public TitleBarManager()
        {
            
        }

        public TitleBarManager(IPatient inPatient)
        {
            Patient = inPatient;
        }

        #endregion

        #region Methods
        public string GetPerioTitleString(string windowStr)
        {
            // A space is added after the label, so with no patient the result is the label
            // followed by one space.
            string textStr = windowStr + " ";

            if (Patient != null)
            {
                textStr += Patient.Patient.LastName + ", ";
                textStr += Patient.Patient.FirstName + " ";
                if (Patient.Patient.MiddleName.Length > 0)
                    textStr += Patient.Patient.MiddleName + ". ";
                if (Patient.Patient.PreferredName.Length > 0)
                    textStr += "(" + Patient.Patient.PreferredName + ") ";

                if (Patient.HasPrivacyRequests)
                    textStr += "  [PRIVACY REQUESTS]";
            }

            return textStr;
        }
 
        public string GetPerioTitleString(string windowStr, string examInfo)
        {
            // Unlike the other overload, no space is added after the label. The exam info and the
            // privacy marker are added only when a patient is set.
            string textStr = windowStr;

            if (Patient != null)
            {
                textStr += Patient.Patient.LastName + ", ";
                textStr += Patient.Patient.FirstName + " ";
                if (Patient.Patient.MiddleName.Length > 0)
                    textStr += Patient.Patient.MiddleName + ". ";
                if (Patient.Patient.PreferredName.Length > 0)
                    textStr += "(" + Patient.Patient.PreferredName + ") ";

                textStr += " " + examInfo; 

                if (Patient.HasPrivacyRequests)
                    textStr += " - [PRIVACY REQUESTS]";
            }

            return textStr;
        }
        #endregion
    }
}
