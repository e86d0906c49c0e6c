/*
 * Exposes the disease-or-condition part of an exam record for data binding, reading and writing
 * each value straight through to the shared exam-info object rather than keeping a copy. The
 * chosen condition decides which of three enum-typed detail fields SupportingInfo maps to and
 * which choice list SupportingInformationItems returns; for any other condition both give null.
 * Setting Condition also reports SupportingInfoEnabled and raises SupportingInfoEnabledChanged.
 * The two copy methods move the same values between a theme and the exam info, always setting the
 * condition before its detail.
 */
using System;
using Rallato.Perio.Common;
using Rallato.Perio.Common.Enums;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Rallato.Perio.SummaryPane.ViewModels
{
    public class DiseaseConditionViewModel : Common.IViewModels.IDiseaseConditionViewModel
    {
        public event PropertyChangedEventHandler PropertyChanged;
        // Mono's simple binding follows a property's <name>Changed event, not PropertyChanged: the
        // supporting info box's Enabled binding listens to this one.
        public event EventHandler SupportingInfoEnabledChanged;

        private IExamInfoCommonData examInfo;

        public List<EHealthDiseasesAndConditions> DiseasesAndConditions { get; private set; }

        public EHealthDiseasesAndConditions Condition
        {
            get { return examInfo.DiseaseOrCondition; }
            set
            {
                examInfo.DiseaseOrCondition = value;

                // SupportingInfoEnabled is computed from Condition and has no setter, so its
                // change is reported here.
                OnPropertyChanged("Condition");
                OnPropertyChanged("SupportingInfoEnabled");
                SupportingInfoEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool SupportingInfoEnabled 
        {
            // True for every condition except None, including a condition with no mapped detail,
            // for which SupportingInformationItems is null.
            get { return Condition != EHealthDiseasesAndConditions.None; }
        }

        public object SupportingInfo
        {
            get 
            {
                // Returns the matching exam-info field boxed as object, so one bound property can
                // carry three different enum types.
                switch (Condition)
                {
                    case EHealthDiseasesAndConditions.GingivalDiseases:
                        return examInfo.GingivalDisease;

                    case EHealthDiseasesAndConditions.Gingivitis:
                        return examInfo.GingivitisCause;

                    case EHealthDiseasesAndConditions.PerioGingivalHealth:
                        return examInfo.GingivalHealth;
                }

                return null;
            }
            set
            {
                // The cast unboxes value to the enum type of the current Condition, so callers
                // must pass a value of that type. With an unmapped condition nothing is stored,
                // but the change notice below is still raised.
                switch (Condition)
                {
                    case EHealthDiseasesAndConditions.GingivalDiseases:
                        examInfo.GingivalDisease = (EGingivalDiseases)value;
                        break;

                    case EHealthDiseasesAndConditions.Gingivitis:
                        examInfo.GingivitisCause = (EGingivitisCause)value;
                        break;

                    case EHealthDiseasesAndConditions.PerioGingivalHealth:
                        examInfo.GingivalHealth = (EGingivalHealth)value;
                        break;
                }

                OnPropertyChanged("SupportingInfo");
            }

        }

        /// <summary>
        /// Choice lists built once in the constructor, one for each condition that has supporting
        /// detail, boxed so that one list type serves all three.
        /// </summary>
        private List<object> gingivalDiseases = null;
        private List<object> gingivitisCauses = null;
        private List<object> gingivalHealthItems = null;
        public List<object> SupportingInformationItems 
        {
            get 
            {
                switch (Condition)
                {
                    case EHealthDiseasesAndConditions.GingivalDiseases:
                        return gingivalDiseases;

                    case EHealthDiseasesAndConditions.Gingivitis:
                        return gingivitisCauses;

                    case EHealthDiseasesAndConditions.PerioGingivalHealth:
                        return gingivalHealthItems;
                }

                return null;
            }
        }

        public List<EAffectedArea> PossibleAreas { get; private set; }

        public EAffectedArea AreaAffected
        {
            get { return examInfo.DiseaseArea; }
            set
            {
                examInfo.DiseaseArea = value;

                OnPropertyChanged("AreaAffected");
            }
        }

        public string AreaAffectedDetails
        {
            get { return examInfo.DiseaseAreaDetails; }
            set
            {
                examInfo.DiseaseAreaDetails = value;

                OnPropertyChanged("AreaAffectedDetails");
            }
        }

        public DiseaseConditionViewModel(IExamInfoCommonData examInfo)
        {
            this.examInfo = examInfo;

            // Enum.GetValues lists every defined value in declaration order, so None is included
            // as a selectable choice.
            DiseasesAndConditions = Enum.GetValues(typeof(EHealthDiseasesAndConditions)).Cast<EHealthDiseasesAndConditions>().ToList();

            gingivalDiseases = Enum.GetValues(typeof(EGingivalDiseases)).Cast<object>().ToList();
            gingivitisCauses = Enum.GetValues(typeof(EGingivitisCause)).Cast<object>().ToList();
            gingivalHealthItems = Enum.GetValues(typeof(EGingivalHealth)).Cast<object>().ToList();

            // Implant is left out of the area choices for this section.
            PossibleAreas = Enum.GetValues(typeof(EAffectedArea)).Cast<EAffectedArea>().Where(area => area != EAffectedArea.Implant).ToList();
        }

        public void CopyThemeToViewModel(IExamInfoThemeData theme)
        {
            // Condition goes first because the SupportingInfo setter routes its value by the
            // current Condition. For example, with GingivalDiseases the theme's GingivalDisease
            // lands in examInfo.GingivalDisease.
            Condition = theme.DiseaseOrCondition;
            // For None or any unmapped condition the exam info's stored detail values are left
            // unchanged.
            switch (Condition) 
	        {
                case EHealthDiseasesAndConditions.GingivalDiseases:
                    SupportingInfo = theme.GingivalDisease;
                    break;

                case EHealthDiseasesAndConditions.Gingivitis:
                    SupportingInfo = theme.GingivitisCause;
                    break;

                case EHealthDiseasesAndConditions.PerioGingivalHealth:
                    SupportingInfo = theme.GingivalHealth;
                    break;
	        }

            AreaAffected = theme.DiseaseArea;
            AreaAffectedDetails = theme.DiseaseAreaDetails;
        }

        public void CopyViewModelToTheme(IExamInfoThemeData theme)
        {
            theme.DiseaseOrCondition = Condition;
            // Only the detail field matching Condition is written, and the theme's other two
            // detail fields keep what they held. The cast unboxes SupportingInfo back to that
            // field's enum type.
            switch (Condition)
            {
                case EHealthDiseasesAndConditions.GingivalDiseases:
                    theme.GingivalDisease = (EGingivalDiseases)SupportingInfo;
                    break;

                case EHealthDiseasesAndConditions.Gingivitis:
                    theme.GingivitisCause = (EGingivitisCause)SupportingInfo;
                    break;

                case EHealthDiseasesAndConditions.PerioGingivalHealth:
                    theme.GingivalHealth = (EGingivalHealth)SupportingInfo;
                    break;
            }

            theme.DiseaseArea = AreaAffected;
            theme.DiseaseAreaDetails = AreaAffectedDetails;
        }

        /// <summary>
        /// Raised only when there is at least one subscriber.
        /// </summary>
        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
