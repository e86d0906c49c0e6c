/*
 * Gathers printing behind one facade. Each of the three print calls takes its own data object.
 * Shared context such as graphical data, preferences, provider, patient, print options and
 * numbering system is supplied through settable properties.
 */
using System.Drawing.Drawing2D;

using Rallato.POAssist;
using Rallato.Common.Reports.Perio;

namespace Rallato.Perio.Common
{
	public interface IPrintFacade
	{
		void PrintPerioExam (IPrintPerioExamData data);
		void PrintExamComparisons(IPrintExamComparisonData data);
		void PrintGraphicalChart(IPrintGraphicalChartData data);

		// create this to be properly encapsulated
		IGraphicalPerioData GraphicalPerioData {
			set;
			get;
		}

		IVisualDisplayOptions VisualDisplayOption { set; get; }

		IPreferences Preferences { get; set; }

		IDentalProvider DentalProvider { get; set; }
		IPatient Patient { get; set; }
		IPrintOptionsData PrintOptionData { get; set; }
		UIToothNumberingSystem  NumberingSystem{get; set;}
	}
}
