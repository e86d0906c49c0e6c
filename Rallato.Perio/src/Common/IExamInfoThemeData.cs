using Rallato.Perio.Common.Enums;

namespace Rallato.Perio.Common
{
	/// <summary>
	/// The diagnosis part of an exam information template, as the 2017 classification view
	/// models copy it to and from their panels.
	/// </summary>
	public interface IExamInfoThemeData
	{
		int CaseTypeSel { get; set; }
		EHealthDiseasesAndConditions DiseaseOrCondition { get; set; }
		EGingivalHealth GingivalHealth { get; set; }
		EGingivitisCause GingivitisCause { get; set; }
		EGingivalDiseases GingivalDisease { get; set; }
		EAffectedArea DiseaseArea { get; set; }
		string DiseaseAreaDetails { get; set; }
		EPeriodontitis PeriodontitisType { get; set; }
		EPerioStage PeriodontitisStage { get; set; }
		EPerioGrade PeriodontitisGrade { get; set; }
		EAffectedArea PeriodontitisArea { get; set; }
		string PeriodontitisAreaDetails { get; set; }
		EPerioOtherConditions OtherCondition { get; set; }
		EDeformitiesAndConditions MucogingivalConditions { get; set; }
		EOcclusalForces OcclusalForce { get; set; }
		EPerioFactors ToothOrProsthesisFactors { get; set; }
		EImplantDiseases ImplantDiseases { get; set; }
		string AffectedImplants { get; set; }
	}

	/// <summary>
	/// The exam information template the preferences hand to the exam information pane.
	/// </summary>
	public interface IExamInfoDataTheme
	{
	}
}
