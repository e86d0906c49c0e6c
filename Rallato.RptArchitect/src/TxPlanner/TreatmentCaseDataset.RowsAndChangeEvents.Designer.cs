namespace Rallato.RptArchitect.TxPlanner {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TreatmentCaseDataset : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PatientEducationRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public byte[] PatEdImage {
                get {
                    try {
                        return ((byte[])(this[this.tablePatientEducation.PatEdImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PatEdImage\' in table \'PatientEducation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientEducation.PatEdImageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool UseLargeImage {
                get {
                    try {
                        return ((bool)(this[this.tablePatientEducation.UseLargeImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseLargeImage\' in table \'PatientEducation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientEducation.UseLargeImageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string TopicTitle {
                get {
                    try {
                        return ((string)(this[this.tablePatientEducation.TopicTitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TopicTitle\' in table \'PatientEducation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientEducation.TopicTitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPatEdTextNull() {
                return this.IsNull(this.tablePatientEducation.PatEdTextColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPatEdTextNull() {
                this[this.tablePatientEducation.PatEdTextColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPatEdImageNull() {
                return this.IsNull(this.tablePatientEducation.PatEdImageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPatEdImageNull() {
                this[this.tablePatientEducation.PatEdImageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUseLargeImageNull() {
                return this.IsNull(this.tablePatientEducation.UseLargeImageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUseLargeImageNull() {
                this[this.tablePatientEducation.UseLargeImageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTopicTitleNull() {
                return this.IsNull(this.tablePatientEducation.TopicTitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTopicTitleNull() {
                this[this.tablePatientEducation.TopicTitleColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SignedConsentRow : global::System.Data.DataRow {
            
            private SignedConsentDataTable tableSignedConsent;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal SignedConsentRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSignedConsent = ((SignedConsentDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ProcedureText {
                get {
                    try {
                        return ((string)(this[this.tableSignedConsent.ProcedureTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProcedureText\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.ProcedureTextColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string PatientName {
                get {
                    try {
                        return ((string)(this[this.tableSignedConsent.PatientNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PatientName\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.PatientNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public byte[] PatSignature {
                get {
                    try {
                        return ((byte[])(this[this.tableSignedConsent.PatSignatureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PatSignature\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.PatSignatureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string PatDate {
                get {
                    try {
                        return ((string)(this[this.tableSignedConsent.PatDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PatDate\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.PatDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ProvName {
                get {
                    try {
                        return ((string)(this[this.tableSignedConsent.ProvNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProvName\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.ProvNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public byte[] ProvSignature {
                get {
                    try {
                        return ((byte[])(this[this.tableSignedConsent.ProvSignatureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProvSignature\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.ProvSignatureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string provDate {
                get {
                    try {
                        return ((string)(this[this.tableSignedConsent.provDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'provDate\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.provDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string ReportTitle {
                get {
                    try {
                        return ((string)(this[this.tableSignedConsent.ReportTitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReportTitle\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.ReportTitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool ShowPatSig {
                get {
                    try {
                        return ((bool)(this[this.tableSignedConsent.ShowPatSigColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowPatSig\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.ShowPatSigColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool ShowProvSig {
                get {
                    try {
                        return ((bool)(this[this.tableSignedConsent.ShowProvSigColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowProvSig\' in table \'SignedConsent\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSignedConsent.ShowProvSigColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsProcedureTextNull() {
                return this.IsNull(this.tableSignedConsent.ProcedureTextColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetProcedureTextNull() {
                this[this.tableSignedConsent.ProcedureTextColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPatientNameNull() {
                return this.IsNull(this.tableSignedConsent.PatientNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPatientNameNull() {
                this[this.tableSignedConsent.PatientNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPatSignatureNull() {
                return this.IsNull(this.tableSignedConsent.PatSignatureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPatSignatureNull() {
                this[this.tableSignedConsent.PatSignatureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsPatDateNull() {
                return this.IsNull(this.tableSignedConsent.PatDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetPatDateNull() {
                this[this.tableSignedConsent.PatDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsProvNameNull() {
                return this.IsNull(this.tableSignedConsent.ProvNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetProvNameNull() {
                this[this.tableSignedConsent.ProvNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsProvSignatureNull() {
                return this.IsNull(this.tableSignedConsent.ProvSignatureColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetProvSignatureNull() {
                this[this.tableSignedConsent.ProvSignatureColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsprovDateNull() {
                return this.IsNull(this.tableSignedConsent.provDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetprovDateNull() {
                this[this.tableSignedConsent.provDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsReportTitleNull() {
                return this.IsNull(this.tableSignedConsent.ReportTitleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetReportTitleNull() {
                this[this.tableSignedConsent.ReportTitleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsShowPatSigNull() {
                return this.IsNull(this.tableSignedConsent.ShowPatSigColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetShowPatSigNull() {
                this[this.tableSignedConsent.ShowPatSigColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsShowProvSigNull() {
                return this.IsNull(this.tableSignedConsent.ShowProvSigColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetShowProvSigNull() {
                this[this.tableSignedConsent.ShowProvSigColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SnapshotsRow : global::System.Data.DataRow {
            
            private SnapshotsDataTable tableSnapshots;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal SnapshotsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSnapshots = ((SnapshotsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public byte[] Image1 {
                get {
                    try {
                        return ((byte[])(this[this.tableSnapshots.Image1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Image1\' in table \'Snapshots\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSnapshots.Image1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Text1 {
                get {
                    try {
                        return ((string)(this[this.tableSnapshots.Text1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Text1\' in table \'Snapshots\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSnapshots.Text1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public byte[] Image2 {
                get {
                    try {
                        return ((byte[])(this[this.tableSnapshots.Image2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Image2\' in table \'Snapshots\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSnapshots.Image2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string Text2 {
                get {
                    try {
                        return ((string)(this[this.tableSnapshots.Text2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Text2\' in table \'Snapshots\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSnapshots.Text2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsImage1Null() {
                return this.IsNull(this.tableSnapshots.Image1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetImage1Null() {
                this[this.tableSnapshots.Image1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsText1Null() {
                return this.IsNull(this.tableSnapshots.Text1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetText1Null() {
                this[this.tableSnapshots.Text1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsImage2Null() {
                return this.IsNull(this.tableSnapshots.Image2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetImage2Null() {
                this[this.tableSnapshots.Image2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsText2Null() {
                return this.IsNull(this.tableSnapshots.Text2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetText2Null() {
                this[this.tableSnapshots.Text2Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ReportMarginsRow : global::System.Data.DataRow {
            
            private ReportMarginsDataTable tableReportMargins;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ReportMarginsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableReportMargins = ((ReportMarginsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public byte[] TopImage {
                get {
                    try {
                        return ((byte[])(this[this.tableReportMargins.TopImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TopImage\' in table \'ReportMargins\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportMargins.TopImageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public byte[] BottomImage {
                get {
                    try {
                        return ((byte[])(this[this.tableReportMargins.BottomImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BottomImage\' in table \'ReportMargins\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportMargins.BottomImageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool UseTopImage {
                get {
                    try {
                        return ((bool)(this[this.tableReportMargins.UseTopImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseTopImage\' in table \'ReportMargins\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportMargins.UseTopImageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool UseBottomImage {
                get {
                    try {
                        return ((bool)(this[this.tableReportMargins.UseBottomImageColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseBottomImage\' in table \'ReportMargins\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportMargins.UseBottomImageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTopImageNull() {
                return this.IsNull(this.tableReportMargins.TopImageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTopImageNull() {
                this[this.tableReportMargins.TopImageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsBottomImageNull() {
                return this.IsNull(this.tableReportMargins.BottomImageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetBottomImageNull() {
                this[this.tableReportMargins.BottomImageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUseTopImageNull() {
                return this.IsNull(this.tableReportMargins.UseTopImageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUseTopImageNull() {
                this[this.tableReportMargins.UseTopImageColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsUseBottomImageNull() {
                return this.IsNull(this.tableReportMargins.UseBottomImageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetUseBottomImageNull() {
                this[this.tableReportMargins.UseBottomImageColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ProcedureDataRowChangeEvent : global::System.EventArgs {
            
            private ProcedureDataRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ProcedureDataRowChangeEvent(ProcedureDataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ProcedureDataRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PatientDataRowChangeEvent : global::System.EventArgs {
            
            private PatientDataRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public PatientDataRowChangeEvent(PatientDataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public PatientDataRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ReportDataRowChangeEvent : global::System.EventArgs {
            
            private ReportDataRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ReportDataRowChangeEvent(ReportDataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ReportDataRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TotalsDataRowChangeEvent : global::System.EventArgs {
            
            private TotalsDataRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TotalsDataRowChangeEvent(TotalsDataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TotalsDataRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PrimInsBenefitsRowChangeEvent : global::System.EventArgs {
            
            private PrimInsBenefitsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public PrimInsBenefitsRowChangeEvent(PrimInsBenefitsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public PrimInsBenefitsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SecInsBenefitsRowChangeEvent : global::System.EventArgs {
            
            private SecInsBenefitsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SecInsBenefitsRowChangeEvent(SecInsBenefitsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SecInsBenefitsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CaseDataRowChangeEvent : global::System.EventArgs {
            
            private CaseDataRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public CaseDataRowChangeEvent(CaseDataRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public CaseDataRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ReportOptionsRowChangeEvent : global::System.EventArgs {
            
            private ReportOptionsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ReportOptionsRowChangeEvent(ReportOptionsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ReportOptionsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class BenefitRowsRowChangeEvent : global::System.EventArgs {
            
            private BenefitRowsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public BenefitRowsRowChangeEvent(BenefitRowsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public BenefitRowsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TotalRowsRowChangeEvent : global::System.EventArgs {
            
            private TotalRowsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TotalRowsRowChangeEvent(TotalRowsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public TotalRowsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PatientEducationRowChangeEvent : global::System.EventArgs {
            
            private PatientEducationRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public PatientEducationRowChangeEvent(PatientEducationRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public PatientEducationRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SignedConsentRowChangeEvent : global::System.EventArgs {
            
            private SignedConsentRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SignedConsentRowChangeEvent(SignedConsentRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SignedConsentRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SnapshotsRowChangeEvent : global::System.EventArgs {
            
            private SnapshotsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SnapshotsRowChangeEvent(SnapshotsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public SnapshotsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ReportMarginsRowChangeEvent : global::System.EventArgs {
            
            private ReportMarginsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ReportMarginsRowChangeEvent(ReportMarginsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public ReportMarginsRow Row {
                get {
                    return this.eventRow;
                }
            }
        }
    }
}
