/*
 * Maps one row of the Feesched_dat table: a procedure code's fee amount and alternate amount under
 * one fee schedule, keyed by the pair of ids. Each setter marks the record Dirty only when the
 * value really changes, and changing either key part also sets KeyValueChanged.
 */
namespace Rallato.PORep.Practice
{
    using Rallato.Persist;
    using Rallato.Persist.Core;

    [TableMapping( "Feesched_dat" )]
	public class FeeScheduleRecord : Persistent
	{		
		private int m_procedureCodeId;
		private short m_feeScheduleId;
		private decimal m_amount;
		private decimal m_altAmount;
	
		public FeeScheduleRecord()
		{
		}

        /// <summary>
        /// Loads the row for this procedure code and fee schedule pair at once; the parameterless
        /// constructor leaves a blank record to be filled before saving.
        /// </summary>
        public FeeScheduleRecord( int procedureCodeId, short feeScheduleId )
        {   
            Load( procedureCodeId, feeScheduleId );
        }

		[ColumnMapping("ProcCodeId")][KeyColumn()]
		public int ProcedureCodeId
		{
			get{ return m_procedureCodeId; }
			set{ if ( m_procedureCodeId != value ) {
                     KeyValueChanged = true;
                     Dirty = true;
                     m_procedureCodeId = value; } }
		}

		[ColumnMapping("FeeSchedId")][KeyColumn()]
		public short FeeScheduleId
		{
			get{ return m_feeScheduleId; }
            set { if (m_feeScheduleId != value) {
                    KeyValueChanged = true; 
                    Dirty = true;
                    m_feeScheduleId = value; } }
		}

		[ColumnMapping("Amt")]
		public decimal Amount
		{
			get{ return m_amount; }
			set{ if ( m_amount != value ) { Dirty = true; m_amount = value; } }
		}

		[ColumnMapping("Amt2")]
		public decimal AltAmount
		{
			get{ return m_altAmount; }
			set{ if ( m_altAmount != value ) { Dirty = true; m_altAmount = value; } }
		}

	}
}
