/*
 * Maps one row of the Proc_Co2_dat procedure-code table onto a Persistent object, with CodeId as
 * its auto-numbered key. The class declares two named filters, each with one placeholder.
 * LoadByCategory and LoadByADACode select rows by passing a filter name and its single argument to
 * Connection.GetEntities, while the parameterless Load fetches every code as a typed collection.
 * Every static loader creates a new Manager and connection per call. Most properties are plain
 * column wrappers that set Dirty, while MultiCodeEnabled and TruncatedAdaCode are derived from
 * other properties and have no column of their own.
 */
using System.Collections.Generic;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep
{
	/// <summary>
	/// Procedure code table (Proc_Co2_dat) persistent class.
	/// </summary>
	[
		TableMapping("Proc_Co2_dat"),
		DefineFilter("SearchProcCodesByADACode", "ADACode =  ?", "@ADACodeString"),
		DefineFilter("SearchProcCodesByCategory", "Category =  ?", "@CatId")
	]
	public class ProcedureCodeRecord : Persistent
	{

		#region member variables
		/// <summary>
		/// Backing fields for the column-mapped properties. Reference-type fields start null, and
		/// numeric and enum fields start at zero, until they are set or loaded.
		/// </summary>
		private string m_aDACode;
		private string m_abbrevDesc;
		private string m_altCode1;
		private string m_altCode2;
		private string m_altCode3;
		private int m_codeId;
		private int m_category;
		private short m_multiCode;
		private short m_permanent;
		private short m_multiCodeType;
		private short m_nestedMultiCode;
		private short m_curCode;
		private string m_bicuspidCode;
		private decimal m_labExpense;
		private decimal m_matExpense;
		private int m_noteId;
		private EPaintType m_paintId;
		private string m_description;
		private short m_followUp;
		private short m_condition;
		private EProcedureTreatmentArea m_treatmentArea;
		private short m_removeTooth;
		private ECopyProcedureCodeNoteTo m_noteToClin;
		private short m_rangeStart;
		private short m_rangeEnd;
		private  short m_chartShow;
		private EAdditionalCodesFlag m_addtlCodesFlag;
		private string m_mapCode1Surface;
		private string m_mapCode2Surface;
		private string m_mapCode3Surface;
		private string m_mapCode4Surface;
		private string m_mapCode5Surface;
		private short m_notInsRelated;
		private int m_minLen;
		private short m_timePattern1;
		private short m_timePattern2;
		private short m_timePattern3;
		private short m_timePattern4;
		private short m_timePattern5;
		private short m_timePattern6;
		private short m_appointType;
		private short m_printNote;
		private ushort m_autoRecall;
		private int m_rValueUnits;
		private short m_validTooth1;
		private short m_validTooth2;
		private short m_validTooth3;
		private short m_validTooth4;
		private short m_validTooth5;
		private short m_validTooth6;
		private short m_validTooth7;
		private short m_validTooth8;
		private short m_medCrossCode;
		private bool m_doNotBill;
		private short m_diagnosticFlag;
		private short m_diagnosisCode;
		private short m_treatmentFlag;
		private short m_diagNoteToClinic;
		private string m_anteriorCode;
		private string m_posteriorCode;
		private string m_primaryCode;
		private string m_permanentCode;
		private string m_laymanDescription;
		#endregion

		#region object maintenance
		/// <summary>Default class constructor</summary>
		public ProcedureCodeRecord()
		{
		}
		/// <summary>This constructor will load the object's data from the database</summary>
		/// <param name="codeId"></param>
		public ProcedureCodeRecord( int codeId)
		{
			// Loads the row whose CodeId equals codeId. This one-argument Load is a different
			// overload from the static parameterless Load below, which returns a collection
			// instead of filling this object.
			Load( codeId);
		}
		#endregion

		#region properties
		[ColumnMapping("ADACode")]
		public string ADACode
		{
			get{return m_aDACode;}
			// Like most setters in this class, this one sets Dirty on every assignment, whether or
			// not the value changed. LoadByADACode tests this column for equality through the
			// SearchProcCodesByADACode filter.
			set{Dirty = true; m_aDACode = value;}
		}

		[ColumnMapping("AbbrevDesc")]
		public string AbbrevDesc
		{
			get{return m_abbrevDesc;}
			set{Dirty = true; m_abbrevDesc = value;}
		}

		/// <summary>
		/// The property numbers are offset from the column names: AltCode1 maps to Alt2, AltCode2
		/// to Alt3 and AltCode3 to Alt4. Match columns by the mapping attribute, not by the
		/// property name.
		/// </summary>
		[ColumnMapping("Alt2")]
		public string AltCode1
		{
			get{return m_altCode1;}
			set{Dirty = true; m_altCode1 = value;}
		}

		[ColumnMapping("Alt3")]
		public string AltCode2
		{
			get{return m_altCode2;}
			set{Dirty = true; m_altCode2 = value;}
		}

		[ColumnMapping("Alt4")]
		public string AltCode3
		{
			get{return m_altCode3;}
			set{Dirty = true; m_altCode3 = value;}
		}

		[ColumnMapping("CodeId"), AutoNumber]
		public int CodeId
		{
			get{return m_codeId;}
			// The setter raises KeyValueChanged and Dirty only when the value differs. The int
			// constructor uses this value as its load key.
			set{ if( m_codeId != value) { KeyValueChanged = true; Dirty = true;} m_codeId = value;}
		}

		[ColumnMapping("Category")]
		public int Category
		{
			// LoadByCategory filters on this column through the SearchProcCodesByCategory filter.
			get{return m_category;}
			set{Dirty = true; m_category = value;}
		}

		[ColumnMapping("MultiCode")]
		public short MultiCode
		{
			get{return m_multiCode;}
			set{Dirty = true; m_multiCode = value;}
		}

		/// <summary>
		/// A boolean view over MultiCode with no column of its own. Setting true writes 1 and false
		/// writes 0 through the MultiCode setter, so Dirty is set either way. Reading treats any
		/// nonzero value as true, so a stored 2 reads as true, and writing true back then stores 1.
		/// </summary>
		public bool MultiCodeEnabled
		{
			set
			{
				if( value == true)
					this.MultiCode = 1;
				else
					this.MultiCode = 0;
			}
			get
			{
				if( this.MultiCode == 0)
					return false;
				else
					return true;
			}
		}

		[ColumnMapping("Permanent")]
		public short Permanent
		{
			get{return m_permanent;}
			set{Dirty = true; m_permanent = value;}
		}

		[ColumnMapping("MultiCodeType")]
		public short MultiCodeType
		{
			get{return m_multiCodeType;}
			set{Dirty = true; m_multiCodeType = value;}
		}

		[ColumnMapping("NestedMultiCode")]
		public short NestedMultiCode
		{
			get{return m_nestedMultiCode;}
			set{Dirty = true; m_nestedMultiCode = value;}
		}

		[ColumnMapping("CurCode")]
		public short CurCode
		{
			get{return m_curCode;}
			set{Dirty = true; m_curCode = value;}
		}

		[ColumnMapping("BicuspidCode")]
		public string BicuspidCode
		{
			get{return m_bicuspidCode;}
			set{Dirty = true; m_bicuspidCode = value;}
		}

		[ColumnMapping("LabExpense")]
		public decimal LabExpense
		{
			get{return m_labExpense;}
			set{Dirty = true; m_labExpense = value;}
		}

		[ColumnMapping("MatExpense")]
		public decimal MatExpense
		{
			get{return m_matExpense;}
			set{Dirty = true; m_matExpense = value;}
		}

		[ColumnMapping("NoteId")]
		public int NoteId
		{
			get{return m_noteId;}
			set{Dirty = true; m_noteId = value;}
		}

		[ColumnMapping("PaintId")]
		public EPaintType PaintId
		{
			get{return m_paintId;}
			set{Dirty = true; m_paintId = value;}
		}

		[ColumnMapping("Description")]
		public string Description
		{
			get{return m_description;}
			set{Dirty = true; m_description = value;}
		}

		[ColumnMapping("FollowUp")]
		public short FollowUp
		{
			get{return m_followUp;}
			set{Dirty = true; m_followUp = value;}
		}

		[ColumnMapping("Condition")]
		public short Condition
		{
			get{return m_condition;}
			set{Dirty = true; m_condition = value;}
		}

		[ColumnMapping("TreatmentArea")]
		public EProcedureTreatmentArea TreatmentArea
		{
			get{return m_treatmentArea;}
			set{Dirty = true; m_treatmentArea = value;}
		}

		/// <summary>1 when completing the code needs the dates its work started and was completed.</summary>
		[ColumnMapping("StartDateRequired")]
		public byte StartDateRequired
		{
			get { return m_startDateRequired; }
			// Unlike the older setters, StartDateRequired, DoNotSetLastVisit and ReplacementCode
			// set Dirty only when the value actually changes.
			set { if (m_startDateRequired != value) { Dirty = true; m_startDateRequired = value; } }
		}
		private byte m_startDateRequired;

		/// <summary>Completing the code leaves the patient's last-visit date alone.</summary>
		[ColumnMapping("DoNotSetLastVisit")]
		public bool DoNotSetLastVisit
		{
			get { return m_doNotSetLastVisit; }
			set { if (m_doNotSetLastVisit != value) { Dirty = true; m_doNotSetLastVisit = value; } }
		}
		private bool m_doNotSetLastVisit;

		[ColumnMapping("RemoveTooth")]
		public short RemoveTooth
		{
			get{return m_removeTooth;}
			set{Dirty = true; m_removeTooth = value;}
		}

		/// <summary>
		/// The NoteToClin column is exposed as CopyNoteTo and held as an ECopyProcedureCodeNoteTo
		/// value.
		/// </summary>
		[ColumnMapping("NoteToClin")]
		public ECopyProcedureCodeNoteTo CopyNoteTo
		{
			get{return m_noteToClin;}
			set{Dirty = true; m_noteToClin = value;}
		}

		[ColumnMapping("RangeStart")]
		public short RangeStart
		{
			get{return m_rangeStart;}
			set{Dirty = true; m_rangeStart = value;}
		}

		[ColumnMapping("RangeEnd")]
		public short RangeEnd
		{
			get{return m_rangeEnd;}
			set{Dirty = true; m_rangeEnd = value;}
		}

		[ColumnMapping("ChartShow")]
		public short ChartShow
		{
			get{return m_chartShow;}
			set{Dirty = true; m_chartShow = value;}
		}

		[ColumnMapping("AddtlCodesFlag")]
		public EAdditionalCodesFlag AdditionalCodesFlag
		{
			get{return m_addtlCodesFlag;}
			set{Dirty = true; m_addtlCodesFlag = value;}
		}

		/// <summary>
		/// Columns MapCode1 through MapCode5 are exposed as MapCode1Surface through
		/// MapCode5Surface.
		/// </summary>
		[ColumnMapping("MapCode1")]
		public string MapCode1Surface
		{
			get{return m_mapCode1Surface;}
			set{Dirty = true; m_mapCode1Surface = value;}
		}

		[ColumnMapping("MapCode2")]
		public string MapCode2Surface
		{
			get{return m_mapCode2Surface;}
			set{Dirty = true; m_mapCode2Surface = value;}
		}

		[ColumnMapping("MapCode3")]
		public string MapCode3Surface
		{
			get{return m_mapCode3Surface;}
			set{Dirty = true; m_mapCode3Surface = value;}
		}

		[ColumnMapping("MapCode4")]
		public string MapCode4Surface
		{
			get{return m_mapCode4Surface;}
			set{Dirty = true; m_mapCode4Surface = value;}
		}

		[ColumnMapping("MapCode5")]
		public string MapCode5Surface
		{
			get{return m_mapCode5Surface;}
			set{Dirty = true; m_mapCode5Surface = value;}
		}

		[ColumnMapping("NotInsRelated")]
		public short NotInsRelated
		{
			get{return m_notInsRelated;}
			set{Dirty = true; m_notInsRelated = value;}
		}

		[ColumnMapping("MinLen")]
		public int MinLen
		{
			get{return m_minLen;}
			set{Dirty = true; m_minLen = value;}
		}

		/// <summary>
		/// Columns Pattern1 through Pattern6 are exposed as TimePattern1 through TimePattern6.
		/// </summary>
		[ColumnMapping("Pattern1")]
		public short TimePattern1
		{
			get{return m_timePattern1;}
			set{Dirty = true; m_timePattern1 = value;}
		}

		[ColumnMapping("Pattern2")]
		public short TimePattern2
		{
			get{return m_timePattern2;}
			set{Dirty = true; m_timePattern2 = value;}
		}

		[ColumnMapping("Pattern3")]
		public short TimePattern3
		{
			get{return m_timePattern3;}
			set{Dirty = true; m_timePattern3 = value;}
		}

		[ColumnMapping("Pattern4")]
		public short TimePattern4
		{
			get{return m_timePattern4;}
			set{Dirty = true; m_timePattern4 = value;}
		}

		[ColumnMapping("Pattern5")]
		public short TimePattern5
		{
			get{return m_timePattern5;}
			set{Dirty = true; m_timePattern5 = value;}
		}

		[ColumnMapping("Pattern6")]
		public short TimePattern6
		{
			get{return m_timePattern6;}
			set{Dirty = true; m_timePattern6 = value;}
		}

		[ColumnMapping("ApptType")]
		public short AppointType
		{
			get{return m_appointType;}
			set{Dirty = true; m_appointType = value;}
		}

		[ColumnMapping("PrintNote")]
		public short PrintNote
		{
			get{return m_printNote;}
			set{Dirty = true; m_printNote = value;}
		}

		[ColumnMapping("AutoRecall")]
		public ushort AutoRecall
		{
			get{return m_autoRecall;}
			set{Dirty = true; m_autoRecall = value;}
		}

		/// <summary>
		/// The RVU column is exposed as RValueUnits.
		/// </summary>
		[ColumnMapping("RVU")]
		public int RValueUnits
		{
			get{return m_rValueUnits;}
			set{Dirty = true; m_rValueUnits = value;}
		}

		/// <summary>
		/// Columns Tooth1 through Tooth8 are exposed as ValidTooth1 through ValidTooth8.
		/// </summary>
		[ColumnMapping("Tooth1")]
		public short ValidTooth1
		{
			get{return m_validTooth1;}
			set{Dirty = true; m_validTooth1 = value;}
		}

		[ColumnMapping("Tooth2")]
		public short ValidTooth2
		{
			get{return m_validTooth2;}
			set{Dirty = true; m_validTooth2 = value;}
		}

		[ColumnMapping("Tooth3")]
		public short ValidTooth3
		{
			get{return m_validTooth3;}
			set{Dirty = true; m_validTooth3 = value;}
		}

		[ColumnMapping("Tooth4")]
		public short ValidTooth4
		{
			get{return m_validTooth4;}
			set{Dirty = true; m_validTooth4 = value;}
		}

		[ColumnMapping("Tooth5")]
		public short ValidTooth5
		{
			get{return m_validTooth5;}
			set{Dirty = true; m_validTooth5 = value;}
		}

		[ColumnMapping("Tooth6")]
		public short ValidTooth6
		{
			get{return m_validTooth6;}
			set{Dirty = true; m_validTooth6 = value;}
		}

		[ColumnMapping("Tooth7")]
		public short ValidTooth7
		{
			get{return m_validTooth7;}
			set{Dirty = true; m_validTooth7 = value;}
		}

		[ColumnMapping("Tooth8")]
		public short ValidTooth8
		{
			get{return m_validTooth8;}
			set{Dirty = true; m_validTooth8 = value;}
		}

		[ColumnMapping("MedCrossCode")]
		public short MedCrossCode
		{
			get{return m_medCrossCode;}
			set{Dirty = true; m_medCrossCode = value;}
		}

		/// <summary>
		/// The DBI column is exposed as DoNotBill.
		/// </summary>
		[ColumnMapping("DBI")]
		public bool DoNotBill
		{
			get{return m_doNotBill;}
			set{Dirty = true; m_doNotBill= value;}
		}

		[ColumnMapping("DiagnosticFlag")]
		public short DiagnosticFlag
		{
			get{return m_diagnosticFlag;}
			set{Dirty = true; m_diagnosticFlag = value;}
		}

		[ColumnMapping("DiagCode")]
		public short DiagnosisCode
		{
			get{return m_diagnosisCode;}
			set{Dirty = true; m_diagnosisCode = value;}
		}

		[ColumnMapping("TreatFlag")]
		public short TreatmentFlag
		{
			get{return m_treatmentFlag;}
			set{Dirty = true; m_treatmentFlag = value;}
		}

		[ColumnMapping("DiagNoteToClin")]
		public short DiagNoteToClinic
		{
			get{return m_diagNoteToClinic;}
			set{Dirty = true; m_diagNoteToClinic = value;}
		}

		/// <summary>
		/// AntCode, PostCode, PrimCode and PermCode are exposed under the longer names
		/// AnteriorCode, PosteriorCode, PrimaryCode and PermanentCode.
		/// </summary>
		[ColumnMapping("AntCode")]
		public string AnteriorCode
		{
			get{return m_anteriorCode;}
			set{Dirty = true; m_anteriorCode = value;}
		}

		[ColumnMapping("PostCode")]
		public string PosteriorCode
		{
			get{return m_posteriorCode;}
			set{Dirty = true; m_posteriorCode = value;}
		}

		[ColumnMapping("PrimCode")]
		public string PrimaryCode
		{
			get{return m_primaryCode;}
			set{Dirty = true; m_primaryCode = value;}
		}

		[ColumnMapping("PermCode")]
		public string PermanentCode
		{
			get{return m_permanentCode;}
			set{Dirty = true; m_permanentCode = value;}
		}

		[ColumnMapping("LaymanDescription")]
		public string LaymanDescription
		{
			get{return m_laymanDescription;}
			set{Dirty = true; m_laymanDescription = value;}
		}

		/// <summary>The code that replaces this one when the code set retires it; empty while the code is current.</summary>
		[ColumnMapping("ReplacementCode")]
		public string ReplacementCode
		{
			get { return m_replacementCode; }
			set { if (m_replacementCode != value) { Dirty = true; m_replacementCode = value; } }
		}
		/// <summary>
		/// Starts null until it is set or loaded.
		/// </summary>
		private string m_replacementCode;

		public string TruncatedAdaCode
		{
			get
			{
				// Returns the part of ADACode before its first period: "ABC.12" gives "ABC" and
				// "A.B.C" gives "A". A code with no period, or an empty one, comes back unchanged.
				// ADACode must not be null, since IndexOf is called on it.
				int lcl_Break = 0;
				string lcl_Code = this.ADACode;
				lcl_Break = lcl_Code.IndexOf( ".");
				if( lcl_Break != -1)  lcl_Code = lcl_Code.Substring( 0, lcl_Break);
				return lcl_Code;
			}
		}
		#endregion

		#region loading methods
		/// <summary>Loads all procedure code records for a given category</summary>
		/// <param name="CatId">Category id</param>
		/// <returns>List of procedure code records</returns>
		public static EntityCollection LoadByCategory( int CatId)
		{
			Manager lcl_Manager = new Manager();
			Connection lcl_Connection = lcl_Manager.CreateConnection();
			// Runs the SearchProcCodesByCategory filter with CatId bound to its single
			// placeholder, so only codes whose Category equals CatId come back. The result is the
			// non-generic EntityCollection, unlike the one Load returns.
			return lcl_Connection.GetEntities( typeof( ProcedureCodeRecord), "SearchProcCodesByCategory", CatId);
		}

		/// <summary>Loads all procedure code records for a given ADA code</summary>
		/// <param name="ADACodeString"></param>
		/// <returns></returns>
		public static EntityCollection LoadByADACode( string ADACodeString)
		{
			Manager lcl_Manager = new Manager();
			Connection lcl_Connection = lcl_Manager.CreateConnection();
			// Runs the SearchProcCodesByADACode filter with ADACodeString as its placeholder
			// value. The filter tests equality, so a truncated code finds only rows whose ADACode
			// is stored exactly that way.
			return lcl_Connection.GetEntities( typeof(ProcedureCodeRecord), "SearchProcCodesByADACode", ADACodeString);
		}

		#endregion

		/// <summary>
		/// Loads all Procedure Codes
		/// </summary>
		/// <returns></returns>
		public static EntityCollection<ProcedureCodeRecord> Load()
		{
			// Fetches every procedure code with no filter and returns the generic
			// EntityCollection<ProcedureCodeRecord>. Like the other loaders, it opens a fresh
			// Manager connection on each call.
			Manager lcl_Manager = new Manager();
			Connection lcl_Connection = lcl_Manager.CreateConnection();
			return lcl_Connection.GetEntities<ProcedureCodeRecord>();
		}

	}
}
