/*
 * Holds the settings for a printed patient chart report as public fields on a serializable
 * CurrentOptionsBase subclass. ToString shows the set by its Title, and DeepClone copies every
 * field declared here into a new instance. Title is copied only when the base class reports it
 * changed, and MetaData is copied through its own DeepClone.
 */
namespace Rallato.RptArchitect.Chart
{
	using System;
	using System.Windows.Forms;
	using Rallato;
	using Rallato.Shared.Legacy;
	using System.Xml.Serialization;


	/// <summary>
	/// Summary description for PatientChartOptions.
	/// </summary>
	[Serializable]
	public class PatientChartOptions : CurrentOptionsBase
	{
		public PatientChartOptions()
		{
		}		

		public double		TopMargin;
		public bool			ProgressNotes;
		public bool			AllDisplayedNotes;
		public bool			BothTodaysAndTxPlan;
		public bool			OnlyTxPlan;
		public bool			OnlyTodaysWork;
		public bool			IncludeGraphicChart;
		public bool			IncludeLegend;
		public bool			ExcludeEstimate;
		public bool			PrintPreview;
		public Rallato.PORep.DUGMetaData MetaData;
        
        public bool			ProgNotesTreatmentPlan;
		public bool			ProgNotesCompletedWork;
		public bool			ProgNotesExistingWork;
		public bool			ProgNotesConditions;
		public bool			ProgNotesExams;
		public bool			ProgNotesProcedureNotes;
        public bool         ProgNotesClinicalNotes;

        public bool			ChartTooth;
		public bool			ChartSurface;
		public bool			ChartProcCode;
		public bool			ChartProvider;
		public bool			ChartDescription;
		public bool			ChartAmount;
		public bool			ChartPortion;
		public bool			ChartPrimaryIns;
		public bool			ChartSecondaryIns;
		public string		TeethStyle;

        public bool HidePatSSN;
        public bool HidePatChartNum;
        public bool HidePatBirthdate;
		/// <summary>
		/// Any code that turns this object into text, such as a list that shows items by their
		/// string, sees only the Title.
		/// </summary>
		public override string ToString(){
			return Title;
		}
		public override CurrentOptionsBase DeepClone()
		{
			// The constructor sets nothing itself, so any field that is not assigned below keeps
			// its default or whatever the base class sets.
			PatientChartOptions clonee = new PatientChartOptions();

			// An unchanged title is not copied, so the clone keeps the Title the new instance
			// starts with.
			if (this.TitleChanged)
				clonee.Title = this.Title;
			clonee.TopMargin = this.TopMargin;
		    clonee.ProgressNotes = this.ProgressNotes;
			clonee.AllDisplayedNotes = this.AllDisplayedNotes;
			clonee.BothTodaysAndTxPlan = this.BothTodaysAndTxPlan;
		    clonee.OnlyTxPlan = this.OnlyTxPlan;
			clonee.OnlyTodaysWork = this.OnlyTodaysWork;
			clonee.IncludeGraphicChart = this.IncludeGraphicChart;
			clonee.IncludeLegend = this.IncludeLegend;
			clonee.ExcludeEstimate = this.ExcludeEstimate;
			clonee.PrintPreview = this.PrintPreview;
			// MetaData goes through its own DeepClone rather than having the reference assigned.
			clonee.MetaData = MetaData.DeepClone();
            
            clonee.ProgNotesTreatmentPlan = this.ProgNotesTreatmentPlan;
			clonee.ProgNotesCompletedWork = this.ProgNotesCompletedWork;
			clonee.ProgNotesExistingWork = this.ProgNotesExistingWork;
			clonee.ProgNotesConditions = this.ProgNotesConditions;
			clonee.ProgNotesExams = this.ProgNotesExams;
			clonee.ProgNotesProcedureNotes = this.ProgNotesProcedureNotes;
            clonee.ProgNotesClinicalNotes = this.ProgNotesClinicalNotes;
            
            clonee.ChartTooth = this.ChartTooth;
			clonee.ChartSurface = this.ChartSurface;
			clonee.ChartProcCode = this.ChartProcCode;
			clonee.ChartProvider = this.ChartProvider;
			clonee.ChartDescription = this.ChartDescription;
			clonee.ChartAmount = this.ChartAmount;
			clonee.ChartPortion = this.ChartPortion;
			clonee.ChartPrimaryIns = this.ChartPrimaryIns;
			clonee.ChartSecondaryIns = this.ChartSecondaryIns;
			// TeethStyle is a string, so copying the reference is enough: strings are immutable
			// and cannot be changed through either object.
			clonee.TeethStyle = this.TeethStyle;
			
			clonee.HidePatSSN = this.HidePatSSN;
			clonee.HidePatChartNum = this.HidePatChartNum;
			clonee.HidePatBirthdate = this.HidePatBirthdate;

			return clonee;			
        }  
	}
}
