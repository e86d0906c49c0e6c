/*
 * Describes one load request against a table and turns the records it reads into DataRow objects.
 * The constructor resolves the entity type to a table name and, through a static name lookup built
 * on first use, to a table category. ThunkingSupported then uses that category, the procedure name
 * and the number of key values to decide whether the request can go through the direct record
 * layer. The first read of MarshallKey, MarshallData, KeyLength or IndexOffset runs
 * SetupMarshallElement, which builds the key struct, key length, index offset and an empty record
 * struct. Once a record's values are in MarshallData, CheckRestraints can reject procedure log
 * records, and CreateDataRow copies the record into a new row of a static DataTable that is built
 * once per record kind and shared by every instance.
 */
using System;
using System.Data;
using System.Collections;

namespace Rallato.Persist.Core.Providers.CTreeThunker.CTreeDirect
{
	/// <summary>
	/// Each instance describes a single request. The table, procedure name and key values are taken
	/// at construction, and the key and record structs built from them are cached in instance
	/// fields on first use.
	/// </summary>
	internal class CTreeMarshalStuff
	{
		/// <summary>
		/// Constructor. Determines the table name and the table number for the entity type and keeps the
		/// key values for keyed operations (null for non-keyed operations).
		/// </summary>
		/// <param name = "t">Type.</param>
		/// <param name = "ProcedureName"> The name of the CTM procedure that will be called.</param>
		/// <param name = "keyValues">Key values required to find record.</param>
		internal CTreeMarshalStuff(Type t, string ProcedureName, object[] keyValues)
		{
			m_type = t;
			// The table name decides the table category. Within a category, it also decides which
			// key shape SetupMarshallElement builds, for example the note type byte.
			m_tableName = EntityFactory.GetTableName(t);
			m_procedureName = ProcedureName;
			// This must come after m_tableName is assigned, because it reads that field. An
			// unknown name gives ERallatoTableNumber.Unsupported, and so does any other name with
			// no matching switch case; ThunkingSupported then reports false and
			// SetupMarshallElement builds nothing.
			m_eTableNumber = GetTableNumberFromName(m_tableName);
			// Only the array reference is stored. Select-all requests may pass null, and keyed
			// checks below read Length or elements only after the procedure name has matched.
			m_keyValues = keyValues;
		}

		/// <summary>
		/// Gets a value indicating whether the CTreeSql CTM procedure called is by primary key (as 
		/// appose to select all.
		/// </summary>
		internal bool SingleRecordLoad
		{
			// This is a plain ordinal string comparison against SELECT_BY_PKEY. Any other
			// procedure reports false, including keyed ones such as LoadByName or
			// LoadForSpecificPatient.
			get { return (m_procedureName == SELECT_BY_PKEY); }
		}

		/// <summary>
		/// Gets a value indicating whether retrieved record is fixed or variable length.
		/// </summary>
		internal bool IsVariableLenRecord
		{
			get
			{
				bool IsVariableLength = false;

				// Only the table category decides this; the procedure name plays no part.
				// Definition, procedure code, procedure log and unsupported tables all report
				// fixed length.
				switch (m_eTableNumber)
				{
					case ERallatoTableNumber.Note :
					case ERallatoTableNumber.PaintX :
					case ERallatoTableNumber.ClinicalNote :
					case ERallatoTableNumber.Signature :
					case ERallatoTableNumber.ConsentForms :
					case ERallatoTableNumber.CNoteSupport :
						IsVariableLength = true;
						break;
				}
				return IsVariableLength;
			}
		}

		/// <summary>
		/// Judges the record currently held in MarshallData and returns false when it should be
		/// dropped. Only procedure log requests for the procedure record entity type are filtered;
		/// every other table and type returns true. Example: with LoadAllByStatus and a key value
		/// of 3, a record whose Chart_Status is 3 passes and one with 5 is rejected.
		/// </summary>
		internal bool CheckRestraints()
		{
			bool IsRecordOK = true;

			switch (m_eTableNumber)
			{
				case ERallatoTableNumber.ProcedureLog :

					//
					//	procedure log are really only procedure log when they has a chart status of "Condition", "Procedure",
					//	"Treatment Plan" and "Treatment Plan Table". All other statuses are denatured into other things. So
					//	although we load them all through the ctreemarshal layer, only "Condition" will be returned up to the 
					//	oRM layer.
					//

					if (m_type.ToString().ToUpper() == "RALLATO.POREP.PROGRESS.PROCEDURERECORD")
					{
						// The type-name test above upper-cases the runtime type name, so it
						// ignores case. This is-test guards the repeated casts below. If
						// MarshallData holds any other type, the record stays accepted.
						if (MarshallData is Marshal_ProcedureRecord)
						{
							// Ledger, perio charting, primary/permanent and diagnostic statuses
							// are rejected outright. Condition, and any status not listed here,
							// stay accepted and go on to the procedure-specific checks.
							switch (((Marshal_ProcedureRecord)MarshallData).Chart_Status)
							{
								case (short)ChartStatusTypes.Ledger :
								case (short)ChartStatusTypes.PerioCharting :
								case (short)ChartStatusTypes.PrimPerm :
								case (short)ChartStatusTypes.Diagnostic :
									IsRecordOK = false;
									break;
								case (short)ChartStatusTypes.Condition :
									break;
							}

							//
							//	If its ok so far, double check 
							//

							if (IsRecordOK == true)
							{
								// SetupMarshallElement builds this procedure's key from the
								// patient id alone, with no status. So the read returns every
								// record for the patient, and TxPlan1 to TxPlan4 are selected
								// here.
								if (m_procedureName == "LoadTXPlansForSpecificPatient")
								{
									if (((Marshal_ProcedureRecord)MarshallData).Chart_Status != (short)ChartStatusTypes.TxPlan1 &&
										((Marshal_ProcedureRecord)MarshallData).Chart_Status != (short)ChartStatusTypes.TxPlan2 &&
										((Marshal_ProcedureRecord)MarshallData).Chart_Status != (short)ChartStatusTypes.TxPlan3 &&
										((Marshal_ProcedureRecord)MarshallData).Chart_Status != (short)ChartStatusTypes.TxPlan4)
									{
										IsRecordOK = false;
									}
								}
								else if (m_procedureName == "LoadAllByStatus")
								{
									short ChartStatus = ((Marshal_ProcedureRecord)MarshallData).Chart_Status;
									// The unboxing cast needs the key value to be a boxed short; a
									// boxed int throws InvalidCastException. LoadAllByStatus reads
									// with no key, so within this class this comparison is the
									// only place the requested status is applied.
									short ChartStatusPassedIn = (short)m_keyValues[0];

									if (ChartStatus != ChartStatusPassedIn)
									{
										IsRecordOK = false;
									}
								}
							}
						}
					}
					break;
			}
			return IsRecordOK;
		}

		/// <summary>
		/// This is the category resolved once by the constructor. Several table names share one
		/// category, so use TableName when the exact table matters.
		/// </summary>
		internal ERallatoTableNumber TableNumber
		{
			get { return m_eTableNumber; }
		}

		/// <summary>
		/// Gets a value showing where we are able to thunk this request through CTreeDirect layer or 
		/// we are having to resort to CTreeSql - either because we do not currently support, the table
		/// in CTreeDirect - or the procedure called for by the entity is not supported.
		/// </summary>
		internal bool ThunkingSupported
		{
			get
			{
				bool OnOrOff = false;

				// This check comes before anything else. When the direct API is unavailable, every
				// request reports false, whatever its table or procedure.
				if (!RallatoDbApi.IsAvailable)
				{
					return false;
				}

				// Each case accepts only procedure names that SetupMarshallElement has a branch
				// for. Keyed tests check the name first, so m_keyValues.Length is read only once
				// the name matches. Definition and unsupported categories have no case and report
				// false.
				switch (m_eTableNumber)
				{
					case ERallatoTableNumber.ProcedureLog :
						// The chart-status variant needs two keys, the patient id and then the
						// status, because SetupMarshallElement reads both. The other patient
						// procedures and LoadAllByStatus need exactly one key.
						if (TableName.ToUpper() == "PROCEDURE_DAT" &&
							((m_procedureName == SELECT_BY_PKEY && m_keyValues.Length == 1) ||
							(m_procedureName == SELECT_ALL) ||
							(m_procedureName == "LoadForSpecificPatient" && m_keyValues.Length == 1) ||
							(m_procedureName == "LoadByChartSatusForSpecificPatient" && m_keyValues.Length == 2) ||
							(m_procedureName == "LoadTXPlansForSpecificPatient" && m_keyValues.Length == 1) ||
							(m_procedureName == "LoadAllByStatus" && m_keyValues.Length == 1)))
						{
							OnOrOff = true;
						}
						break;
					// A keyed load also requires the single key to be a boxed Int32, because
					// SetupMarshallElement unboxes it with an int cast. Select-all is accepted
					// only when no key values are given, either null or an empty array.
					case ERallatoTableNumber.ProcedureCode :
						
						//
						//	The table can only support load all and load by primary key
						//

						if (m_procedureName == SELECT_BY_PKEY && m_keyValues.Length == 1 && m_keyValues[0] is Int32)
						{
							OnOrOff = true;
						}
						else if (m_procedureName == SELECT_ALL && (m_keyValues == null || m_keyValues.Length == 0))
						{
							OnOrOff = true;
						}
						break;
					// NOTES_DAT and NOTESANNOTATIONTABLE_DAT also map to the Note category but are
					// not in this list, so requests against them report false.
					case ERallatoTableNumber.Note :
						//
						//	Only the note tables listed below are supported
						//
						switch (TableName.ToUpper())
						{
							case "NOTESTXCASE_DAT":
							case "NOTESTXTEMPLATE_DAT":
							case "NOTESPROCPROG_DAT":
							case "NOTESINSURANCETABLE_DAT":
							case "NOTESSIGCONTABLE_DAT":
								if ((m_procedureName == SELECT_BY_PKEY && m_keyValues.Length == 1) ||
									(m_procedureName == SELECT_ALL))
								{
									OnOrOff = true;
								}
								break;
						}
						break;
					// LoadByPatient is accepted without a key count check. Callers must still pass
					// the patient id as the first key value, boxed as an int, because
					// SetupMarshallElement unboxes it that way.
					case ERallatoTableNumber.ClinicalNote :
						// 
						// Load by primary key, load all, or all for a patient.
						//
						if ((m_procedureName == SELECT_BY_PKEY && m_keyValues.Length == 1) || 
							(m_procedureName == SELECT_ALL) ||
							(m_procedureName == "LoadByPatient"))
						{
							OnOrOff = true;
						}
						break;

					case ERallatoTableNumber.Signature :
						//
						// Tables are Signature_dat
						//
						if ((m_procedureName == SELECT_BY_PKEY && m_keyValues.Length == 1) ||
							(m_procedureName == SELECT_ALL))
						{
							OnOrOff = true;
						}
						break;

					// LoadByNameAndVersion needs two keys, name then version. SetupMarshallElement
					// later unboxes the single LoadByActive key as a short and the LoadByName key
					// as a string.
					case ERallatoTableNumber.ConsentForms :
						//
						// Load all, by primary key, by active, by name and by name and version
						//
						if ((m_procedureName == SELECT_BY_PKEY && m_keyValues.Length == 1) || 
							(m_procedureName == SELECT_ALL) ||
							(m_procedureName == "LoadByActive" && m_keyValues.Length == 1) ||
							(m_procedureName == "LoadByName" && m_keyValues.Length == 1) ||
							(m_procedureName == "LoadByNameAndVersion" && m_keyValues.Length == 2))
						{
							OnOrOff = true;
						}
						break;

					// The comparison is case-insensitive, so mixed-case table names still match.
					// Only these two names map to the CNoteSupport category.
					case ERallatoTableNumber.CNoteSupport :
						//
						// Tables are CNPrompt_dat and CNTemplate_dat
						//
						if (((string.Compare(TableName, "CNPrompt_dat", true) == 0 || (string.Compare(TableName, "CNTemplate_dat", true) == 0)) &&
							 ((m_procedureName == SELECT_BY_PKEY && 
							 m_keyValues.Length == 1) ||
							 (m_procedureName == SELECT_ALL))))
						{
							OnOrOff = true;
						}
						break;

					// Only the full three-part primary key is accepted. PaintX has no select-all
					// path, and SetupMarshallElement builds no key for any other procedure.
					case ERallatoTableNumber.PaintX :
						// Table is PAINTX_DAT, and all three key values are passed by the ORM layer.

						if ((m_procedureName == SELECT_BY_PKEY && 
							m_keyValues.Length == 3))
						{
							OnOrOff = true;
						}
						break;
				}
				return OnOrOff;
			}
		}


		internal string TableName
		{
			get { return m_tableName; }
		}



		/// <summary>
		/// This method converts the Rallato Marshal data structure into a row in a .NET data table. It relies on the
		/// the enumerated data table static (singleton) fields for those tables that need one.
		/// </summary>
		/// <returns>The new data row</returns>
		internal DataRow CreateDataRow()
		{
			// Dispatches on the runtime type of MarshallData, which SetupMarshallElement chose
			// from the table category. Returns null when no record struct exists, as for
			// definition or unsupported tables. The row comes from NewRow, so it is detached and
			// is not in the shared table's Rows.
			DataRow row = null;

			if (MarshallData is Marshal_ProcedureCodeRecord)
			{
				row = CreateProcedureCodeRecordDataRow((Marshal_ProcedureCodeRecord)MarshallData);
			}
			else if (MarshallData is Marshal_NoteRecord)
			{
				row = CreateNoteRecordDataRow((Marshal_NoteRecord)MarshallData);
			}
			else if (MarshallData is Marshal_ClinicalNoteRecord)
			{
				row = CreateClinicalNoteRecordDataRow((Marshal_ClinicalNoteRecord)MarshallData);
			}
			else if (MarshallData is Marshal_SignatureRecord)
			{
				row = CreateSignatureRecordDataRow((Marshal_SignatureRecord)MarshallData);
			}
			else if (MarshallData is Marshal_ConsentFormRecord)
			{
				row = CreateConsentFormRecordDataRow((Marshal_ConsentFormRecord)MarshallData);
			}
			else if (MarshallData is Marshal_ClinicalSupportRecord)
			{
				row = CreateClinicalSupportRecordDataRow((Marshal_ClinicalSupportRecord)MarshallData);
			}
			else if (MarshallData is Marshal_ProcedureRecord)
			{
				row = CreateProcedureLogRecordDataRow((Marshal_ProcedureRecord)MarshallData);
			}
			else if (MarshallData is Marshal_PaintXRecord)
			{
				row = CreatePaintXRecordDataRow((Marshal_PaintXRecord)MarshallData);
			}

			return row;
		}

		/// <summary>
		/// This method converts a rallato date into the equivalent DateTime date. A rallato date of zero returns DBNull,
		/// thereby denoting an invalid or missing (actually non existent) date.
		/// </summary>
		/// <param name="rallatoDate">The rallato date.</param>
		private static object ConvertRallatoDateToDateTime(int rallatoDate)
		{
			object returnValue = DBNull.Value;

			// Zero is the sentinel for no date and yields DBNull. Any other value goes to
			// RALLATODateConverter.
			if (rallatoDate == 0)
				return returnValue;
			else
				returnValue = RALLATODateConverter.ToDateTime(rallatoDate);
		
			return returnValue;
		}

		/// <summary>
		/// Copies one procedure code record into a row of the shared procedure code table, creating
		/// that table on first use. Column names differ from some struct field names (Alt1 goes to
		/// AbbrevDesc, MapSurfaces to AddtlCodesFlag), so this list and CreateProcedureRecordTable
		/// must be kept in step by hand.
		/// </summary>
		private static DataRow CreateProcedureCodeRecordDataRow(Marshal_ProcedureCodeRecord source)
		{
			if (m_procedureCodeTable == null)
			{
				m_procedureCodeTable = CreateProcedureRecordTable();
			}

			DataRow row = m_procedureCodeTable.NewRow();

			row["ADACode"] = source.ADAcode;
			row["AbbrevDesc"] = source.Alt1;
			row["Alt2"] = source.Alt2;
			row["Alt3"] = source.Alt3;
			row["Alt4"] = source.Alt4;
			row["CodeId"] =source.lCodeID;
			// Category and PaintId are Int16 columns, so a value above 32767 cannot be stored
			// there and is replaced with 0. Example: a category of 40000 becomes 0, while 120 is
			// copied unchanged.
			if (source.Catagory > Int16.MaxValue)
			{
				row["Category"] = 0;
			}
			else
			{
				row["Category"] = source.Catagory;
			}
			row["MultiCode"] = source.bMultiCodeEnable;
			row["Permanent"] = source.bPermanent;
			row["MultiCodeType"] = source.MultiCodeType;
			row["PassValue"] = source.PassValue;
			row["NestedMultiCode"] = source.NestFlag;
			row["CurCode"] = source.CurCode;
			row["LabExpense"] = source.Lab_Expense;
			row["MatExpense"] = source.Mat_Expense;
			row["NoteId"] = source.NoteKey;
			// Same clamp as Category: any PaintCode above 32767 is stored as 0.
			if (source.PaintCode > Int16.MaxValue)
			{
				row["PaintId"] = 0;
			}
			else
			{
				row["PaintId"] = source.PaintCode;
			}
			row["Description"] = source.Description;
			row["FollowUp"] = source.FollowUp;
			row["Condition"] = source.Condition;
			row["TreatmentArea"] = source.MTS_flag;
			row["RemoveTooth"] = source.Replace_Tooth;
			row["NoteToClin"] =  source.Note_to_Clin;
			row["RangeStart"] = source.RangeStart;
			row["RangeEnd"] = source.RangeEnd;
			row["ChartShow"] = source.ChartShow;
			row["AddtlCodesFlag"] = source.MapSurfaces;
			row["MapCode1"] = source.MapCode1;
			row["MapCode2"] = source.MapCode2;
			row["MapCode3"] = source.MapCode3;
			row["MapCode4"] = source.MapCode4;
			row["MapCode5"] = source.MapCode5;
			row["NotInsRelated"] = source.NotInsRelated;
			row["MinLen"] = source.MinLen;
			row["Pattern1"] = source.Pattern1;
			row["Pattern2"] = source.Pattern2;
			row["Pattern3"] = source.Pattern3;
			row["Pattern4"] = source.Pattern4;
			row["Pattern5"] = source.Pattern5;
			row["Pattern6"] = source.Pattern6;
			row["ApptType"] = source.ApptType;
			row["PrintNote"] = source.PrintNoteOnWalkOut;
			row["AutoRecall"] = source.AutoRecall;
			row["RVU"] = source.RVU;
			row["Tooth1"] = source.ValidTooth1;
			row["Tooth2"] = source.ValidTooth2;
			row["Tooth3"] = source.ValidTooth3;
			row["Tooth4"] = source.ValidTooth4;
			row["Tooth5"] = source.ValidTooth5;
			row["Tooth6"] = source.ValidTooth6;
			row["Tooth7"] = source.ValidTooth7;
			row["Tooth8"] = source.ValidTooth8;
			row["MedCrossCode"] = source.MedCrossCodeFlag;
			row["DBI"] = source.DBI_flag;
			row["DiagnosticFlag"] = source.DiagnosticFlag;
			row["DiagCode"] = source.DiagCode;
			row["TreatFlag"] = source.TreatFlag;
			row["DiagNoteToClin"] = source.Note_Diag_Append;
			row["AntCode"] = source.AntCode;
			row["PostCode"] = source.PostCode;
			row["PrimCode"] = source.PrimCode;
			row["PermCode"] = source.PermCode;
			row["LaymanDescription"] = source.LaymanDescript;

			return row;
		}

		/// <summary>
		/// Schema for procedure code rows. Each column's type must accept the value assigned in
		/// CreateProcedureCodeRecordDataRow, and DBI is the only Boolean column. The method is
		/// internal, so it can also be used apart from the cached static table.
		/// </summary>
		internal static DataTable CreateProcedureRecordTable()
		{
			DataTable table = new DataTable();

			table.Columns.Add("ADACode", typeof(String));
			table.Columns.Add("AbbrevDesc", typeof(String));
			table.Columns.Add("Alt2", typeof(String));
			table.Columns.Add("Alt3", typeof(String));
			table.Columns.Add("Alt4", typeof(String));
			table.Columns.Add("CodeId", typeof(Int32));
			table.Columns.Add("Category", typeof(Int16));
			table.Columns.Add("MultiCode", typeof(Int16));
			table.Columns.Add("Permanent", typeof(Int16));
			table.Columns.Add("MultiCodeType", typeof(Int16));
			table.Columns.Add("PassValue", typeof(Int16));
			table.Columns.Add("NestedMultiCode", typeof(Int16));
			table.Columns.Add("CurCode", typeof(Int16));
			table.Columns.Add("LabExpense", typeof(Decimal));
			table.Columns.Add("MatExpense", typeof(Decimal));
			table.Columns.Add("NoteId", typeof(Int32));
			table.Columns.Add("PaintId", typeof(Int16));
			table.Columns.Add("Description", typeof(String));
			table.Columns.Add("FollowUp", typeof(Int16));
			table.Columns.Add("Condition", typeof(Int16));
			table.Columns.Add("TreatmentArea", typeof(Int16));
			table.Columns.Add("RemoveTooth", typeof(Int16));
			table.Columns.Add("NoteToClin", typeof(Int16));
			table.Columns.Add("RangeStart", typeof(Int16));
			table.Columns.Add("RangeEnd", typeof(Int16));
			table.Columns.Add("ChartShow", typeof(Int16));
			table.Columns.Add("AddtlCodesFlag", typeof(Int16));
			table.Columns.Add("MapCode1", typeof(String));
			table.Columns.Add("MapCode2", typeof(String));
			table.Columns.Add("MapCode3", typeof(String));
			table.Columns.Add("MapCode4", typeof(String));
			table.Columns.Add("MapCode5", typeof(String));
			table.Columns.Add("NotInsRelated", typeof(Int16));
			table.Columns.Add("MinLen", typeof(Int16));
			table.Columns.Add("Pattern1", typeof(Int16));
			table.Columns.Add("Pattern2", typeof(Int16));
			table.Columns.Add("Pattern3", typeof(Int16));
			table.Columns.Add("Pattern4", typeof(Int16));
			table.Columns.Add("Pattern5", typeof(Int16));
			table.Columns.Add("Pattern6", typeof(Int16));
			table.Columns.Add("ApptType", typeof(Int16));
			table.Columns.Add("PrintNote", typeof(Int16));
			table.Columns.Add("AutoRecall", typeof(Int16));
			table.Columns.Add("RVU", typeof(Int16));
			table.Columns.Add("Tooth1", typeof(Int16));
			table.Columns.Add("Tooth2", typeof(Int16));
			table.Columns.Add("Tooth3", typeof(Int16));
			table.Columns.Add("Tooth4", typeof(Int16));
			table.Columns.Add("Tooth5", typeof(Int16));
			table.Columns.Add("Tooth6", typeof(Int16));
			table.Columns.Add("Tooth7", typeof(Int16));
			table.Columns.Add("Tooth8", typeof(Int16));
			table.Columns.Add("MedCrossCode", typeof(Int16));
			table.Columns.Add("DBI", typeof(Boolean));
			table.Columns.Add("DiagnosticFlag", typeof(Int16));
			table.Columns.Add("DiagCode", typeof(Int16));
			table.Columns.Add("TreatFlag", typeof(Int16));
			table.Columns.Add("DiagNoteToClin", typeof(Int16));
			table.Columns.Add("AntCode", typeof(String));
			table.Columns.Add("PostCode", typeof(String));
			table.Columns.Add("PrimCode", typeof(String));
			table.Columns.Add("PermCode", typeof(String));
			table.Columns.Add("LaymanDescription", typeof(String));

			return table;
		}

		/// <summary>
		/// One row shape serves every table in the Note category. Type, id and text are copied
		/// straight from the record, and a zero date becomes DBNull.
		/// </summary>
		private static DataRow CreateNoteRecordDataRow(Marshal_NoteRecord source)
		{
			if (m_noteTable == null)
			{
				m_noteTable = CreateNoteTable();
			}

			DataRow row = m_noteTable.NewRow();

			row["Type"] = source.type;
			row["NoteID"] = source.noteId;
			row["Date"] = ConvertRallatoDateToDateTime(source.Date);
			row["Text"] = source.Text;

			return row;
		}

		private static DataTable CreateNoteTable()
		{
			DataTable table = new DataTable();

			table.Columns.Add("Type", typeof(Int16));
			table.Columns.Add("NoteID", typeof(Int32));
			table.Columns.Add("Date", typeof(DateTime));
			table.Columns.Add("Text", typeof(string));

			return table;
		}
		/// <summary>
		/// Builds a clinical note row. Each of the three date/time pairs goes through
		/// ConvertRallatoDateToTimeStamp, so a zero date yields DBNull in that column whatever its
		/// time part.
		/// </summary>
		private static DataRow CreateClinicalNoteRecordDataRow(Marshal_ClinicalNoteRecord source)
		{
			string provId = "";

			if (m_clinicalNoteTable == null)
			{
				m_clinicalNoteTable = CreateClinicalNoteTable();
			}

			DataRow row = m_clinicalNoteTable.NewRow();

			row["Key"] = source.ClinicalNoteId;
			row["PatientId"] = source.PatientId;

			// The provider id is four character codes. When the first code is zero, the id is
			// treated as absent and an empty string is stored. Example: codes 65, 66, 67 and 68
			// give "ABCD".
			if (source.p1 != 0)
			{
				char [] temp = { (char)source.p1, (char)source.p2, (char)source.p3, (char)source.p4};
				provId = new string(temp);
			}
			row["ProviderId"] = provId;
			row["CreateDate"] = ConvertRallatoDateToTimeStamp(source.CreateDate, source.CreateTime);
			row["ModifiedDate"] = ConvertRallatoDateToTimeStamp(source.ModifiedDate, source.ModifiedTime);
			row["ClosedDate"] = ConvertRallatoDateToTimeStamp(source.ClosedDate, source.ClosedTime);
			row["SignatureId"] = source.SignatureId;
			row["Text"] = source.Text;

			return row;
		}

		/// <summary>
		/// Combines a date with a time counted in milliseconds. The date is converted first, and
		/// the time is added only when the date is non-zero, so a DBNull result is never cast to
		/// DateTime. Example: a time of 3600000 adds one hour to the converted date.
		/// </summary>
		private static object ConvertRallatoDateToTimeStamp(int rallatoDate, int rallatoTime)
		{
			object returnValue = ConvertRallatoDateToDateTime(rallatoDate);

			if (rallatoDate != 0)
			{
				returnValue = ((DateTime)returnValue).AddMilliseconds(Convert.ToDouble(rallatoTime));
			}
			return returnValue;
		}

		private static DataTable CreateClinicalNoteTable()
		{
			DataTable table = new DataTable();

			table.Columns.Add("Key", typeof(int));
			table.Columns.Add("PatientId", typeof(int));
			table.Columns.Add("ProviderId", typeof(string));
			table.Columns.Add("CreateDate", typeof(DateTime));
			table.Columns.Add("ModifiedDate", typeof(DateTime));
			table.Columns.Add("ClosedDate", typeof(DateTime));
			table.Columns.Add("SignatureId", typeof(int));
			table.Columns.Add("Text", typeof(string));

			return table;
		}
		/// <summary>
		/// Prompt and template records share one struct and one table shape. The RecordType column
		/// tells them apart in the row.
		/// </summary>
		private static DataRow CreateClinicalSupportRecordDataRow(Marshal_ClinicalSupportRecord source)
		{
			if (m_clinicalSupportTable == null)
			{
				m_clinicalSupportTable = CreateClinicalSupportTable();
			}

			DataRow row = m_clinicalSupportTable.NewRow();

			row["Key"] = source.KeyId;
			row["RecordType"] = source.RecordType;
			row["ImageIndex"] = source.ImageIndex;
			row["CategoryId"] = source.CategoryId;
			row["Position"] = source.Position;
			row["Description"] = source.Description;
			row["XMLText"] = source.XMLText;

			return row;
		}

		private static DataTable CreateClinicalSupportTable()
		{
			DataTable table = new DataTable();

			table.Columns.Add("Key", typeof(int));
			table.Columns.Add("RecordType", typeof(int));
			table.Columns.Add("ImageIndex", typeof(Int16));
			table.Columns.Add("CategoryId", typeof(Int16));
			table.Columns.Add("Position", typeof(Int16));
			table.Columns.Add("Description", typeof(string));
			table.Columns.Add("XMLText", typeof(string));

			return table;
		}

		/// <summary>
		/// Besides the scalar fields, copies the used part of the signature image buffer into the
		/// row.
		/// </summary>
		private static DataRow CreateSignatureRecordDataRow(Marshal_SignatureRecord source)
		{
			if (m_signatureTable == null)
			{
				m_signatureTable = CreateSignatureTable();
			}

			DataRow row = m_signatureTable.NewRow();

			row["SignatureId"] = source.SignatureId;
			row["SignerName"] = source.SignerName;
			row["SignedDate"] = ConvertRallatoDateToTimeStamp(source.SignDate, source.SignTime);
			row["Width"] = source.Width;
			row["Height"] = source.Height;
			row["DataType"] = source.DataType;
			row["DataSize"] = source.DataSize;

			// Only the first DataSize bytes are copied into a fresh array, so the row does not
			// share the record's buffer. Array.Copy throws if DataSize exceeds the length of Data,
			// and a negative DataSize fails when the array is allocated.
			byte[] temp = new byte[source.DataSize];
			Array.Copy(source.Data, temp, source.DataSize);

			row["Data"] = temp;

			return row;
		}

		private static DataTable CreateSignatureTable()
		{
			DataTable table = new DataTable();

			table.Columns.Add("SignatureId", typeof(int));
			table.Columns.Add("SignerName", typeof(String));
			table.Columns.Add("SignedDate", typeof(DateTime));
			table.Columns.Add("Width", typeof(int));
			table.Columns.Add("Height", typeof(int));
			table.Columns.Add("DataType", typeof(int));
			table.Columns.Add("DataSize", typeof(int));
			table.Columns.Add("Data", typeof(byte[]));

			return table;
		}
		
		private static DataRow CreateConsentFormRecordDataRow(Marshal_ConsentFormRecord source)
		{
			if (m_ConsentFormTable == null)
			{
				m_ConsentFormTable = CreateConsentFormTable();
			}

			DataRow row = m_ConsentFormTable.NewRow();

			row["ConsentFormId"] = source.ConsentFormId;
			// Any non-zero Active value becomes true in the Boolean column, and zero becomes
			// false.
			row["Active"] = (source.Active == 0 ? false : true);
			row["Name"] = source.Name;
			row["Version"] = source.Version;
			row["Text"] = source.Text;

			return row;
		}
		private static DataTable CreateConsentFormTable()
		{
			DataTable table = new DataTable();

			table.Columns.Add("ConsentFormId", typeof(int));
			table.Columns.Add("Active", typeof(bool));
			table.Columns.Add("Name", typeof(String));
			table.Columns.Add("Version", typeof(int));
			table.Columns.Add("Text", typeof(string));

            return table;
		}

		/// <summary>
		/// The largest mapping. Money fields arrive as whole cents and are divided as decimals,
		/// several flag fields become Booleans, and three dates go through
		/// ConvertRallatoDateToDateTime so that zero becomes DBNull.
		/// </summary>
		private static DataRow CreateProcedureLogRecordDataRow(Marshal_ProcedureRecord source)
		{
			if (m_procedureLogTable == null)
			{
				m_procedureLogTable = CreateProcedureLogTable();
			}

			DataRow row = m_procedureLogTable.NewRow();

			row["PatId"] = source.PatId;
			row["ProcedureId"] = source.lKey;
			row["GuarId"] = source.GuarID;
			row["ChartStatus"] = source.Chart_Status;
			row["AuthStatus"] = source.Auth_Status;
			row["Date"] = ConvertRallatoDateToDateTime(source.Date);
			row["ProcCodeId"] = source.Procedure_No;
			row["PreAuthId"] = source.Pre_AuthID;
			row["ClaimId"] = source.ClaimID;
			row["TxCaseVistNumber"] = source.Order;
			// The provider id is the string forms of the four parts joined in order, with no
			// separator.
			row["ProviderId"] = source.ProvId1.ToString() + source.ProvId2.ToString() + source.ProvId3.ToString() + source.ProvId4.ToString();
			row["History"] = source.History;
			row["AuthStatus2"] = source.Auth_Status2;
			// The cast binds before the division, so the result is an exact decimal with no
			// integer truncation. Example: 12345 becomes 123.45. The same rule applies to the
			// paid, preauthorized, material and lab amounts.
			row["Amount"] = (decimal)source.Amount / 100;
			row["PrInsPaidAmt"] = (decimal)source.AmtPInsPaid / 100;
			row["ScInsPaidAmt"] = (decimal)source.AmtSInsPaid / 100;
			row["PrPreAuthAmt"] = (decimal)source.AmtPreauth / 100;
			row["CreateDate"] = ConvertRallatoDateToDateTime(source.dCreateDate);
			// The secondary preauthorization amount is kept as two separate Int16 columns, dollars
			// and cents, and is not divided like the other amounts.
			row["ScPreAuthDollars"] = source.AmtSPreauth;
			row["PaintFlag"] = source.bPaintFlag;
			row["ScPreAuthCents"] = source.AmtSPreauthCents;
			row["MaterialCost"] = (decimal)source.Material / 100;
			row["LabExpense"] = (decimal)source.Lab / 100;
			row["CDAReason"] = source.cCDAReason;
			row["CDALabCode"] = source.cCDALabCode;
			row["RangeStart"] = source.Tooth_Range_Start;
			row["RangeEnd"] = source.Tooth_Range_End;
			row["Surface"] = source.Surf_String;
			// Mesial is copied as its raw number into an Int16 column. The other surface flags are
			// turned into Booleans.
			row["Mesial"] = source.Surf_M;
			row["Occlusal"] = (source.Surf_O == 0 ? false : true);
			row["Distal"] = (source.Surf_D == 0 ? false : true);
			row["Lingual"] = (source.Surf_L == 0 ? false : true);
			row["Facial"] = (source.Surf_F == 0 ? false : true);
			row["ClassFive"] = (source.Surf_5 == 0 ? false : true);
			row["TpDate"] = ConvertRallatoDateToDateTime(source.TpDate);
			row["ProcHasMedXCode"] = (source.MedProcType == 0 ? false : true);
			row["SR"] = source.SR_flag;
			row["DonotBillIns"] = (source.DBI_flag == 0 ? false : true);
			row["Diagnostic"] = (source.Diagnostic == 0 ? false : true);
			row["ReferralId"] = source.ReferralID;
			row["ReferralType"] = source.ReferralType;
			row["SR_FlagEx"] = source.SR_flagEx;
			row["TxCaseId"] = source.TxCaseId;
			row["TxCasePosition"] = source.TxCaseIndex;

			return row;
		}

		/// <summary>
		/// Every column name assigned in CreateProcedureLogRecordDataRow must exist here. An
		/// unknown name makes the DataRow indexer throw, and each value must convert to its
		/// column's type.
		/// </summary>
		private static DataTable CreateProcedureLogTable()
		{
			DataTable table = new DataTable();

			table.Columns.Add("PatId", typeof(Int32));
			table.Columns.Add("ProcedureId", typeof(Int32));
			table.Columns.Add("GuarId", typeof(Int32));
			table.Columns.Add("ChartStatus", typeof(Int16));
			table.Columns.Add("AuthStatus", typeof(Int16));
			table.Columns.Add("Date", typeof(DateTime));
			table.Columns.Add("ProcCodeId", typeof(Int32));
			table.Columns.Add("PreAuthId", typeof(Int32));
			table.Columns.Add("ClaimId", typeof(Int32));
			table.Columns.Add("TxCaseVistNumber", typeof(Int16));
			table.Columns.Add("ProviderId", typeof(String));
			table.Columns.Add("History", typeof(Boolean));
			table.Columns.Add("AuthStatus2", typeof(Int16));
			table.Columns.Add("Amount", typeof(Decimal));
			table.Columns.Add("PrInsPaidAmt", typeof(Decimal));
			table.Columns.Add("ScInsPaidAmt", typeof(Decimal));
			table.Columns.Add("PrPreAuthAmt", typeof(Decimal));
			table.Columns.Add("CreateDate", typeof(DateTime));
			table.Columns.Add("ScPreAuthDollars", typeof(Int16));
			table.Columns.Add("PaintFlag", typeof(Int16));
			table.Columns.Add("ScPreAuthCents", typeof(Int16));
			table.Columns.Add("MaterialCost", typeof(Decimal));
			table.Columns.Add("LabExpense", typeof(Decimal));
			table.Columns.Add("CDAReason", typeof(Int16));
			table.Columns.Add("CDALabCode", typeof(Int16));
			table.Columns.Add("RangeStart", typeof(Int16));
			table.Columns.Add("RangeEnd", typeof(Int16));
			table.Columns.Add("Surface", typeof(String));
			table.Columns.Add("Mesial", typeof(Int16));
			table.Columns.Add("Occlusal", typeof(Boolean));
			table.Columns.Add("Distal", typeof(Boolean));
			table.Columns.Add("Lingual", typeof(Boolean));
			table.Columns.Add("Facial", typeof(Boolean));
			table.Columns.Add("ClassFive", typeof(Boolean));
			table.Columns.Add("TpDate", typeof(DateTime));
			table.Columns.Add("ProcHasMedXCode", typeof(Boolean));
			table.Columns.Add("SR", typeof(Int16));
			table.Columns.Add("DonotBillIns", typeof(Boolean));
			table.Columns.Add("Diagnostic", typeof(Boolean));
			table.Columns.Add("ReferralId", typeof(Int32));
			table.Columns.Add("ReferralType", typeof(Int16));
			table.Columns.Add("SR_FlagEx", typeof(Int32));
			table.Columns.Add("TxCaseId", typeof(Int32));
			table.Columns.Add("TxCasePosition", typeof(Int16));

			return table;																				   
		}														

		private static DataRow CreatePaintXRecordDataRow(Marshal_PaintXRecord source)
		{
			if (m_PaintXTable == null)
			{
				m_PaintXTable = CreatePaintXTable();
			}

			DataRow row = m_PaintXTable.NewRow();

			row["ToothImageId"] = source.ToothImageId;
			row["PaintId"] = source.PaintCategoryId;
			row["SurfacesBitMask"] = source.SurfacesBitMask;
			row["CmdCount"] = source.CmdCount;
			row["DataSize"] = source.DataSize;

			// Same copy as for signatures: DataSize bytes go into a new array, which the row holds
			// instead of the record's buffer.
			byte[] temp = new byte[source.DataSize];
			Array.Copy(source.Data, temp, source.DataSize);
			
			row["Data"] = temp;

			return row;
		}

		private static DataTable CreatePaintXTable()
		{
			DataTable table = new DataTable();

			table.Columns.Add("ToothImageId", typeof(Int16));
			table.Columns.Add("PaintId", typeof(Int16));
			table.Columns.Add("SurfacesBitMask", typeof(Int16));
			table.Columns.Add("CmdCount", typeof(Int16));
			table.Columns.Add("DataSize", typeof(Int16));
			table.Columns.Add("Data", typeof(byte[]));

			return table;
		}

		/// <summary>
		/// Maps a table name to its category in two steps. A static Hashtable maps the upper-cased
		/// name to a local index from 0 to 43, then the switch groups index ranges into categories.
		/// Example: "cnTemplate_dat" becomes "CNTEMPLATE_DAT", index 39, category CNoteSupport.
		/// </summary>
		private ERallatoTableNumber GetTableNumberFromName(string TableName)
		{
			if (m_nameToEnumMapping == null)
			{
				// Built once and shared by every instance. Hashtable.Add throws on a duplicate
				// key, so each name may appear only once in the list below.
				m_nameToEnumMapping = new Hashtable(88, 0.5f);

				//
				//	Note table name to table enum mapping
				//


				m_nameToEnumMapping.Add("NOTES_DAT", 0);
				m_nameToEnumMapping.Add("NOTESPROCPROG_DAT", 1);
				m_nameToEnumMapping.Add("NOTESTXCASE_DAT", 2);
				m_nameToEnumMapping.Add("NOTESTXTEMPLATE_DAT", 3);
				m_nameToEnumMapping.Add("NOTESANNOTATIONTABLE_DAT", 4);
				m_nameToEnumMapping.Add("NOTESINSURANCETABLE_DAT", 5);
				m_nameToEnumMapping.Add("NOTESSIGCONTABLE_DAT", 6);

				//
				//	Definition table name to table enum mapping
				//

				m_nameToEnumMapping.Add("PROC_CO2_DAT", 7);
				m_nameToEnumMapping.Add("DEFBILLINGTYPE_DAT", 8);
				m_nameToEnumMapping.Add("DEFMEDALERT_DAT", 9);
				m_nameToEnumMapping.Add("DEFFOLLOWUP_DAT", 10);
				m_nameToEnumMapping.Add("DEFALTPROCCODE_DAT", 11);
				m_nameToEnumMapping.Add("DEFAPPTCODE_DAT", 12);
				m_nameToEnumMapping.Add("DEFPAYMENT_DAT", 13);
				m_nameToEnumMapping.Add("DEFRSSTATUS_DAT", 14);
				m_nameToEnumMapping.Add("DEFINITREASON_DAT", 15);
				m_nameToEnumMapping.Add("DEFADJUSTMENT_DAT", 16);
				m_nameToEnumMapping.Add("DEFTABLENAME_DAT", 17);
				m_nameToEnumMapping.Add("DEFPRESCRIPTIONS_DAT", 18);
				m_nameToEnumMapping.Add("DEFRECALLSTATUS_DAT", 19);
				m_nameToEnumMapping.Add("DEFCLAIMFORMAT_DAT", 20);
				m_nameToEnumMapping.Add("DEFPROCCODECAT_DAT", 21);
				m_nameToEnumMapping.Add("DEFPAINTTYPE_DAT", 22);
				m_nameToEnumMapping.Add("DEFABNORMALITY_DAT", 23);
				m_nameToEnumMapping.Add("DEFFEENAMES_DAT", 24);
				m_nameToEnumMapping.Add("DEFINSPERCENT_DAT", 25);
				m_nameToEnumMapping.Add("DEFSECURITY_DAT", 26);
				m_nameToEnumMapping.Add("DEFANNOTATION_DAT", 27);
				m_nameToEnumMapping.Add("DEFTAXDISCOUNT_DAT", 28);
				m_nameToEnumMapping.Add("DEFDIAGONSIS_DAT", 29);
				m_nameToEnumMapping.Add("DEFPROVIDERSPEC_DAT", 30);
				m_nameToEnumMapping.Add("DEFATTACHMENTCODE_DAT", 31);
				m_nameToEnumMapping.Add("DEFREFERRALSPEC_DAT", 32);
				m_nameToEnumMapping.Add("DEFPROVIDERIDCODE_DAT", 33);
				m_nameToEnumMapping.Add("DEFTXFINANCEDESC_DAT", 34);
				m_nameToEnumMapping.Add("DEFTXTEMPLATENAME_DAT", 35);
				m_nameToEnumMapping.Add("DEFCLINICALTEMPCAT_DAT", 36);

				//
				//	Clinical Note
				//

				m_nameToEnumMapping.Add("CLINICALNOTES_DAT", 37);

				//
				//	Clinical note support
				//

				m_nameToEnumMapping.Add("CNPROMPT_DAT", 38);
				m_nameToEnumMapping.Add("CNTEMPLATE_DAT", 39);

				//
				//	Signature
				//

				m_nameToEnumMapping.Add("SIGNATURE_DAT", 40);

				//
				//	Consent Forms
				//

				m_nameToEnumMapping.Add("CONSENT_DAT", 41);

				m_nameToEnumMapping.Add("PROCEDURE_DAT", 42);

				m_nameToEnumMapping.Add("PAINTX_DAT", 43);
			}

			ERallatoTableNumber returnNumber = ERallatoTableNumber.Unsupported;
			// A Hashtable indexer returns null for a missing key instead of throwing, which is how
			// unknown names end as Unsupported. A null table name throws here on ToUpper.
			object tableIndex = m_nameToEnumMapping[TableName.ToUpper()];

			if (tableIndex != null)
			{
				// The unboxing cast works because every value added above is a boxed int. An index
				// with no case also leaves the result as Unsupported.
				switch ((int)tableIndex)
				{
					case 0:
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
						returnNumber = ERallatoTableNumber.Note;
						break;

					case 7:
						returnNumber = ERallatoTableNumber.ProcedureCode;
						break;

					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
					case 15:
					case 16:
					case 17:
					case 18:
					case 19:
					case 20:
					case 21:
					case 22:
					case 23:
					case 24:
					case 25:
					case 26:
					case 27:
					case 28:
					case 29:
					case 30:
					case 31:
					case 32:
					case 33:
					case 34:
					case 35:
					case 36:
						returnNumber = ERallatoTableNumber.Definition;
						break;

					case 37:
						returnNumber = ERallatoTableNumber.ClinicalNote;
						break;

					case 38:
					case 39:
						returnNumber = ERallatoTableNumber.CNoteSupport;
						break;

					case 40:
						returnNumber = ERallatoTableNumber.Signature;
						break;

					case 41:
						returnNumber = ERallatoTableNumber.ConsentForms;
						break;


					case 42:
						returnNumber = ERallatoTableNumber.ProcedureLog;
						break;

					case 43:
						returnNumber = ERallatoTableNumber.PaintX;
						break;
				}
			}

			return returnNumber;
		}

		/// <summary>
		/// Procedure CTM_SelectByPrimaryKey calls CTM_SelectByPrimaryKey, influencing the behaviour of those calls.
		/// In particular, the marhalled primary key buffer passed by ORM layer is used by CTM to find the requested
		/// record 
		/// </summary>
		internal const string SELECT_BY_PKEY = "_CTM_SelectByPrimaryKey";

		/// <summary>
		/// Package CTM_SelectAll calls CTM_SelectAll, influenceing the behavior of those calls.
		/// In particular, there are no primary keys involved with load all
		/// </summary>
		internal const string SELECT_ALL = "_CTM_SelectAll";



		/// <summary>
		/// Key struct handed to the record lookup, built on first read. It is null for select-all
		/// requests and for LoadAllByStatus.
		/// </summary>
		internal object MarshallKey
		{
			get 
			{
				// Null is also the finished result for keyless requests, so for them every read
				// reruns SetupMarshallElement, which assigns a new empty record struct to
				// m_dataStruct. Read MarshallKey before any values are placed in MarshallData.
				if (m_keyStruct == null)
				{
					SetupMarshallElement();
				}

				return m_keyStruct;
			}
		}

		/// <summary>
		/// The empty record struct for the table category. Later reads return the same object
		/// unless setup runs again, so values written into it are what CreateDataRow and
		/// CheckRestraints see.
		/// </summary>
		internal object MarshallData
		{
			get
			{
				if (m_dataStruct == null)
				{
					SetupMarshallElement();
				}

				return m_dataStruct;
			}
		}

		/// <summary>
		/// -1 means setup has not run. A request that no branch of SetupMarshallElement handles
		/// keeps -1 and retries setup on every read.
		/// </summary>
		internal int IndexOffset
		{
			get
			{
				if (m_indexOffset == -1)
				{
					SetupMarshallElement();
				}
				return m_indexOffset;
			}
		}

		/// <summary>
		/// Same sentinel as IndexOffset. Keyless requests end with 0, and keyed ones end with the
		/// byte length of their key struct.
		/// </summary>
		internal int KeyLength
		{
			get
			{
				if (m_keyLength == -1)
				{
					SetupMarshallElement();
				}
				
				return m_keyLength;
			}
		}

		/// <summary>
		/// The single place that fills the key struct, key length, index offset and record struct
		/// from the table category and procedure name. Key values are unboxed with exact casts, so
		/// each must be boxed as the type its branch expects (int ids, short status or flag, string
		/// names, Int16 PaintX parts), or InvalidCastException follows. Each category case also
		/// replaces m_dataStruct with a new empty record.
		/// </summary>
		private void SetupMarshallElement()
		{
			// Definition and unsupported categories have no case, so nothing is built and the
			// getters retry on each read.
			switch (m_eTableNumber)
			{
				case ERallatoTableNumber.ProcedureCode :
					m_dataStruct = new Marshal_ProcedureCodeRecord();

					// The 4-byte key holds only the int code id, matching the boxed Int32 that
					// ThunkingSupported demands.
					if (m_procedureName == SELECT_BY_PKEY)
					{
						Marshal_ProcedureKey key = new Marshal_ProcedureKey();

						key.lCodeId = (int)m_keyValues[0];
						m_keyStruct = key;
						m_keyLength = 4;
						m_indexOffset = 1; // #define IDPROC_ID			((PRIMARY_INDEX * MAX_DAT_INDEXES) + 1)
					}
					else if (m_procedureName == SELECT_ALL)
					{
						// Select-all passes no key, with length 0 and index offset 0.
						m_keyStruct = null;
						m_keyLength = 0;
						m_keyLength = 0;
						m_indexOffset = 0;
					}
					break;
				// All note tables share one record struct. For a keyed request, a
				// Marshal_NoteRecordKey is built whose note type byte is picked from the table
				// name.
				case ERallatoTableNumber.Note :
					m_dataStruct = new Marshal_NoteRecord();

					if (m_procedureName == SELECT_BY_PKEY)
					{
						// The listed tables differ only in the ENoteTypes value written into the
						// key; the date part is zeroed and the id comes from the first key value.
						// Any other note table name leaves the key unset and the length and offset
						// at -1.
						switch (TableName.ToUpper())
						{
							case "NOTESPROCPROG_DAT" :
								Marshal_NoteRecordKey ProcProgNoteKey = new Marshal_NoteRecordKey();
					
								ProcProgNoteKey.Date = 0;
								ProcProgNoteKey.NoteId = (int)m_keyValues[0];
								ProcProgNoteKey.type = (byte)ENoteTypes.Procedure;

								m_keyStruct = ProcProgNoteKey;
								m_keyLength = 5;	// #define NOTESPROC_ID     sizeof(struct DentalDataBaseDescWStamp) + \
													// sizeof(DentalDataNoteTypes)
								m_indexOffset = 1;

								break;
							case "NOTESTXCASE_DAT" :
								Marshal_NoteRecordKey StaffCaseKey = new Marshal_NoteRecordKey();
					
								StaffCaseKey.Date = 0;
								StaffCaseKey.NoteId = (int)m_keyValues[0];
								StaffCaseKey.type = (byte)ENoteTypes.TxPresenterCase;

								m_keyStruct = StaffCaseKey;
								m_keyLength = 5;	// #define NOTESTXCASE_ID   sizeof(struct DentalDataBaseDescWStamp) + \
													// sizeof(DentalDataNoteTypes)
								m_indexOffset = 1;

								break;
							case "NOTESTXTEMPLATE_DAT" :
								Marshal_NoteRecordKey StaffTplKey = new Marshal_NoteRecordKey();
					
								StaffTplKey.Date = 0;
								StaffTplKey.NoteId = (int)m_keyValues[0];
								StaffTplKey.type = (byte)ENoteTypes.TxPresenterTemplate;

								m_keyStruct = StaffTplKey;
								m_keyLength = 5;	// #define NOTESTXTPL_ID    sizeof(struct DentalDataBaseDescWStamp) + \
													// sizeof(DentalDataNoteTypes)
								m_indexOffset = 1;

								break;

							case "NOTESINSURANCETABLE_DAT" :
								Marshal_NoteRecordKey ax_Key = new Marshal_NoteRecordKey();
					
								ax_Key.Date = 0;
								ax_Key.NoteId = (int)m_keyValues[0];
								ax_Key.type = (byte)ENoteTypes.InsurancePlan;

								m_keyStruct = ax_Key;
								m_keyLength = 5;	// #define NOTESINSTBL_ID   sizeof(struct DentalDataBaseDescWStamp) + \
													// sizeof(DentalDataNoteTypes)
								m_indexOffset = 1;
								break;
							case "NOTESSIGCONTABLE_DAT" :
								Marshal_NoteRecordKey SigCoKey = new Marshal_NoteRecordKey();
					
								SigCoKey.Date = 0;
								SigCoKey.NoteId = (int)m_keyValues[0];
								SigCoKey.type = (byte)ENoteTypes.SignedConsentAddInfo;

								m_keyStruct = SigCoKey;
								m_keyLength = 5;	// #define NOTESSIGCON_ID   sizeof(struct DentalDataBaseDescWStamp) + \
													// sizeof(DentalDataNoteTypes)
								m_indexOffset = 1;
								break;
						}

					}
					else if (m_procedureName == SELECT_ALL)
					{
						m_keyStruct = null;
						m_keyLength = 0;
						m_keyLength = 0;
						m_indexOffset = 0;
					}
					break;
				// The primary key uses index offset 1 and LoadByPatient uses offset 2. Both keys
				// are a single 4-byte int, and select-all uses no key.
				case ERallatoTableNumber.ClinicalNote :
					m_dataStruct = new Marshal_ClinicalNoteRecord();

					if (m_procedureName == SELECT_BY_PKEY)
					{
						Marshal_ClinicalNoteIdKey noteKey = new Marshal_ClinicalNoteIdKey();

						noteKey.ClinicalNoteId = (int)m_keyValues[0];
						m_keyStruct = noteKey;
						m_keyLength = 4;
						m_indexOffset = 1;
					}
					else if (m_procedureName == "LoadByPatient")
					{
						Marshal_ClinicalNotePatientKey noteKey = new Marshal_ClinicalNotePatientKey();

						noteKey.PatientId = (int)m_keyValues[0];
						m_keyStruct = noteKey;
						m_keyLength = 4;
						m_indexOffset = 2;
					}
					else if (m_procedureName == SELECT_ALL)
					{
						m_keyStruct = null;
						m_keyLength = 0;
						m_indexOffset = 0;
					}
					break;
				case ERallatoTableNumber.CNoteSupport :
					m_dataStruct = new Marshal_ClinicalSupportRecord();

					if (m_procedureName == SELECT_BY_PKEY)
					{
						Marshal_ClinicalSupportRecordPrimaryKey key = new Marshal_ClinicalSupportRecordPrimaryKey();

						key.KeyId = (int)m_keyValues[0];
						m_keyStruct = key;
						m_keyLength = 4;
						m_indexOffset = 1;
					}
					else if (m_procedureName == SELECT_ALL)
					{
						// Select-all on these tables is a search on the record-type index (offset
						// 2) with a 4-byte key. The type value comes from the table name:
						// NotePrompt for CNPROMPT_DAT, NoteTemplate for CNTEMPLATE_DAT.
						Marshal_ClinicalSupportRecordTypeKey key = new Marshal_ClinicalSupportRecordTypeKey();

						m_keyLength = 4;
						m_indexOffset = 2;
						switch (TableName.ToUpper())
						{
							case "CNPROMPT_DAT" :
								key.RecordType = (int)ECNoteSupportType.NotePrompt;
								break;
							
							case "CNTEMPLATE_DAT" :
								key.RecordType = (int)ECNoteSupportType.NoteTemplate;
								break; 
						}

						m_keyStruct = key;
					}
					break;

				case ERallatoTableNumber.Signature :
					m_dataStruct = new Marshal_SignatureRecord();

					if (m_procedureName == SELECT_BY_PKEY)
					{
						Marshal_SignatureKey key = new Marshal_SignatureKey();

						key.SignatureId = (int)m_keyValues[0];
						m_keyStruct = key;
						// sizeof(int) is 4, the same length that the other int keys write as a
						// literal.
						m_keyLength = sizeof(int);
						m_indexOffset = 1;
					}
					else if (m_procedureName == SELECT_ALL)
					{
						m_keyStruct = null;
						m_keyLength = 0;
						m_keyLength = 0;
						m_indexOffset = 0;
					}
					break;
				case ERallatoTableNumber.ConsentForms :
					m_dataStruct = new Marshal_ConsentFormRecord();

					if (m_procedureName == SELECT_BY_PKEY)
					{
						Marshal_ConsentFormIdKey key = new Marshal_ConsentFormIdKey();

						key.ConsentFormId = (int)m_keyValues[0];
						m_keyStruct = key;
						m_keyLength = 4;
						m_indexOffset = 1; //#define CONSENTIDSRCH_ID ((PRIMARY_INDEX * MAX_DAT_INDEXES) +1)
					}
					else if (m_procedureName == "LoadByActive")
					{
						Marshal_ConsentFormActiveKey key = new Marshal_ConsentFormActiveKey();

						// The key value must be a boxed short. Any non-zero value is stored as 1
						// and zero as 0, in a one-byte key.
						key.Active = (((short)m_keyValues[0]) != 0) ? (byte)1 : (byte)0;
						m_keyStruct = key;
						m_keyLength = sizeof(byte);
						m_indexOffset = 2;  //#define CONSENTS_ACTIVE	((PRIMARY_INDEX * MAX_DAT_INDEXES) +2)
					}
					else if (m_procedureName == "LoadByName")
					{
						// Both name procedures share this struct and index offset 3. They differ
						// in whether Version is filled and in key length: 30 here and 34 below, 4
						// bytes apart.
						Marshal_ConsentFormNameVersionKey key = new Marshal_ConsentFormNameVersionKey();

						key.Name = (string)m_keyValues[0];
						m_keyStruct = key;
						//
						// Key length is the name plus one int.
						//
						m_keyLength = 30;
						m_indexOffset = 3; // #define CONSENTSNAME_ID ((PRIMARY_INDEX * MAX_DAT_INDEXES) +3)
					}
					else if (m_procedureName == "LoadByNameAndVersion")
					{
						Marshal_ConsentFormNameVersionKey key = new Marshal_ConsentFormNameVersionKey();

						key.Name = (string)m_keyValues[0];
						key.Version = (int)m_keyValues[1];
						m_keyStruct = key;
						//
						// Key length is the name plus two ints.
						//
						m_keyLength = 34;
						m_indexOffset = 3; // #define CONSENTS_NAMEVERKEY	((PRIMARY_INDEX * MAX_DAT_INDEXES) +3)
					}
					else if (m_procedureName == SELECT_ALL)
					{
						m_keyStruct = null;
						m_keyLength = 0;
						m_keyLength = 0;
						m_indexOffset = 0;
					}
					break;

				// Three patient procedures share index offset 1 and differ only in which key
				// fields are set and in key length. 4 bytes cover the patient id alone, and 5 add
				// the one-byte chart status.
				case ERallatoTableNumber.ProcedureLog :
					m_dataStruct = new Marshal_ProcedureRecord();

					if (m_procedureName == SELECT_BY_PKEY)
					{
						Marshal_ProcLogIdKey key = new Marshal_ProcLogIdKey();

						key.ProcedureId = (int)m_keyValues[0];
						m_keyStruct = key;
						m_keyLength = 4;
						m_indexOffset = 2;		// #define PROCID_ID			((PRIMARY_INDEX * MAX_DAT_INDEXES) + 2)
					}
					else if (m_procedureName == "LoadForSpecificPatient")
					{
						Marshal_ProcLogPatIdStatusHistoryKey key = new Marshal_ProcLogPatIdStatusHistoryKey();

						key.PatId = (int)m_keyValues[0];
						m_keyStruct = key;
						m_keyLength = 4;		// sizeof(DDBWStamp) + sizeof(Int)
						m_indexOffset = 1;		// #define PROCPATHIS_ID      ((PRIMARY_INDEX * MAX_DAT_INDEXES) + 1)
					}
					else if (m_procedureName == "LoadByChartSatusForSpecificPatient")
					{
						Marshal_ProcLogPatIdStatusHistoryKey key = new Marshal_ProcLogPatIdStatusHistoryKey();

						key.PatId = (int)m_keyValues[0];
						// Unboxes the value as a short, then narrows it to a byte for the key's
						// one-byte status field.
						key.ChartStatus = (byte)(short)m_keyValues[1];
						m_keyStruct = key;

						m_keyLength = 5;		// sizeof(DDBWStamp) + sizeof(Int) + sizeof(unsigned char) 
						m_indexOffset = 1;		// #define PROCPATHIS_ID      ((PRIMARY_INDEX * MAX_DAT_INDEXES) + 1)
					}
					else if (m_procedureName == "LoadTXPlansForSpecificPatient")
					{
						Marshal_ProcLogPatIdStatusHistoryKey key = new Marshal_ProcLogPatIdStatusHistoryKey();

						key.PatId = (int)m_keyValues[0];
						m_keyStruct = key;

						m_keyLength = 4;		//sizeof(DDBWStamp) + sizeof(Int) 
						m_indexOffset = 1;		// #define PROCPATHIS_ID      ((PRIMARY_INDEX * MAX_DAT_INDEXES) + 1)
					}
					else if (m_procedureName == SELECT_ALL || m_procedureName == "LoadAllByStatus")
					{
						// LoadAllByStatus also reads without a key. CheckRestraints then keeps
						// only records whose status equals the requested one.
						m_keyStruct = null;
						m_keyLength = 0;
						m_indexOffset = 0;
					}
					break;

				case ERallatoTableNumber.PaintX :
					m_dataStruct = new Marshal_PaintXRecord();

					//
					// The PaintX primary key is a combination of three shorts; tooth, paint code and surface
					//
					if (m_procedureName == SELECT_BY_PKEY)
					{
						Marshal_PaintXPrimaryKey key = new Marshal_PaintXPrimaryKey();

						// Each part must be passed boxed as Int16, in the order tooth image, paint
						// category, surface mask.
						key.ToothImageId = (Int16)m_keyValues[0];
						key.PaintCategoryId =  (Int16)m_keyValues[1];
						key.SurfaceBitMask =  (Int16)m_keyValues[2];
						m_keyStruct = key;
						// 6 bytes: three Int16 values of 2 bytes each.
						m_keyLength = 6;
						m_indexOffset = 1; // #define PAINTIDSURRID_ID ((PRIMARY_INDEX * MAX_DAT_INDEXES) +1)
					}
					break;
			}
		}

		/// <summary>
		/// Both fields are built by SetupMarshallElement. They are typed as object because each
		/// table category uses its own key and record struct types.
		/// </summary>
		private object m_keyStruct;
		private object m_dataStruct;
		private Type m_type;
		private string m_tableName;
		/// <summary>
		/// Compared by exact string against SELECT_BY_PKEY, SELECT_ALL and the named procedures
		/// throughout the class.
		/// </summary>
		internal string m_procedureName;

		//
		//	singleton da tbls -- reused from pass to pass
		//

		private static DataTable m_procedureCodeTable = null;
		/// <summary>
		/// These tables are shared by every instance and created on the first row of their kind.
		/// Rows come from NewRow and no code here adds them, so each table serves only as a schema.
		/// </summary>
		private static DataTable m_noteTable = null;
		private static DataTable m_clinicalNoteTable = null;
		private static DataTable m_signatureTable = null;
		private static DataTable m_ConsentFormTable = null;
		private static DataTable m_clinicalSupportTable = null;
		private static DataTable m_procedureLogTable = null;
		private static DataTable m_PaintXTable = null;
		/// <summary>
		/// Name-to-index lookup filled on the first GetTableNumberFromName call and shared by all
		/// instances.
		/// </summary>
		private static Hashtable m_nameToEnumMapping = null;
		/// <summary>
		/// Stays Unsupported unless the constructor resolves a known table name.
		/// </summary>
		private ERallatoTableNumber m_eTableNumber = ERallatoTableNumber.Unsupported;
		private	object[] m_keyValues = null;
		/// <summary>
		/// -1 marks a value not yet set up, which the KeyLength and IndexOffset getters test.
		/// Keyless setups set both values to 0.
		/// </summary>
		private int m_keyLength = -1;
		private int m_indexOffset = -1;
	}
}
