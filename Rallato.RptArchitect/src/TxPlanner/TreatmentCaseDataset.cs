/*
 * Typed row classes give several tables of the TreatmentCaseDataset DataSet named, strongly typed
 * access to their cells, built on the base DataRow indexer. A row with a typed constructor caches
 * its owning typed table when it is built and reads column objects from that table, so properties
 * and helpers address cells by DataColumn rather than by name string. Property getters cast the
 * stored object to the column's CLR type and turn the InvalidCastException raised by a DBNull cell
 * into a StrongTypingException, while setters write straight through the indexer. Paired IsXNull
 * and SetXNull methods let callers test for and store DBNull, so a caller should test before
 * reading any column that may be empty.
 */
namespace Rallato.RptArchitect.TxPlanner {
    
    
    public partial class TreatmentCaseDataset : global::System.Data.DataSet {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ProcedureDataRow : global::System.Data.DataRow {

            /// <summary>
            /// Reports whether ProcCode holds DBNull by handing DataRow.IsNull the column object
            /// kept on tableProcedureData. DebuggerNonUserCode makes the debugger step over this
            /// and the other small accessors here when only user code is being debugged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProcCodeNull() {
                // Passing the DataColumn instead of its name skips a lookup in the table's column
                // collection on each call.
                return this.IsNull(this.tableProcedureData.ProcCodeColumn);
            }
            
            /// <summary>
            /// Clears ProcCode by storing Convert.DBNull, which is DBNull.Value. The write goes
            /// through the DataRow indexer, so it raises ColumnChanging and ColumnChanged and moves
            /// an Unchanged row to Modified, exactly as assigning a real value would.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProcCodeNull() {
                // If this column has AllowDBNull set to false, the assignment throws
                // NoNullAllowedException instead of clearing the cell.
                this[this.tableProcedureData.ProcCodeColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// This Provider check reads the ProcedureData column. ReportDataRow has its own
            /// IsProviderNull that checks the ReportData column, and the two never refer to the
            /// same cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProviderNull() {
                return this.IsNull(this.tableProcedureData.ProviderColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the procedure's Provider cell; a later IsProviderNull call on this
            /// same row then returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProviderNull() {
                this[this.tableProcedureData.ProviderColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True only when Description holds DBNull. An empty string is a real value, so a row
            /// with Description set to "" reports false here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableProcedureData.DescriptionColumn);
            }
            
            /// <summary>
            /// Writes DBNull rather than an empty string, so IsDescriptionNull afterwards
            /// distinguishes this row from one holding "".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableProcedureData.DescriptionColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Tells an absent fee from a zero fee. A row whose Fee was cleared with SetFeeNull
            /// returns true, while a row holding 0 returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFeeNull() {
                return this.IsNull(this.tableProcedureData.FeeColumn);
            }
            
            /// <summary>
            /// Marks the fee as absent. Any code that later reads the cell as a number must check
            /// IsFeeNull first, or the typed cast will fail on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFeeNull() {
                this[this.tableProcedureData.FeeColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Checks PatPortion for DBNull with the same IsNull call used by the other helpers in
            /// this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPatPortionNull() {
                return this.IsNull(this.tableProcedureData.PatPortionColumn);
            }
            
            /// <summary>
            /// Clears PatPortion. Inside BeginEdit and EndEdit the DBNull lands in the Proposed
            /// version and only becomes Current when the edit ends.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPatPortionNull() {
                this[this.tableProcedureData.PatPortionColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// True when the PrimIns cell holds DBNull, whatever value type the column declares.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimInsNull() {
                return this.IsNull(this.tableProcedureData.PrimInsColumn);
            }
            
            /// <summary>
            /// Stores DBNull in PrimIns through the indexer, so the change is tracked in RowState
            /// like any other edit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimInsNull() {
                this[this.tableProcedureData.PrimInsColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Same check as IsPrimInsNull, applied to the SecIns column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecInsNull() {
                return this.IsNull(this.tableProcedureData.SecInsColumn);
            }
            
            /// <summary>
            /// Clears SecIns. On a row that is detached from its table this still sets the cell,
            /// but there is no RowState change to track until the row is added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSecInsNull() {
                this[this.tableProcedureData.SecInsColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Reports whether FeeSched holds DBNull. ReportDataRow keeps a separate FeeSchedName
            /// column with its own helper.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFeeSchedNull() {
                return this.IsNull(this.tableProcedureData.FeeSchedColumn);
            }
            
            /// <summary>
            /// Stores DBNull in FeeSched; the cell stays DBNull until a value is written again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFeeSchedNull() {
                this[this.tableProcedureData.FeeSchedColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks CaseId for DBNull. A row with no case id set reports true once the cell holds
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaseIdNull() {
                return this.IsNull(this.tableProcedureData.CaseIdColumn);
            }
            
            /// <summary>
            /// Clears CaseId. If the table uses this column in a unique or foreign-key constraint,
            /// the constraint rules apply to the DBNull write too.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCaseIdNull() {
                this[this.tableProcedureData.CaseIdColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Lets a caller test Note for DBNull without reading and casting the value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNoteNull() {
                return this.IsNull(this.tableProcedureData.NoteColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Note, the last of this row's clear helpers; every one of them
            /// writes Convert.DBNull through the same indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNoteNull() {
                this[this.tableProcedureData.NoteColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PatientDataRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owning table, set once in the constructor, so the accessors can reach
            /// PatNameColumn and the other column objects without casting Table again.
            /// </summary>
            private PatientDataDataTable tablePatientData;

            /// <summary>
            /// Internal, so rows are built from a DataRowBuilder supplied by the typed table, for
            /// example through its row-creation path. base(rb) runs first and ties the row to its
            /// table before the body reads Table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PatientDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws InvalidCastException if the builder belongs to a table that is
                // not a PatientDataDataTable, so each PatientDataRow is bound to that table type.
                this.tablePatientData = ((PatientDataDataTable)(this.Table));
            }

            /// <summary>
            /// Reads the cell and casts it to string. If the cell holds DBNull the cast fails and a
            /// StrongTypingException is thrown instead; it names the column and table and keeps the
            /// cast error as InnerException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PatName {
                get {
                    // The try wraps only the read and cast, so the conversion is limited to
                    // failures of that single step.
                    try {
                        return ((string)(this[this.tablePatientData.PatNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Callers that might meet an empty cell avoid this throw by calling
                        // IsPatNameNull before reading.
                        throw new global::System.Data.StrongTypingException("The value for column \'PatName\' in table \'PatientData\' is DBNull.", e);
                    }
                }
                // Writes through the DataRow indexer, so it raises the column-change events, marks
                // an Unchanged row Modified, and goes through the column's type and constraint
                // checks.
                set {
                    this[this.tablePatientData.PatNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Birthday is stored and returned as text, not DateTime. Any parsing or date
            /// formatting has to happen in the caller; this row only casts to string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Birthday {
                get {
                    try {
                        return ((string)(this[this.tablePatientData.BirthdayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // A Birthday cell holding DBNull ends here. For example, after
                        // SetBirthdayNull the getter throws, while IsBirthdayNull returns true.
                        throw new global::System.Data.StrongTypingException("The value for column \'Birthday\' in table \'PatientData\' is DBNull.", e);
                    }
                }
                set {
                    // Stores the string exactly as passed; no date validation happens at this
                    // point.
                    this[this.tablePatientData.BirthdayColumn] = value;
                }
            }
            
            /// <summary>
            /// ChartNum is handled as a string, so leading zeros or letters pass through unchanged
            /// on both read and write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ChartNum {
                get {
                    try {
                        return ((string)(this[this.tablePatientData.ChartNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ChartNum\' in table \'PatientData\' is DBNull.", e);
                    }
                }
                set {
                    // Writes the chart number through the indexer; constraints on the column, such
                    // as MaxLength or uniqueness, are checked at this assignment.
                    this[this.tablePatientData.ChartNumColumn] = value;
                }
            }
            
            /// <summary>
            /// SSNum is a string column read the same way as the others: cast on get, with a DBNull
            /// cell becoming a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SSNum {
                get {
                    try {
                        return ((string)(this[this.tablePatientData.SSNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSNum\' in table \'PatientData\' is DBNull.", e);
                    }
                }
                set {
                    // Stores the string as given; this row applies no formatting or masking to it.
                    this[this.tablePatientData.SSNumColumn] = value;
                }
            }

            /// <summary>
            /// Returns true when PatName holds DBNull. Check it before reading the PatName property
            /// to avoid its StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPatNameNull() {
                return this.IsNull(this.tablePatientData.PatNameColumn);
            }
            
            /// <summary>
            /// Sets PatName to DBNull. Reading PatName afterwards throws until a string is assigned
            /// again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPatNameNull() {
                this[this.tablePatientData.PatNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the Birthday getter: true means a read would throw StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBirthdayNull() {
                return this.IsNull(this.tablePatientData.BirthdayColumn);
            }
            
            /// <summary>
            /// Clears Birthday to DBNull. This is the only way this row offers to empty the cell,
            /// since the setter takes a string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBirthdayNull() {
                this[this.tablePatientData.BirthdayColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when ChartNum holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsChartNumNull() {
                return this.IsNull(this.tablePatientData.ChartNumColumn);
            }
            
            /// <summary>
            /// Stores DBNull in ChartNum. A column that disallows DBNull rejects this with
            /// NoNullAllowedException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetChartNumNull() {
                this[this.tablePatientData.ChartNumColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the SSNum getter against the DBNull cast failure.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSSNumNull() {
                return this.IsNull(this.tablePatientData.SSNumColumn);
            }
            
            /// <summary>
            /// Clears SSNum with DBNull, the last helper pair in PatientDataRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSSNumNull() {
                this[this.tablePatientData.SSNumColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ReportDataRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Cached typed table. The ReportData accessors read their column objects, such as
            /// DateColumn and ToothGraphicColumn, from this field.
            /// </summary>
            private ReportDataDataTable tableReportData;

            /// <summary>
            /// Built only from a DataRowBuilder. The cast after base(rb) binds the row to a
            /// ReportDataDataTable and fails for any other table type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReportDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableReportData = ((ReportDataDataTable)(this.Table));
            }

            /// <summary>
            /// Date is a string column, so whatever text was stored is returned unchanged. A DBNull
            /// cell raises StrongTypingException instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Date {
                get {
                    try {
                        // A cast from a DBNull object to string throws InvalidCastException, which
                        // the catch below turns into the typed exception.
                        return ((string)(this[this.tableReportData.DateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Date\' in table \'ReportData\' is DBNull.", e);
                    }
                }
                set {
                    // Writes the date text through the indexer with its change tracking and
                    // events.
                    this[this.tableReportData.DateColumn] = value;
                }
            }
            
            /// <summary>
            /// Provider in ReportData is a string. It is read and written separately from the
            /// Provider column of ProcedureData.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Provider {
                get {
                    try {
                        return ((string)(this[this.tableReportData.ProviderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Provider\' in table \'ReportData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportData.ProviderColumn] = value;
                }
            }
            
            /// <summary>
            /// Phone is stored as text, so separators and spacing survive a write and read
            /// unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Phone {
                get {
                    try {
                        return ((string)(this[this.tableReportData.PhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Phone\' in table \'ReportData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportData.PhoneColumn] = value;
                }
            }
            
            /// <summary>
            /// Address1 and Address2 are separate string columns, each with its own DBNull helpers,
            /// so either can be empty while the other holds a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address1 {
                get {
                    try {
                        return ((string)(this[this.tableReportData.Address1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address1\' in table \'ReportData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportData.Address1Column] = value;
                }
            }
            
            /// <summary>
            /// Second address line. It is read the same way as Address1 and throws
            /// StrongTypingException only when its own cell holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address2 {
                get {
                    try {
                        return ((string)(this[this.tableReportData.Address2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address2\' in table \'ReportData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportData.Address2Column] = value;
                }
            }
            
            /// <summary>
            /// CityStateZip holds one combined string; this row does not split or validate its
            /// parts.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CityStateZip {
                get {
                    try {
                        return ((string)(this[this.tableReportData.CityStateZipColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CityStateZip\' in table \'ReportData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportData.CityStateZipColumn] = value;
                }
            }
            
            /// <summary>
            /// FeeSchedName is text in ReportData and is unrelated to the FeeSched helpers on
            /// ProcedureDataRow apart from the name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FeeSchedName {
                get {
                    try {
                        return ((string)(this[this.tableReportData.FeeSchedNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FeeSchedName\' in table \'ReportData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportData.FeeSchedNameColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter casts the cell's object to byte[] and returns it. A DBNull image fails
            /// the cast the same way string and decimal cells do.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] ToothGraphic {
                get {
                    try {
                        // The cast checks only that the object is a byte array; the bytes are not
                        // inspected here.
                        return ((byte[])(this[this.tableReportData.ToothGraphicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ToothGraphic\' in table \'ReportData\' is DBNull.", e);
                    }
                }
                set {
                    // Stores the array through the indexer. Passing a byte[] of length 0 stores an
                    // empty array, not DBNull; use SetToothGraphicNull to mark the image absent.
                    this[this.tableReportData.ToothGraphicColumn] = value;
                }
            }

            /// <summary>
            /// True when Date holds DBNull, so the Date getter would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateNull() {
                return this.IsNull(this.tableReportData.DateColumn);
            }
            
            /// <summary>
            /// Clears Date to DBNull through the tracked indexer write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateNull() {
                this[this.tableReportData.DateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks the ReportData Provider cell only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProviderNull() {
                return this.IsNull(this.tableReportData.ProviderColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the report's Provider cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProviderNull() {
                this[this.tableReportData.ProviderColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the Phone getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhoneNull() {
                return this.IsNull(this.tableReportData.PhoneColumn);
            }
            
            /// <summary>
            /// Sets Phone to DBNull; IsPhoneNull then returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhoneNull() {
                this[this.tableReportData.PhoneColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the first address line holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddress1Null() {
                return this.IsNull(this.tableReportData.Address1Column);
            }
            
            /// <summary>
            /// Clears Address1 without touching Address2.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddress1Null() {
                this[this.tableReportData.Address1Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the second address line holds DBNull. This is the usual test for a
            /// one-line address.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddress2Null() {
                return this.IsNull(this.tableReportData.Address2Column);
            }
            
            /// <summary>
            /// Clears Address2 independently of Address1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddress2Null() {
                this[this.tableReportData.Address2Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the CityStateZip getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCityStateZipNull() {
                return this.IsNull(this.tableReportData.CityStateZipColumn);
            }
            
            /// <summary>
            /// Stores DBNull in CityStateZip.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCityStateZipNull() {
                this[this.tableReportData.CityStateZipColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when FeeSchedName holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFeeSchedNameNull() {
                return this.IsNull(this.tableReportData.FeeSchedNameColumn);
            }
            
            /// <summary>
            /// Clears FeeSchedName to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFeeSchedNameNull() {
                this[this.tableReportData.FeeSchedNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Lets a caller check for a missing image before reading ToothGraphic, whose getter
            /// throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsToothGraphicNull() {
                return this.IsNull(this.tableReportData.ToothGraphicColumn);
            }
            
            /// <summary>
            /// Marks the image as absent. This is the way to empty the cell, as opposed to storing
            /// a zero-length array.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetToothGraphicNull() {
                this[this.tableReportData.ToothGraphicColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TotalsDataRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Cached TotalsDataDataTable used by the getters and setters below to reach their
            /// columns.
            /// </summary>
            private TotalsDataDataTable tableTotalsData;

            /// <summary>
            /// Binds the row to its typed totals table; a row built for another table type fails
            /// the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TotalsDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTotalsData = ((TotalsDataDataTable)(this.Table));
            }

            /// <summary>
            /// (decimal) here unboxes the cell's object, so the cell must hold a boxed decimal.
            /// DBNull fails the unboxing and becomes a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal TreatmentPlan {
                get {
                    try {
                        // For example, after setting TreatmentPlan to 1250.00m, reading it back
                        // returns 1250.00m. After SetTreatmentPlanNull, the same read throws.
                        return ((decimal)(this[this.tableTotalsData.TreatmentPlanColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TreatmentPlan\' in table \'TotalsData\' is DBNull.", e);
                    }
                }
                set {
                    // Boxes the decimal into the cell through the indexer, so the value read back
                    // by the getter unboxes cleanly.
                    this[this.tableTotalsData.TreatmentPlanColumn] = value;
                }
            }
            
            /// <summary>
            /// Deductible follows the same decimal pattern as TreatmentPlan. Nothing in this row
            /// computes it from other columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Deductible {
                get {
                    try {
                        return ((decimal)(this[this.tableTotalsData.DeductibleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Deductible\' in table \'TotalsData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalsData.DeductibleColumn] = value;
                }
            }
            
            /// <summary>
            /// EstInsPay is a stored decimal; this row keeps no relation between it and EstPatPay
            /// or TreatmentPlan.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal EstInsPay {
                get {
                    try {
                        return ((decimal)(this[this.tableTotalsData.EstInsPayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EstInsPay\' in table \'TotalsData\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning, for example, 80.00m here changes only EstInsPay; the other totals
                    // are left as they were.
                    this[this.tableTotalsData.EstInsPayColumn] = value;
                }
            }
            
            /// <summary>
            /// EstPatPay is read and written independently, with the same
            /// DBNull-to-StrongTypingException conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal EstPatPay {
                get {
                    try {
                        return ((decimal)(this[this.tableTotalsData.EstPatPayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EstPatPay\' in table \'TotalsData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalsData.EstPatPayColumn] = value;
                }
            }
            
            /// <summary>
            /// Adjustment is a decimal amount. Its text label lives in the separate AdjName column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Adjustment {
                get {
                    try {
                        return ((decimal)(this[this.tableTotalsData.AdjustmentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Adjustment\' in table \'TotalsData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalsData.AdjustmentColumn] = value;
                }
            }
            
            /// <summary>
            /// AdjName is the one string column in TotalsData, so its getter casts to string rather
            /// than unboxing a decimal.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string AdjName {
                get {
                    try {
                        return ((string)(this[this.tableTotalsData.AdjNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AdjName\' in table \'TotalsData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalsData.AdjNameColumn] = value;
                }
            }
            
            /// <summary>
            /// PatBalance is stored decimal data read by unboxing; a DBNull cell throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PatBalance {
                get {
                    try {
                        return ((decimal)(this[this.tableTotalsData.PatBalanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PatBalance\' in table \'TotalsData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalsData.PatBalanceColumn] = value;
                }
            }
            
            /// <summary>
            /// FamBalance is a separate decimal cell. This row does not derive it from PatBalance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamBalance {
                get {
                    try {
                        return ((decimal)(this[this.tableTotalsData.FamBalanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FamBalance\' in table \'TotalsData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalsData.FamBalanceColumn] = value;
                }
            }

            /// <summary>
            /// True when TreatmentPlan holds DBNull. A zero total is a real value and reports
            /// false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTreatmentPlanNull() {
                return this.IsNull(this.tableTotalsData.TreatmentPlanColumn);
            }
            
            /// <summary>
            /// Stores DBNull in TreatmentPlan, after which its getter throws until a decimal is
            /// assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTreatmentPlanNull() {
                this[this.tableTotalsData.TreatmentPlanColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the Deductible getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeductibleNull() {
                return this.IsNull(this.tableTotalsData.DeductibleColumn);
            }
            
            /// <summary>
            /// Clears Deductible to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeductibleNull() {
                this[this.tableTotalsData.DeductibleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when EstInsPay holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEstInsPayNull() {
                return this.IsNull(this.tableTotalsData.EstInsPayColumn);
            }
            
            /// <summary>
            /// Clears EstInsPay.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEstInsPayNull() {
                this[this.tableTotalsData.EstInsPayColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the EstPatPay getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEstPatPayNull() {
                return this.IsNull(this.tableTotalsData.EstPatPayColumn);
            }
            
            /// <summary>
            /// Clears EstPatPay to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEstPatPayNull() {
                this[this.tableTotalsData.EstPatPayColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when Adjustment holds DBNull, independent of whether AdjName is set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAdjustmentNull() {
                return this.IsNull(this.tableTotalsData.AdjustmentColumn);
            }
            
            /// <summary>
            /// Clears the adjustment amount only; AdjName is left as it is.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAdjustmentNull() {
                this[this.tableTotalsData.AdjustmentColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Guards the AdjName string getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAdjNameNull() {
                return this.IsNull(this.tableTotalsData.AdjNameColumn);
            }
            
            /// <summary>
            /// Clears AdjName to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAdjNameNull() {
                this[this.tableTotalsData.AdjNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when PatBalance holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPatBalanceNull() {
                return this.IsNull(this.tableTotalsData.PatBalanceColumn);
            }
            
            /// <summary>
            /// Clears PatBalance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPatBalanceNull() {
                this[this.tableTotalsData.PatBalanceColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when FamBalance holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamBalanceNull() {
                return this.IsNull(this.tableTotalsData.FamBalanceColumn);
            }
            
            /// <summary>
            /// Clears FamBalance, the last helper pair in TotalsDataRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamBalanceNull() {
                this[this.tableTotalsData.FamBalanceColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PrimInsBenefitsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owning table for benefit rows, cached so the many decimal accessors below can
            /// reach their columns directly.
            /// </summary>
            private PrimInsBenefitsDataTable tablePrimInsBenefits;

            /// <summary>
            /// Binds the row to a PrimInsBenefitsDataTable; any other table type fails the cast
            /// after base(rb).
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PrimInsBenefitsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePrimInsBenefits = ((PrimInsBenefitsDataTable)(this.Table));
            }

            /// <summary>
            /// Unboxes the stored decimal. A DBNull cell turns into a StrongTypingException that
            /// names AnnualPlanBenefits.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal AnnualPlanBenefits {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.AnnualPlanBenefitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The two literals are joined into one message string; splitting them only
                        // wraps the long line.
                        throw new global::System.Data.StrongTypingException("The value for column \'AnnualPlanBenefits\' in table \'PrimInsBenefits\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.AnnualPlanBenefitsColumn] = value;
                }
            }
            
            /// <summary>
            /// PaidBenefitsYTD is a stored decimal; this row does not add or subtract it from other
            /// benefit columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PaidBenefitsYTD {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.PaidBenefitsYTDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PaidBenefitsYTD\' in table \'PrimInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.PaidBenefitsYTDColumn] = value;
                }
            }
            
            /// <summary>
            /// PendingInsEstYTD follows the same unboxing read and direct write as the other
            /// amounts here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PendingInsEstYTD {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.PendingInsEstYTDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PendingInsEstYTD\' in table \'PrimInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.PendingInsEstYTDColumn] = value;
                }
            }
            
            /// <summary>
            /// EstBenefitsRemaining is stored, not computed. Writing AnnualPlanBenefits or
            /// PaidBenefitsYTD does not update it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal EstBenefitsRemaining {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.EstBenefitsRemainingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EstBenefitsRemaining\' in table \'PrimInsBenefits\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.EstBenefitsRemainingColumn] = value;
                }
            }
            
            /// <summary>
            /// BenefitsExpire is kept as a string, so no date parsing happens in this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BenefitsExpire {
                get {
                    try {
                        return ((string)(this[this.tablePrimInsBenefits.BenefitsExpireColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BenefitsExpire\' in table \'PrimInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.BenefitsExpireColumn] = value;
                }
            }
            
            /// <summary>
            /// OwedYTD_Standard, OwedYTD_Preventive and OwedYTD_Other are three independent decimal
            /// cells, each with its own DBNull failure on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OwedYTD_Standard {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.OwedYTD_StandardColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwedYTD_Standard\' in table \'PrimInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.OwedYTD_StandardColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read pattern as OwedYTD_Standard, applied to the preventive column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OwedYTD_Preventive {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.OwedYTD_PreventiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwedYTD_Preventive\' in table \'PrimInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.OwedYTD_PreventiveColumn] = value;
                }
            }
            
            /// <summary>
            /// Third of the OwedYTD amounts, read by unboxing like the others.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal OwedYTD_Other {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.OwedYTD_OtherColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OwedYTD_Other\' in table \'PrimInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.OwedYTD_OtherColumn] = value;
                }
            }
            
            /// <summary>
            /// The Fam-prefixed columns form a second set of decimals that parallels the individual
            /// benefit columns, with identical get and set handling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamAnnualBenefits {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.FamAnnualBenefitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FamAnnualBenefits\' in table \'PrimInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.FamAnnualBenefitsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamPaidBenefitsYTD {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.FamPaidBenefitsYTDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Here an empty literal is concatenated after the message; the resulting
                        // text still ends with "DBNull.".
                        throw new global::System.Data.StrongTypingException("The value for column \'FamPaidBenefitsYTD\' in table \'PrimInsBenefits\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.FamPaidBenefitsYTDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamPendingInsEstYTD {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.FamPendingInsEstYTDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FamPendingInsEstYTD\' in table \'PrimInsBenefits\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.FamPendingInsEstYTDColumn] = value;
                }
            }
            
            /// <summary>
            /// FamEstBenefitsRemaining is stored like EstBenefitsRemaining and is not derived from
            /// the other Fam columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamEstBenefitsRemaining {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.FamEstBenefitsRemainingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FamEstBenefitsRemaining\' in table \'PrimInsBenefits\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.FamEstBenefitsRemainingColumn] = value;
                }
            }
            
            /// <summary>
            /// Family counterpart of OwedYTD_Standard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamOwedYTD_Standard {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.FamOwedYTD_StandardColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FamOwedYTD_Standard\' in table \'PrimInsBenefits\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.FamOwedYTD_StandardColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamOwedYTD_Preventive {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.FamOwedYTD_PreventiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FamOwedYTD_Preventive\' in table \'PrimInsBenefits\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.FamOwedYTD_PreventiveColumn] = value;
                }
            }
            
            /// <summary>
            /// Family counterpart of OwedYTD_Other; it is read by unboxing and throws on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamOwedYTD_Other {
                get {
                    try {
                        return ((decimal)(this[this.tablePrimInsBenefits.FamOwedYTD_OtherColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FamOwedYTD_Other\' in table \'PrimInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.FamOwedYTD_OtherColumn] = value;
                }
            }
            
            /// <summary>
            /// PrimaryInsName is the string column in this table, so its getter casts to string
            /// instead of unboxing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PrimaryInsName {
                get {
                    try {
                        return ((string)(this[this.tablePrimInsBenefits.PrimaryInsNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrimaryInsName\' in table \'PrimInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePrimInsBenefits.PrimaryInsNameColumn] = value;
                }
            }

            /// <summary>
            /// True when AnnualPlanBenefits holds DBNull. Testing this first avoids the
            /// StrongTypingException from its getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAnnualPlanBenefitsNull() {
                return this.IsNull(this.tablePrimInsBenefits.AnnualPlanBenefitsColumn);
            }
            
            /// <summary>
            /// Stores DBNull in AnnualPlanBenefits through the tracked indexer write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAnnualPlanBenefitsNull() {
                this[this.tablePrimInsBenefits.AnnualPlanBenefitsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when PaidBenefitsYTD holds DBNull. A year with no payments stored as 0 reports
            /// false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPaidBenefitsYTDNull() {
                return this.IsNull(this.tablePrimInsBenefits.PaidBenefitsYTDColumn);
            }
            
            /// <summary>
            /// Clears PaidBenefitsYTD to DBNull, so reading the property throws until a decimal is
            /// assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPaidBenefitsYTDNull() {
                this[this.tablePrimInsBenefits.PaidBenefitsYTDColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
