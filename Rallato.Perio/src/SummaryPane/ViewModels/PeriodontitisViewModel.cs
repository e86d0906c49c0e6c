/*
 * Exposes the periodontitis section of an exam record for data binding, reading and writing each
 * value straight through to the shared exam-info object. OtherCondition selects which of three
 * enum-typed detail fields SupportingInfo maps to and which choice list SupportingInfoItems
 * returns; for other values both give null. Each setter raises PropertyChanged under its own
 * property name. OtherCondition also reports SupportingInformationEnabled and raises
 * SupportingInformationEnabledChanged. The copy methods move the same values to and from a theme,
 * setting OtherCondition before the detail that depends on it.
 */
using System;
using System.ComponentModel;
using Rallato.Perio.Common;
using Rallato.Perio.Common.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Rallato.Perio.SummaryPane.ViewModels
{
    public class PeriodontitisViewModel : Common.IViewModels.IPeriodontitisViewModel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        // Mono's simple binding follows a property's <name>Changed event, not PropertyChanged: the
        // supporting info box's Enabled binding listens to this one.
        public event EventHandler SupportingInformationEnabledChanged;

        private IExamInfoCommonData examInfo;

        /// <summary>
        /// Choice lists for the three other-condition values that carry supporting detail. They are
        /// filled once in the constructor and boxed so that one list type serves all three.
        /// </summary>
        List<object> mucoGingivalDeformitiesAndConditions = null;
        List<object> traumaticOcclusalForces = null;
        List<object> toothOrProsthesisFactors = null;

        public EPeriodontitis PeriodontitisType
        {
            get { return examInfo.PeriodontitisType; }
            set
            {
                examInfo.PeriodontitisType = value;

                OnPropertyChanged("PeriodontitisType");
            }
        }

        public EPerioStage PerioStage 
        {
            get { return examInfo.PeriodontitisStage; }
            set
            {
                examInfo.PeriodontitisStage = value;

                OnPropertyChanged("PerioStage");
            }
        }

        public EPerioGrade PerioGrade
        {
            get { return examInfo.PeriodontitisGrade; }
            set
            {
                examInfo.PeriodontitisGrade = value;

                OnPropertyChanged("PerioGrade");
            }
        }

        public EAffectedArea AreaAffected
        {
            get { return examInfo.PeriodontitisArea; }
            set
            {
                examInfo.PeriodontitisArea = value;

                OnPropertyChanged("AreaAffected");
            }
        }

        public string AreaAffectedDetails
        {
            get { return examInfo.PeriodontitisAreaDetails; }
            set
            {
                examInfo.PeriodontitisAreaDetails = value;

                OnPropertyChanged("AreaAffectedDetails");
            }
        }

        public EPerioOtherConditions OtherCondition
        {
            get { return examInfo.OtherCondition; }
            set
            {
                examInfo.OtherCondition = value;

                OnPropertyChanged("OtherCondition");
                // SupportingInformationEnabled is derived from OtherCondition and has no setter,
                // so its change is announced here.
                OnPropertyChanged("SupportingInformationEnabled");
                SupportingInformationEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool SupportingInformationEnabled
        {
            // False for None, Systemic and Other, and true for every other value. For example,
            // Mucogingival gives true and Systemic gives false.
            get { return OtherCondition != EPerioOtherConditions.None && OtherCondition != EPerioOtherConditions.Systemic && OtherCondition != EPerioOtherConditions.Other; }
        }

        public object SupportingInfo
        {
            get
            {
                // Returns the exam-info field that matches the current OtherCondition, boxed as
                // object, or null for a condition without supporting detail.
                switch (OtherCondition)
                {
                    case EPerioOtherConditions.Mucogingival:
                        return examInfo.MucogingivalConditions;

                    case EPerioOtherConditions.TraumaticOcclusalForces:
                        return examInfo.OcclusalForce;

                    case EPerioOtherConditions.ToothAndProsthesis:
                        return examInfo.ToothOrProsthesisFactors;
                }

                return null;
            }
            set
            {
                // The cast unboxes value to the enum type of the current OtherCondition, so
                // callers must pass a value of that type. With an unmapped condition nothing is
                // stored.
                switch (OtherCondition)
                {
                    case EPerioOtherConditions.Mucogingival:
                        examInfo.MucogingivalConditions = (EDeformitiesAndConditions)value;
                        break;

                    case EPerioOtherConditions.TraumaticOcclusalForces:
                        examInfo.OcclusalForce = (EOcclusalForces)value;
                        break;

                    case EPerioOtherConditions.ToothAndProsthesis:
                        examInfo.ToothOrProsthesisFactors = (EPerioFactors)value;
                        break;
                }

                // Raised even when OtherCondition matched no case and nothing was stored.
                OnPropertyChanged("SupportingInfo");
            }
        }

        public List<object> SupportingInfoItems 
        {
            get 
            {
                // For a given condition this returns the same list instance built in the
                // constructor each time, so a bound list keeps its object.
                switch (OtherCondition)
                {
                    case EPerioOtherConditions.Mucogingival:
                        return mucoGingivalDeformitiesAndConditions;

                    case EPerioOtherConditions.TraumaticOcclusalForces:
                        return traumaticOcclusalForces;

                    case EPerioOtherConditions.ToothAndProsthesis:
                        return toothOrProsthesisFactors;
                }

                return null;
            }
        }

        public EImplantDiseases ImplantDisease
        {
            get { return examInfo.ImplantDiseases; }
            set
            {
                examInfo.ImplantDiseases = value;

                OnPropertyChanged("ImplantDisease");
            }
        }

        public string AffectedImplants
        {
            get { return examInfo.AffectedImplants; }
            set
            {
                examInfo.AffectedImplants = value;

                OnPropertyChanged("AffectedImplants");
            }
        }

        public PeriodontitisViewModel(IExamInfoCommonData examInfo)
        {
            this.examInfo = examInfo;

            // Enum.GetValues gives every defined value of each detail enum, in declaration order.
            mucoGingivalDeformitiesAndConditions = Enum.GetValues(typeof(EDeformitiesAndConditions)).Cast<object>().ToList();
            traumaticOcclusalForces = Enum.GetValues(typeof(EOcclusalForces)).Cast<object>().ToList();
            toothOrProsthesisFactors = Enum.GetValues(typeof(EPerioFactors)).Cast<object>().ToList();
        }

        public void CopyThemeToViewModel(IExamInfoThemeData theme)
        {
            PeriodontitisType = theme.PeriodontitisType;
            PerioStage = theme.PeriodontitisStage;
            PerioGrade = theme.PeriodontitisGrade;
            AreaAffected = theme.PeriodontitisArea;
            AreaAffectedDetails = theme.PeriodontitisAreaDetails;
            // OtherCondition must be set before SupportingInfo because that setter picks its
            // target field from the current OtherCondition. For example, with Mucogingival the
            // theme's MucogingivalConditions lands in examInfo.MucogingivalConditions.
            OtherCondition = theme.OtherCondition;
            // For None, Systemic, Other or any other unmapped value, the stored supporting detail
            // is left unchanged.
            switch (OtherCondition)
            {
                case EPerioOtherConditions.Mucogingival:
                    SupportingInfo = theme.MucogingivalConditions;
                    break;

                case EPerioOtherConditions.ToothAndProsthesis:
                    SupportingInfo = theme.ToothOrProsthesisFactors;
                    break;

                case EPerioOtherConditions.TraumaticOcclusalForces:
                    SupportingInfo = theme.OcclusalForce;
                    break;
            }

            ImplantDisease = theme.ImplantDiseases;
            AffectedImplants = theme.AffectedImplants;
        }

        public void CopyViewModelToTheme(IExamInfoThemeData theme)
        {
            theme.PeriodontitisType = PeriodontitisType;
            theme.PeriodontitisStage = PerioStage;
            theme.PeriodontitisGrade = PerioGrade;
            theme.PeriodontitisArea = AreaAffected;
            theme.PeriodontitisAreaDetails = AreaAffectedDetails;
            theme.OtherCondition = OtherCondition;
            // Only the detail field matching OtherCondition is written, and the theme's other two
            // detail fields keep what they held. The cast unboxes SupportingInfo back to that
            // field's enum type.
            switch (OtherCondition)
            {
                case EPerioOtherConditions.Mucogingival:
                    theme.MucogingivalConditions = (EDeformitiesAndConditions)SupportingInfo;
                    break;

                case EPerioOtherConditions.ToothAndProsthesis:
                    theme.ToothOrProsthesisFactors = (EPerioFactors)SupportingInfo;
                    break;

                case EPerioOtherConditions.TraumaticOcclusalForces:
                    theme.OcclusalForce = (EOcclusalForces)SupportingInfo;
                    break;
            }

            theme.ImplantDiseases = ImplantDisease;
            theme.AffectedImplants = AffectedImplants;
        }

        /// <summary>
        /// Raised only when there is at least one subscriber. The property name is passed as a
        /// literal, so it must match the property's exact name for bindings to refresh.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
