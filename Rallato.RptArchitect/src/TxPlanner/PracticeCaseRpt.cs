/*
 * Wraps a Crystal Reports report stored under the resource name PracticeCaseRpt.rpt. ResourceName
 * always reports that name and discards assignments. Each SectionN property returns one section of
 * ReportDefinition by its position, and the properties cover positions 0 through 16.
 */
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace Rallato.RptArchitect.TxPlanner
{
	public class PracticeCaseRpt : ReportClass
	{
		public PracticeCaseRpt()
		{
		}
		public override string ResourceName
		{
			get
			{
				return "PracticeCaseRpt.rpt";
			}
			// The value is dropped, so ResourceName stays fixed whatever callers assign.
			set
			{
				// Do nothing since the ResourceName is fixed at
				// PracticeCaseRpt.rpt
			}
		}

	    /// <summary>
	    /// The numbers in the property names don't follow the section order. Section1 is position
	    /// 0, Section24 is position 1, and Section2 is position 2. Each property rests only on
	    /// position, so reordering sections in the report changes what it returns. The attributes
	    /// keep these properties out of the property grid and designer serialization.
	    /// </summary>
	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section1 { get { return this.ReportDefinition.Sections[0]; } }


	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section24 { get { return this.ReportDefinition.Sections[1]; } }



	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section2 { get { return this.ReportDefinition.Sections[2]; } }


	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section17 { get { return this.ReportDefinition.Sections[3]; } }



	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section19 { get { return this.ReportDefinition.Sections[4]; } }




	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section10 { get { return this.ReportDefinition.Sections[5]; } }


	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section6 { get { return this.ReportDefinition.Sections[6]; } }


	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section9 { get { return this.ReportDefinition.Sections[7]; } }


	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section7 { get { return this.ReportDefinition.Sections[8]; } }



	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section21 { get { return this.ReportDefinition.Sections[9]; } }


	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section3 { get { return this.ReportDefinition.Sections[10]; } }



	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section22 { get { return this.ReportDefinition.Sections[11]; } }


	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section20 { get { return this.ReportDefinition.Sections[12]; } }


	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section8 { get { return this.ReportDefinition.Sections[13]; } }




	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section18 { get { return this.ReportDefinition.Sections[14]; } }



	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section4 { get { return this.ReportDefinition.Sections[15]; } }


	    /// <summary>
	    /// The last property, at position 16. Seventeen properties map positions 0 through 16 with
	    /// no gaps or repeats.
	    /// </summary>
	    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Section Section5 { get { return this.ReportDefinition.Sections[16]; } }
	}
}
