/*
 * Turns the periodontal classification enums into display labels. An object overload checks the
 * runtime type of its argument against fifteen enum types in a fixed order and passes a match on
 * to the typed overload for that enum; any other value falls back to ToString. Each typed overload
 * is a switch from member to a fixed English label, with a default branch for values that have no
 * case. The overloads differ in what None yields: some return an empty string, others the word
 * "None", and two have no None case in their switch and fall back to "Other".
 */
namespace Rallato.Perio.Common.Enums
{
    public static class PerioExtensions
    {
        /// <summary>
        /// Extends every object. Each test is a runtime type check on the boxed value, in the order
        /// written; on a match the value is unboxed and passed to the typed overload, which
        /// overload resolution prefers over this one because the enum parameter matches exactly, so
        /// there is no recursion. A call on a variable whose static type is already one of these
        /// enums binds to the typed overload at compile time and skips these tests.
        /// </summary>
        public static string Format(this object value)
        {
            if (value is Rallato.Perio.Common.Enums.EAffectedArea)
            {
                var affectedArea = (Rallato.Perio.Common.Enums.EAffectedArea)value;
                return Format(affectedArea);
            }

            if (value is Rallato.Perio.Common.Enums.EDeformitiesAndConditions)
            {
                var eDeformitiesAndConditions = (Rallato.Perio.Common.Enums.EDeformitiesAndConditions)value;
                return Format(eDeformitiesAndConditions);
            }

            if (value is Rallato.Perio.Common.Enums.EGingivalDiseases)
            {
                var ePerioDisease = (Rallato.Perio.Common.Enums.EGingivalDiseases)value;
                return Format(ePerioDisease);
            }

            if (value is Rallato.Perio.Common.Enums.EGingivalHealth)
            {
                var ePerioHealth = (Rallato.Perio.Common.Enums.EGingivalHealth)value;
                return Format(ePerioHealth);
            }

            if (value is Rallato.Perio.Common.Enums.EGingivitisCause)
            {
                var eGingivitisCause = (Rallato.Perio.Common.Enums.EGingivitisCause)value;
                return Format(eGingivitisCause);
            }

            if (value is Rallato.Perio.Common.Enums.EHealthDiseasesAndConditions)
            {
                var perioDisease = (Rallato.Perio.Common.Enums.EHealthDiseasesAndConditions)value;
                return Format(perioDisease);
            }

            if (value is Rallato.Perio.Common.Enums.EImplantDiseases)
            {
                var implantDiseases = (Rallato.Perio.Common.Enums.EImplantDiseases)value;
                return Format(implantDiseases);
            }

            if (value is Rallato.Perio.Common.Enums.EOcclusalForces)
            {
                var occlusalForce = (Rallato.Perio.Common.Enums.EOcclusalForces)value;
                return Format(occlusalForce);
            }

            if (value is Rallato.Perio.Common.Enums.EPeriodontitis)
            {
                var eperio = (Rallato.Perio.Common.Enums.EPeriodontitis)value;
                return Format(eperio);
            }

            if (value is Rallato.Perio.Common.Enums.EPerioFactors)
            {
                var perioFactor = (Rallato.Perio.Common.Enums.EPerioFactors)value;
                return Format(perioFactor);
            }

            if (value is Rallato.Perio.Common.Enums.EPerioGrade)
            {
                var perioGrade = (Rallato.Perio.Common.Enums.EPerioGrade)value;
                return Format(perioGrade);
            }

            if (value is Rallato.Perio.Common.Enums.EPerioHealth)
            {
                var perioHealth = (Rallato.Perio.Common.Enums.EPerioHealth)value;
                return Format(perioHealth);
            }

            if (value is Rallato.Perio.Common.Enums.EPerioOtherConditions)
            {
                var perioCond = (Rallato.Perio.Common.Enums.EPerioOtherConditions)value;
                return Format(perioCond);
            }

            if (value is Rallato.Perio.Common.Enums.EPerioRiskFactors)
            {
                var perioRiskFactor = (Rallato.Perio.Common.Enums.EPerioRiskFactors)value;
                return Format(perioRiskFactor);
            }

            if (value is Rallato.Perio.Common.Enums.EPerioStage)
            {
                var stage = (Rallato.Perio.Common.Enums.EPerioStage)value;
                return Format(stage);
            }

            // Any other type, including an enum not listed above, prints through ToString, e.g.
            // DayOfWeek.Monday gives "Monday". A null value fails every is test and reaches this
            // call, which then throws NullReferenceException.
            return value.ToString();
        }

        /// <summary>
        /// None, and any value with no case (such as one cast from an unnamed integer), both give
        /// string.Empty; the other three members give their labels.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EAffectedArea area)
        {
            switch (area)
            {
                case EAffectedArea.None:
                    return string.Empty;

                case EAffectedArea.Localized:
                    return "Localized";

                case EAffectedArea.Generalized:
                    return "Generalized";

                case EAffectedArea.Distribution:
                    return "Molar-Incisor Distribution";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Eight conditions map to labels. None and unmatched values both give string.Empty, so an
        /// empty result cannot tell the two apart.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EDeformitiesAndConditions cond)
        {
            switch (cond)
            {
                case EDeformitiesAndConditions.None:
                    return string.Empty;

                case EDeformitiesAndConditions.Phenotype:
                    return "Gingival phenotype";

                case EDeformitiesAndConditions.Recession:
                    return "Gingival / soft tissue recession";

                case EDeformitiesAndConditions.GingivaReduction:
                    return "Lack of gingiva";

                case EDeformitiesAndConditions.DecreasedDepth:
                    return "Decreased vestibular depth";

                case EDeformitiesAndConditions.AberrantFrenumMusclePosition:
                    return "Aberrant frenum / muscle position";

                case EDeformitiesAndConditions.GingivalExcess:
                    return "Gingival excess";

                case EDeformitiesAndConditions.Color:
                    return "Abnormal color";

                case EDeformitiesAndConditions.ExposedRootCondition:
                    return "Condition of the exposed root surface";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Eight disease groups map to labels; None and unmatched values give string.Empty.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EGingivalDiseases disease)
        {
            switch (disease)
            {
                case EGingivalDiseases.None:
                    return string.Empty;

                case EGingivalDiseases.GeneticOrDevelopmental:
                    return "Genetic / Developmental disorders";

                case EGingivalDiseases.Infections:
                    return "Specific infections";

                case EGingivalDiseases.InflammatoryOrImmune:
                    return "Inflammatory and immune conditions";

                case EGingivalDiseases.ReactiveProcesses:
                    return "Reactive processes";

                case EGingivalDiseases.Neoplasms:
                    return "Neoplasms";

                case EGingivalDiseases.EndocrineNutritionalAndMetabolic:
                    return "Endocrine, nutritional & metabolic diseases";

                case EGingivalDiseases.TraumaticLesions:
                    return "Traumatic lesions";

                case EGingivalDiseases.Pigmentation:
                    return "Gingival pigmentation";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The three health states map to long labels that name an intact or reduced periodontium;
        /// None and unmatched values give string.Empty.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EGingivalHealth health)
        {
            switch (health)
            {
                case EGingivalHealth.None:
                    return string.Empty;

                case EGingivalHealth.Intact:
                    return "Clinical gingival health on an intact periodontium";

                case EGingivalHealth.ReducedStablePerio:
                    return "Clinical gingival health on a reduced periodontium: Stable perio patient";

                case EGingivalHealth.ReducedNonPerio:
                    return "Clinical gingival health on a reduced periodontium: Non-perio patient";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The three causes map to labels; None and unmatched values give string.Empty.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EGingivitisCause gingivitis)
        {
            switch (gingivitis)
            {
                case EGingivitisCause.None:
                    return string.Empty;

                case EGingivitisCause.Associated:
                    return "Associated with dental biofilm alone";

                case EGingivitisCause.Mediated:
                    return "Mediated by systemic or local risk factors";

                case EGingivitisCause.DrugInduced:
                    return "Drug-induced gingival enlargement";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Unlike the overloads above, None and the default branch both return the text "None", so
        /// this overload never returns an empty string; a value cast from an unnamed integer also
        /// prints "None".
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EHealthDiseasesAndConditions cond)
        {
            switch (cond)
            {
                case EHealthDiseasesAndConditions.None:
                    return "None";

                case EHealthDiseasesAndConditions.PerioGingivalHealth:
                    return "Periodontal Health and Gingival Health";

                case EHealthDiseasesAndConditions.Gingivitis:
                    return "Gingivitis: Dental Biofilm-Induced";

                case EHealthDiseasesAndConditions.GingivalDiseases:
                    return "Gingival Diseases: Non-Dental Biofilm-Induced";

                default:
                    return "None";
            }
        }

        /// <summary>
        /// As with the previous overload, None and unmatched values print "None"; the four implant
        /// states have their own labels.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EImplantDiseases disease)
        {
            switch (disease)
            {
                case EImplantDiseases.None:
                    return "None";

                case EImplantDiseases.Health:
                    return "Peri-implant health";

                case EImplantDiseases.Mucositis:
                    return "Peri-implant Mucositis";

                case EImplantDiseases.Implantitis:
                    return "Peri-implantitis";

                case EImplantDiseases.Deficiencies:
                    return "Peri-implant Soft and Hard Tissue Deficiencies";

                default:
                    return "None";
            }
        }

        /// <summary>
        /// The three force types map to labels; None and unmatched values give string.Empty.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EOcclusalForces force)
        {
            switch (force)
            {
                case EOcclusalForces.None:
                    return string.Empty;

                case EOcclusalForces.Primary:
                    return "Primary occlusal trauma";

                case EOcclusalForces.Secondary:
                    return "Secondary occlusal trauma";

                case EOcclusalForces.Orthodontic:
                    return "Orthodontic forces";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// None and unmatched values print "None"; the three necrotizing conditions, the systemic
        /// one and plain periodontitis have their own labels.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EPeriodontitis perio)
        {
            switch (perio)
            {
                case EPeriodontitis.None:
                    return "None";

                case EPeriodontitis.NecroGingivitis:
                    return "Necrotizing Gingivitis";

                case EPeriodontitis.NecroPeriodontitis:
                    return "Necrotizing Periodontitis";

                case EPeriodontitis.NecroStomatitis:
                    return "Necrotizing Stomatitis";

                case EPeriodontitis.Systemic:
                    return "Periodontitis as a Manifestation of Systemic Diseases";

                case EPeriodontitis.Periodontitis:
                    return "Periodontitis";

                default:
                    return "None";
            }
        }

        /// <summary>
        /// The two factor types map to labels; None and unmatched values give string.Empty.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EPerioFactors factor)
        {
            switch (factor)
            {
                case EPerioFactors.None:
                    return string.Empty;

                case EPerioFactors.Tooth:
                    return "Localized tooth-related factors";

                case EPerioFactors.Prosthesis:
                    return "Localized dental prosthesis-related factors";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Grades A to C print the grade with its rate word, e.g. B gives "Grade B: Moderate rate";
        /// None and unmatched values give string.Empty.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EPerioGrade grade)
        {
            switch (grade)
            {
                case EPerioGrade.None:
                    return string.Empty;

                case EPerioGrade.A:
                    return "Grade A: Slow rate";

                case EPerioGrade.B:
                    return "Grade B: Moderate rate";

                case EPerioGrade.C:
                    return "Grade C: Rapid rate";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// This switch has no None case: Other shares the default branch, so Other and any value
        /// without a case both print "Other". The two HbA1c members split at 7 percent.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EPerioHealth health)
        {
            switch (health)
            {
                case EPerioHealth.Less7Percent:
                    return "HbA1c less than 7%";

                case EPerioHealth.MoreEqualTo7Percent:
                    return "HbA1c 7% or higher";

                case EPerioHealth.DryMouth:
                    return "Dry Mouth";

                case EPerioHealth.Other:
                default:
                    return "Other";
            }
        }

        /// <summary>
        /// None and unmatched values print "None"; the five other condition groups have their own
        /// labels.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EPerioOtherConditions cond)
        {
            switch (cond)
            {
                case EPerioOtherConditions.None:
                    return "None";

                case EPerioOtherConditions.Systemic:
                    return "Systemic Diseases or Conditions Affecting Periodontal Supporting Tissues";

                case EPerioOtherConditions.Other:
                    return "Other - Periodontal Abscess or Endodontic - Periodontal Lesions";

                case EPerioOtherConditions.Mucogingival:
                    return "Mucogingival Deformities and Conditions";

                case EPerioOtherConditions.TraumaticOcclusalForces:
                    return "Traumatic Occlusal Forces";

                case EPerioOtherConditions.ToothAndProsthesis:
                    return "Tooth and Prosthesis-Related Factors";

                default:
                    return "None";
            }
        }

        /// <summary>
        /// Like the EPerioHealth overload, this one has no None case, and Other shares the default
        /// branch's "Other". The two cigarette labels split at 10 a day with &lt; and ≥, so exactly
        /// 10 falls under MoreOrEqual10Cigarettes.
        /// </summary>
        public static string Format(this Rallato.Perio.Common.Enums.EPerioRiskFactors factor)
        {
            switch (factor)
            {
                case EPerioRiskFactors.LessThan10Cigarettes:
                    return "< 10 cigarettes/day";

                case EPerioRiskFactors.MoreOrEqual10Cigarettes:
                    return "≥ 10 cigarettes/day";

                case EPerioRiskFactors.TobaccoUse:
                    return "Tobacco Use";

                case EPerioRiskFactors.Other:
                default:
                    return "Other";
            }
        }

        public static string Format(this Rallato.Perio.Common.Enums.EPerioStage stage)
        {
            switch (stage)
            {
                case EPerioStage.None:
                    return string.Empty;

                case EPerioStage.Stage1:
                    return "Stage I";

                case EPerioStage.Stage2:
                    return "Stage II";

                case EPerioStage.Stage3:
                    return "Stage III";

                case EPerioStage.Stage4:
                    return "Stage IV";

                default:
                    return string.Empty;
            }
        }
    }
}
