namespace Rallato.RptArchitect.TxPlanner
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Schema;

    [Serializable, ToolboxItem(true), DesignerCategory("code"), DebuggerStepThrough]
    public class PracticeCaseDataset : DataSet
    {
        private TitleDataDataTable tableTitleData;
        private RxCasesDataDataTable tableRxCasesData;
        private PracticeStatsDataTable tablePracticeStats;
        private PatientDataDataTable tablePatientData;
        private ProcedureDataDataTable tableProcedureData;
        private ReportOptionsDataTable tableReportOptions;
        private CaseHistoryDataTable tableCaseHistory;

        public PracticeCaseDataset()
        {
            this.InitClass();
            CollectionChangeEventHandler handler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += handler;
            base.Relations.CollectionChanged += handler;
        }

        protected PracticeCaseDataset(SerializationInfo info, StreamingContext context)
        {
            string s = (string) info.GetValue("XmlSchema", typeof(string));
            if (s != null)
            {
                DataSet dataSet = new DataSet();
                dataSet.ReadXmlSchema(new XmlTextReader(new StringReader(s)));
                if (dataSet.Tables["TitleData"] != null)
                {
                    base.Tables.Add(new TitleDataDataTable(dataSet.Tables["TitleData"]));
                }
                if (dataSet.Tables["RxCasesData"] != null)
                {
                    base.Tables.Add(new RxCasesDataDataTable(dataSet.Tables["RxCasesData"]));
                }
                if (dataSet.Tables["PracticeStats"] != null)
                {
                    base.Tables.Add(new PracticeStatsDataTable(dataSet.Tables["PracticeStats"]));
                }
                if (dataSet.Tables["PatientData"] != null)
                {
                    base.Tables.Add(new PatientDataDataTable(dataSet.Tables["PatientData"]));
                }
                if (dataSet.Tables["ProcedureData"] != null)
                {
                    base.Tables.Add(new ProcedureDataDataTable(dataSet.Tables["ProcedureData"]));
                }
                if (dataSet.Tables["ReportOptions"] != null)
                {
                    base.Tables.Add(new ReportOptionsDataTable(dataSet.Tables["ReportOptions"]));
                }
                if (dataSet.Tables["CaseHistory"] != null)
                {
                    base.Tables.Add(new CaseHistoryDataTable(dataSet.Tables["CaseHistory"]));
                }
                base.DataSetName = dataSet.DataSetName;
                base.Prefix = dataSet.Prefix;
                base.Namespace = dataSet.Namespace;
                base.Locale = dataSet.Locale;
                base.CaseSensitive = dataSet.CaseSensitive;
                base.EnforceConstraints = dataSet.EnforceConstraints;
                this.Merge(dataSet, false, MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                this.InitClass();
            }
            this.GetSerializationData(info, context);
            CollectionChangeEventHandler handler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += handler;
            base.Relations.CollectionChanged += handler;
        }

        public override DataSet Clone()
        {
            PracticeCaseDataset dataset = (PracticeCaseDataset) base.Clone();
            dataset.InitVars();
            return dataset;
        }

        protected override XmlSchema GetSchemaSerializable()
        {
            MemoryStream w = new MemoryStream();
            base.WriteXmlSchema(new XmlTextWriter(w, null));
            w.Position = 0L;
            return XmlSchema.Read(new XmlTextReader(w), null);
        }

        private void InitClass()
        {
            base.DataSetName = "PracticeCaseDataset";
            base.Prefix = "";
            base.Namespace = "http://tempuri.org/PracticeCaseDataset.xsd";
            base.Locale = new CultureInfo("en-US");
            base.CaseSensitive = false;
            base.EnforceConstraints = true;
            this.tableTitleData = new TitleDataDataTable();
            base.Tables.Add(this.tableTitleData);
            this.tableRxCasesData = new RxCasesDataDataTable();
            base.Tables.Add(this.tableRxCasesData);
            this.tablePracticeStats = new PracticeStatsDataTable();
            base.Tables.Add(this.tablePracticeStats);
            this.tablePatientData = new PatientDataDataTable();
            base.Tables.Add(this.tablePatientData);
            this.tableProcedureData = new ProcedureDataDataTable();
            base.Tables.Add(this.tableProcedureData);
            this.tableReportOptions = new ReportOptionsDataTable();
            base.Tables.Add(this.tableReportOptions);
            this.tableCaseHistory = new CaseHistoryDataTable();
            base.Tables.Add(this.tableCaseHistory);
        }

        internal void InitVars()
        {
            this.tableTitleData = (TitleDataDataTable) base.Tables["TitleData"];
            if (this.tableTitleData != null)
            {
                this.tableTitleData.InitVars();
            }
            this.tableRxCasesData = (RxCasesDataDataTable) base.Tables["RxCasesData"];
            if (this.tableRxCasesData != null)
            {
                this.tableRxCasesData.InitVars();
            }
            this.tablePracticeStats = (PracticeStatsDataTable) base.Tables["PracticeStats"];
            if (this.tablePracticeStats != null)
            {
                this.tablePracticeStats.InitVars();
            }
            this.tablePatientData = (PatientDataDataTable) base.Tables["PatientData"];
            if (this.tablePatientData != null)
            {
                this.tablePatientData.InitVars();
            }
            this.tableProcedureData = (ProcedureDataDataTable) base.Tables["ProcedureData"];
            if (this.tableProcedureData != null)
            {
                this.tableProcedureData.InitVars();
            }
            this.tableReportOptions = (ReportOptionsDataTable) base.Tables["ReportOptions"];
            if (this.tableReportOptions != null)
            {
                this.tableReportOptions.InitVars();
            }
            this.tableCaseHistory = (CaseHistoryDataTable) base.Tables["CaseHistory"];
            if (this.tableCaseHistory != null)
            {
                this.tableCaseHistory.InitVars();
            }
        }

        protected override void ReadXmlSerializable(XmlReader reader)
        {
            base.Reset();
            DataSet dataSet = new DataSet();
            dataSet.ReadXml(reader);
            if (dataSet.Tables["TitleData"] != null)
            {
                base.Tables.Add(new TitleDataDataTable(dataSet.Tables["TitleData"]));
            }
            if (dataSet.Tables["RxCasesData"] != null)
            {
                base.Tables.Add(new RxCasesDataDataTable(dataSet.Tables["RxCasesData"]));
            }
            if (dataSet.Tables["PracticeStats"] != null)
            {
                base.Tables.Add(new PracticeStatsDataTable(dataSet.Tables["PracticeStats"]));
            }
            if (dataSet.Tables["PatientData"] != null)
            {
                base.Tables.Add(new PatientDataDataTable(dataSet.Tables["PatientData"]));
            }
            if (dataSet.Tables["ProcedureData"] != null)
            {
                base.Tables.Add(new ProcedureDataDataTable(dataSet.Tables["ProcedureData"]));
            }
            if (dataSet.Tables["ReportOptions"] != null)
            {
                base.Tables.Add(new ReportOptionsDataTable(dataSet.Tables["ReportOptions"]));
            }
            if (dataSet.Tables["CaseHistory"] != null)
            {
                base.Tables.Add(new CaseHistoryDataTable(dataSet.Tables["CaseHistory"]));
            }
            base.DataSetName = dataSet.DataSetName;
            base.Prefix = dataSet.Prefix;
            base.Namespace = dataSet.Namespace;
            base.Locale = dataSet.Locale;
            base.CaseSensitive = dataSet.CaseSensitive;
            base.EnforceConstraints = dataSet.EnforceConstraints;
            this.Merge(dataSet, false, MissingSchemaAction.Add);
            this.InitVars();
        }

        private void SchemaChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                this.InitVars();
            }
        }

        private bool ShouldSerializeCaseHistory()
        {
            return false;
        }

        private bool ShouldSerializePatientData()
        {
            return false;
        }

        private bool ShouldSerializePracticeStats()
        {
            return false;
        }

        private bool ShouldSerializeProcedureData()
        {
            return false;
        }

        private bool ShouldSerializeReportOptions()
        {
            return false;
        }

        private bool ShouldSerializeRxCasesData()
        {
            return false;
        }

        private bool ShouldSerializeTitleData()
        {
            return false;
        }

        protected override bool ShouldSerializeRelations()
        {
            return false;
        }

        protected override bool ShouldSerializeTables()
        {
            return false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(false)]
        public CaseHistoryDataTable CaseHistory
        {
            get
            {
                return this.tableCaseHistory;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PatientDataDataTable PatientData
        {
            get
            {
                return this.tablePatientData;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PracticeStatsDataTable PracticeStats
        {
            get
            {
                return this.tablePracticeStats;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ProcedureDataDataTable ProcedureData
        {
            get
            {
                return this.tableProcedureData;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ReportOptionsDataTable ReportOptions
        {
            get
            {
                return this.tableReportOptions;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RxCasesDataDataTable RxCasesData
        {
            get
            {
                return this.tableRxCasesData;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TitleDataDataTable TitleData
        {
            get
            {
                return this.tableTitleData;
            }
        }

        [DebuggerStepThrough]
        public class CaseHistoryDataTable : DataTable, IEnumerable
        {
            private DataColumn columnCaseId;
            private DataColumn columnStatus;
            private DataColumn columnDate;
            private DataColumn columnComment;
            private PracticeCaseDataset.CaseHistoryRowChangeEventHandler caseHistoryRowChanged;
            private PracticeCaseDataset.CaseHistoryRowChangeEventHandler caseHistoryRowChanging;
            private PracticeCaseDataset.CaseHistoryRowChangeEventHandler caseHistoryRowDeleted;
            private PracticeCaseDataset.CaseHistoryRowChangeEventHandler caseHistoryRowDeleting;

            public event PracticeCaseDataset.CaseHistoryRowChangeEventHandler CaseHistoryRowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.caseHistoryRowChanged = (PracticeCaseDataset.CaseHistoryRowChangeEventHandler) Delegate.Combine(this.caseHistoryRowChanged, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.caseHistoryRowChanged = (PracticeCaseDataset.CaseHistoryRowChangeEventHandler) Delegate.Remove(this.caseHistoryRowChanged, value);
                }
            }

            public event PracticeCaseDataset.CaseHistoryRowChangeEventHandler CaseHistoryRowChanging
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.caseHistoryRowChanging = (PracticeCaseDataset.CaseHistoryRowChangeEventHandler) Delegate.Combine(this.caseHistoryRowChanging, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.caseHistoryRowChanging = (PracticeCaseDataset.CaseHistoryRowChangeEventHandler) Delegate.Remove(this.caseHistoryRowChanging, value);
                }
            }

            public event PracticeCaseDataset.CaseHistoryRowChangeEventHandler CaseHistoryRowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.caseHistoryRowDeleted = (PracticeCaseDataset.CaseHistoryRowChangeEventHandler) Delegate.Combine(this.caseHistoryRowDeleted, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.caseHistoryRowDeleted = (PracticeCaseDataset.CaseHistoryRowChangeEventHandler) Delegate.Remove(this.caseHistoryRowDeleted, value);
                }
            }

            public event PracticeCaseDataset.CaseHistoryRowChangeEventHandler CaseHistoryRowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.caseHistoryRowDeleting = (PracticeCaseDataset.CaseHistoryRowChangeEventHandler) Delegate.Combine(this.caseHistoryRowDeleting, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.caseHistoryRowDeleting = (PracticeCaseDataset.CaseHistoryRowChangeEventHandler) Delegate.Remove(this.caseHistoryRowDeleting, value);
                }
            }

            internal CaseHistoryDataTable() : base("CaseHistory")
            {
                this.InitClass();
            }

            internal CaseHistoryDataTable(DataTable table) : base(table.TableName)
            {
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    base.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    base.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    base.Namespace = table.Namespace;
                }
                base.Prefix = table.Prefix;
                base.MinimumCapacity = table.MinimumCapacity;
                base.DisplayExpression = table.DisplayExpression;
            }

            public void AddCaseHistoryRow(PracticeCaseDataset.CaseHistoryRow row)
            {
                base.Rows.Add(row);
            }

            public PracticeCaseDataset.CaseHistoryRow AddCaseHistoryRow(int CaseId, string Status, string Date, string Comment)
            {
                PracticeCaseDataset.CaseHistoryRow row = (PracticeCaseDataset.CaseHistoryRow) this.NewRow();
                row.ItemArray = new object[] { CaseId, Status, Date, Comment };
                base.Rows.Add(row);
                return row;
            }

            public override DataTable Clone()
            {
                PracticeCaseDataset.CaseHistoryDataTable table = (PracticeCaseDataset.CaseHistoryDataTable) base.Clone();
                table.InitVars();
                return table;
            }

            protected override DataTable CreateInstance()
            {
                return new PracticeCaseDataset.CaseHistoryDataTable();
            }

            public IEnumerator GetEnumerator()
            {
                return base.Rows.GetEnumerator();
            }

            private void InitClass()
            {
                this.columnCaseId = new DataColumn("CaseId", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCaseId);
                this.columnStatus = new DataColumn("Status", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnStatus);
                this.columnDate = new DataColumn("Date", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDate);
                this.columnComment = new DataColumn("Comment", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnComment);
            }

            internal void InitVars()
            {
                this.columnCaseId = base.Columns["CaseId"];
                this.columnStatus = base.Columns["Status"];
                this.columnDate = base.Columns["Date"];
                this.columnComment = base.Columns["Comment"];
            }

            public PracticeCaseDataset.CaseHistoryRow NewCaseHistoryRow()
            {
                return (PracticeCaseDataset.CaseHistoryRow) this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PracticeCaseDataset.CaseHistoryRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PracticeCaseDataset.CaseHistoryRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.caseHistoryRowChanged != null)
                {
                    this.caseHistoryRowChanged(this, new PracticeCaseDataset.CaseHistoryRowChangeEvent((PracticeCaseDataset.CaseHistoryRow) e.Row, e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.caseHistoryRowChanging != null)
                {
                    this.caseHistoryRowChanging(this, new PracticeCaseDataset.CaseHistoryRowChangeEvent((PracticeCaseDataset.CaseHistoryRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.caseHistoryRowDeleted != null)
                {
                    this.caseHistoryRowDeleted(this, new PracticeCaseDataset.CaseHistoryRowChangeEvent((PracticeCaseDataset.CaseHistoryRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.caseHistoryRowDeleting != null)
                {
                    this.caseHistoryRowDeleting(this, new PracticeCaseDataset.CaseHistoryRowChangeEvent((PracticeCaseDataset.CaseHistoryRow) e.Row, e.Action));
                }
            }

            public void RemoveCaseHistoryRow(PracticeCaseDataset.CaseHistoryRow row)
            {
                base.Rows.Remove(row);
            }

            [Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            internal DataColumn CaseIdColumn
            {
                get
                {
                    return this.columnCaseId;
                }
            }

            internal DataColumn CommentColumn
            {
                get
                {
                    return this.columnComment;
                }
            }

            internal DataColumn DateColumn
            {
                get
                {
                    return this.columnDate;
                }
            }

            internal DataColumn StatusColumn
            {
                get
                {
                    return this.columnStatus;
                }
            }

            public PracticeCaseDataset.CaseHistoryRow this[int index]
            {
                get
                {
                    return (PracticeCaseDataset.CaseHistoryRow) this.Rows[index];
                }
            }
        }

        [DebuggerStepThrough]
        public class CaseHistoryRow : DataRow
        {
            private PracticeCaseDataset.CaseHistoryDataTable tableCaseHistory;

            internal CaseHistoryRow(DataRowBuilder rb) : base(rb)
            {
                this.tableCaseHistory = (PracticeCaseDataset.CaseHistoryDataTable) base.Table;
            }

            public bool IsCaseIdNull()
            {
                return base.IsNull(this.tableCaseHistory.CaseIdColumn);
            }

            public bool IsCommentNull()
            {
                return base.IsNull(this.tableCaseHistory.CommentColumn);
            }

            public bool IsDateNull()
            {
                return base.IsNull(this.tableCaseHistory.DateColumn);
            }

            public bool IsStatusNull()
            {
                return base.IsNull(this.tableCaseHistory.StatusColumn);
            }

            public void SetCaseIdNull()
            {
                base[this.tableCaseHistory.CaseIdColumn] = Convert.DBNull;
            }

            public void SetCommentNull()
            {
                base[this.tableCaseHistory.CommentColumn] = Convert.DBNull;
            }

            public void SetDateNull()
            {
                base[this.tableCaseHistory.DateColumn] = Convert.DBNull;
            }

            public void SetStatusNull()
            {
                base[this.tableCaseHistory.StatusColumn] = Convert.DBNull;
            }

            public int CaseId
            {
                get
                {
                    try
                    {
                        return (int) base[this.tableCaseHistory.CaseIdColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableCaseHistory.CaseIdColumn] = value;
                }
            }

            public string Comment
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableCaseHistory.CommentColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableCaseHistory.CommentColumn] = value;
                }
            }

            public string Date
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableCaseHistory.DateColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableCaseHistory.DateColumn] = value;
                }
            }

            public string Status
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableCaseHistory.StatusColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableCaseHistory.StatusColumn] = value;
                }
            }
        }

        [DebuggerStepThrough]
        public class CaseHistoryRowChangeEvent : EventArgs
        {
            private PracticeCaseDataset.CaseHistoryRow eventRow;
            private DataRowAction eventAction;

            public CaseHistoryRowChangeEvent(PracticeCaseDataset.CaseHistoryRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }

            public PracticeCaseDataset.CaseHistoryRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
        }

        [DebuggerStepThrough]
        public class PatientDataDataTable : DataTable, IEnumerable
        {
            private DataColumn columnPatId;
            private DataColumn columnName_LFM;
            private DataColumn columnProvId;
            private DataColumn columnChartNum;
            private DataColumn columnSSNum;
            private DataColumn columnBirthdate;
            private DataColumn columnBillingType;
            private PracticeCaseDataset.PatientDataRowChangeEventHandler patientDataRowChanged;
            private PracticeCaseDataset.PatientDataRowChangeEventHandler patientDataRowChanging;
            private PracticeCaseDataset.PatientDataRowChangeEventHandler patientDataRowDeleted;
            private PracticeCaseDataset.PatientDataRowChangeEventHandler patientDataRowDeleting;

            public event PracticeCaseDataset.PatientDataRowChangeEventHandler PatientDataRowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.patientDataRowChanged = (PracticeCaseDataset.PatientDataRowChangeEventHandler) Delegate.Combine(this.patientDataRowChanged, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.patientDataRowChanged = (PracticeCaseDataset.PatientDataRowChangeEventHandler) Delegate.Remove(this.patientDataRowChanged, value);
                }
            }

            public event PracticeCaseDataset.PatientDataRowChangeEventHandler PatientDataRowChanging
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.patientDataRowChanging = (PracticeCaseDataset.PatientDataRowChangeEventHandler) Delegate.Combine(this.patientDataRowChanging, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.patientDataRowChanging = (PracticeCaseDataset.PatientDataRowChangeEventHandler) Delegate.Remove(this.patientDataRowChanging, value);
                }
            }

            public event PracticeCaseDataset.PatientDataRowChangeEventHandler PatientDataRowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.patientDataRowDeleted = (PracticeCaseDataset.PatientDataRowChangeEventHandler) Delegate.Combine(this.patientDataRowDeleted, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.patientDataRowDeleted = (PracticeCaseDataset.PatientDataRowChangeEventHandler) Delegate.Remove(this.patientDataRowDeleted, value);
                }
            }

            public event PracticeCaseDataset.PatientDataRowChangeEventHandler PatientDataRowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.patientDataRowDeleting = (PracticeCaseDataset.PatientDataRowChangeEventHandler) Delegate.Combine(this.patientDataRowDeleting, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.patientDataRowDeleting = (PracticeCaseDataset.PatientDataRowChangeEventHandler) Delegate.Remove(this.patientDataRowDeleting, value);
                }
            }

            internal PatientDataDataTable() : base("PatientData")
            {
                this.InitClass();
            }

            internal PatientDataDataTable(DataTable table) : base(table.TableName)
            {
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    base.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    base.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    base.Namespace = table.Namespace;
                }
                base.Prefix = table.Prefix;
                base.MinimumCapacity = table.MinimumCapacity;
                base.DisplayExpression = table.DisplayExpression;
            }

            public void AddPatientDataRow(PracticeCaseDataset.PatientDataRow row)
            {
                base.Rows.Add(row);
            }

            public PracticeCaseDataset.PatientDataRow AddPatientDataRow(int PatId, string Name_LFM, string ProvId, string ChartNum, string SSNum, string Birthdate, string BillingType)
            {
                PracticeCaseDataset.PatientDataRow row = (PracticeCaseDataset.PatientDataRow) this.NewRow();
                row.ItemArray = new object[] { PatId, Name_LFM, ProvId, ChartNum, SSNum, Birthdate, BillingType };
                base.Rows.Add(row);
                return row;
            }

            public override DataTable Clone()
            {
                PracticeCaseDataset.PatientDataDataTable table = (PracticeCaseDataset.PatientDataDataTable) base.Clone();
                table.InitVars();
                return table;
            }

            protected override DataTable CreateInstance()
            {
                return new PracticeCaseDataset.PatientDataDataTable();
            }

            public IEnumerator GetEnumerator()
            {
                return base.Rows.GetEnumerator();
            }

            private void InitClass()
            {
                this.columnPatId = new DataColumn("PatId", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPatId);
                this.columnName_LFM = new DataColumn("Name_LFM", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnName_LFM);
                this.columnProvId = new DataColumn("ProvId", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnProvId);
                this.columnChartNum = new DataColumn("ChartNum", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnChartNum);
                this.columnSSNum = new DataColumn("SSNum", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSSNum);
                this.columnBirthdate = new DataColumn("Birthdate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBirthdate);
                this.columnBillingType = new DataColumn("BillingType", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBillingType);
            }

            internal void InitVars()
            {
                this.columnPatId = base.Columns["PatId"];
                this.columnName_LFM = base.Columns["Name_LFM"];
                this.columnProvId = base.Columns["ProvId"];
                this.columnChartNum = base.Columns["ChartNum"];
                this.columnSSNum = base.Columns["SSNum"];
                this.columnBirthdate = base.Columns["Birthdate"];
                this.columnBillingType = base.Columns["BillingType"];
            }

            public PracticeCaseDataset.PatientDataRow NewPatientDataRow()
            {
                return (PracticeCaseDataset.PatientDataRow) this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PracticeCaseDataset.PatientDataRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PracticeCaseDataset.PatientDataRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.patientDataRowChanged != null)
                {
                    this.patientDataRowChanged(this, new PracticeCaseDataset.PatientDataRowChangeEvent((PracticeCaseDataset.PatientDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.patientDataRowChanging != null)
                {
                    this.patientDataRowChanging(this, new PracticeCaseDataset.PatientDataRowChangeEvent((PracticeCaseDataset.PatientDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.patientDataRowDeleted != null)
                {
                    this.patientDataRowDeleted(this, new PracticeCaseDataset.PatientDataRowChangeEvent((PracticeCaseDataset.PatientDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.patientDataRowDeleting != null)
                {
                    this.patientDataRowDeleting(this, new PracticeCaseDataset.PatientDataRowChangeEvent((PracticeCaseDataset.PatientDataRow) e.Row, e.Action));
                }
            }

            public void RemovePatientDataRow(PracticeCaseDataset.PatientDataRow row)
            {
                base.Rows.Remove(row);
            }

            [Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            internal DataColumn BillingTypeColumn
            {
                get
                {
                    return this.columnBillingType;
                }
            }

            internal DataColumn BirthdateColumn
            {
                get
                {
                    return this.columnBirthdate;
                }
            }

            internal DataColumn ChartNumColumn
            {
                get
                {
                    return this.columnChartNum;
                }
            }

            internal DataColumn Name_LFMColumn
            {
                get
                {
                    return this.columnName_LFM;
                }
            }

            internal DataColumn PatIdColumn
            {
                get
                {
                    return this.columnPatId;
                }
            }

            internal DataColumn ProvIdColumn
            {
                get
                {
                    return this.columnProvId;
                }
            }

            internal DataColumn SSNumColumn
            {
                get
                {
                    return this.columnSSNum;
                }
            }

            public PracticeCaseDataset.PatientDataRow this[int index]
            {
                get
                {
                    return (PracticeCaseDataset.PatientDataRow) this.Rows[index];
                }
            }
        }

        [DebuggerStepThrough]
        public class PatientDataRow : DataRow
        {
            private PracticeCaseDataset.PatientDataDataTable tablePatientData;

            internal PatientDataRow(DataRowBuilder rb) : base(rb)
            {
                this.tablePatientData = (PracticeCaseDataset.PatientDataDataTable) base.Table;
            }

            public bool IsBillingTypeNull()
            {
                return base.IsNull(this.tablePatientData.BillingTypeColumn);
            }

            public bool IsBirthdateNull()
            {
                return base.IsNull(this.tablePatientData.BirthdateColumn);
            }

            public bool IsChartNumNull()
            {
                return base.IsNull(this.tablePatientData.ChartNumColumn);
            }

            public bool IsName_LFMNull()
            {
                return base.IsNull(this.tablePatientData.Name_LFMColumn);
            }

            public bool IsPatIdNull()
            {
                return base.IsNull(this.tablePatientData.PatIdColumn);
            }

            public bool IsProvIdNull()
            {
                return base.IsNull(this.tablePatientData.ProvIdColumn);
            }

            public bool IsSSNumNull()
            {
                return base.IsNull(this.tablePatientData.SSNumColumn);
            }

            public void SetBillingTypeNull()
            {
                base[this.tablePatientData.BillingTypeColumn] = Convert.DBNull;
            }

            public void SetBirthdateNull()
            {
                base[this.tablePatientData.BirthdateColumn] = Convert.DBNull;
            }

            public void SetChartNumNull()
            {
                base[this.tablePatientData.ChartNumColumn] = Convert.DBNull;
            }

            public void SetName_LFMNull()
            {
                base[this.tablePatientData.Name_LFMColumn] = Convert.DBNull;
            }

            public void SetPatIdNull()
            {
                base[this.tablePatientData.PatIdColumn] = Convert.DBNull;
            }

            public void SetProvIdNull()
            {
                base[this.tablePatientData.ProvIdColumn] = Convert.DBNull;
            }

            public void SetSSNumNull()
            {
                base[this.tablePatientData.SSNumColumn] = Convert.DBNull;
            }

            public string BillingType
            {
                get
                {
                    try
                    {
                        return (string) base[this.tablePatientData.BillingTypeColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePatientData.BillingTypeColumn] = value;
                }
            }

            public string Birthdate
            {
                get
                {
                    try
                    {
                        return (string) base[this.tablePatientData.BirthdateColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePatientData.BirthdateColumn] = value;
                }
            }

            public string ChartNum
            {
                get
                {
                    try
                    {
                        return (string) base[this.tablePatientData.ChartNumColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePatientData.ChartNumColumn] = value;
                }
            }

            public string Name_LFM
            {
                get
                {
                    try
                    {
                        return (string) base[this.tablePatientData.Name_LFMColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePatientData.Name_LFMColumn] = value;
                }
            }

            public int PatId
            {
                get
                {
                    try
                    {
                        return (int) base[this.tablePatientData.PatIdColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePatientData.PatIdColumn] = value;
                }
            }

            public string ProvId
            {
                get
                {
                    try
                    {
                        return (string) base[this.tablePatientData.ProvIdColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePatientData.ProvIdColumn] = value;
                }
            }

            public string SSNum
            {
                get
                {
                    try
                    {
                        return (string) base[this.tablePatientData.SSNumColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePatientData.SSNumColumn] = value;
                }
            }
        }

        [DebuggerStepThrough]
        public class PatientDataRowChangeEvent : EventArgs
        {
            private PracticeCaseDataset.PatientDataRow eventRow;
            private DataRowAction eventAction;

            public PatientDataRowChangeEvent(PracticeCaseDataset.PatientDataRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }

            public PracticeCaseDataset.PatientDataRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
        }

        [DebuggerStepThrough]
        public class PracticeStatsDataTable : DataTable, IEnumerable
        {
            private DataColumn columnAccepted;
            private DataColumn columnPreAuth;
            private DataColumn columnScheduled;
            private DataColumn columnCompleted;
            private DataColumn columnReferred;
            private DataColumn columnApptSched;
            private DataColumn columnApptUnsched;
            private DataColumn columnApptTotal;
            private DataColumn columnTotalTxAmount;
            private PracticeCaseDataset.PracticeStatsRowChangeEventHandler practiceStatsRowChanged;
            private PracticeCaseDataset.PracticeStatsRowChangeEventHandler practiceStatsRowChanging;
            private PracticeCaseDataset.PracticeStatsRowChangeEventHandler practiceStatsRowDeleted;
            private PracticeCaseDataset.PracticeStatsRowChangeEventHandler practiceStatsRowDeleting;

            public event PracticeCaseDataset.PracticeStatsRowChangeEventHandler PracticeStatsRowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.practiceStatsRowChanged = (PracticeCaseDataset.PracticeStatsRowChangeEventHandler) Delegate.Combine(this.practiceStatsRowChanged, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.practiceStatsRowChanged = (PracticeCaseDataset.PracticeStatsRowChangeEventHandler) Delegate.Remove(this.practiceStatsRowChanged, value);
                }
            }

            public event PracticeCaseDataset.PracticeStatsRowChangeEventHandler PracticeStatsRowChanging
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.practiceStatsRowChanging = (PracticeCaseDataset.PracticeStatsRowChangeEventHandler) Delegate.Combine(this.practiceStatsRowChanging, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.practiceStatsRowChanging = (PracticeCaseDataset.PracticeStatsRowChangeEventHandler) Delegate.Remove(this.practiceStatsRowChanging, value);
                }
            }

            public event PracticeCaseDataset.PracticeStatsRowChangeEventHandler PracticeStatsRowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.practiceStatsRowDeleted = (PracticeCaseDataset.PracticeStatsRowChangeEventHandler) Delegate.Combine(this.practiceStatsRowDeleted, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.practiceStatsRowDeleted = (PracticeCaseDataset.PracticeStatsRowChangeEventHandler) Delegate.Remove(this.practiceStatsRowDeleted, value);
                }
            }

            public event PracticeCaseDataset.PracticeStatsRowChangeEventHandler PracticeStatsRowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.practiceStatsRowDeleting = (PracticeCaseDataset.PracticeStatsRowChangeEventHandler) Delegate.Combine(this.practiceStatsRowDeleting, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.practiceStatsRowDeleting = (PracticeCaseDataset.PracticeStatsRowChangeEventHandler) Delegate.Remove(this.practiceStatsRowDeleting, value);
                }
            }

            internal PracticeStatsDataTable() : base("PracticeStats")
            {
                this.InitClass();
            }

            internal PracticeStatsDataTable(DataTable table) : base(table.TableName)
            {
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    base.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    base.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    base.Namespace = table.Namespace;
                }
                base.Prefix = table.Prefix;
                base.MinimumCapacity = table.MinimumCapacity;
                base.DisplayExpression = table.DisplayExpression;
            }

            public void AddPracticeStatsRow(PracticeCaseDataset.PracticeStatsRow row)
            {
                base.Rows.Add(row);
            }

            public PracticeCaseDataset.PracticeStatsRow AddPracticeStatsRow(decimal Accepted, decimal PreAuth, decimal Scheduled, decimal Completed, decimal Referred, int ApptSched, int ApptUnsched, int ApptTotal, decimal TotalTxAmount)
            {
                PracticeCaseDataset.PracticeStatsRow row = (PracticeCaseDataset.PracticeStatsRow) this.NewRow();
                row.ItemArray = new object[] { Accepted, PreAuth, Scheduled, Completed, Referred, ApptSched, ApptUnsched, ApptTotal, TotalTxAmount };
                base.Rows.Add(row);
                return row;
            }

            public override DataTable Clone()
            {
                PracticeCaseDataset.PracticeStatsDataTable table = (PracticeCaseDataset.PracticeStatsDataTable) base.Clone();
                table.InitVars();
                return table;
            }

            protected override DataTable CreateInstance()
            {
                return new PracticeCaseDataset.PracticeStatsDataTable();
            }

            public IEnumerator GetEnumerator()
            {
                return base.Rows.GetEnumerator();
            }

            private void InitClass()
            {
                this.columnAccepted = new DataColumn("Accepted", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnAccepted);
                this.columnPreAuth = new DataColumn("PreAuth", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPreAuth);
                this.columnScheduled = new DataColumn("Scheduled", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnScheduled);
                this.columnCompleted = new DataColumn("Completed", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnCompleted);
                this.columnReferred = new DataColumn("Referred", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnReferred);
                this.columnApptSched = new DataColumn("ApptSched", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnApptSched);
                this.columnApptUnsched = new DataColumn("ApptUnsched", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnApptUnsched);
                this.columnApptTotal = new DataColumn("ApptTotal", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnApptTotal);
                this.columnTotalTxAmount = new DataColumn("TotalTxAmount", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnTotalTxAmount);
            }

            internal void InitVars()
            {
                this.columnAccepted = base.Columns["Accepted"];
                this.columnPreAuth = base.Columns["PreAuth"];
                this.columnScheduled = base.Columns["Scheduled"];
                this.columnCompleted = base.Columns["Completed"];
                this.columnReferred = base.Columns["Referred"];
                this.columnApptSched = base.Columns["ApptSched"];
                this.columnApptUnsched = base.Columns["ApptUnsched"];
                this.columnApptTotal = base.Columns["ApptTotal"];
                this.columnTotalTxAmount = base.Columns["TotalTxAmount"];
            }

            public PracticeCaseDataset.PracticeStatsRow NewPracticeStatsRow()
            {
                return (PracticeCaseDataset.PracticeStatsRow) this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PracticeCaseDataset.PracticeStatsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PracticeCaseDataset.PracticeStatsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.practiceStatsRowChanged != null)
                {
                    this.practiceStatsRowChanged(this, new PracticeCaseDataset.PracticeStatsRowChangeEvent((PracticeCaseDataset.PracticeStatsRow) e.Row, e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.practiceStatsRowChanging != null)
                {
                    this.practiceStatsRowChanging(this, new PracticeCaseDataset.PracticeStatsRowChangeEvent((PracticeCaseDataset.PracticeStatsRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.practiceStatsRowDeleted != null)
                {
                    this.practiceStatsRowDeleted(this, new PracticeCaseDataset.PracticeStatsRowChangeEvent((PracticeCaseDataset.PracticeStatsRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.practiceStatsRowDeleting != null)
                {
                    this.practiceStatsRowDeleting(this, new PracticeCaseDataset.PracticeStatsRowChangeEvent((PracticeCaseDataset.PracticeStatsRow) e.Row, e.Action));
                }
            }

            public void RemovePracticeStatsRow(PracticeCaseDataset.PracticeStatsRow row)
            {
                base.Rows.Remove(row);
            }

            [Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            internal DataColumn AcceptedColumn
            {
                get
                {
                    return this.columnAccepted;
                }
            }

            internal DataColumn ApptSchedColumn
            {
                get
                {
                    return this.columnApptSched;
                }
            }

            internal DataColumn ApptTotalColumn
            {
                get
                {
                    return this.columnApptTotal;
                }
            }

            internal DataColumn ApptUnschedColumn
            {
                get
                {
                    return this.columnApptUnsched;
                }
            }

            internal DataColumn CompletedColumn
            {
                get
                {
                    return this.columnCompleted;
                }
            }

            internal DataColumn PreAuthColumn
            {
                get
                {
                    return this.columnPreAuth;
                }
            }

            internal DataColumn ReferredColumn
            {
                get
                {
                    return this.columnReferred;
                }
            }

            internal DataColumn ScheduledColumn
            {
                get
                {
                    return this.columnScheduled;
                }
            }

            internal DataColumn TotalTxAmountColumn
            {
                get
                {
                    return this.columnTotalTxAmount;
                }
            }

            public PracticeCaseDataset.PracticeStatsRow this[int index]
            {
                get
                {
                    return (PracticeCaseDataset.PracticeStatsRow) this.Rows[index];
                }
            }
        }

        [DebuggerStepThrough]
        public class PracticeStatsRow : DataRow
        {
            private PracticeCaseDataset.PracticeStatsDataTable tablePracticeStats;

            internal PracticeStatsRow(DataRowBuilder rb) : base(rb)
            {
                this.tablePracticeStats = (PracticeCaseDataset.PracticeStatsDataTable) base.Table;
            }

            public bool IsAcceptedNull()
            {
                return base.IsNull(this.tablePracticeStats.AcceptedColumn);
            }

            public bool IsApptSchedNull()
            {
                return base.IsNull(this.tablePracticeStats.ApptSchedColumn);
            }

            public bool IsApptTotalNull()
            {
                return base.IsNull(this.tablePracticeStats.ApptTotalColumn);
            }

            public bool IsApptUnschedNull()
            {
                return base.IsNull(this.tablePracticeStats.ApptUnschedColumn);
            }

            public bool IsCompletedNull()
            {
                return base.IsNull(this.tablePracticeStats.CompletedColumn);
            }

            public bool IsPreAuthNull()
            {
                return base.IsNull(this.tablePracticeStats.PreAuthColumn);
            }

            public bool IsReferredNull()
            {
                return base.IsNull(this.tablePracticeStats.ReferredColumn);
            }

            public bool IsScheduledNull()
            {
                return base.IsNull(this.tablePracticeStats.ScheduledColumn);
            }

            public bool IsTotalTxAmountNull()
            {
                return base.IsNull(this.tablePracticeStats.TotalTxAmountColumn);
            }

            public void SetAcceptedNull()
            {
                base[this.tablePracticeStats.AcceptedColumn] = Convert.DBNull;
            }

            public void SetApptSchedNull()
            {
                base[this.tablePracticeStats.ApptSchedColumn] = Convert.DBNull;
            }

            public void SetApptTotalNull()
            {
                base[this.tablePracticeStats.ApptTotalColumn] = Convert.DBNull;
            }

            public void SetApptUnschedNull()
            {
                base[this.tablePracticeStats.ApptUnschedColumn] = Convert.DBNull;
            }

            public void SetCompletedNull()
            {
                base[this.tablePracticeStats.CompletedColumn] = Convert.DBNull;
            }

            public void SetPreAuthNull()
            {
                base[this.tablePracticeStats.PreAuthColumn] = Convert.DBNull;
            }

            public void SetReferredNull()
            {
                base[this.tablePracticeStats.ReferredColumn] = Convert.DBNull;
            }

            public void SetScheduledNull()
            {
                base[this.tablePracticeStats.ScheduledColumn] = Convert.DBNull;
            }

            public void SetTotalTxAmountNull()
            {
                base[this.tablePracticeStats.TotalTxAmountColumn] = Convert.DBNull;
            }

            public decimal Accepted
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tablePracticeStats.AcceptedColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePracticeStats.AcceptedColumn] = value;
                }
            }

            public int ApptSched
            {
                get
                {
                    try
                    {
                        return (int) base[this.tablePracticeStats.ApptSchedColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePracticeStats.ApptSchedColumn] = value;
                }
            }

            public int ApptTotal
            {
                get
                {
                    try
                    {
                        return (int) base[this.tablePracticeStats.ApptTotalColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePracticeStats.ApptTotalColumn] = value;
                }
            }

            public int ApptUnsched
            {
                get
                {
                    try
                    {
                        return (int) base[this.tablePracticeStats.ApptUnschedColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePracticeStats.ApptUnschedColumn] = value;
                }
            }

            public decimal Completed
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tablePracticeStats.CompletedColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePracticeStats.CompletedColumn] = value;
                }
            }

            public decimal PreAuth
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tablePracticeStats.PreAuthColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePracticeStats.PreAuthColumn] = value;
                }
            }

            public decimal Referred
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tablePracticeStats.ReferredColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePracticeStats.ReferredColumn] = value;
                }
            }

            public decimal Scheduled
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tablePracticeStats.ScheduledColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePracticeStats.ScheduledColumn] = value;
                }
            }

            public decimal TotalTxAmount
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tablePracticeStats.TotalTxAmountColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tablePracticeStats.TotalTxAmountColumn] = value;
                }
            }
        }

        [DebuggerStepThrough]
        public class PracticeStatsRowChangeEvent : EventArgs
        {
            private PracticeCaseDataset.PracticeStatsRow eventRow;
            private DataRowAction eventAction;

            public PracticeStatsRowChangeEvent(PracticeCaseDataset.PracticeStatsRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }

            public PracticeCaseDataset.PracticeStatsRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
        }

        [DebuggerStepThrough]
        public class ProcedureDataDataTable : DataTable, IEnumerable
        {
            private DataColumn columnEntryDate;
            private DataColumn columnProcDate;
            private DataColumn columnVisit;
            private DataColumn columnTooth;
            private DataColumn columnSurface;
            private DataColumn columnProcCode;
            private DataColumn columnProvider;
            private DataColumn columnDescription;
            private DataColumn columnFee;
            private DataColumn columnPatPortion;
            private DataColumn columnPrimIns;
            private DataColumn columnSecIns;
            private DataColumn columnPatId;
            private DataColumn columnCaseId;
            private PracticeCaseDataset.ProcedureDataRowChangeEventHandler procedureDataRowChanged;
            private PracticeCaseDataset.ProcedureDataRowChangeEventHandler procedureDataRowChanging;
            private PracticeCaseDataset.ProcedureDataRowChangeEventHandler procedureDataRowDeleted;
            private PracticeCaseDataset.ProcedureDataRowChangeEventHandler procedureDataRowDeleting;

            public event PracticeCaseDataset.ProcedureDataRowChangeEventHandler ProcedureDataRowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.procedureDataRowChanged = (PracticeCaseDataset.ProcedureDataRowChangeEventHandler) Delegate.Combine(this.procedureDataRowChanged, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.procedureDataRowChanged = (PracticeCaseDataset.ProcedureDataRowChangeEventHandler) Delegate.Remove(this.procedureDataRowChanged, value);
                }
            }

            public event PracticeCaseDataset.ProcedureDataRowChangeEventHandler ProcedureDataRowChanging
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.procedureDataRowChanging = (PracticeCaseDataset.ProcedureDataRowChangeEventHandler) Delegate.Combine(this.procedureDataRowChanging, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.procedureDataRowChanging = (PracticeCaseDataset.ProcedureDataRowChangeEventHandler) Delegate.Remove(this.procedureDataRowChanging, value);
                }
            }

            public event PracticeCaseDataset.ProcedureDataRowChangeEventHandler ProcedureDataRowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.procedureDataRowDeleted = (PracticeCaseDataset.ProcedureDataRowChangeEventHandler) Delegate.Combine(this.procedureDataRowDeleted, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.procedureDataRowDeleted = (PracticeCaseDataset.ProcedureDataRowChangeEventHandler) Delegate.Remove(this.procedureDataRowDeleted, value);
                }
            }

            public event PracticeCaseDataset.ProcedureDataRowChangeEventHandler ProcedureDataRowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.procedureDataRowDeleting = (PracticeCaseDataset.ProcedureDataRowChangeEventHandler) Delegate.Combine(this.procedureDataRowDeleting, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.procedureDataRowDeleting = (PracticeCaseDataset.ProcedureDataRowChangeEventHandler) Delegate.Remove(this.procedureDataRowDeleting, value);
                }
            }

            internal ProcedureDataDataTable() : base("ProcedureData")
            {
                this.InitClass();
            }

            internal ProcedureDataDataTable(DataTable table) : base(table.TableName)
            {
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    base.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    base.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    base.Namespace = table.Namespace;
                }
                base.Prefix = table.Prefix;
                base.MinimumCapacity = table.MinimumCapacity;
                base.DisplayExpression = table.DisplayExpression;
            }

            public void AddProcedureDataRow(PracticeCaseDataset.ProcedureDataRow row)
            {
                base.Rows.Add(row);
            }

            public PracticeCaseDataset.ProcedureDataRow AddProcedureDataRow(string EntryDate, string ProcDate, string Visit, string Tooth, string Surface, string ProcCode, string Provider, string Description, decimal Fee, decimal PatPortion, decimal PrimIns, decimal SecIns, int PatId, int CaseId)
            {
                PracticeCaseDataset.ProcedureDataRow row = (PracticeCaseDataset.ProcedureDataRow) this.NewRow();
                row.ItemArray = new object[] { EntryDate, ProcDate, Visit, Tooth, Surface, ProcCode, Provider, Description, Fee, PatPortion, PrimIns, SecIns, PatId, CaseId };
                base.Rows.Add(row);
                return row;
            }

            public override DataTable Clone()
            {
                PracticeCaseDataset.ProcedureDataDataTable table = (PracticeCaseDataset.ProcedureDataDataTable) base.Clone();
                table.InitVars();
                return table;
            }

            protected override DataTable CreateInstance()
            {
                return new PracticeCaseDataset.ProcedureDataDataTable();
            }

            public IEnumerator GetEnumerator()
            {
                return base.Rows.GetEnumerator();
            }

            private void InitClass()
            {
                this.columnEntryDate = new DataColumn("EntryDate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnEntryDate);
                this.columnProcDate = new DataColumn("ProcDate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnProcDate);
                this.columnVisit = new DataColumn("Visit", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnVisit);
                this.columnTooth = new DataColumn("Tooth", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTooth);
                this.columnSurface = new DataColumn("Surface", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnSurface);
                this.columnProcCode = new DataColumn("ProcCode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnProcCode);
                this.columnProvider = new DataColumn("Provider", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnProvider);
                this.columnDescription = new DataColumn("Description", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDescription);
                this.columnFee = new DataColumn("Fee", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnFee);
                this.columnPatPortion = new DataColumn("PatPortion", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPatPortion);
                this.columnPrimIns = new DataColumn("PrimIns", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnPrimIns);
                this.columnSecIns = new DataColumn("SecIns", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnSecIns);
                this.columnPatId = new DataColumn("PatId", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPatId);
                this.columnCaseId = new DataColumn("CaseId", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCaseId);
            }

            internal void InitVars()
            {
                this.columnEntryDate = base.Columns["EntryDate"];
                this.columnProcDate = base.Columns["ProcDate"];
                this.columnVisit = base.Columns["Visit"];
                this.columnTooth = base.Columns["Tooth"];
                this.columnSurface = base.Columns["Surface"];
                this.columnProcCode = base.Columns["ProcCode"];
                this.columnProvider = base.Columns["Provider"];
                this.columnDescription = base.Columns["Description"];
                this.columnFee = base.Columns["Fee"];
                this.columnPatPortion = base.Columns["PatPortion"];
                this.columnPrimIns = base.Columns["PrimIns"];
                this.columnSecIns = base.Columns["SecIns"];
                this.columnPatId = base.Columns["PatId"];
                this.columnCaseId = base.Columns["CaseId"];
            }

            public PracticeCaseDataset.ProcedureDataRow NewProcedureDataRow()
            {
                return (PracticeCaseDataset.ProcedureDataRow) this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PracticeCaseDataset.ProcedureDataRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PracticeCaseDataset.ProcedureDataRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.procedureDataRowChanged != null)
                {
                    this.procedureDataRowChanged(this, new PracticeCaseDataset.ProcedureDataRowChangeEvent((PracticeCaseDataset.ProcedureDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.procedureDataRowChanging != null)
                {
                    this.procedureDataRowChanging(this, new PracticeCaseDataset.ProcedureDataRowChangeEvent((PracticeCaseDataset.ProcedureDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.procedureDataRowDeleted != null)
                {
                    this.procedureDataRowDeleted(this, new PracticeCaseDataset.ProcedureDataRowChangeEvent((PracticeCaseDataset.ProcedureDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.procedureDataRowDeleting != null)
                {
                    this.procedureDataRowDeleting(this, new PracticeCaseDataset.ProcedureDataRowChangeEvent((PracticeCaseDataset.ProcedureDataRow) e.Row, e.Action));
                }
            }

            public void RemoveProcedureDataRow(PracticeCaseDataset.ProcedureDataRow row)
            {
                base.Rows.Remove(row);
            }

            [Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            internal DataColumn CaseIdColumn
            {
                get
                {
                    return this.columnCaseId;
                }
            }

            internal DataColumn DescriptionColumn
            {
                get
                {
                    return this.columnDescription;
                }
            }

            internal DataColumn EntryDateColumn
            {
                get
                {
                    return this.columnEntryDate;
                }
            }

            internal DataColumn FeeColumn
            {
                get
                {
                    return this.columnFee;
                }
            }

            internal DataColumn PatIdColumn
            {
                get
                {
                    return this.columnPatId;
                }
            }

            internal DataColumn PatPortionColumn
            {
                get
                {
                    return this.columnPatPortion;
                }
            }

            internal DataColumn PrimInsColumn
            {
                get
                {
                    return this.columnPrimIns;
                }
            }

            internal DataColumn ProcCodeColumn
            {
                get
                {
                    return this.columnProcCode;
                }
            }

            internal DataColumn ProcDateColumn
            {
                get
                {
                    return this.columnProcDate;
                }
            }

            internal DataColumn ProviderColumn
            {
                get
                {
                    return this.columnProvider;
                }
            }

            internal DataColumn SecInsColumn
            {
                get
                {
                    return this.columnSecIns;
                }
            }

            internal DataColumn SurfaceColumn
            {
                get
                {
                    return this.columnSurface;
                }
            }

            internal DataColumn ToothColumn
            {
                get
                {
                    return this.columnTooth;
                }
            }

            internal DataColumn VisitColumn
            {
                get
                {
                    return this.columnVisit;
                }
            }

            public PracticeCaseDataset.ProcedureDataRow this[int index]
            {
                get
                {
                    return (PracticeCaseDataset.ProcedureDataRow) this.Rows[index];
                }
            }
        }

        [DebuggerStepThrough]
        public class ProcedureDataRow : DataRow
        {
            private PracticeCaseDataset.ProcedureDataDataTable tableProcedureData;

            internal ProcedureDataRow(DataRowBuilder rb) : base(rb)
            {
                this.tableProcedureData = (PracticeCaseDataset.ProcedureDataDataTable) base.Table;
            }

            public bool IsCaseIdNull()
            {
                return base.IsNull(this.tableProcedureData.CaseIdColumn);
            }

            public bool IsDescriptionNull()
            {
                return base.IsNull(this.tableProcedureData.DescriptionColumn);
            }

            public bool IsEntryDateNull()
            {
                return base.IsNull(this.tableProcedureData.EntryDateColumn);
            }

            public bool IsFeeNull()
            {
                return base.IsNull(this.tableProcedureData.FeeColumn);
            }

            public bool IsPatIdNull()
            {
                return base.IsNull(this.tableProcedureData.PatIdColumn);
            }

            public bool IsPatPortionNull()
            {
                return base.IsNull(this.tableProcedureData.PatPortionColumn);
            }

            public bool IsPrimInsNull()
            {
                return base.IsNull(this.tableProcedureData.PrimInsColumn);
            }

            public bool IsProcCodeNull()
            {
                return base.IsNull(this.tableProcedureData.ProcCodeColumn);
            }

            public bool IsProcDateNull()
            {
                return base.IsNull(this.tableProcedureData.ProcDateColumn);
            }

            public bool IsProviderNull()
            {
                return base.IsNull(this.tableProcedureData.ProviderColumn);
            }

            public bool IsSecInsNull()
            {
                return base.IsNull(this.tableProcedureData.SecInsColumn);
            }

            public bool IsSurfaceNull()
            {
                return base.IsNull(this.tableProcedureData.SurfaceColumn);
            }

            public bool IsToothNull()
            {
                return base.IsNull(this.tableProcedureData.ToothColumn);
            }

            public bool IsVisitNull()
            {
                return base.IsNull(this.tableProcedureData.VisitColumn);
            }

            public void SetCaseIdNull()
            {
                base[this.tableProcedureData.CaseIdColumn] = Convert.DBNull;
            }

            public void SetDescriptionNull()
            {
                base[this.tableProcedureData.DescriptionColumn] = Convert.DBNull;
            }

            public void SetEntryDateNull()
            {
                base[this.tableProcedureData.EntryDateColumn] = Convert.DBNull;
            }

            public void SetFeeNull()
            {
                base[this.tableProcedureData.FeeColumn] = Convert.DBNull;
            }

            public void SetPatIdNull()
            {
                base[this.tableProcedureData.PatIdColumn] = Convert.DBNull;
            }

            public void SetPatPortionNull()
            {
                base[this.tableProcedureData.PatPortionColumn] = Convert.DBNull;
            }

            public void SetPrimInsNull()
            {
                base[this.tableProcedureData.PrimInsColumn] = Convert.DBNull;
            }

            public void SetProcCodeNull()
            {
                base[this.tableProcedureData.ProcCodeColumn] = Convert.DBNull;
            }

            public void SetProcDateNull()
            {
                base[this.tableProcedureData.ProcDateColumn] = Convert.DBNull;
            }

            public void SetProviderNull()
            {
                base[this.tableProcedureData.ProviderColumn] = Convert.DBNull;
            }

            public void SetSecInsNull()
            {
                base[this.tableProcedureData.SecInsColumn] = Convert.DBNull;
            }

            public void SetSurfaceNull()
            {
                base[this.tableProcedureData.SurfaceColumn] = Convert.DBNull;
            }

            public void SetToothNull()
            {
                base[this.tableProcedureData.ToothColumn] = Convert.DBNull;
            }

            public void SetVisitNull()
            {
                base[this.tableProcedureData.VisitColumn] = Convert.DBNull;
            }

            public int CaseId
            {
                get
                {
                    try
                    {
                        return (int) base[this.tableProcedureData.CaseIdColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.CaseIdColumn] = value;
                }
            }

            public string Description
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableProcedureData.DescriptionColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.DescriptionColumn] = value;
                }
            }

            public string EntryDate
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableProcedureData.EntryDateColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.EntryDateColumn] = value;
                }
            }

            public decimal Fee
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tableProcedureData.FeeColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.FeeColumn] = value;
                }
            }

            public int PatId
            {
                get
                {
                    try
                    {
                        return (int) base[this.tableProcedureData.PatIdColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.PatIdColumn] = value;
                }
            }

            public decimal PatPortion
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tableProcedureData.PatPortionColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.PatPortionColumn] = value;
                }
            }

            public decimal PrimIns
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tableProcedureData.PrimInsColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.PrimInsColumn] = value;
                }
            }

            public string ProcCode
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableProcedureData.ProcCodeColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.ProcCodeColumn] = value;
                }
            }

            public string ProcDate
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableProcedureData.ProcDateColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.ProcDateColumn] = value;
                }
            }

            public string Provider
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableProcedureData.ProviderColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.ProviderColumn] = value;
                }
            }

            public decimal SecIns
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tableProcedureData.SecInsColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.SecInsColumn] = value;
                }
            }

            public string Surface
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableProcedureData.SurfaceColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.SurfaceColumn] = value;
                }
            }

            public string Tooth
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableProcedureData.ToothColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.ToothColumn] = value;
                }
            }

            public string Visit
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableProcedureData.VisitColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableProcedureData.VisitColumn] = value;
                }
            }
        }

        [DebuggerStepThrough]
        public class ProcedureDataRowChangeEvent : EventArgs
        {
            private PracticeCaseDataset.ProcedureDataRow eventRow;
            private DataRowAction eventAction;

            public ProcedureDataRowChangeEvent(PracticeCaseDataset.ProcedureDataRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }

            public PracticeCaseDataset.ProcedureDataRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
        }

        [DebuggerStepThrough]
        public class ReportOptionsDataTable : DataTable, IEnumerable
        {
            private DataColumn columnHideSSN;
            private DataColumn columnHideChartNum;
            private DataColumn columnHideBirthdate;
            private DataColumn columnCondensedRpt;
            private DataColumn columnSubtotalsByVisit;
            private DataColumn columnShowFinanceStatus;
            private DataColumn columnShowProcedures;
            private PracticeCaseDataset.ReportOptionsRowChangeEventHandler reportOptionsRowChanged;
            private PracticeCaseDataset.ReportOptionsRowChangeEventHandler reportOptionsRowChanging;
            private PracticeCaseDataset.ReportOptionsRowChangeEventHandler reportOptionsRowDeleted;
            private PracticeCaseDataset.ReportOptionsRowChangeEventHandler reportOptionsRowDeleting;

            public event PracticeCaseDataset.ReportOptionsRowChangeEventHandler ReportOptionsRowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.reportOptionsRowChanged = (PracticeCaseDataset.ReportOptionsRowChangeEventHandler) Delegate.Combine(this.reportOptionsRowChanged, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.reportOptionsRowChanged = (PracticeCaseDataset.ReportOptionsRowChangeEventHandler) Delegate.Remove(this.reportOptionsRowChanged, value);
                }
            }

            public event PracticeCaseDataset.ReportOptionsRowChangeEventHandler ReportOptionsRowChanging
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.reportOptionsRowChanging = (PracticeCaseDataset.ReportOptionsRowChangeEventHandler) Delegate.Combine(this.reportOptionsRowChanging, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.reportOptionsRowChanging = (PracticeCaseDataset.ReportOptionsRowChangeEventHandler) Delegate.Remove(this.reportOptionsRowChanging, value);
                }
            }

            public event PracticeCaseDataset.ReportOptionsRowChangeEventHandler ReportOptionsRowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.reportOptionsRowDeleted = (PracticeCaseDataset.ReportOptionsRowChangeEventHandler) Delegate.Combine(this.reportOptionsRowDeleted, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.reportOptionsRowDeleted = (PracticeCaseDataset.ReportOptionsRowChangeEventHandler) Delegate.Remove(this.reportOptionsRowDeleted, value);
                }
            }

            public event PracticeCaseDataset.ReportOptionsRowChangeEventHandler ReportOptionsRowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.reportOptionsRowDeleting = (PracticeCaseDataset.ReportOptionsRowChangeEventHandler) Delegate.Combine(this.reportOptionsRowDeleting, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.reportOptionsRowDeleting = (PracticeCaseDataset.ReportOptionsRowChangeEventHandler) Delegate.Remove(this.reportOptionsRowDeleting, value);
                }
            }

            internal ReportOptionsDataTable() : base("ReportOptions")
            {
                this.InitClass();
            }

            internal ReportOptionsDataTable(DataTable table) : base(table.TableName)
            {
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    base.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    base.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    base.Namespace = table.Namespace;
                }
                base.Prefix = table.Prefix;
                base.MinimumCapacity = table.MinimumCapacity;
                base.DisplayExpression = table.DisplayExpression;
            }

            public void AddReportOptionsRow(PracticeCaseDataset.ReportOptionsRow row)
            {
                base.Rows.Add(row);
            }

            public PracticeCaseDataset.ReportOptionsRow AddReportOptionsRow(bool HideSSN, bool HideChartNum, bool HideBirthdate, bool CondensedRpt, bool SubtotalsByVisit, bool ShowFinanceStatus, bool ShowProcedures)
            {
                PracticeCaseDataset.ReportOptionsRow row = (PracticeCaseDataset.ReportOptionsRow) this.NewRow();
                row.ItemArray = new object[] { HideSSN, HideChartNum, HideBirthdate, CondensedRpt, SubtotalsByVisit, ShowFinanceStatus, ShowProcedures };
                base.Rows.Add(row);
                return row;
            }

            public override DataTable Clone()
            {
                PracticeCaseDataset.ReportOptionsDataTable table = (PracticeCaseDataset.ReportOptionsDataTable) base.Clone();
                table.InitVars();
                return table;
            }

            protected override DataTable CreateInstance()
            {
                return new PracticeCaseDataset.ReportOptionsDataTable();
            }

            public IEnumerator GetEnumerator()
            {
                return base.Rows.GetEnumerator();
            }

            private void InitClass()
            {
                this.columnHideSSN = new DataColumn("HideSSN", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnHideSSN);
                this.columnHideChartNum = new DataColumn("HideChartNum", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnHideChartNum);
                this.columnHideBirthdate = new DataColumn("HideBirthdate", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnHideBirthdate);
                this.columnCondensedRpt = new DataColumn("CondensedRpt", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnCondensedRpt);
                this.columnSubtotalsByVisit = new DataColumn("SubtotalsByVisit", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnSubtotalsByVisit);
                this.columnShowFinanceStatus = new DataColumn("ShowFinanceStatus", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnShowFinanceStatus);
                this.columnShowProcedures = new DataColumn("ShowProcedures", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnShowProcedures);
            }

            internal void InitVars()
            {
                this.columnHideSSN = base.Columns["HideSSN"];
                this.columnHideChartNum = base.Columns["HideChartNum"];
                this.columnHideBirthdate = base.Columns["HideBirthdate"];
                this.columnCondensedRpt = base.Columns["CondensedRpt"];
                this.columnSubtotalsByVisit = base.Columns["SubtotalsByVisit"];
                this.columnShowFinanceStatus = base.Columns["ShowFinanceStatus"];
                this.columnShowProcedures = base.Columns["ShowProcedures"];
            }

            public PracticeCaseDataset.ReportOptionsRow NewReportOptionsRow()
            {
                return (PracticeCaseDataset.ReportOptionsRow) this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PracticeCaseDataset.ReportOptionsRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PracticeCaseDataset.ReportOptionsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.reportOptionsRowChanged != null)
                {
                    this.reportOptionsRowChanged(this, new PracticeCaseDataset.ReportOptionsRowChangeEvent((PracticeCaseDataset.ReportOptionsRow) e.Row, e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.reportOptionsRowChanging != null)
                {
                    this.reportOptionsRowChanging(this, new PracticeCaseDataset.ReportOptionsRowChangeEvent((PracticeCaseDataset.ReportOptionsRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.reportOptionsRowDeleted != null)
                {
                    this.reportOptionsRowDeleted(this, new PracticeCaseDataset.ReportOptionsRowChangeEvent((PracticeCaseDataset.ReportOptionsRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.reportOptionsRowDeleting != null)
                {
                    this.reportOptionsRowDeleting(this, new PracticeCaseDataset.ReportOptionsRowChangeEvent((PracticeCaseDataset.ReportOptionsRow) e.Row, e.Action));
                }
            }

            public void RemoveReportOptionsRow(PracticeCaseDataset.ReportOptionsRow row)
            {
                base.Rows.Remove(row);
            }

            [Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            internal DataColumn CondensedRptColumn
            {
                get
                {
                    return this.columnCondensedRpt;
                }
            }

            internal DataColumn HideBirthdateColumn
            {
                get
                {
                    return this.columnHideBirthdate;
                }
            }

            internal DataColumn HideChartNumColumn
            {
                get
                {
                    return this.columnHideChartNum;
                }
            }

            internal DataColumn HideSSNColumn
            {
                get
                {
                    return this.columnHideSSN;
                }
            }

            internal DataColumn ShowFinanceStatusColumn
            {
                get
                {
                    return this.columnShowFinanceStatus;
                }
            }

            internal DataColumn ShowProceduresColumn
            {
                get
                {
                    return this.columnShowProcedures;
                }
            }

            internal DataColumn SubtotalsByVisitColumn
            {
                get
                {
                    return this.columnSubtotalsByVisit;
                }
            }

            public PracticeCaseDataset.ReportOptionsRow this[int index]
            {
                get
                {
                    return (PracticeCaseDataset.ReportOptionsRow) this.Rows[index];
                }
            }
        }

        [DebuggerStepThrough]
        public class ReportOptionsRow : DataRow
        {
            private PracticeCaseDataset.ReportOptionsDataTable tableReportOptions;

            internal ReportOptionsRow(DataRowBuilder rb) : base(rb)
            {
                this.tableReportOptions = (PracticeCaseDataset.ReportOptionsDataTable) base.Table;
            }

            public bool IsCondensedRptNull()
            {
                return base.IsNull(this.tableReportOptions.CondensedRptColumn);
            }

            public bool IsHideBirthdateNull()
            {
                return base.IsNull(this.tableReportOptions.HideBirthdateColumn);
            }

            public bool IsHideChartNumNull()
            {
                return base.IsNull(this.tableReportOptions.HideChartNumColumn);
            }

            public bool IsHideSSNNull()
            {
                return base.IsNull(this.tableReportOptions.HideSSNColumn);
            }

            public bool IsShowFinanceStatusNull()
            {
                return base.IsNull(this.tableReportOptions.ShowFinanceStatusColumn);
            }

            public bool IsShowProceduresNull()
            {
                return base.IsNull(this.tableReportOptions.ShowProceduresColumn);
            }

            public bool IsSubtotalsByVisitNull()
            {
                return base.IsNull(this.tableReportOptions.SubtotalsByVisitColumn);
            }

            public void SetCondensedRptNull()
            {
                base[this.tableReportOptions.CondensedRptColumn] = Convert.DBNull;
            }

            public void SetHideBirthdateNull()
            {
                base[this.tableReportOptions.HideBirthdateColumn] = Convert.DBNull;
            }

            public void SetHideChartNumNull()
            {
                base[this.tableReportOptions.HideChartNumColumn] = Convert.DBNull;
            }

            public void SetHideSSNNull()
            {
                base[this.tableReportOptions.HideSSNColumn] = Convert.DBNull;
            }

            public void SetShowFinanceStatusNull()
            {
                base[this.tableReportOptions.ShowFinanceStatusColumn] = Convert.DBNull;
            }

            public void SetShowProceduresNull()
            {
                base[this.tableReportOptions.ShowProceduresColumn] = Convert.DBNull;
            }

            public void SetSubtotalsByVisitNull()
            {
                base[this.tableReportOptions.SubtotalsByVisitColumn] = Convert.DBNull;
            }

            public bool CondensedRpt
            {
                get
                {
                    try
                    {
                        return (bool) base[this.tableReportOptions.CondensedRptColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableReportOptions.CondensedRptColumn] = value;
                }
            }

            public bool HideBirthdate
            {
                get
                {
                    try
                    {
                        return (bool) base[this.tableReportOptions.HideBirthdateColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableReportOptions.HideBirthdateColumn] = value;
                }
            }

            public bool HideChartNum
            {
                get
                {
                    try
                    {
                        return (bool) base[this.tableReportOptions.HideChartNumColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableReportOptions.HideChartNumColumn] = value;
                }
            }

            public bool HideSSN
            {
                get
                {
                    try
                    {
                        return (bool) base[this.tableReportOptions.HideSSNColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableReportOptions.HideSSNColumn] = value;
                }
            }

            public bool ShowFinanceStatus
            {
                get
                {
                    try
                    {
                        return (bool) base[this.tableReportOptions.ShowFinanceStatusColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableReportOptions.ShowFinanceStatusColumn] = value;
                }
            }

            public bool ShowProcedures
            {
                get
                {
                    try
                    {
                        return (bool) base[this.tableReportOptions.ShowProceduresColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableReportOptions.ShowProceduresColumn] = value;
                }
            }

            public bool SubtotalsByVisit
            {
                get
                {
                    try
                    {
                        return (bool) base[this.tableReportOptions.SubtotalsByVisitColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableReportOptions.SubtotalsByVisitColumn] = value;
                }
            }
        }

        [DebuggerStepThrough]
        public class ReportOptionsRowChangeEvent : EventArgs
        {
            private PracticeCaseDataset.ReportOptionsRow eventRow;
            private DataRowAction eventAction;

            public ReportOptionsRowChangeEvent(PracticeCaseDataset.ReportOptionsRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }

            public PracticeCaseDataset.ReportOptionsRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
        }

        [DebuggerStepThrough]
        public class RxCasesDataDataTable : DataTable, IEnumerable
        {
            private DataColumn columnCaseId;
            private DataColumn columnCaseName;
            private DataColumn columnPriority;
            private DataColumn columnPosAdjustment;
            private DataColumn columnAdjustment;
            private DataColumn columnFinanceStatus;
            private DataColumn columnMost_R_Status;
            private DataColumn columnMost_R_Date;
            private DataColumn columnMost_R_Comment;
            private DataColumn columnPatId;
            private DataColumn columnTotalFee;
            private DataColumn columnTotalPatPortion;
            private DataColumn columnTotalPrimIns;
            private DataColumn columnTotalSecIns;
            private DataColumn columnTotalExpDate;
            private DataColumn columnLinkedCases;
            private DataColumn columnBoldExpDate;
            private PracticeCaseDataset.RxCasesDataRowChangeEventHandler rxCasesDataRowChanged;
            private PracticeCaseDataset.RxCasesDataRowChangeEventHandler rxCasesDataRowChanging;
            private PracticeCaseDataset.RxCasesDataRowChangeEventHandler rxCasesDataRowDeleted;
            private PracticeCaseDataset.RxCasesDataRowChangeEventHandler rxCasesDataRowDeleting;

            public event PracticeCaseDataset.RxCasesDataRowChangeEventHandler RxCasesDataRowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.rxCasesDataRowChanged = (PracticeCaseDataset.RxCasesDataRowChangeEventHandler) Delegate.Combine(this.rxCasesDataRowChanged, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.rxCasesDataRowChanged = (PracticeCaseDataset.RxCasesDataRowChangeEventHandler) Delegate.Remove(this.rxCasesDataRowChanged, value);
                }
            }

            public event PracticeCaseDataset.RxCasesDataRowChangeEventHandler RxCasesDataRowChanging
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.rxCasesDataRowChanging = (PracticeCaseDataset.RxCasesDataRowChangeEventHandler) Delegate.Combine(this.rxCasesDataRowChanging, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.rxCasesDataRowChanging = (PracticeCaseDataset.RxCasesDataRowChangeEventHandler) Delegate.Remove(this.rxCasesDataRowChanging, value);
                }
            }

            public event PracticeCaseDataset.RxCasesDataRowChangeEventHandler RxCasesDataRowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.rxCasesDataRowDeleted = (PracticeCaseDataset.RxCasesDataRowChangeEventHandler) Delegate.Combine(this.rxCasesDataRowDeleted, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.rxCasesDataRowDeleted = (PracticeCaseDataset.RxCasesDataRowChangeEventHandler) Delegate.Remove(this.rxCasesDataRowDeleted, value);
                }
            }

            public event PracticeCaseDataset.RxCasesDataRowChangeEventHandler RxCasesDataRowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.rxCasesDataRowDeleting = (PracticeCaseDataset.RxCasesDataRowChangeEventHandler) Delegate.Combine(this.rxCasesDataRowDeleting, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.rxCasesDataRowDeleting = (PracticeCaseDataset.RxCasesDataRowChangeEventHandler) Delegate.Remove(this.rxCasesDataRowDeleting, value);
                }
            }

            internal RxCasesDataDataTable() : base("RxCasesData")
            {
                this.InitClass();
            }

            internal RxCasesDataDataTable(DataTable table) : base(table.TableName)
            {
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    base.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    base.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    base.Namespace = table.Namespace;
                }
                base.Prefix = table.Prefix;
                base.MinimumCapacity = table.MinimumCapacity;
                base.DisplayExpression = table.DisplayExpression;
            }

            public void AddRxCasesDataRow(PracticeCaseDataset.RxCasesDataRow row)
            {
                base.Rows.Add(row);
            }

            public PracticeCaseDataset.RxCasesDataRow AddRxCasesDataRow(int CaseId, string CaseName, string Priority, bool PosAdjustment, decimal Adjustment, string FinanceStatus, string Most_R_Status, string Most_R_Date, string Most_R_Comment, int PatId, decimal TotalFee, decimal TotalPatPortion, decimal TotalPrimIns, decimal TotalSecIns, string TotalExpDate, string LinkedCases, bool BoldExpDate)
            {
                PracticeCaseDataset.RxCasesDataRow row = (PracticeCaseDataset.RxCasesDataRow) this.NewRow();
                row.ItemArray = new object[] { 
                    CaseId, CaseName, Priority, PosAdjustment, Adjustment, FinanceStatus, Most_R_Status, Most_R_Date, Most_R_Comment, PatId, TotalFee, TotalPatPortion, TotalPrimIns, TotalSecIns, TotalExpDate, LinkedCases, 
                    BoldExpDate
                 };
                base.Rows.Add(row);
                return row;
            }

            public override DataTable Clone()
            {
                PracticeCaseDataset.RxCasesDataDataTable table = (PracticeCaseDataset.RxCasesDataDataTable) base.Clone();
                table.InitVars();
                return table;
            }

            protected override DataTable CreateInstance()
            {
                return new PracticeCaseDataset.RxCasesDataDataTable();
            }

            public IEnumerator GetEnumerator()
            {
                return base.Rows.GetEnumerator();
            }

            private void InitClass()
            {
                this.columnCaseId = new DataColumn("CaseId", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnCaseId);
                this.columnCaseName = new DataColumn("CaseName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCaseName);
                this.columnPriority = new DataColumn("Priority", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPriority);
                this.columnPosAdjustment = new DataColumn("PosAdjustment", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnPosAdjustment);
                this.columnAdjustment = new DataColumn("Adjustment", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnAdjustment);
                this.columnFinanceStatus = new DataColumn("FinanceStatus", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFinanceStatus);
                this.columnMost_R_Status = new DataColumn("Most_R_Status", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnMost_R_Status);
                this.columnMost_R_Date = new DataColumn("Most_R_Date", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnMost_R_Date);
                this.columnMost_R_Comment = new DataColumn("Most_R_Comment", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnMost_R_Comment);
                this.columnPatId = new DataColumn("PatId", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnPatId);
                this.columnTotalFee = new DataColumn("TotalFee", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnTotalFee);
                this.columnTotalPatPortion = new DataColumn("TotalPatPortion", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnTotalPatPortion);
                this.columnTotalPrimIns = new DataColumn("TotalPrimIns", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnTotalPrimIns);
                this.columnTotalSecIns = new DataColumn("TotalSecIns", typeof(decimal), null, MappingType.Element);
                base.Columns.Add(this.columnTotalSecIns);
                this.columnTotalExpDate = new DataColumn("TotalExpDate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTotalExpDate);
                this.columnLinkedCases = new DataColumn("LinkedCases", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLinkedCases);
                this.columnBoldExpDate = new DataColumn("BoldExpDate", typeof(bool), null, MappingType.Element);
                base.Columns.Add(this.columnBoldExpDate);
            }

            internal void InitVars()
            {
                this.columnCaseId = base.Columns["CaseId"];
                this.columnCaseName = base.Columns["CaseName"];
                this.columnPriority = base.Columns["Priority"];
                this.columnPosAdjustment = base.Columns["PosAdjustment"];
                this.columnAdjustment = base.Columns["Adjustment"];
                this.columnFinanceStatus = base.Columns["FinanceStatus"];
                this.columnMost_R_Status = base.Columns["Most_R_Status"];
                this.columnMost_R_Date = base.Columns["Most_R_Date"];
                this.columnMost_R_Comment = base.Columns["Most_R_Comment"];
                this.columnPatId = base.Columns["PatId"];
                this.columnTotalFee = base.Columns["TotalFee"];
                this.columnTotalPatPortion = base.Columns["TotalPatPortion"];
                this.columnTotalPrimIns = base.Columns["TotalPrimIns"];
                this.columnTotalSecIns = base.Columns["TotalSecIns"];
                this.columnTotalExpDate = base.Columns["TotalExpDate"];
                this.columnLinkedCases = base.Columns["LinkedCases"];
                this.columnBoldExpDate = base.Columns["BoldExpDate"];
            }

            public PracticeCaseDataset.RxCasesDataRow NewRxCasesDataRow()
            {
                return (PracticeCaseDataset.RxCasesDataRow) this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PracticeCaseDataset.RxCasesDataRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PracticeCaseDataset.RxCasesDataRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.rxCasesDataRowChanged != null)
                {
                    this.rxCasesDataRowChanged(this, new PracticeCaseDataset.RxCasesDataRowChangeEvent((PracticeCaseDataset.RxCasesDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.rxCasesDataRowChanging != null)
                {
                    this.rxCasesDataRowChanging(this, new PracticeCaseDataset.RxCasesDataRowChangeEvent((PracticeCaseDataset.RxCasesDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.rxCasesDataRowDeleted != null)
                {
                    this.rxCasesDataRowDeleted(this, new PracticeCaseDataset.RxCasesDataRowChangeEvent((PracticeCaseDataset.RxCasesDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.rxCasesDataRowDeleting != null)
                {
                    this.rxCasesDataRowDeleting(this, new PracticeCaseDataset.RxCasesDataRowChangeEvent((PracticeCaseDataset.RxCasesDataRow) e.Row, e.Action));
                }
            }

            public void RemoveRxCasesDataRow(PracticeCaseDataset.RxCasesDataRow row)
            {
                base.Rows.Remove(row);
            }

            [Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            internal DataColumn AdjustmentColumn
            {
                get
                {
                    return this.columnAdjustment;
                }
            }

            internal DataColumn BoldExpDateColumn
            {
                get
                {
                    return this.columnBoldExpDate;
                }
            }

            internal DataColumn CaseIdColumn
            {
                get
                {
                    return this.columnCaseId;
                }
            }

            internal DataColumn CaseNameColumn
            {
                get
                {
                    return this.columnCaseName;
                }
            }

            internal DataColumn FinanceStatusColumn
            {
                get
                {
                    return this.columnFinanceStatus;
                }
            }

            internal DataColumn LinkedCasesColumn
            {
                get
                {
                    return this.columnLinkedCases;
                }
            }

            internal DataColumn Most_R_CommentColumn
            {
                get
                {
                    return this.columnMost_R_Comment;
                }
            }

            internal DataColumn Most_R_DateColumn
            {
                get
                {
                    return this.columnMost_R_Date;
                }
            }

            internal DataColumn Most_R_StatusColumn
            {
                get
                {
                    return this.columnMost_R_Status;
                }
            }

            internal DataColumn PatIdColumn
            {
                get
                {
                    return this.columnPatId;
                }
            }

            internal DataColumn PosAdjustmentColumn
            {
                get
                {
                    return this.columnPosAdjustment;
                }
            }

            internal DataColumn PriorityColumn
            {
                get
                {
                    return this.columnPriority;
                }
            }

            internal DataColumn TotalExpDateColumn
            {
                get
                {
                    return this.columnTotalExpDate;
                }
            }

            internal DataColumn TotalFeeColumn
            {
                get
                {
                    return this.columnTotalFee;
                }
            }

            internal DataColumn TotalPatPortionColumn
            {
                get
                {
                    return this.columnTotalPatPortion;
                }
            }

            internal DataColumn TotalPrimInsColumn
            {
                get
                {
                    return this.columnTotalPrimIns;
                }
            }

            internal DataColumn TotalSecInsColumn
            {
                get
                {
                    return this.columnTotalSecIns;
                }
            }

            public PracticeCaseDataset.RxCasesDataRow this[int index]
            {
                get
                {
                    return (PracticeCaseDataset.RxCasesDataRow) this.Rows[index];
                }
            }
        }

        [DebuggerStepThrough]
        public class RxCasesDataRow : DataRow
        {
            private PracticeCaseDataset.RxCasesDataDataTable tableRxCasesData;

            internal RxCasesDataRow(DataRowBuilder rb) : base(rb)
            {
                this.tableRxCasesData = (PracticeCaseDataset.RxCasesDataDataTable) base.Table;
            }

            public bool IsAdjustmentNull()
            {
                return base.IsNull(this.tableRxCasesData.AdjustmentColumn);
            }

            public bool IsBoldExpDateNull()
            {
                return base.IsNull(this.tableRxCasesData.BoldExpDateColumn);
            }

            public bool IsCaseIdNull()
            {
                return base.IsNull(this.tableRxCasesData.CaseIdColumn);
            }

            public bool IsCaseNameNull()
            {
                return base.IsNull(this.tableRxCasesData.CaseNameColumn);
            }

            public bool IsFinanceStatusNull()
            {
                return base.IsNull(this.tableRxCasesData.FinanceStatusColumn);
            }

            public bool IsLinkedCasesNull()
            {
                return base.IsNull(this.tableRxCasesData.LinkedCasesColumn);
            }

            public bool IsMost_R_CommentNull()
            {
                return base.IsNull(this.tableRxCasesData.Most_R_CommentColumn);
            }

            public bool IsMost_R_DateNull()
            {
                return base.IsNull(this.tableRxCasesData.Most_R_DateColumn);
            }

            public bool IsMost_R_StatusNull()
            {
                return base.IsNull(this.tableRxCasesData.Most_R_StatusColumn);
            }

            public bool IsPatIdNull()
            {
                return base.IsNull(this.tableRxCasesData.PatIdColumn);
            }

            public bool IsPosAdjustmentNull()
            {
                return base.IsNull(this.tableRxCasesData.PosAdjustmentColumn);
            }

            public bool IsPriorityNull()
            {
                return base.IsNull(this.tableRxCasesData.PriorityColumn);
            }

            public bool IsTotalExpDateNull()
            {
                return base.IsNull(this.tableRxCasesData.TotalExpDateColumn);
            }

            public bool IsTotalFeeNull()
            {
                return base.IsNull(this.tableRxCasesData.TotalFeeColumn);
            }

            public bool IsTotalPatPortionNull()
            {
                return base.IsNull(this.tableRxCasesData.TotalPatPortionColumn);
            }

            public bool IsTotalPrimInsNull()
            {
                return base.IsNull(this.tableRxCasesData.TotalPrimInsColumn);
            }

            public bool IsTotalSecInsNull()
            {
                return base.IsNull(this.tableRxCasesData.TotalSecInsColumn);
            }

            public void SetAdjustmentNull()
            {
                base[this.tableRxCasesData.AdjustmentColumn] = Convert.DBNull;
            }

            public void SetBoldExpDateNull()
            {
                base[this.tableRxCasesData.BoldExpDateColumn] = Convert.DBNull;
            }

            public void SetCaseIdNull()
            {
                base[this.tableRxCasesData.CaseIdColumn] = Convert.DBNull;
            }

            public void SetCaseNameNull()
            {
                base[this.tableRxCasesData.CaseNameColumn] = Convert.DBNull;
            }

            public void SetFinanceStatusNull()
            {
                base[this.tableRxCasesData.FinanceStatusColumn] = Convert.DBNull;
            }

            public void SetLinkedCasesNull()
            {
                base[this.tableRxCasesData.LinkedCasesColumn] = Convert.DBNull;
            }

            public void SetMost_R_CommentNull()
            {
                base[this.tableRxCasesData.Most_R_CommentColumn] = Convert.DBNull;
            }

            public void SetMost_R_DateNull()
            {
                base[this.tableRxCasesData.Most_R_DateColumn] = Convert.DBNull;
            }

            public void SetMost_R_StatusNull()
            {
                base[this.tableRxCasesData.Most_R_StatusColumn] = Convert.DBNull;
            }

            public void SetPatIdNull()
            {
                base[this.tableRxCasesData.PatIdColumn] = Convert.DBNull;
            }

            public void SetPosAdjustmentNull()
            {
                base[this.tableRxCasesData.PosAdjustmentColumn] = Convert.DBNull;
            }

            public void SetPriorityNull()
            {
                base[this.tableRxCasesData.PriorityColumn] = Convert.DBNull;
            }

            public void SetTotalExpDateNull()
            {
                base[this.tableRxCasesData.TotalExpDateColumn] = Convert.DBNull;
            }

            public void SetTotalFeeNull()
            {
                base[this.tableRxCasesData.TotalFeeColumn] = Convert.DBNull;
            }

            public void SetTotalPatPortionNull()
            {
                base[this.tableRxCasesData.TotalPatPortionColumn] = Convert.DBNull;
            }

            public void SetTotalPrimInsNull()
            {
                base[this.tableRxCasesData.TotalPrimInsColumn] = Convert.DBNull;
            }

            public void SetTotalSecInsNull()
            {
                base[this.tableRxCasesData.TotalSecInsColumn] = Convert.DBNull;
            }

            public decimal Adjustment
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tableRxCasesData.AdjustmentColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.AdjustmentColumn] = value;
                }
            }

            public bool BoldExpDate
            {
                get
                {
                    try
                    {
                        return (bool) base[this.tableRxCasesData.BoldExpDateColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.BoldExpDateColumn] = value;
                }
            }

            public int CaseId
            {
                get
                {
                    try
                    {
                        return (int) base[this.tableRxCasesData.CaseIdColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.CaseIdColumn] = value;
                }
            }

            public string CaseName
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableRxCasesData.CaseNameColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.CaseNameColumn] = value;
                }
            }

            public string FinanceStatus
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableRxCasesData.FinanceStatusColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.FinanceStatusColumn] = value;
                }
            }

            public string LinkedCases
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableRxCasesData.LinkedCasesColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.LinkedCasesColumn] = value;
                }
            }

            public string Most_R_Comment
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableRxCasesData.Most_R_CommentColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.Most_R_CommentColumn] = value;
                }
            }

            public string Most_R_Date
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableRxCasesData.Most_R_DateColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.Most_R_DateColumn] = value;
                }
            }

            public string Most_R_Status
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableRxCasesData.Most_R_StatusColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.Most_R_StatusColumn] = value;
                }
            }

            public int PatId
            {
                get
                {
                    try
                    {
                        return (int) base[this.tableRxCasesData.PatIdColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.PatIdColumn] = value;
                }
            }

            public bool PosAdjustment
            {
                get
                {
                    try
                    {
                        return (bool) base[this.tableRxCasesData.PosAdjustmentColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.PosAdjustmentColumn] = value;
                }
            }

            public string Priority
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableRxCasesData.PriorityColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.PriorityColumn] = value;
                }
            }

            public string TotalExpDate
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableRxCasesData.TotalExpDateColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.TotalExpDateColumn] = value;
                }
            }

            public decimal TotalFee
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tableRxCasesData.TotalFeeColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.TotalFeeColumn] = value;
                }
            }

            public decimal TotalPatPortion
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tableRxCasesData.TotalPatPortionColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.TotalPatPortionColumn] = value;
                }
            }

            public decimal TotalPrimIns
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tableRxCasesData.TotalPrimInsColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.TotalPrimInsColumn] = value;
                }
            }

            public decimal TotalSecIns
            {
                get
                {
                    try
                    {
                        return (decimal) base[this.tableRxCasesData.TotalSecInsColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableRxCasesData.TotalSecInsColumn] = value;
                }
            }
        }

        [DebuggerStepThrough]
        public class RxCasesDataRowChangeEvent : EventArgs
        {
            private PracticeCaseDataset.RxCasesDataRow eventRow;
            private DataRowAction eventAction;

            public RxCasesDataRowChangeEvent(PracticeCaseDataset.RxCasesDataRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }

            public PracticeCaseDataset.RxCasesDataRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
        }

        [DebuggerStepThrough]
        public class TitleDataDataTable : DataTable, IEnumerable
        {
            private DataColumn columnProviders;
            private DataColumn columnPatients;
            private DataColumn columnBillingTypes;
            private DataColumn columnProcDateRange;
            private DataColumn columnExpirationRange;
            private DataColumn columnReportOptions;
            private PracticeCaseDataset.TitleDataRowChangeEventHandler titleDataRowChanged;
            private PracticeCaseDataset.TitleDataRowChangeEventHandler titleDataRowChanging;
            private PracticeCaseDataset.TitleDataRowChangeEventHandler titleDataRowDeleted;
            private PracticeCaseDataset.TitleDataRowChangeEventHandler titleDataRowDeleting;

            public event PracticeCaseDataset.TitleDataRowChangeEventHandler TitleDataRowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.titleDataRowChanged = (PracticeCaseDataset.TitleDataRowChangeEventHandler) Delegate.Combine(this.titleDataRowChanged, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.titleDataRowChanged = (PracticeCaseDataset.TitleDataRowChangeEventHandler) Delegate.Remove(this.titleDataRowChanged, value);
                }
            }

            public event PracticeCaseDataset.TitleDataRowChangeEventHandler TitleDataRowChanging
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.titleDataRowChanging = (PracticeCaseDataset.TitleDataRowChangeEventHandler) Delegate.Combine(this.titleDataRowChanging, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.titleDataRowChanging = (PracticeCaseDataset.TitleDataRowChangeEventHandler) Delegate.Remove(this.titleDataRowChanging, value);
                }
            }

            public event PracticeCaseDataset.TitleDataRowChangeEventHandler TitleDataRowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.titleDataRowDeleted = (PracticeCaseDataset.TitleDataRowChangeEventHandler) Delegate.Combine(this.titleDataRowDeleted, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.titleDataRowDeleted = (PracticeCaseDataset.TitleDataRowChangeEventHandler) Delegate.Remove(this.titleDataRowDeleted, value);
                }
            }

            public event PracticeCaseDataset.TitleDataRowChangeEventHandler TitleDataRowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.titleDataRowDeleting = (PracticeCaseDataset.TitleDataRowChangeEventHandler) Delegate.Combine(this.titleDataRowDeleting, value);
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.titleDataRowDeleting = (PracticeCaseDataset.TitleDataRowChangeEventHandler) Delegate.Remove(this.titleDataRowDeleting, value);
                }
            }

            internal TitleDataDataTable() : base("TitleData")
            {
                this.InitClass();
            }

            internal TitleDataDataTable(DataTable table) : base(table.TableName)
            {
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    base.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    base.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    base.Namespace = table.Namespace;
                }
                base.Prefix = table.Prefix;
                base.MinimumCapacity = table.MinimumCapacity;
                base.DisplayExpression = table.DisplayExpression;
            }

            public void AddTitleDataRow(PracticeCaseDataset.TitleDataRow row)
            {
                base.Rows.Add(row);
            }

            public PracticeCaseDataset.TitleDataRow AddTitleDataRow(string Providers, string Patients, string BillingTypes, string ProcDateRange, string ExpirationRange, string ReportOptions)
            {
                PracticeCaseDataset.TitleDataRow row = (PracticeCaseDataset.TitleDataRow) this.NewRow();
                row.ItemArray = new object[] { Providers, Patients, BillingTypes, ProcDateRange, ExpirationRange, ReportOptions };
                base.Rows.Add(row);
                return row;
            }

            public override DataTable Clone()
            {
                PracticeCaseDataset.TitleDataDataTable table = (PracticeCaseDataset.TitleDataDataTable) base.Clone();
                table.InitVars();
                return table;
            }

            protected override DataTable CreateInstance()
            {
                return new PracticeCaseDataset.TitleDataDataTable();
            }

            public IEnumerator GetEnumerator()
            {
                return base.Rows.GetEnumerator();
            }

            private void InitClass()
            {
                this.columnProviders = new DataColumn("Providers", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnProviders);
                this.columnPatients = new DataColumn("Patients", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPatients);
                this.columnBillingTypes = new DataColumn("BillingTypes", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnBillingTypes);
                this.columnProcDateRange = new DataColumn("ProcDateRange", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnProcDateRange);
                this.columnExpirationRange = new DataColumn("ExpirationRange", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnExpirationRange);
                this.columnReportOptions = new DataColumn("ReportOptions", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnReportOptions);
            }

            internal void InitVars()
            {
                this.columnProviders = base.Columns["Providers"];
                this.columnPatients = base.Columns["Patients"];
                this.columnBillingTypes = base.Columns["BillingTypes"];
                this.columnProcDateRange = base.Columns["ProcDateRange"];
                this.columnExpirationRange = base.Columns["ExpirationRange"];
                this.columnReportOptions = base.Columns["ReportOptions"];
            }

            public PracticeCaseDataset.TitleDataRow NewTitleDataRow()
            {
                return (PracticeCaseDataset.TitleDataRow) this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PracticeCaseDataset.TitleDataRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(PracticeCaseDataset.TitleDataRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.titleDataRowChanged != null)
                {
                    this.titleDataRowChanged(this, new PracticeCaseDataset.TitleDataRowChangeEvent((PracticeCaseDataset.TitleDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.titleDataRowChanging != null)
                {
                    this.titleDataRowChanging(this, new PracticeCaseDataset.TitleDataRowChangeEvent((PracticeCaseDataset.TitleDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.titleDataRowDeleted != null)
                {
                    this.titleDataRowDeleted(this, new PracticeCaseDataset.TitleDataRowChangeEvent((PracticeCaseDataset.TitleDataRow) e.Row, e.Action));
                }
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.titleDataRowDeleting != null)
                {
                    this.titleDataRowDeleting(this, new PracticeCaseDataset.TitleDataRowChangeEvent((PracticeCaseDataset.TitleDataRow) e.Row, e.Action));
                }
            }

            public void RemoveTitleDataRow(PracticeCaseDataset.TitleDataRow row)
            {
                base.Rows.Remove(row);
            }

            [Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }

            internal DataColumn BillingTypesColumn
            {
                get
                {
                    return this.columnBillingTypes;
                }
            }

            internal DataColumn ExpirationRangeColumn
            {
                get
                {
                    return this.columnExpirationRange;
                }
            }

            internal DataColumn PatientsColumn
            {
                get
                {
                    return this.columnPatients;
                }
            }

            internal DataColumn ProcDateRangeColumn
            {
                get
                {
                    return this.columnProcDateRange;
                }
            }

            internal DataColumn ProvidersColumn
            {
                get
                {
                    return this.columnProviders;
                }
            }

            internal DataColumn ReportOptionsColumn
            {
                get
                {
                    return this.columnReportOptions;
                }
            }

            public PracticeCaseDataset.TitleDataRow this[int index]
            {
                get
                {
                    return (PracticeCaseDataset.TitleDataRow) this.Rows[index];
                }
            }
        }

        [DebuggerStepThrough]
        public class TitleDataRow : DataRow
        {
            private PracticeCaseDataset.TitleDataDataTable tableTitleData;

            internal TitleDataRow(DataRowBuilder rb) : base(rb)
            {
                this.tableTitleData = (PracticeCaseDataset.TitleDataDataTable) base.Table;
            }

            public bool IsBillingTypesNull()
            {
                return base.IsNull(this.tableTitleData.BillingTypesColumn);
            }

            public bool IsExpirationRangeNull()
            {
                return base.IsNull(this.tableTitleData.ExpirationRangeColumn);
            }

            public bool IsPatientsNull()
            {
                return base.IsNull(this.tableTitleData.PatientsColumn);
            }

            public bool IsProcDateRangeNull()
            {
                return base.IsNull(this.tableTitleData.ProcDateRangeColumn);
            }

            public bool IsProvidersNull()
            {
                return base.IsNull(this.tableTitleData.ProvidersColumn);
            }

            public bool IsReportOptionsNull()
            {
                return base.IsNull(this.tableTitleData.ReportOptionsColumn);
            }

            public void SetBillingTypesNull()
            {
                base[this.tableTitleData.BillingTypesColumn] = Convert.DBNull;
            }

            public void SetExpirationRangeNull()
            {
                base[this.tableTitleData.ExpirationRangeColumn] = Convert.DBNull;
            }

            public void SetPatientsNull()
            {
                base[this.tableTitleData.PatientsColumn] = Convert.DBNull;
            }

            public void SetProcDateRangeNull()
            {
                base[this.tableTitleData.ProcDateRangeColumn] = Convert.DBNull;
            }

            public void SetProvidersNull()
            {
                base[this.tableTitleData.ProvidersColumn] = Convert.DBNull;
            }

            public void SetReportOptionsNull()
            {
                base[this.tableTitleData.ReportOptionsColumn] = Convert.DBNull;
            }

            public string BillingTypes
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableTitleData.BillingTypesColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableTitleData.BillingTypesColumn] = value;
                }
            }

            public string ExpirationRange
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableTitleData.ExpirationRangeColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableTitleData.ExpirationRangeColumn] = value;
                }
            }

            public string Patients
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableTitleData.PatientsColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableTitleData.PatientsColumn] = value;
                }
            }

            public string ProcDateRange
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableTitleData.ProcDateRangeColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableTitleData.ProcDateRangeColumn] = value;
                }
            }

            public string Providers
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableTitleData.ProvidersColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableTitleData.ProvidersColumn] = value;
                }
            }

            public string ReportOptions
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableTitleData.ReportOptionsColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("Cannot get value because it is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableTitleData.ReportOptionsColumn] = value;
                }
            }
        }

        [DebuggerStepThrough]
        public class TitleDataRowChangeEvent : EventArgs
        {
            private PracticeCaseDataset.TitleDataRow eventRow;
            private DataRowAction eventAction;

            public TitleDataRowChangeEvent(PracticeCaseDataset.TitleDataRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }

            public PracticeCaseDataset.TitleDataRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
        }

        public delegate void CaseHistoryRowChangeEventHandler(object sender, PracticeCaseDataset.CaseHistoryRowChangeEvent e);

        public delegate void PatientDataRowChangeEventHandler(object sender, PracticeCaseDataset.PatientDataRowChangeEvent e);

        public delegate void PracticeStatsRowChangeEventHandler(object sender, PracticeCaseDataset.PracticeStatsRowChangeEvent e);

        public delegate void ProcedureDataRowChangeEventHandler(object sender, PracticeCaseDataset.ProcedureDataRowChangeEvent e);

        public delegate void ReportOptionsRowChangeEventHandler(object sender, PracticeCaseDataset.ReportOptionsRowChangeEvent e);

        public delegate void RxCasesDataRowChangeEventHandler(object sender, PracticeCaseDataset.RxCasesDataRowChangeEvent e);

        public delegate void TitleDataRowChangeEventHandler(object sender, PracticeCaseDataset.TitleDataRowChangeEvent e);
    }
}
