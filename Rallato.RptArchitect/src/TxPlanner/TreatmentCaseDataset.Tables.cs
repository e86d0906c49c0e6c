/*
 * Builds the fourteen typed tables of the treatment-case data set in the constructor and exposes
 * each through a read-only property. Every table derives from ReportTable, which turns a
 * comma-separated column list into columns through ReportDataSet.AddColumns and adds typed row
 * creation, indexing and adding. Each table's NewRowFromBuilder override makes NewRow return that
 * table's own row class. A caller therefore gets a typed row with NewTypedRow, fills it, then adds
 * it with AddRow. The per-column properties look columns up by name, so the column-list strings
 * and the accessor names must stay in step.
 */
using System.Data;

namespace Rallato.RptArchitect.TxPlanner {
    /// <summary>
    /// The treatment-case report data: the data set body and its tables, each with the columns its
    /// typed rows read.
    /// </summary>
    public partial class TreatmentCaseDataset : global::System.Data.DataSet {
        /// <summary>
        /// One field per table, assigned in the constructor below; the matching properties return
        /// these same instances, so rows added through a property go into the table the data set
        /// holds.
        /// </summary>
        private BenefitRowsDataTable tableBenefitRows;
        private CaseDataDataTable tableCaseData;
        private PatientDataDataTable tablePatientData;
        private PatientEducationDataTable tablePatientEducation;
        private PrimInsBenefitsDataTable tablePrimInsBenefits;
        private ProcedureDataDataTable tableProcedureData;
        private ReportDataDataTable tableReportData;
        private ReportMarginsDataTable tableReportMargins;
        private ReportOptionsDataTable tableReportOptions;
        private SecInsBenefitsDataTable tableSecInsBenefits;
        private SignedConsentDataTable tableSignedConsent;
        private SnapshotsDataTable tableSnapshots;
        private TotalRowsDataTable tableTotalRows;
        private TotalsDataDataTable tableTotalsData;

        /// <summary>
        /// Adds the tables to Tables in a fixed order, so Tables[0] is BenefitRows and Tables[13]
        /// is TotalsData; anything that reaches a table by index depends on this order. Table names
        /// must be unique within the set, or Tables.Add throws DuplicateNameException.
        /// </summary>
        public TreatmentCaseDataset() {
            this.DataSetName = "TreatmentCaseDataset";
            // The assignment inside the call stores the table in its field and adds that same
            // object, so the field and the Tables entry are one instance.
            this.Tables.Add(this.tableBenefitRows = new BenefitRowsDataTable());
            this.Tables.Add(this.tableCaseData = new CaseDataDataTable());
            this.Tables.Add(this.tablePatientData = new PatientDataDataTable());
            this.Tables.Add(this.tablePatientEducation = new PatientEducationDataTable());
            this.Tables.Add(this.tablePrimInsBenefits = new PrimInsBenefitsDataTable());
            this.Tables.Add(this.tableProcedureData = new ProcedureDataDataTable());
            this.Tables.Add(this.tableReportData = new ReportDataDataTable());
            this.Tables.Add(this.tableReportMargins = new ReportMarginsDataTable());
            this.Tables.Add(this.tableReportOptions = new ReportOptionsDataTable());
            this.Tables.Add(this.tableSecInsBenefits = new SecInsBenefitsDataTable());
            this.Tables.Add(this.tableSignedConsent = new SignedConsentDataTable());
            this.Tables.Add(this.tableSnapshots = new SnapshotsDataTable());
            this.Tables.Add(this.tableTotalRows = new TotalRowsDataTable());
            this.Tables.Add(this.tableTotalsData = new TotalsDataDataTable());
        }

        /// <summary>
        /// Getter only: through these properties the tables can be filled and cleared, but not
        /// replaced by other instances.
        /// </summary>
        public BenefitRowsDataTable BenefitRows { get { return this.tableBenefitRows; } }
        public CaseDataDataTable CaseData { get { return this.tableCaseData; } }
        public PatientDataDataTable PatientData { get { return this.tablePatientData; } }
        public PatientEducationDataTable PatientEducation { get { return this.tablePatientEducation; } }
        public PrimInsBenefitsDataTable PrimInsBenefits { get { return this.tablePrimInsBenefits; } }
        public ProcedureDataDataTable ProcedureData { get { return this.tableProcedureData; } }
        public ReportDataDataTable ReportData { get { return this.tableReportData; } }
        public ReportMarginsDataTable ReportMargins { get { return this.tableReportMargins; } }
        public ReportOptionsDataTable ReportOptions { get { return this.tableReportOptions; } }
        public SecInsBenefitsDataTable SecInsBenefits { get { return this.tableSecInsBenefits; } }
        public SignedConsentDataTable SignedConsent { get { return this.tableSignedConsent; } }
        public SnapshotsDataTable Snapshots { get { return this.tableSnapshots; } }
        public TotalRowsDataTable TotalRows { get { return this.tableTotalRows; } }
        public TotalsDataDataTable TotalsData { get { return this.tableTotalsData; } }

        /// <summary>A table of the data set: its columns from a column list, its rows typed.</summary>
        public abstract class ReportTable<TRow> : DataTable where TRow : DataRow {
            /// <summary>
            /// The column list goes to ReportDataSet.AddColumns before any row exists. Adding a
            /// column means adding its entry to the derived table's string and, if a typed accessor
            /// is wanted, a matching property. Entries are written as a name, optionally followed
            /// by a colon and a type word such as decimal, int, bool or bytes.
            /// </summary>
            protected ReportTable(string name, string columns) : base(name) {
                ReportDataSet.AddColumns(this, columns);
            }
            /// <summary>
            /// Counts every entry in Rows, including rows marked deleted whose removal has not yet
            /// been accepted.
            /// </summary>
            public int Count { get { return this.Rows.Count; } }
            /// <summary>
            /// The index runs from 0 to Count - 1; outside that range Rows throws
            /// IndexOutOfRangeException. The cast holds because each derived table's
            /// NewRowFromBuilder builds a TRow.
            /// </summary>
            public TRow this[int index] { get { return (TRow)this.Rows[index]; } }
            /// <summary>
            /// Pass a row from this table's NewTypedRow. Rows.Add throws ArgumentException for a
            /// row that already belongs to this table or to another one, and a row that is created
            /// but never added is not part of the table.
            /// </summary>
            public void AddRow(TRow row) { this.Rows.Add(row); }
            /// <summary>
            /// NewRow builds a detached row with this table's columns, and it does so through
            /// NewRowFromBuilder, so the cast to TRow succeeds for the derived tables here. The row
            /// is not in Rows until AddRow is called.
            /// </summary>
            public TRow NewTypedRow() { return (TRow)this.NewRow(); }
            /// <summary>
            /// Tells DataTable which row class it holds; this must match the class that
            /// NewRowFromBuilder creates.
            /// </summary>
            protected override global::System.Type GetRowType() { return typeof(TRow); }
        }

        public partial class ProcedureDataRow {
            /// <summary>
            /// Keeps Table already cast to ProcedureDataDataTable, so the row's other members can
            /// use the typed table without casting again.
            /// </summary>
            private ProcedureDataDataTable tableProcedureData;

            /// <summary>
            /// The table's NewRowFromBuilder calls this with the builder that DataTable supplies.
            /// The constructor is internal, so code outside the assembly can create these rows only
            /// through the table's NewRow.
            /// </summary>
            internal ProcedureDataRow(global::System.Data.DataRowBuilder rb) : base(rb) {
                // base(rb) has already attached the row to its table, so for a row built by
                // ProcedureDataDataTable this cast cannot fail.
                this.tableProcedureData = ((ProcedureDataDataTable)(this.Table));
            }
        }

        public class BenefitRowsDataTable : ReportTable<BenefitRowsRow> {
            public BenefitRowsDataTable() : base("BenefitRows", "RowName, PrimaryValue:decimal, SecValue:decimal, FamPrimaryValue:decimal, FamSecValue:decimal") { }
            /// <summary>
            /// Without this override, NewRow would return a plain DataRow and the cast in
            /// NewTypedRow would throw InvalidCastException; each table below repeats the override
            /// for its own row class.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BenefitRowsRow(builder); }
            /// <summary>
            /// Columns[name] returns null when no column has that name, so after a rename in the
            /// list string a stale accessor fails only later, at its caller, with a
            /// NullReferenceException.
            /// </summary>
            public DataColumn RowNameColumn { get { return this.Columns["RowName"]; } }
            public DataColumn PrimaryValueColumn { get { return this.Columns["PrimaryValue"]; } }
            public DataColumn SecValueColumn { get { return this.Columns["SecValue"]; } }
            public DataColumn FamPrimaryValueColumn { get { return this.Columns["FamPrimaryValue"]; } }
            public DataColumn FamSecValueColumn { get { return this.Columns["FamSecValue"]; } }
        }

        public class CaseDataDataTable : ReportTable<CaseDataRow> {
            public CaseDataDataTable() : base("CaseData", "CaseName, Status, Priority, FinanceStatus, CaseNote, LinkedNames") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CaseDataRow(builder); }
            public DataColumn CaseNameColumn { get { return this.Columns["CaseName"]; } }
            public DataColumn StatusColumn { get { return this.Columns["Status"]; } }
            public DataColumn PriorityColumn { get { return this.Columns["Priority"]; } }
            public DataColumn FinanceStatusColumn { get { return this.Columns["FinanceStatus"]; } }
            public DataColumn CaseNoteColumn { get { return this.Columns["CaseNote"]; } }
            public DataColumn LinkedNamesColumn { get { return this.Columns["LinkedNames"]; } }
        }

        public class PatientDataDataTable : ReportTable<PatientDataRow> {
            /// <summary>
            /// Birthday carries no type suffix, so it takes whatever type AddColumns gives bare
            /// names, not decimal or bool. The same holds for Date, PatDate, provDate,
            /// BenefitsExpire and SBenefitsExpire.
            /// </summary>
            public PatientDataDataTable() : base("PatientData", "PatName, Birthday, ChartNum, SSNum") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PatientDataRow(builder); }
            public DataColumn PatNameColumn { get { return this.Columns["PatName"]; } }
            public DataColumn BirthdayColumn { get { return this.Columns["Birthday"]; } }
            public DataColumn ChartNumColumn { get { return this.Columns["ChartNum"]; } }
            public DataColumn SSNumColumn { get { return this.Columns["SSNum"]; } }
        }

        public class PatientEducationDataTable : ReportTable<PatientEducationRow> {
            public PatientEducationDataTable() : base("PatientEducation", "PatEdImage:bytes, UseLargeImage:bool, TopicTitle, PatEdText") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PatientEducationRow(builder); }
            public DataColumn PatEdImageColumn { get { return this.Columns["PatEdImage"]; } }
            public DataColumn UseLargeImageColumn { get { return this.Columns["UseLargeImage"]; } }
            public DataColumn TopicTitleColumn { get { return this.Columns["TopicTitle"]; } }
            public DataColumn PatEdTextColumn { get { return this.Columns["PatEdText"]; } }
        }

        public class PrimInsBenefitsDataTable : ReportTable<PrimInsBenefitsRow> {
            /// <summary>
            /// The Fam amounts follow the individual amounts in the same order. SecInsBenefits
            /// repeats this list with an S prefix and ends with SecondaryInsName instead of
            /// PrimaryInsName. Column i of one table therefore corresponds to column i of the
            /// other: 16 columns each, and BenefitsExpire and the name are the only entries without
            /// decimal.
            /// </summary>
            public PrimInsBenefitsDataTable() : base("PrimInsBenefits", "AnnualPlanBenefits:decimal, PaidBenefitsYTD:decimal, PendingInsEstYTD:decimal, EstBenefitsRemaining:decimal, BenefitsExpire, OwedYTD_Standard:decimal, OwedYTD_Preventive:decimal, OwedYTD_Other:decimal, FamAnnualBenefits:decimal, FamPaidBenefitsYTD:decimal, FamPendingInsEstYTD:decimal, FamEstBenefitsRemaining:decimal, FamOwedYTD_Standard:decimal, FamOwedYTD_Preventive:decimal, FamOwedYTD_Other:decimal, PrimaryInsName") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PrimInsBenefitsRow(builder); }
            public DataColumn AnnualPlanBenefitsColumn { get { return this.Columns["AnnualPlanBenefits"]; } }
            public DataColumn PaidBenefitsYTDColumn { get { return this.Columns["PaidBenefitsYTD"]; } }
            public DataColumn PendingInsEstYTDColumn { get { return this.Columns["PendingInsEstYTD"]; } }
            public DataColumn EstBenefitsRemainingColumn { get { return this.Columns["EstBenefitsRemaining"]; } }
            /// <summary>
            /// Untyped, unlike the decimal amounts around it, so values stored here are not
            /// converted to decimal.
            /// </summary>
            public DataColumn BenefitsExpireColumn { get { return this.Columns["BenefitsExpire"]; } }
            public DataColumn OwedYTD_StandardColumn { get { return this.Columns["OwedYTD_Standard"]; } }
            public DataColumn OwedYTD_PreventiveColumn { get { return this.Columns["OwedYTD_Preventive"]; } }
            public DataColumn OwedYTD_OtherColumn { get { return this.Columns["OwedYTD_Other"]; } }
            public DataColumn FamAnnualBenefitsColumn { get { return this.Columns["FamAnnualBenefits"]; } }
            public DataColumn FamPaidBenefitsYTDColumn { get { return this.Columns["FamPaidBenefitsYTD"]; } }
            public DataColumn FamPendingInsEstYTDColumn { get { return this.Columns["FamPendingInsEstYTD"]; } }
            public DataColumn FamEstBenefitsRemainingColumn { get { return this.Columns["FamEstBenefitsRemaining"]; } }
            public DataColumn FamOwedYTD_StandardColumn { get { return this.Columns["FamOwedYTD_Standard"]; } }
            public DataColumn FamOwedYTD_PreventiveColumn { get { return this.Columns["FamOwedYTD_Preventive"]; } }
            public DataColumn FamOwedYTD_OtherColumn { get { return this.Columns["FamOwedYTD_Other"]; } }
            public DataColumn PrimaryInsNameColumn { get { return this.Columns["PrimaryInsName"]; } }
        }

        public class ProcedureDataDataTable : ReportTable<ProcedureDataRow> {
            /// <summary>
            /// Fee, PatPortion, PrimIns, SecIns and FeeSched are decimal, so amounts stay exact in
            /// cents. CaseId is the only int column, and no relation or constraint is set up in
            /// this file to tie it to CaseData.
            /// </summary>
            public ProcedureDataDataTable() : base("ProcedureData", "ProcCode, Provider, Description, Fee:decimal, PatPortion:decimal, PrimIns:decimal, SecIns:decimal, FeeSched:decimal, CaseId:int, Note") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ProcedureDataRow(builder); }
            public DataColumn ProcCodeColumn { get { return this.Columns["ProcCode"]; } }
            public DataColumn ProviderColumn { get { return this.Columns["Provider"]; } }
            public DataColumn DescriptionColumn { get { return this.Columns["Description"]; } }
            public DataColumn FeeColumn { get { return this.Columns["Fee"]; } }
            public DataColumn PatPortionColumn { get { return this.Columns["PatPortion"]; } }
            public DataColumn PrimInsColumn { get { return this.Columns["PrimIns"]; } }
            public DataColumn SecInsColumn { get { return this.Columns["SecIns"]; } }
            public DataColumn FeeSchedColumn { get { return this.Columns["FeeSched"]; } }
            /// <summary>
            /// Because the column is int-typed, DataTable converts an assigned value to int and
            /// throws when it cannot. Like other columns, it holds DBNull until it is set.
            /// </summary>
            public DataColumn CaseIdColumn { get { return this.Columns["CaseId"]; } }
            public DataColumn NoteColumn { get { return this.Columns["Note"]; } }
        }

        public class ReportDataDataTable : ReportTable<ReportDataRow> {
            /// <summary>
            /// ToothGraphic is the only bytes column here. This Provider column is separate from
            /// the one in ProcedureData, because column names only have to be unique within one
            /// table.
            /// </summary>
            public ReportDataDataTable() : base("ReportData", "Date, Provider, Phone, Address1, Address2, CityStateZip, FeeSchedName, ToothGraphic:bytes") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReportDataRow(builder); }
            public DataColumn DateColumn { get { return this.Columns["Date"]; } }
            public DataColumn ProviderColumn { get { return this.Columns["Provider"]; } }
            public DataColumn PhoneColumn { get { return this.Columns["Phone"]; } }
            public DataColumn Address1Column { get { return this.Columns["Address1"]; } }
            public DataColumn Address2Column { get { return this.Columns["Address2"]; } }
            public DataColumn CityStateZipColumn { get { return this.Columns["CityStateZip"]; } }
            public DataColumn FeeSchedNameColumn { get { return this.Columns["FeeSchedName"]; } }
            public DataColumn ToothGraphicColumn { get { return this.Columns["ToothGraphic"]; } }
        }

        public class ReportMarginsDataTable : ReportTable<ReportMarginsRow> {
            /// <summary>
            /// Each image column has its own Use flag in a separate column, so a row can hold an
            /// image while its flag is false; the two values are read independently.
            /// </summary>
            public ReportMarginsDataTable() : base("ReportMargins", "TopImage:bytes, BottomImage:bytes, UseTopImage:bool, UseBottomImage:bool") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReportMarginsRow(builder); }
            public DataColumn TopImageColumn { get { return this.Columns["TopImage"]; } }
            public DataColumn BottomImageColumn { get { return this.Columns["BottomImage"]; } }
            public DataColumn UseTopImageColumn { get { return this.Columns["UseTopImage"]; } }
            public DataColumn UseBottomImageColumn { get { return this.Columns["UseBottomImage"]; } }
        }

        public class ReportOptionsDataTable : ReportTable<ReportOptionsRow> {
            /// <summary>
            /// Mostly bool switches, plus three int columns: ProcRed, ProcGreen and ProcBlue. The
            /// accessors below look up these exact entries, ShowFamilyBenifits as written included,
            /// so changing an entry here without changing its accessor makes that accessor return
            /// null.
            /// </summary>
            public ReportOptionsDataTable() : base("ReportOptions", "ShowFinanceStatus:bool, ShowPatBalance:bool, ShowFamilyBalance:bool, ShowCaseNote:bool, ShowDate:bool, ShowVisit:bool, ShowToothString:bool, ShowSurface:bool, ShowProcCode:bool, ShowProviderId:bool, ShowDescription:bool, ShowFee:bool, ShowPatPortion:bool, ShowPrimInsPortion:bool, ShowSecInsPortion:bool, ShowFeeSchedule:bool, PrintSubtotals:bool, ShowSSNum:bool, ShowChartNum:bool, ShowBirthday:bool, ShowSnapshots:bool, ShowSignedConsent:bool, ProcRed:int, ProcGreen:int, ProcBlue:int, ShowPatEd:bool, ShowProcNotes:bool, ShowFamilyBenifits:bool, ShowInsEstimates:bool, ShowInsBenefits:bool") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReportOptionsRow(builder); }
            public DataColumn ShowFinanceStatusColumn { get { return this.Columns["ShowFinanceStatus"]; } }
            public DataColumn ShowPatBalanceColumn { get { return this.Columns["ShowPatBalance"]; } }
            public DataColumn ShowFamilyBalanceColumn { get { return this.Columns["ShowFamilyBalance"]; } }
            public DataColumn ShowCaseNoteColumn { get { return this.Columns["ShowCaseNote"]; } }
            public DataColumn ShowDateColumn { get { return this.Columns["ShowDate"]; } }
            public DataColumn ShowVisitColumn { get { return this.Columns["ShowVisit"]; } }
            public DataColumn ShowToothStringColumn { get { return this.Columns["ShowToothString"]; } }
            public DataColumn ShowSurfaceColumn { get { return this.Columns["ShowSurface"]; } }
            public DataColumn ShowProcCodeColumn { get { return this.Columns["ShowProcCode"]; } }
            public DataColumn ShowProviderIdColumn { get { return this.Columns["ShowProviderId"]; } }
            public DataColumn ShowDescriptionColumn { get { return this.Columns["ShowDescription"]; } }
            public DataColumn ShowFeeColumn { get { return this.Columns["ShowFee"]; } }
            public DataColumn ShowPatPortionColumn { get { return this.Columns["ShowPatPortion"]; } }
            public DataColumn ShowPrimInsPortionColumn { get { return this.Columns["ShowPrimInsPortion"]; } }
            public DataColumn ShowSecInsPortionColumn { get { return this.Columns["ShowSecInsPortion"]; } }
            public DataColumn ShowFeeScheduleColumn { get { return this.Columns["ShowFeeSchedule"]; } }
            public DataColumn PrintSubtotalsColumn { get { return this.Columns["PrintSubtotals"]; } }
            public DataColumn ShowSSNumColumn { get { return this.Columns["ShowSSNum"]; } }
            public DataColumn ShowChartNumColumn { get { return this.Columns["ShowChartNum"]; } }
            public DataColumn ShowBirthdayColumn { get { return this.Columns["ShowBirthday"]; } }
            public DataColumn ShowSnapshotsColumn { get { return this.Columns["ShowSnapshots"]; } }
            public DataColumn ShowSignedConsentColumn { get { return this.Columns["ShowSignedConsent"]; } }
            /// <summary>
            /// An int-typed column, so a fractional or non-numeric value cannot be stored without
            /// conversion; no range is set on the column here.
            /// </summary>
            public DataColumn ProcRedColumn { get { return this.Columns["ProcRed"]; } }
            public DataColumn ProcGreenColumn { get { return this.Columns["ProcGreen"]; } }
            public DataColumn ProcBlueColumn { get { return this.Columns["ProcBlue"]; } }
            public DataColumn ShowPatEdColumn { get { return this.Columns["ShowPatEd"]; } }
            public DataColumn ShowProcNotesColumn { get { return this.Columns["ShowProcNotes"]; } }
            public DataColumn ShowFamilyBenifitsColumn { get { return this.Columns["ShowFamilyBenifits"]; } }
            public DataColumn ShowInsEstimatesColumn { get { return this.Columns["ShowInsEstimates"]; } }
            public DataColumn ShowInsBenefitsColumn { get { return this.Columns["ShowInsBenefits"]; } }
        }

        public class SecInsBenefitsDataTable : ReportTable<SecInsBenefitsRow> {
            public SecInsBenefitsDataTable() : base("SecInsBenefits", "SAnnualPlanBenefits:decimal, SPaidBenefitsYTD:decimal, SPendingInsEstYTD:decimal, SEstBenefitsRemaining:decimal, SBenefitsExpire, SOwedYTD_Standard:decimal, SOwedYTD_Preventive:decimal, SOwedYTD_Other:decimal, SFamAnnualBenefits:decimal, SFamPaidBenefitsYTD:decimal, SFamPendingInsEstYTD:decimal, SFamEstBenefitsRemaining:decimal, SFamOwedYTD_Standard:decimal, SFamOwedYTD_Preventive:decimal, SFamOwedYTD_Other:decimal, SecondaryInsName") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SecInsBenefitsRow(builder); }
            public DataColumn SAnnualPlanBenefitsColumn { get { return this.Columns["SAnnualPlanBenefits"]; } }
            public DataColumn SPaidBenefitsYTDColumn { get { return this.Columns["SPaidBenefitsYTD"]; } }
            public DataColumn SPendingInsEstYTDColumn { get { return this.Columns["SPendingInsEstYTD"]; } }
            public DataColumn SEstBenefitsRemainingColumn { get { return this.Columns["SEstBenefitsRemaining"]; } }
            public DataColumn SBenefitsExpireColumn { get { return this.Columns["SBenefitsExpire"]; } }
            public DataColumn SOwedYTD_StandardColumn { get { return this.Columns["SOwedYTD_Standard"]; } }
            public DataColumn SOwedYTD_PreventiveColumn { get { return this.Columns["SOwedYTD_Preventive"]; } }
            public DataColumn SOwedYTD_OtherColumn { get { return this.Columns["SOwedYTD_Other"]; } }
            public DataColumn SFamAnnualBenefitsColumn { get { return this.Columns["SFamAnnualBenefits"]; } }
            public DataColumn SFamPaidBenefitsYTDColumn { get { return this.Columns["SFamPaidBenefitsYTD"]; } }
            public DataColumn SFamPendingInsEstYTDColumn { get { return this.Columns["SFamPendingInsEstYTD"]; } }
            public DataColumn SFamEstBenefitsRemainingColumn { get { return this.Columns["SFamEstBenefitsRemaining"]; } }
            public DataColumn SFamOwedYTD_StandardColumn { get { return this.Columns["SFamOwedYTD_Standard"]; } }
            public DataColumn SFamOwedYTD_PreventiveColumn { get { return this.Columns["SFamOwedYTD_Preventive"]; } }
            public DataColumn SFamOwedYTD_OtherColumn { get { return this.Columns["SFamOwedYTD_Other"]; } }
            public DataColumn SecondaryInsNameColumn { get { return this.Columns["SecondaryInsName"]; } }
        }

        public class SignedConsentDataTable : ReportTable<SignedConsentRow> {
            public SignedConsentDataTable() : base("SignedConsent", "ReportTitle, ProcedureText, PatientName, PatSignature:bytes, PatDate, ProvName, ProvSignature:bytes, provDate, ShowPatSig:bool, ShowProvSig:bool") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SignedConsentRow(builder); }
            public DataColumn ReportTitleColumn { get { return this.Columns["ReportTitle"]; } }
            public DataColumn ProcedureTextColumn { get { return this.Columns["ProcedureText"]; } }
            public DataColumn PatientNameColumn { get { return this.Columns["PatientName"]; } }
            public DataColumn PatSignatureColumn { get { return this.Columns["PatSignature"]; } }
            public DataColumn PatDateColumn { get { return this.Columns["PatDate"]; } }
            public DataColumn ProvNameColumn { get { return this.Columns["ProvName"]; } }
            public DataColumn ProvSignatureColumn { get { return this.Columns["ProvSignature"]; } }
            /// <summary>
            /// Lookup by name falls back to a case-insensitive match when there is no exact match,
            /// so this would still find ProvDate. If two names differed only in case, the lookup
            /// would throw.
            /// </summary>
            public DataColumn provDateColumn { get { return this.Columns["provDate"]; } }
            public DataColumn ShowPatSigColumn { get { return this.Columns["ShowPatSig"]; } }
            public DataColumn ShowProvSigColumn { get { return this.Columns["ShowProvSig"]; } }
        }

        public class SnapshotsDataTable : ReportTable<SnapshotsRow> {
            /// <summary>
            /// Two image-and-text pairs per row: Image1 with Text1 and Image2 with Text2.
            /// </summary>
            public SnapshotsDataTable() : base("Snapshots", "Image1:bytes, Text1, Image2:bytes, Text2") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SnapshotsRow(builder); }
            public DataColumn Image1Column { get { return this.Columns["Image1"]; } }
            public DataColumn Text1Column { get { return this.Columns["Text1"]; } }
            public DataColumn Image2Column { get { return this.Columns["Image2"]; } }
            public DataColumn Text2Column { get { return this.Columns["Text2"]; } }
        }

        public class TotalRowsDataTable : ReportTable<TotalRowsRow> {
            /// <summary>
            /// RowValue has no type suffix, unlike the decimal amounts in TotalsData and
            /// BenefitRows, so a value here is stored under the type given to bare entries.
            /// </summary>
            public TotalRowsDataTable() : base("TotalRows", "RowName, RowValue") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TotalRowsRow(builder); }
            public DataColumn RowNameColumn { get { return this.Columns["RowName"]; } }
            public DataColumn RowValueColumn { get { return this.Columns["RowValue"]; } }
        }

        public class TotalsDataDataTable : ReportTable<TotalsDataRow> {
            /// <summary>
            /// Seven decimal amounts and one untyped column, AdjName. With decimal, 0.10 + 0.20
            /// sums to exactly 0.30, which double does not.
            /// </summary>
            public TotalsDataDataTable() : base("TotalsData", "TreatmentPlan:decimal, Deductible:decimal, EstInsPay:decimal, EstPatPay:decimal, Adjustment:decimal, AdjName, PatBalance:decimal, FamBalance:decimal") { }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TotalsDataRow(builder); }
            public DataColumn TreatmentPlanColumn { get { return this.Columns["TreatmentPlan"]; } }
            public DataColumn DeductibleColumn { get { return this.Columns["Deductible"]; } }
            public DataColumn EstInsPayColumn { get { return this.Columns["EstInsPay"]; } }
            public DataColumn EstPatPayColumn { get { return this.Columns["EstPatPay"]; } }
            public DataColumn AdjustmentColumn { get { return this.Columns["Adjustment"]; } }
            public DataColumn AdjNameColumn { get { return this.Columns["AdjName"]; } }
            public DataColumn PatBalanceColumn { get { return this.Columns["PatBalance"]; } }
            public DataColumn FamBalanceColumn { get { return this.Columns["FamBalance"]; } }
        }
    }
}
