/*
 * Holds one saved exam-info theme: a title, notes, a theme type, single-choice diagnosis fields,
 * and four multi-select lists of statuses and factors. The XML attributes map the notes, title,
 * theme type and diagnosis fields to named nodes. Each list has a Get/Set pair that treats the
 * list as a set: Set with true adds an item once, and Set with false removes every copy. The list
 * setters turn null into an empty list and store a copy of what they are given. As a result, the
 * list properties are never null after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rallato.Common.Interfaces.Settings;

using Rallato.Perio.Common;
using Rallato.Perio.Common.Enums;
using Rallato.Perio.Preferences;
using Rallato.XMLEngine;

namespace Rallato.Perio.Facades
{
    /// <summary>
    /// The class is marked both serializable and obsolete, and it maps to an XML document named
    /// ExamInfoThemeData.
    /// </summary>
    [Serializable]
    [Obsolete]
    [XMLDocument("ExamInfoThemeData")]
    public class ExamInfoThemeData : IExamInfoThemeData
    {
        /// <summary>
        /// ThemeName stays null until it is assigned; the constructor does not give it a value.
        /// </summary>
        private string themeName = null;
        private INotes notes;
        private EThemeType type;

        /// <summary>
        /// Builds an empty theme: new notes, the saved-theme type, no case type, and empty
        /// selection lists. Every enum diagnosis field starts at its zero value.
        /// </summary>
        public ExamInfoThemeData()
        {
            notes = new Rallato.Perio.Preferences.Notes();
            type = EThemeType.eSavedTheme;
            // The value -1 is the starting value that the constructor gives before any case type
            // is chosen.
            CaseTypeSel = -1;
            // The lists are assigned through the property setters, so they take the same copy path
            // that later assignments use.
            PerioStatusSelections = new List<string>();
            PatientStatusSelections = new List<string>();
            RiskFactorSelections = new List<EPerioRiskFactors>();
            HealthFactorSelections = new List<EPerioHealth>();
        }

        #region Java Files

        /// <summary>
        /// Returns the stored list itself, so changes a caller makes to it show up in this theme.
        /// </summary>
        public List<string> PatientStatusSelections
        {
            get { return patientStatusSelections;   }
            // ToList stores a copy, so later changes to the caller's list do not reach this theme.
            // A null value becomes an empty list, which keeps Contains and Add from failing.
            set { patientStatusSelections = value == null ? new List<string>() : value.ToList();   }
        }

        public bool GetPatientStatus(string status)
        {
            return PatientStatusSelections.Contains(status);
        }

        /// <summary>
        /// Calling it with true twice adds the status only once. Calling it with false removes
        /// every matching entry, including duplicates that came in through the setter. It compares
        /// strings by ordinal equality.
        /// </summary>
        public void SetPatientStatus(string status, bool value)
        {
            if (value && !GetPatientStatus(status))
                PatientStatusSelections.Add(status);
            else if (!value)
                PatientStatusSelections.RemoveAll(x => x == status);
        }

        public List<string> PerioStatusSelections
        {
            get { return perioStatusSelections;}
            set {  perioStatusSelections = value == null ? new List<string>() : value.ToList();  }
        }

        public bool GetPerioStatus(string status)
        {
            return PerioStatusSelections.Contains(status);
        }

        /// <summary>
        /// Works the same way as SetPatientStatus, but on the perio status list.
        /// </summary>
        public void SetPerioStatus(string status, bool value)
        {
            if (value && !GetPerioStatus(status))
                PerioStatusSelections.Add(status);
            else if (!value)
                PerioStatusSelections.RemoveAll(x => x == status);
        }

        /// <summary>
        /// A plain int with no range check. Any value can be stored, including the initial -1.
        /// </summary>
        public int CaseTypeSel
        {
            get { return _caseTypeSel; }
            set { _caseTypeSel = value; }
        }

        #endregion

        private int _caseTypeSel;
        private List<string> patientStatusSelections;
        private List<string> perioStatusSelections;
        private List<EPerioHealth> healthFactorSelections;
        private List<EPerioRiskFactors> riskFactorSelections;

        #region IExamInfoThemeData Members

        /// <summary>
        /// The setter accepts null and replaces the Notes instance that the constructor created.
        /// </summary>
        [XMLSingleNode("NotesArray")]
        public INotes Notes
        {
            get
            {
                return notes;
            }
            set
            {
                notes = value;
            }
        }

        [XMLSingleNode("Title")]
        public string ThemeName
        {
            get
            {
                return themeName;
            }
            set
            {
                themeName = value;
            }
        }

        [XMLSingleNode("ThemeType")]
        public EThemeType ThemeType
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// An auto-property left unset keeps default(T), which is the enum member with underlying
        /// value 0.
        /// </summary>
        [XMLSingleNode("DiseaseOrCondition")]
        public EHealthDiseasesAndConditions DiseaseOrCondition
        {
            get;
            set;
        }

        [XMLSingleNode("GingivalHealth")]
        public EGingivalHealth GingivalHealth
        {
            get;
            set;
        }

        [XMLSingleNode("GingivitisCause")]
        public EGingivitisCause GingivitisCause
        {
            get;
            set;
        }

        [XMLSingleNode("GingivalDisease")]
        public EGingivalDiseases GingivalDisease
        {
            get;
            set;
        }

        [XMLSingleNode("DiseaseArea")]
        public EAffectedArea DiseaseArea
        {
            get;
            set;
        }

        /// <summary>
        /// Free-text details start as null, not as an empty string.
        /// </summary>
        [XMLSingleNode("DiseaseAreaDetails")]
        public string DiseaseAreaDetails
        {
            get;
            set;
        }

        [XMLSingleNode("PeriodontitisType")]
        public EPeriodontitis PeriodontitisType
        {
            get;
            set;
        }

        [XMLSingleNode("PeriodontitisStage")]
        public EPerioStage PeriodontitisStage
        {
            get;
            set;
        }

        [XMLSingleNode("PeriodontitisGrade")]
        public EPerioGrade PeriodontitisGrade
        {
            get;
            set;
        }

        [XMLSingleNode("PeriodontitisArea")]
        public EAffectedArea PeriodontitisArea
        {
            get;
            set;
        }

        [XMLSingleNode("PeriodontitisAreaDetails")]
        public string PeriodontitisAreaDetails
        {
            get;
            set;
        }

        [XMLSingleNode("OtherCondition")]
        public EPerioOtherConditions OtherCondition
        {
            get;
            set;
        }

        [XMLSingleNode("MucogingivalConditions")]
        public EDeformitiesAndConditions MucogingivalConditions
        {
            get;
            set;
        }

        [XMLSingleNode("OcclusalForce")]
        public EOcclusalForces OcclusalForce
        {
            get;
            set;
        }

        [XMLSingleNode("ToothOrProsthesisFactors")]
        public EPerioFactors ToothOrProsthesisFactors
        {
            get;
            set;
        }

        [XMLSingleNode("ImplantDiseases")]
        public EImplantDiseases ImplantDiseases
        {
            get;
            set;
        }

        [XMLSingleNode("AffectedImplants")]
        public string AffectedImplants
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the fields above, the four selection lists and CaseTypeSel carry no XML node
        /// attribute.
        /// </summary>
        public List<EPerioHealth> HealthFactorSelections
        {
            get { return healthFactorSelections; }
            // As with the string lists, null becomes an empty list and any other value is copied.
            set { healthFactorSelections = value == null ? new List<EPerioHealth>() : value.ToList(); }
        }

        public bool GetHealthFactor(EPerioHealth factor)
        {
            return HealthFactorSelections.Contains(factor);
        }
        /// <summary>
        /// Works as SetPatientStatus does, but compares enum values; false removes every matching
        /// entry.
        /// </summary>
        public void SetHealthFactor(EPerioHealth factor, bool value)
        {
            if (value && !GetHealthFactor(factor))
                HealthFactorSelections.Add(factor);
            else if (!value)
                HealthFactorSelections.RemoveAll(x => x == factor);
        }

        public List<EPerioRiskFactors> RiskFactorSelections
        {
            get { return riskFactorSelections; }
            set { riskFactorSelections = value == null ? new List<EPerioRiskFactors>() : value.ToList(); }
        }

        public bool GetRiskFactor(EPerioRiskFactors factor)
        {
            return RiskFactorSelections.Contains(factor);
        }
        /// <summary>
        /// Checks Contains first so that a risk factor is never listed twice. False strips every
        /// copy of the factor.
        /// </summary>
        public void SetRiskFactor(EPerioRiskFactors factor, bool value)
        {
            if (value && !GetRiskFactor(factor))
                RiskFactorSelections.Add(factor);
            else if (!value)
                RiskFactorSelections.RemoveAll(x => x == factor);
        }
        #endregion

    }
}
