namespace Rallato.RptArchitect.TxPlanner {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class TreatmentCaseDataset : global::System.Data.DataSet {
        public partial class ReportMarginsRowChangeEvent : global::System.EventArgs {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public delegate void BenefitRowsRowChangeEventHandler(object sender, BenefitRowsRowChangeEvent e);
        
        public delegate void CaseDataRowChangeEventHandler(object sender, CaseDataRowChangeEvent e);
        
        public delegate void PatientDataRowChangeEventHandler(object sender, PatientDataRowChangeEvent e);
        
        public delegate void PatientEducationRowChangeEventHandler(object sender, PatientEducationRowChangeEvent e);
        
        public delegate void PrimInsBenefitsRowChangeEventHandler(object sender, PrimInsBenefitsRowChangeEvent e);
        
        public delegate void ProcedureDataRowChangeEventHandler(object sender, ProcedureDataRowChangeEvent e);
        
        public delegate void ReportDataRowChangeEventHandler(object sender, ReportDataRowChangeEvent e);
        
        public delegate void ReportMarginsRowChangeEventHandler(object sender, ReportMarginsRowChangeEvent e);
        
        public delegate void ReportOptionsRowChangeEventHandler(object sender, ReportOptionsRowChangeEvent e);
        
        public delegate void SecInsBenefitsRowChangeEventHandler(object sender, SecInsBenefitsRowChangeEvent e);
        
        public delegate void SignedConsentRowChangeEventHandler(object sender, SignedConsentRowChangeEvent e);
        
        public delegate void SnapshotsRowChangeEventHandler(object sender, SnapshotsRowChangeEvent e);
        
        public delegate void TotalRowsRowChangeEventHandler(object sender, TotalRowsRowChangeEvent e);
        
        public delegate void TotalsDataRowChangeEventHandler(object sender, TotalsDataRowChangeEvent e);
    }
}

#pragma warning restore 1591
