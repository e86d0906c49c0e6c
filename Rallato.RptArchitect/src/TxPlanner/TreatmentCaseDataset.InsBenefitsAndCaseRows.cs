/*
 * Gives typed read and write access to the cells of four kinds of DataSet rows: two groups of
 * insurance benefit figures, case details, and a set of display flags. Each row class takes a
 * typed reference to its owning table once, in its constructor, and every accessor indexes the
 * underlying DataRow with a column object from that table. Getters cast the stored object to
 * decimal, string or bool, and turn the InvalidCastException that a DBNull cell produces into a
 * StrongTypingException. The IsXNull and SetXNull pairs test for DBNull and write it, so a caller
 * tests a nullable column before reading its property. No accessor derives one value from another
 * or checks values against each other; each cell is read and written on its own.
 */
namespace Rallato.RptArchitect.TxPlanner {
    
    
    public partial class TreatmentCaseDataset : global::System.Data.DataSet {
        
        public partial class PrimInsBenefitsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Every accessor in these classes is marked DebuggerNonUserCode, so a debugger with
            /// Just My Code enabled steps over these one-line bodies instead of into them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPendingInsEstYTDNull() {
                // DataRow.IsNull reads the row's default version of the cell and returns true only
                // when that cell holds DBNull. A caller checks this before reading the column
                // through a typed accessor, whose cast fails on DBNull.
                return this.IsNull(this.tablePrimInsBenefits.PendingInsEstYTDColumn);
            }
            
            /// <summary>
            /// Clearing a cell goes through the same DataRow indexer as an ordinary write. It
            /// raises the column-change events and, for an attached row whose state is Unchanged,
            /// moves RowState to Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPendingInsEstYTDNull() {
                // Convert.DBNull is the same object as DBNull.Value, so a later
                // IsPendingInsEstYTDNull call on this row returns true.
                this[this.tablePrimInsBenefits.PendingInsEstYTDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEstBenefitsRemainingNull() {
                // A cell that holds zero is a value, not null. For example, a stored 0.00 makes
                // this return false, and only a DBNull cell makes it return true.
                return this.IsNull(this.tablePrimInsBenefits.EstBenefitsRemainingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetEstBenefitsRemainingNull() {
                // This affects only EstBenefitsRemaining. Related figures such as PendingInsEstYTD
                // keep whatever they held, because no method here links one column to another.
                this[this.tablePrimInsBenefits.EstBenefitsRemainingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBenefitsExpireNull() {
                // An empty string in BenefitsExpire counts as a value, so this returns false for
                // it. Only DBNull counts as null.
                return this.IsNull(this.tablePrimInsBenefits.BenefitsExpireColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBenefitsExpireNull() {
                this[this.tablePrimInsBenefits.BenefitsExpireColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwedYTD_StandardNull() {
                // The Standard, Preventive and Other owed amounts are three separate cells. Each
                // has its own null test, and a caller that combines them checks each one, because
                // any of them can be DBNull while the others hold values.
                return this.IsNull(this.tablePrimInsBenefits.OwedYTD_StandardColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwedYTD_StandardNull() {
                // This leaves the Preventive and Other owed cells as they were. To clear all three
                // owed amounts, a caller makes all three Set calls.
                this[this.tablePrimInsBenefits.OwedYTD_StandardColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwedYTD_PreventiveNull() {
                return this.IsNull(this.tablePrimInsBenefits.OwedYTD_PreventiveColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwedYTD_PreventiveNull() {
                this[this.tablePrimInsBenefits.OwedYTD_PreventiveColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOwedYTD_OtherNull() {
                return this.IsNull(this.tablePrimInsBenefits.OwedYTD_OtherColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOwedYTD_OtherNull() {
                this[this.tablePrimInsBenefits.OwedYTD_OtherColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamAnnualBenefitsNull() {
                // The Fam-prefixed columns are cells of their own, separate from the unprefixed
                // columns above. This test looks only at FamAnnualBenefits, whatever
                // AnnualBenefits-style columns hold.
                return this.IsNull(this.tablePrimInsBenefits.FamAnnualBenefitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamAnnualBenefitsNull() {
                // Writing DBNull here does not touch any unprefixed counterpart, and clearing an
                // unprefixed column never clears a Fam column either.
                this[this.tablePrimInsBenefits.FamAnnualBenefitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamPaidBenefitsYTDNull() {
                return this.IsNull(this.tablePrimInsBenefits.FamPaidBenefitsYTDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamPaidBenefitsYTDNull() {
                this[this.tablePrimInsBenefits.FamPaidBenefitsYTDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamPendingInsEstYTDNull() {
                return this.IsNull(this.tablePrimInsBenefits.FamPendingInsEstYTDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamPendingInsEstYTDNull() {
                this[this.tablePrimInsBenefits.FamPendingInsEstYTDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamEstBenefitsRemainingNull() {
                // As with the other checks, DataRow.IsNull reads the current version by default,
                // so during BeginEdit it sees the proposed value rather than the original one.
                return this.IsNull(this.tablePrimInsBenefits.FamEstBenefitsRemainingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamEstBenefitsRemainingNull() {
                this[this.tablePrimInsBenefits.FamEstBenefitsRemainingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamOwedYTD_StandardNull() {
                return this.IsNull(this.tablePrimInsBenefits.FamOwedYTD_StandardColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamOwedYTD_StandardNull() {
                this[this.tablePrimInsBenefits.FamOwedYTD_StandardColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamOwedYTD_PreventiveNull() {
                return this.IsNull(this.tablePrimInsBenefits.FamOwedYTD_PreventiveColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamOwedYTD_PreventiveNull() {
                this[this.tablePrimInsBenefits.FamOwedYTD_PreventiveColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFamOwedYTD_OtherNull() {
                return this.IsNull(this.tablePrimInsBenefits.FamOwedYTD_OtherColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFamOwedYTD_OtherNull() {
                this[this.tablePrimInsBenefits.FamOwedYTD_OtherColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// This checks only the name cell. A row can hold a null PrimaryInsName and still carry
            /// benefit figures, since nothing ties the two together.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimaryInsNameNull() {
                return this.IsNull(this.tablePrimInsBenefits.PrimaryInsNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimaryInsNameNull() {
                // After this call the name cell reports null through IsPrimaryInsNameNull until a
                // string is written to it again.
                this[this.tablePrimInsBenefits.PrimaryInsNameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SecInsBenefitsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// This is a typed view of this row's Table, cached by the constructor. Each accessor
            /// can then reach its DataColumn objects without casting Table again on every read or
            /// write.
            /// </summary>
            private SecInsBenefitsDataTable tableSecInsBenefits;
            
            /// <summary>
            /// The constructor is internal, so only code in this assembly can build these rows, and
            /// it must pass a DataRowBuilder that ties the row to its table. The base constructor
            /// sets Table from that builder before this body runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SecInsBenefitsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast requires the owning table to be a SecInsBenefitsDataTable. A builder
                // from any other table type makes this throw InvalidCastException, and no row is
                // produced.
                this.tableSecInsBenefits = ((SecInsBenefitsDataTable)(this.Table));
            }
            
            /// <summary>
            /// This reads and writes the SAnnualPlanBenefits cell as a decimal. The getter has no
            /// fallback for a null cell, so a caller that may meet DBNull checks
            /// IsSAnnualPlanBenefitsNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SAnnualPlanBenefits {
                get {
                    try {
                        // The (decimal) cast is an unboxing, which succeeds only when the stored
                        // object is a boxed decimal. A cell holding 1250.00m returns 1250.00m,
                        // while a DBNull cell fails with InvalidCastException.
                        return ((decimal)(this[this.tableSecInsBenefits.SAnnualPlanBenefitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Only InvalidCastException is translated here. Other failures from the
                        // indexer, such as DeletedRowInaccessibleException on a row that has been
                        // deleted, pass through unchanged. The original exception is kept as the
                        // inner exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'SAnnualPlanBenefits\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                // The write goes through the DataRow indexer, which applies the column's
                // constraints and raises the table's ColumnChanging and ColumnChanged events.
                // Between BeginEdit and EndEdit it changes the proposed version instead of the
                // current one.
                set {
                    this[this.tableSecInsBenefits.SAnnualPlanBenefitsColumn] = value;
                }
            }
            
            /// <summary>
            /// SPaidBenefitsYTD is stored independently of the other benefit figures. Setting it
            /// does not update SEstBenefitsRemaining or any other cell, so callers keep related
            /// figures in step themselves.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SPaidBenefitsYTD {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SPaidBenefitsYTDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPaidBenefitsYTD\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SPaidBenefitsYTDColumn] = value;
                }
            }
            
            /// <summary>
            /// A pending estimate stays in this cell until a caller overwrites it or calls
            /// SetSPendingInsEstYTDNull. Nothing in the row resets it when another column changes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SPendingInsEstYTD {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SPendingInsEstYTDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPendingInsEstYTD\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SPendingInsEstYTDColumn] = value;
                }
            }
            
            /// <summary>
            /// This holds whatever value was last written; nothing in this class computes it. For
            /// example, writing 1000 to SAnnualPlanBenefits and 400 to SPaidBenefitsYTD leaves this
            /// cell at its previous value or at DBNull, not 600.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SEstBenefitsRemaining {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SEstBenefitsRemainingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SEstBenefitsRemaining\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SEstBenefitsRemainingColumn] = value;
                }
            }
            
            /// <summary>
            /// Unlike the monetary columns, this one is read as a string. The getter returns the
            /// text exactly as stored and does no date parsing, so any check on its format belongs
            /// to the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SBenefitsExpire {
                get {
                    try {
                        // A reference cast to string succeeds for any stored string, including an
                        // empty one. Only an object that is not a string, such as DBNull, reaches
                        // the catch.
                        return ((string)(this[this.tableSecInsBenefits.SBenefitsExpireColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SBenefitsExpire\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SBenefitsExpireColumn] = value;
                }
            }
            
            /// <summary>
            /// SOwedYTD_Standard, SOwedYTD_Preventive and SOwedYTD_Other are three separate cells,
            /// and no accessor adds them up. A caller that needs a combined figure reads each one,
            /// after its null check, and adds them itself, for example 200 + 50 + 0 = 250.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SOwedYTD_Standard {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SOwedYTD_StandardColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SOwedYTD_Standard\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SOwedYTD_StandardColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SOwedYTD_Preventive {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SOwedYTD_PreventiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SOwedYTD_Preventive\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SOwedYTD_PreventiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SOwedYTD_Other {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SOwedYTD_OtherColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SOwedYTD_Other\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SOwedYTD_OtherColumn] = value;
                }
            }
            
            /// <summary>
            /// The SFam columns mirror the unprefixed S columns but occupy their own cells. Writing
            /// SFamAnnualBenefits never changes SAnnualPlanBenefits, and the reverse holds as well.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SFamAnnualBenefits {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SFamAnnualBenefitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SFamAnnualBenefits\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SFamAnnualBenefitsColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter fails with StrongTypingException when the cell is DBNull, just as the
            /// non-family figure's getter does. A null in one of the pair does not imply a null in
            /// the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SFamPaidBenefitsYTD {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SFamPaidBenefitsYTDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SFamPaidBenefitsYTD\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SFamPaidBenefitsYTDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SFamPendingInsEstYTD {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SFamPendingInsEstYTDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SFamPendingInsEstYTD\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SFamPendingInsEstYTDColumn] = value;
                }
            }
            
            /// <summary>
            /// Like SEstBenefitsRemaining, this value is only stored, never derived, so it can
            /// disagree with the family annual, paid and pending figures if the caller does not
            /// keep them consistent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SFamEstBenefitsRemaining {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SFamEstBenefitsRemainingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SFamEstBenefitsRemaining\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SFamEstBenefitsRemainingColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SFamOwedYTD_Standard {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SFamOwedYTD_StandardColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SFamOwedYTD_Standard\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SFamOwedYTD_StandardColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SFamOwedYTD_Preventive {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SFamOwedYTD_PreventiveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SFamOwedYTD_Preventive\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SFamOwedYTD_PreventiveColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal SFamOwedYTD_Other {
                get {
                    try {
                        return ((decimal)(this[this.tableSecInsBenefits.SFamOwedYTD_OtherColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SFamOwedYTD_Other\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SFamOwedYTD_OtherColumn] = value;
                }
            }
            
            /// <summary>
            /// This name breaks the S-prefix pattern of the other properties. Its null helpers are
            /// IsSecondaryInsNameNull and SetSecondaryInsNameNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SecondaryInsName {
                get {
                    try {
                        // An empty string stored here reads back as an empty string. Only DBNull
                        // makes this getter throw.
                        return ((string)(this[this.tableSecInsBenefits.SecondaryInsNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SecondaryInsName\' in table \'SecInsBenefits\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSecInsBenefits.SecondaryInsNameColumn] = value;
                }
            }
            
            /// <summary>
            /// For a new row that was never assigned this column, the result depends on the
            /// column's DefaultValue. That defaults to DBNull unless the table's column sets one,
            /// in which case this returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSAnnualPlanBenefitsNull() {
                return this.IsNull(this.tableSecInsBenefits.SAnnualPlanBenefitsColumn);
            }
            
            /// <summary>
            /// After this call the SAnnualPlanBenefits getter throws until a decimal is written
            /// again. The write is an ordinary change, so RejectChanges can restore the earlier
            /// value and AcceptChanges makes the null permanent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSAnnualPlanBenefitsNull() {
                this[this.tableSecInsBenefits.SAnnualPlanBenefitsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Together with the getter, this gives the safe read pattern: read SPaidBenefitsYTD
            /// only when this returns false, and otherwise treat the figure as absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPaidBenefitsYTDNull() {
                return this.IsNull(this.tableSecInsBenefits.SPaidBenefitsYTDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPaidBenefitsYTDNull() {
                this[this.tableSecInsBenefits.SPaidBenefitsYTDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPendingInsEstYTDNull() {
                return this.IsNull(this.tableSecInsBenefits.SPendingInsEstYTDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPendingInsEstYTDNull() {
                this[this.tableSecInsBenefits.SPendingInsEstYTDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSEstBenefitsRemainingNull() {
                return this.IsNull(this.tableSecInsBenefits.SEstBenefitsRemainingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSEstBenefitsRemainingNull() {
                this[this.tableSecInsBenefits.SEstBenefitsRemainingColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Testing SBenefitsExpire for null is separate from testing it for an empty string. An
            /// empty string is a value, so this returns false for it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSBenefitsExpireNull() {
                return this.IsNull(this.tableSecInsBenefits.SBenefitsExpireColumn);
            }
            
            /// <summary>
            /// Clearing the expiry text does not clear the benefit amounts; each column is reset
            /// only by its own Set method.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSBenefitsExpireNull() {
                this[this.tableSecInsBenefits.SBenefitsExpireColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSOwedYTD_StandardNull() {
                return this.IsNull(this.tableSecInsBenefits.SOwedYTD_StandardColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSOwedYTD_StandardNull() {
                this[this.tableSecInsBenefits.SOwedYTD_StandardColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSOwedYTD_PreventiveNull() {
                return this.IsNull(this.tableSecInsBenefits.SOwedYTD_PreventiveColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSOwedYTD_PreventiveNull() {
                this[this.tableSecInsBenefits.SOwedYTD_PreventiveColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSOwedYTD_OtherNull() {
                return this.IsNull(this.tableSecInsBenefits.SOwedYTD_OtherColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSOwedYTD_OtherNull() {
                this[this.tableSecInsBenefits.SOwedYTD_OtherColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Each SFam column has its own null test. Checking SAnnualPlanBenefits says nothing
            /// about SFamAnnualBenefits.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSFamAnnualBenefitsNull() {
                return this.IsNull(this.tableSecInsBenefits.SFamAnnualBenefitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSFamAnnualBenefitsNull() {
                this[this.tableSecInsBenefits.SFamAnnualBenefitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSFamPaidBenefitsYTDNull() {
                return this.IsNull(this.tableSecInsBenefits.SFamPaidBenefitsYTDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSFamPaidBenefitsYTDNull() {
                this[this.tableSecInsBenefits.SFamPaidBenefitsYTDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSFamPendingInsEstYTDNull() {
                return this.IsNull(this.tableSecInsBenefits.SFamPendingInsEstYTDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSFamPendingInsEstYTDNull() {
                this[this.tableSecInsBenefits.SFamPendingInsEstYTDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// This returns true only when the cell holds DBNull. A zero remaining amount is a
            /// stored value and makes it return false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSFamEstBenefitsRemainingNull() {
                return this.IsNull(this.tableSecInsBenefits.SFamEstBenefitsRemainingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSFamEstBenefitsRemainingNull() {
                this[this.tableSecInsBenefits.SFamEstBenefitsRemainingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSFamOwedYTD_StandardNull() {
                return this.IsNull(this.tableSecInsBenefits.SFamOwedYTD_StandardColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSFamOwedYTD_StandardNull() {
                this[this.tableSecInsBenefits.SFamOwedYTD_StandardColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSFamOwedYTD_PreventiveNull() {
                return this.IsNull(this.tableSecInsBenefits.SFamOwedYTD_PreventiveColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSFamOwedYTD_PreventiveNull() {
                this[this.tableSecInsBenefits.SFamOwedYTD_PreventiveColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSFamOwedYTD_OtherNull() {
                return this.IsNull(this.tableSecInsBenefits.SFamOwedYTD_OtherColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSFamOwedYTD_OtherNull() {
                this[this.tableSecInsBenefits.SFamOwedYTD_OtherColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// An empty secondary insurance name is not null here. Only DBNull in the cell makes
            /// this return true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecondaryInsNameNull() {
                return this.IsNull(this.tableSecInsBenefits.SecondaryInsNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSecondaryInsNameNull() {
                // Once cleared, SecondaryInsName throws on read until a string is assigned again.
                this[this.tableSecInsBenefits.SecondaryInsNameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class CaseDataRow : global::System.Data.DataRow {
            
            /// <summary>
            /// This is the owning table, typed as CaseDataDataTable. Its column properties supply
            /// the keys for every accessor below.
            /// </summary>
            private CaseDataDataTable tableCaseData;
            
            /// <summary>
            /// As with the other row classes, only code in this assembly can call this constructor,
            /// and Table is already set by the base constructor when the body runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CaseDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast assumes the builder came from a CaseDataDataTable. Any other owning
                // table type makes it throw InvalidCastException.
                this.tableCaseData = ((CaseDataDataTable)(this.Table));
            }
            
            /// <summary>
            /// CaseName, like the other CaseData fields, is text. Reading it when the cell is
            /// DBNull throws StrongTypingException, so a caller that may meet an unnamed case calls
            /// IsCaseNameNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CaseName {
                get {
                    try {
                        return ((string)(this[this.tableCaseData.CaseNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CaseName\' in table \'CaseData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCaseData.CaseNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Status and Priority are free text, and the row enforces no list of allowed values.
            /// The setter accepts any string, including an empty one, unless a column constraint
            /// such as MaxLength rejects it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Status {
                get {
                    try {
                        return ((string)(this[this.tableCaseData.StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Status\' in table \'CaseData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCaseData.StatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Priority {
                get {
                    try {
                        return ((string)(this[this.tableCaseData.PriorityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Priority\' in table \'CaseData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCaseData.PriorityColumn] = value;
                }
            }
            
            /// <summary>
            /// FinanceStatus is held as a string here, independent of the ShowFinanceStatus flag in
            /// ReportOptionsRow. Setting one never changes the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FinanceStatus {
                get {
                    try {
                        return ((string)(this[this.tableCaseData.FinanceStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FinanceStatus\' in table \'CaseData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCaseData.FinanceStatusColumn] = value;
                }
            }
            
            /// <summary>
            /// A note of any length is returned as stored, unless the column's MaxLength limits
            /// what the setter accepts. The getter does no trimming or other changes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CaseNote {
                get {
                    try {
                        return ((string)(this[this.tableCaseData.CaseNoteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CaseNote\' in table \'CaseData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCaseData.CaseNoteColumn] = value;
                }
            }
            
            /// <summary>
            /// LinkedNames is one string cell that the row treats as opaque. It does not split or
            /// join the text, so any structure inside it is handled by the code that writes and
            /// reads it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LinkedNames {
                get {
                    try {
                        return ((string)(this[this.tableCaseData.LinkedNamesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LinkedNames\' in table \'CaseData\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCaseData.LinkedNamesColumn] = value;
                }
            }
            
            /// <summary>
            /// This lets a caller choose a fallback, such as an empty string, before reading
            /// CaseName, because the getter itself offers none.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaseNameNull() {
                return this.IsNull(this.tableCaseData.CaseNameColumn);
            }
            
            /// <summary>
            /// This returns the cell to DBNull; IsCaseNameNull then reports true, and the CaseName
            /// getter throws again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCaseNameNull() {
                this[this.tableCaseData.CaseNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStatusNull() {
                return this.IsNull(this.tableCaseData.StatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStatusNull() {
                this[this.tableCaseData.StatusColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Priority may be null while Status holds a value. Each column is tested separately,
            /// and this check looks only at Priority.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPriorityNull() {
                return this.IsNull(this.tableCaseData.PriorityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPriorityNull() {
                this[this.tableCaseData.PriorityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFinanceStatusNull() {
                return this.IsNull(this.tableCaseData.FinanceStatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFinanceStatusNull() {
                this[this.tableCaseData.FinanceStatusColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// CaseNote is one of the columns most likely to be left empty. When this returns true,
            /// reading CaseNote throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaseNoteNull() {
                return this.IsNull(this.tableCaseData.CaseNoteColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCaseNoteNull() {
                this[this.tableCaseData.CaseNoteColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLinkedNamesNull() {
                return this.IsNull(this.tableCaseData.LinkedNamesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLinkedNamesNull() {
                // Clearing LinkedNames changes only that cell. CaseName and the other case fields
                // keep their values.
                this[this.tableCaseData.LinkedNamesColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ReportOptionsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// This is the cached typed table for the display flags; every bool accessor in this
            /// row indexes the row through its columns.
            /// </summary>
            private ReportOptionsDataTable tableReportOptions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ReportOptionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast requires a ReportOptionsDataTable as the owner. It is taken once so
                // that each flag read avoids casting Table again.
                this.tableReportOptions = ((ReportOptionsDataTable)(this.Table));
            }
            
            /// <summary>
            /// Each flag is read by unboxing to bool. A DBNull cell fails that cast and surfaces as
            /// StrongTypingException, so every flag a caller reads must already hold true or false.
            /// For example, a new row whose ShowFinanceStatus column has no DefaultValue and was
            /// never assigned holds DBNull and throws on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowFinanceStatus {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowFinanceStatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // As in the other rows, only the cast failure is rewrapped here. The inner
                        // exception keeps the original InvalidCastException for diagnosis.
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowFinanceStatus\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning a bool boxes it into the cell. Later reads unbox it back, so a
                    // value written here always reads back unchanged.
                    this[this.tableReportOptions.ShowFinanceStatusColumn] = value;
                }
            }
            
            /// <summary>
            /// ShowPatBalance and ShowFamilyBalance are independent flags. Both can be true or both
            /// false, and the row does not make one exclude the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowPatBalance {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowPatBalanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowPatBalance\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowPatBalanceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowFamilyBalance {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowFamilyBalanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowFamilyBalance\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowFamilyBalanceColumn] = value;
                }
            }
            
            /// <summary>
            /// ShowCaseNote only stores a choice. It does not read or change the CaseNote text in
            /// CaseDataRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowCaseNote {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowCaseNoteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowCaseNote\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowCaseNoteColumn] = value;
                }
            }
            
            /// <summary>
            /// ShowDate, like the other flags, has no null test of its own in this class.
            /// DataRow.IsNull on ShowDateColumn is the check to use before reading a cell that may
            /// be unset.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowDate {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowDate\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowDateColumn] = value;
                }
            }
            
            /// <summary>
            /// ShowVisit is written through the same indexer as every other cell. A change raises
            /// the column-change events and marks an Unchanged attached row as Modified.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowVisit {
                get {
                    try {
                        return ((bool)(this[this.tableReportOptions.ShowVisitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowVisit\' in table \'ReportOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableReportOptions.ShowVisitColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
