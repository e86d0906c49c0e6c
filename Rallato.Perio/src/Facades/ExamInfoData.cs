using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Rallato.Perio.Business;
using Rallato.Perio.Common;
using Rallato.Perio.Common.Enums;
using Rallato.Perio.Preferences;

namespace Rallato.Perio.Facades
{
	/// <summary>
	/// Facade over whichever exam the injected ICurrentExamProvider holds. Exam is looked up again
	/// on every access, so all members follow exam switches. Members that do not use
	/// null-conditional access need a provider with a current exam.
	/// </summary>
	public class ExamInfoData : IExamInfoData, IExamInfoCommonData
	{
		#region Private Members



		private IPatientProvider patientProvider;

		/// <summary>
		/// Backer for Provider
		/// </summary>
		private ICurrentExamProvider _provider;

		#endregion

		#region Business Support
		//Helper to expose architecture publically
		/// <summary>
		/// Used to set the _patientProvider. Initializations expected before use aside.
		/// </summary>
		/// <param name="p"></param>
		public void InjectPatientProvider(IPatientProvider p)
		{
			patientProvider = p;
		}

		/// <summary>
		/// Similar to PatientProvider, but Exam level. Not sure I want this to be a needed
		/// dependency for in-office performance though.
		/// </summary>
		/// <param name="examProvider"></param>
		public void InjectCurrentExamProvider(ICurrentExamProvider examProvider)
		{
			// The provider must be assigned before subscribing. Injecting a second provider
			// subscribes to it, but the handler stays attached to the earlier one too.
			this.Provider = examProvider;
			this.Provider.CurrentExamChanged += new ExamChangedEventHandler(Provider_CurrentExamChanged);
		}

		#endregion


		#region IExamInfo Members



		#region For the User Control

		/// <summary>
		/// Reads the note's display text rather than its stored index value.
		/// </summary>
		private string GetString(NoteType type)
		{
			return Exam.GetNote(type).ValueDisplayString;
		}

		/// <summary>
		/// The note parses the string into its own value.
		/// </summary>
		private void SetString(NoteType type, string value)
		{
			Exam.GetNote(type).SetValueByString(value);
		}

		public System.Collections.ArrayList GetThemeNames()
		{
			return null;
		}

		public void SelectTheme(string themeName)
		{
		}

		/// <summary>
		/// Option strings for the note. Their positions correspond to the indexes used by SetValue
		/// and GetValue.
		/// </summary>
		public string[] GetStrings(NoteType property)
		{
			return Notes[property].GetValueStrings();
		}

		public void SetValue(NoteType property, int index)
		{
			Notes[property].Value = index;
		}

		public int GetValue(NoteType property)
		{
			return Notes[property].Value;
		}

		/// <summary>
		/// The status is addressed by its name string, as listed by PatientStatusStrings.
		/// </summary>
		public void SetPatientStatus(string status, bool value)
		{
			Exam.PatientStatus.SetValue(status, value);
		}

		public void SetPerioStatus(string status, bool value)
		{
			Exam.PerioStatus.SetValue(status, value);
		}

		public bool GetPatientStatus(string status)
		{
			return Exam.PatientStatus.GetValue(status);
		}

		public bool GetPerioStatus(string status)
		{
			return Exam.PerioStatus.GetValue(status);
		}

		public string[] PatientStatusStrings()
		{
			return AllPreferences.PatientStatusStrings();
		}

		public string[] PerioStatusStrings()
		{
			return AllPreferences.PerioStatusStrings();
		}

		public string[] CaseTypeStrings()
		{
			return AllPreferences.CaseTypes();
		}

		public string GetCaseType()
		{
			// Converts the stored case type index into its display name.
			return AllPreferences.CaseType(Exam.CaseType);
		}

		/// <summary>
		/// Matches by display name, and the first matching index wins if names repeat. When no name
		/// matches, the case type is left unchanged and no error is raised.
		/// </summary>
		public void SetCaseType(string caseType)
		{
			var caseTypes = AllPreferences.CaseTypes();
			for (var i = 0; i < caseTypes.Length; i++)
			{
				if(AllPreferences.CaseType(i) == caseType) { Exam.CaseType = i; return; }
			}
		}

		public string MiscellaneousNotes
		{
			get{return Exam.MiscellaneousNotes;}
			set{Exam.MiscellaneousNotes = value;}
		}

		public string CopyToClipboard()
		{
			// The patient is passed as null when no patient provider has been injected.
			return Exam.MakeStringCopy(this.patientProvider?.Patient);
		}
		#endregion

        
		/// <summary>
		/// For Framework use
		/// </summary>
		public event SomethingChanged DataChanged;

		/// <summary>
		/// For Framework user
		/// </summary>
		public event ExamChangedEventHandler CurrentExamChanged;

		#endregion

		#region "Provider Interface"

		/// <summary>
		/// Provider for the current exam.
		/// </summary>
		public ICurrentExamProvider Provider
		{
			get { return _provider; }
			set { _provider = value; }
		}

		/// <summary>
		/// Convenience property to trim dereferences.
		/// </summary>
		private IPerioExam Exam => Provider?.CurrentExam;

		#endregion


		/// <summary>
		/// Grant access to the entire, shared notes table.
		/// </summary>
		public INotes Notes
		{
			get { return Exam.GetNotesList(); }
			set { throw new Exception("I don't expect anyone to call this."); }
		}

		/// <summary>
		/// For Easy-View combo box.
		/// </summary>
		public int CaseTypeSel
		{
			get {return Exam.CaseType;}
			set {Exam.CaseType = value;}
		}

		/// <summary>
		/// Statuses set on the exam, in bit order. Strings[i] names bit i, so both must have the
		/// same length.
		/// </summary>
		public List<string> PerioStatusSelections
		{
			get
			{
				var result = new List<string>();
				NamedBitArray statuses = Exam.PerioStatus;
				for (var i = 0; i < statuses.Length; i++)
				{
					if(statuses.GetValue(i)) result.Add(statuses.Strings[i]);
				}
				return result;
			}
			set { throw new Exception("Why would you need to set this?");}
		}

		/// <summary>
		/// Same rule as PerioStatusSelections, applied to patient statuses.
		/// </summary>
		public List<string> PatientStatusSelections
		{
			get
			{
				var result = new List<string>();
				NamedBitArray statuses = Exam.PatientStatus;
				for (var i = 0; i < statuses.Length; i++)
				{
					if (statuses.GetValue(i)) result.Add(statuses.Strings[i]);
				}
				return result;
			}
			set { throw new Exception("Why would you need to set this?"); }
		}

		#region Diagnosis

		/// <summary>
		/// Gets or sets the disease or condition.
		/// </summary>
		/// <value>The disease or condition.</value>
		public EHealthDiseasesAndConditions DiseaseOrCondition
		{
			// This getter and those below return a fixed default when there is no current exam.
			// The setters then do nothing. A setter marks the exam dirty only when the value
			// really changes, and always before assigning it.
			get { return Exam?.DiseaseOrCondition ?? EHealthDiseasesAndConditions.PerioGingivalHealth; }
			set
			{
				if (Exam != null && Exam.DiseaseOrCondition != value)
				{
					SetExamDirty(true);
					Exam.DiseaseOrCondition = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the gingival health.
		/// </summary>
		/// <value>The gingival health.</value>
		public EGingivalHealth GingivalHealth
		{
			get { return Exam?.GingivalHealth ?? EGingivalHealth.None; }
			set
			{
				if (Exam != null && Exam.GingivalHealth != value)
				{
					SetExamDirty(true);
					Exam.GingivalHealth = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the gingivitis cause.
		/// </summary>
		/// <value>The gingivitis cause.</value>
		public EGingivitisCause GingivitisCause
		{
			get { return Exam?.GingivitisCause ?? EGingivitisCause.None; }
			set
			{
				if (Exam != null && Exam.GingivitisCause != value)
				{
					SetExamDirty(true);
					Exam.GingivitisCause = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the gingival disease.
		/// </summary>
		/// <value>The gingival disease.</value>
		public EGingivalDiseases GingivalDisease
		{
			get { return Exam?.GingivalDisease ?? EGingivalDiseases.None; }
			set
			{
				if (Exam != null && Exam.GingivalDisease != value)
				{
					SetExamDirty(true);
					Exam.GingivalDisease = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the area of gingival disease.
		/// </summary>
		/// <value>The area of gingival disease.</value>
		public EAffectedArea DiseaseArea
		{
			get { return Exam?.DiseaseArea ?? EAffectedArea.Generalized; }
			set
			{
				if (Exam != null && Exam.DiseaseArea != value)
				{
					SetExamDirty(true);
					Exam.DiseaseArea = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the disease area details.
		/// </summary>
		/// <value>The disease area details.</value>
		public string DiseaseAreaDetails
		{
			get { return Exam?.DiseaseAreaDetails ?? string.Empty; }
			set
			{
				if (Exam != null && Exam.DiseaseAreaDetails != value)
				{
					SetExamDirty(true);
					Exam.DiseaseAreaDetails = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of the periodontitis.
		/// </summary>
		/// <value>The type of the periodontitis.</value>
		public EPeriodontitis PeriodontitisType
		{
			get { return Exam?.PeriodontitisType ?? EPeriodontitis.None; }
			set
			{
				if (Exam != null && Exam.PeriodontitisType != value)
				{
					SetExamDirty(true);
					Exam.PeriodontitisType = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the periodontitis stage.
		/// </summary>
		/// <value>The periodontitis stage.</value>
		public EPerioStage PeriodontitisStage
		{
			get { return Exam?.PeriodontitisStage ?? EPerioStage.None; }
			set
			{
				if (Exam != null && Exam.PeriodontitisStage != value)
				{
					SetExamDirty(true);
					Exam.PeriodontitisStage = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the periodontitis grade.
		/// </summary>
		/// <value>The periodontitis grade.</value>
		public EPerioGrade PeriodontitisGrade
		{
			get { return Exam?.PeriodontitisGrade ?? EPerioGrade.None; }
			set
			{
				if (Exam != null && Exam.PeriodontitisGrade != value)
				{
					SetExamDirty(true);
					Exam.PeriodontitisGrade = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the area of periodontitis.
		/// </summary>
		/// <value>The area of periodontitis.</value>
		public EAffectedArea PeriodontitisArea
		{
			get { return Exam?.PeriodontitisArea ?? EAffectedArea.Generalized; }
			set
			{
				if (Exam != null && Exam.PeriodontitisArea != value)
				{
					SetExamDirty(true);
					Exam.PeriodontitisArea = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the area of periodontitis details.
		/// </summary>
		/// <value>The area of periodontitis details.</value>
		public string PeriodontitisAreaDetails
		{
			get { return Exam?.PeriodontitisAreaDetails ?? string.Empty; }
			set
			{
				if (Exam != null && Exam.PeriodontitisAreaDetails != value)
				{
					SetExamDirty(true);
					Exam.PeriodontitisAreaDetails = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the other condition.
		/// </summary>
		/// <value>The other condition.</value>
		public EPerioOtherConditions OtherCondition
		{
			get { return Exam?.OtherCondition ?? EPerioOtherConditions.None; }
			set
			{
				if (Exam != null && Exam.OtherCondition != value)
				{
					SetExamDirty(true);
					Exam.OtherCondition = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the conditions of Mucogingival conditions.
		/// </summary>
		/// <value>Mucogingival conditions.</value>
		public EDeformitiesAndConditions MucogingivalConditions
		{
			get { return Exam?.MucogingivalConditions ?? EDeformitiesAndConditions.None; }
			set
			{
				if (Exam != null && Exam.MucogingivalConditions != value)
				{
					SetExamDirty(true);
					Exam.MucogingivalConditions = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the occlusal force.
		/// </summary>
		/// <value>The occlusal force.</value>
		public EOcclusalForces OcclusalForce
		{
			get { return Exam?.OcclusalForce ?? EOcclusalForces.None; }
			set
			{
				if (Exam != null && Exam.OcclusalForce != value)
				{
					SetExamDirty(true);
					Exam.OcclusalForce = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the tooth or prosthesis factors.
		/// </summary>
		/// <value>The tooth or prosthesis factors.</value>
		public EPerioFactors ToothOrProsthesisFactors
		{
			// Default when no exam is current; the getters differ in which default they use.
			get { return Exam?.ToothOrProsthesisFactors ?? EPerioFactors.None; }
			set
			{
				if (Exam != null && Exam.ToothOrProsthesisFactors != value)
				{
					SetExamDirty(true);
					Exam.ToothOrProsthesisFactors = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the implant diseases.
		/// </summary>
		/// <value>The implant diseases.</value>
		public EImplantDiseases ImplantDiseases
		{
			get { return Exam?.ImplantDiseases ?? EImplantDiseases.None; }
			set
			{
				if (Exam != null && Exam.ImplantDiseases != value)
				{
					SetExamDirty(true);
					Exam.ImplantDiseases = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the affected implants.
		/// </summary>
		/// <value>The affected implants.</value>
		public string AffectedImplants
		{
			get { return Exam?.AffectedImplants ?? string.Empty; }
			set
			{
				if (Exam != null && Exam.AffectedImplants != value)
				{
					SetExamDirty(true);
					Exam.AffectedImplants = value;
				}
			}
		}

		/// <summary>
		/// Gets the risk factors.
		/// </summary>
		/// <value>The risk factors.</value>
		public List<EPerioRiskFactors> RiskFactors
		{
			// With no exam, a new empty list is returned on each call, so anything added to it is
			// lost.
			get { return Exam?.AllRiskFactors ?? new List<EPerioRiskFactors>(); }
		}

		/// <summary>
		/// Gets the health factors.
		/// </summary>
		/// <value>The health factors.</value>
		public List<EPerioHealth> HealthFactors
		{
			get { return Exam?.AllHealthFactors ?? new List<EPerioHealth>(); }
		}

		/// <summary>
		/// Gets the health factor selections.
		/// </summary>
		public List<EPerioHealth> HealthFactorSelections
		{
			get
			{
				// Keeps only the factors currently set on the exam, in the order of
				// AllHealthFactors. The result is a new list each time.
				return HealthFactors.Where((factor) => GetHealthFactor(factor)).ToList();
			}
			set { throw new Exception("HealthFactorSelections property should not be set."); }
		}

		/// <summary>
		/// Gets the risk factor selections.
		/// </summary>
		public List<EPerioRiskFactors> RiskFactorSelections
		{
			get
      {
	      // Same as HealthFactorSelections, applied to the risk factors.
	      return RiskFactors.Where((factor) => GetRiskFactor(factor)).ToList();
      }
			set { throw new Exception("RiskFactorSelection property should not be set."); }
		}

		/// <summary>
		/// Sets the risk factor.
		/// </summary>
		/// <param name="factor">The factor.</param>
		/// <param name="value">if set to <c>true</c> [value].</param>
		public void SetRiskFactor(EPerioRiskFactors factor, bool value)
		{
			// The factor's Format() string is the key in the exam's named bit set. Setting a value
			// equal to the current one leaves the dirty flag alone.
			if (value == GetRiskFactor(factor)) return;// Don't set the dirty bit if the value isn't actually changing.
			SetExamDirty(true);
			Exam.RiskFactors.SetValue(factor.Format(), value);
		}

		/// <summary>
		/// Gets the risk factor.
		/// </summary>
		/// <param name="factor">The factor.</param>
		public bool GetRiskFactor(EPerioRiskFactors factor)
		{
			return Exam.RiskFactors.GetValue(factor.Format());
		}

		/// <summary>
		/// Sets the health factor.
		/// </summary>
		/// <param name="factor">The factor.</param>
		/// <param name="value">if set to <c>true</c> [value].</param>
		public void SetHealthFactor(EPerioHealth factor, bool value)
		{
			// Keyed by Format(), just as risk factors are. An unchanged value leaves the dirty
			// flag alone.
			if (value == GetHealthFactor(factor)) return;// Don't set the dirty bit if the value isn't actually changing.
			SetExamDirty(true);
			Exam.HealthFactors.SetValue(factor.Format(), value);
		}

		/// <summary>
		/// Gets the health factor.
		/// </summary>
		/// <param name="factor">The factor.</param>
		public bool GetHealthFactor(EPerioHealth factor)
		{
			return Exam.HealthFactors.GetValue(factor.Format());
		}




		#endregion

		/// <summary>
		/// Forwards the provider's exam switch to this facade's subscribers, if any.
		/// </summary>
		private void Provider_CurrentExamChanged(IPerioExam newExam)
		{
			CurrentExamChanged?.Invoke(newExam);
		}

		/// <summary>
		/// Needs a current exam. Passing false clears the flag, which no setter here does.
		/// </summary>
		public void SetExamDirty(bool isExamDirty)
		{
			Exam.Dirty = isExamDirty;
		}
	}
}
