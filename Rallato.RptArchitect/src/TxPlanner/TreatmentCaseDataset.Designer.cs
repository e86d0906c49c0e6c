namespace Rallato.RptArchitect.TxPlanner {
    public partial class TreatmentCaseDataset : global::System.Data.DataSet {
        public partial class ReportOptionsRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowToothString {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowToothStringColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowToothString\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowToothStringColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowSurface {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowSurfaceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowSurface\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowSurfaceColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowProcCode {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowProcCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowProcCode\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowProcCodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowProviderId {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowProviderIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowProviderId\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowProviderIdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowDescription {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowDescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowDescription\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowDescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowFee {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowFeeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowFee\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowFeeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowPatPortion {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowPatPortionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowPatPortion\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowPatPortionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowPrimInsPortion {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowPrimInsPortionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowPrimInsPortion\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowPrimInsPortionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowSecInsPortion {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowSecInsPortionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowSecInsPortion\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowSecInsPortionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowFeeSchedule {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowFeeScheduleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowFeeSchedule\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowFeeScheduleColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool PrintSubtotals {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.PrintSubtotalsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrintSubtotals\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.PrintSubtotalsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowSSNum {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowSSNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowSSNum\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowSSNumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowChartNum {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowChartNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowChartNum\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowChartNumColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowBirthday {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowBirthdayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowBirthday\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowBirthdayColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowSnapshots {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowSnapshotsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowSnapshots\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowSnapshotsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowSignedConsent {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowSignedConsentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowSignedConsent\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowSignedConsentColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ProcRed {
                get {
                    try {
                        return ((int)(this[this.tableReportOptions.ProcRedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProcRed\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ProcRedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ProcGreen {
                get {
                    try {
                        return ((int)(this[this.tableReportOptions.ProcGreenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProcGreen\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ProcGreenColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ProcBlue {
                get {
                    try {
                        return ((int)(this[this.tableReportOptions.ProcBlueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProcBlue\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ProcBlueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowPatEd {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowPatEdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowPatEd\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowPatEdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowProcNotes {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowProcNotesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowProcNotes\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowProcNotesColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowFamilyBenifits {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowFamilyBenifitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowFamilyBenifits\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowFamilyBenifitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowInsEstimates {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowInsEstimatesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowInsEstimates\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowInsEstimatesColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowInsBenefits {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowInsBenefitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowInsBenefits\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowInsBenefitsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowFinanceStatusNull() {
                return this.IsNull(this.tableReportOptions.ShowFinanceStatusColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowFinanceStatusNull() {
                this[this.tableReportOptions.ShowFinanceStatusColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowPatBalanceNull() {
                return this.IsNull(this.tableReportOptions.ShowPatBalanceColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowPatBalanceNull() {
                this[this.tableReportOptions.ShowPatBalanceColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowFamilyBalanceNull() {
                return this.IsNull(this.tableReportOptions.ShowFamilyBalanceColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowFamilyBalanceNull() {
                this[this.tableReportOptions.ShowFamilyBalanceColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowCaseNoteNull() {
                return this.IsNull(this.tableReportOptions.ShowCaseNoteColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowCaseNoteNull() {
                this[this.tableReportOptions.ShowCaseNoteColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowDateNull() {
                return this.IsNull(this.tableReportOptions.ShowDateColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowDateNull() {
                this[this.tableReportOptions.ShowDateColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowVisitNull() {
                return this.IsNull(this.tableReportOptions.ShowVisitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowVisitNull() {
                this[this.tableReportOptions.ShowVisitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowToothStringNull() {
                return this.IsNull(this.tableReportOptions.ShowToothStringColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowToothStringNull() {
                this[this.tableReportOptions.ShowToothStringColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowSurfaceNull() {
                return this.IsNull(this.tableReportOptions.ShowSurfaceColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowSurfaceNull() {
                this[this.tableReportOptions.ShowSurfaceColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowProcCodeNull() {
                return this.IsNull(this.tableReportOptions.ShowProcCodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowProcCodeNull() {
                this[this.tableReportOptions.ShowProcCodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowProviderIdNull() {
                return this.IsNull(this.tableReportOptions.ShowProviderIdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowProviderIdNull() {
                this[this.tableReportOptions.ShowProviderIdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowDescriptionNull() {
                return this.IsNull(this.tableReportOptions.ShowDescriptionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowDescriptionNull() {
                this[this.tableReportOptions.ShowDescriptionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowFeeNull() {
                return this.IsNull(this.tableReportOptions.ShowFeeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowFeeNull() {
                this[this.tableReportOptions.ShowFeeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowPatPortionNull() {
                return this.IsNull(this.tableReportOptions.ShowPatPortionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowPatPortionNull() {
                this[this.tableReportOptions.ShowPatPortionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowPrimInsPortionNull() {
                return this.IsNull(this.tableReportOptions.ShowPrimInsPortionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowPrimInsPortionNull() {
                this[this.tableReportOptions.ShowPrimInsPortionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowSecInsPortionNull() {
                return this.IsNull(this.tableReportOptions.ShowSecInsPortionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowSecInsPortionNull() {
                this[this.tableReportOptions.ShowSecInsPortionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowFeeScheduleNull() {
                return this.IsNull(this.tableReportOptions.ShowFeeScheduleColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowFeeScheduleNull() {
                this[this.tableReportOptions.ShowFeeScheduleColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrintSubtotalsNull() {
                return this.IsNull(this.tableReportOptions.PrintSubtotalsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrintSubtotalsNull() {
                this[this.tableReportOptions.PrintSubtotalsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowSSNumNull() {
                return this.IsNull(this.tableReportOptions.ShowSSNumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowSSNumNull() {
                this[this.tableReportOptions.ShowSSNumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowChartNumNull() {
                return this.IsNull(this.tableReportOptions.ShowChartNumColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowChartNumNull() {
                this[this.tableReportOptions.ShowChartNumColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowBirthdayNull() {
                return this.IsNull(this.tableReportOptions.ShowBirthdayColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowBirthdayNull() {
                this[this.tableReportOptions.ShowBirthdayColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowSnapshotsNull() {
                return this.IsNull(this.tableReportOptions.ShowSnapshotsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowSnapshotsNull() {
                this[this.tableReportOptions.ShowSnapshotsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowSignedConsentNull() {
                return this.IsNull(this.tableReportOptions.ShowSignedConsentColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowSignedConsentNull() {
                this[this.tableReportOptions.ShowSignedConsentColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProcRedNull() {
                return this.IsNull(this.tableReportOptions.ProcRedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProcRedNull() {
                this[this.tableReportOptions.ProcRedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProcGreenNull() {
                return this.IsNull(this.tableReportOptions.ProcGreenColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProcGreenNull() {
                this[this.tableReportOptions.ProcGreenColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProcBlueNull() {
                return this.IsNull(this.tableReportOptions.ProcBlueColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProcBlueNull() {
                this[this.tableReportOptions.ProcBlueColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowPatEdNull() {
                return this.IsNull(this.tableReportOptions.ShowPatEdColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowPatEdNull() {
                this[this.tableReportOptions.ShowPatEdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowProcNotesNull() {
                return this.IsNull(this.tableReportOptions.ShowProcNotesColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowProcNotesNull() {
                this[this.tableReportOptions.ShowProcNotesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowFamilyBenifitsNull() {
                return this.IsNull(this.tableReportOptions.ShowFamilyBenifitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowFamilyBenifitsNull() {
                this[this.tableReportOptions.ShowFamilyBenifitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowInsEstimatesNull() {
                return this.IsNull(this.tableReportOptions.ShowInsEstimatesColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowInsEstimatesNull() {
                this[this.tableReportOptions.ShowInsEstimatesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowInsBenefitsNull() {
                return this.IsNull(this.tableReportOptions.ShowInsBenefitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowInsBenefitsNull() {
                this[this.tableReportOptions.ShowInsBenefitsColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class BenefitRowsRow : global::System.Data.DataRow {
            private BenefitRowsDataTable tableBenefitRows;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BenefitRowsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBenefitRows = ((BenefitRowsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RowName {
                get {
                    try {
                        return ((string)(this[this.tableBenefitRows.RowNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RowName\' in table \'BenefitRows\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBenefitRows.RowNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal PrimaryValue {
                get {
                    try {
                        return ((decimal)(this[this.tableBenefitRows.PrimaryValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrimaryValue\' in table \'BenefitRows\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBenefitRows.PrimaryValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SecValue {
                get {
                    try {
                        return ((decimal)(this[this.tableBenefitRows.SecValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SecValue\' in table \'BenefitRows\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBenefitRows.SecValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamPrimaryValue {
                get {
                    try {
                        return ((decimal)(this[this.tableBenefitRows.FamPrimaryValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FamPrimaryValue\' in table \'BenefitRows\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBenefitRows.FamPrimaryValueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal FamSecValue {
                get {
                    try {
                        return ((decimal)(this[this.tableBenefitRows.FamSecValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FamSecValue\' in table \'BenefitRows\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBenefitRows.FamSecValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRowNameNull() {
                return this.IsNull(this.tableBenefitRows.RowNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRowNameNull() {
                this[this.tableBenefitRows.RowNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimaryValueNull() {
                return this.IsNull(this.tableBenefitRows.PrimaryValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimaryValueNull() {
                this[this.tableBenefitRows.PrimaryValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecValueNull() {
                return this.IsNull(this.tableBenefitRows.SecValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSecValueNull() {
                this[this.tableBenefitRows.SecValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamPrimaryValueNull() {
                return this.IsNull(this.tableBenefitRows.FamPrimaryValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamPrimaryValueNull() {
                this[this.tableBenefitRows.FamPrimaryValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamSecValueNull() {
                return this.IsNull(this.tableBenefitRows.FamSecValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamSecValueNull() {
                this[this.tableBenefitRows.FamSecValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TotalRowsRow : global::System.Data.DataRow {
            private TotalRowsDataTable tableTotalRows;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TotalRowsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTotalRows = ((TotalRowsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RowName {
                get {
                    try {
                        return ((string)(this[this.tableTotalRows.RowNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RowName\' in table \'TotalRows\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalRows.RowNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string RowValue {
                get {
                    try {
                        return ((string)(this[this.tableTotalRows.RowValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RowValue\' in table \'TotalRows\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalRows.RowValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRowNameNull() {
                return this.IsNull(this.tableTotalRows.RowNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRowNameNull() {
                this[this.tableTotalRows.RowNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRowValueNull() {
                return this.IsNull(this.tableTotalRows.RowValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRowValueNull() {
                this[this.tableTotalRows.RowValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PatientEducationRow : global::System.Data.DataRow {
            private PatientEducationDataTable tablePatientEducation;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PatientEducationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePatientEducation = ((PatientEducationDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PatEdText {
                get {
                    try {
                        return ((string)(this[this.tablePatientEducation.PatEdTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PatEdText\' in table \'PatientEducation\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientEducation.PatEdTextColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
