using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using CrystalDecisions.ReportSource;

namespace Rallato.RptArchitect.Chart
{
	/// <summary>
	/// Designer wrapper for ChartReport
	/// </summary>
	public class ChartReport : ReportClass
	{
		/// <summary>
		/// The Section properties below read ReportDefinition.Sections by position, not by name.
		/// Their numbers do not follow index order (Section7 is index 1 and Section2 is index 4),
		/// so reordering or adding sections in the .rpt design changes which section each property
		/// returns.
		/// </summary>
		public ChartReport() : base()
		{}

		/// <summary>
		/// This name must match the .rpt resource embedded with this class, so renaming the report
		/// file without updating it leaves the report unable to load.
		/// </summary>
		public override string ResourceName
		{
			get { return "ChartReport.rpt"; }
			// Assigned values are silently dropped, so the resource name always stays fixed.
			set { /* NOP */ }
		}
	
		/// <summary>
		/// Defined report Detail section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section1
		{ get { return ReportDefinition.Sections[0]; } }
			
		/// <summary>
		/// Defined report Details Section 2 section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section7
		{ get { return ReportDefinition.Sections[1]; } }
			
		/// <summary>
		/// Defined report Details Section 3 section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section6
		{ get { return ReportDefinition.Sections[2]; } }
			
		/// <summary>
		/// Defined report Details Section 4 section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section11
		{ get { return ReportDefinition.Sections[3]; } }
			
		/// <summary>
		/// Defined report Details Section 5 section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section2
		{ get { return ReportDefinition.Sections[4]; } }
			
		/// <summary>
		/// Defined report Details Section 5  section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section8
		{ get { return ReportDefinition.Sections[5]; } }
			
		/// <summary>
		/// Defined report Patient Info section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section3
		{ get { return ReportDefinition.Sections[6]; } }
			
		/// <summary>
		/// Defined report Patient Info 2 section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section9
		{ get { return ReportDefinition.Sections[7]; } }
			
		/// <summary>
		/// Defined report Patient Info 3 section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section10
		{ get { return ReportDefinition.Sections[8]; } }
			
		/// <summary>
		/// Defined report Head 1 section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section4
		{ get { return ReportDefinition.Sections[9]; } }
			
		/// <summary>
		/// Defined report Head 2 section 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CrystalDecisions.CrystalReports.Engine.Section Section5
		{ get { return ReportDefinition.Sections[10]; } }
			
	}
}
