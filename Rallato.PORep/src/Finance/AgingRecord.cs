using System;
using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Finance
{
    /// <summary>
    /// This is a persistent class which describes the Aging_dat table.
    /// </summary>
    [TableMapping("Aging_dat")]
    [DefineFilter("SelectByGuarId", "GuaratorId = ?", "@GuaratorId")]
    public partial class AgingRecord : Persistent
    {
		private int m_guaratorId;
		/// <summary>
		/// The four aging buckets are stored as separate columns. Nothing here checks that they add
		/// up to a total or that they are non-negative.
		/// </summary>
		private decimal m_aging0to30;
		private decimal m_aging31to60;
		private decimal m_aging61to90;
		private decimal m_aging91plus;
		private DateTime m_agingDate;
		private DateTime m_lastPayDate;
		private decimal m_lastPayAmount;
		private DateTime m_lastInsurancePayDate;
		private decimal m_lastInsurancePayAmt;
		private DateTime m_lastBillingDate;
		/// <summary>
		/// Kept as a raw short. No range check is applied when it is set.
		/// </summary>
		private byte m_billingType;
		
        /// <summary>
        /// This is the zero-arg constructor for this class.  It is required to be
        /// present by the definition of the persistence architecture.
        /// </summary>
        public AgingRecord() { }

        /// <summary>
        /// This property is the GuaratorId, which is part of the primary key of 
        /// this record class.  The set method automatically sets the record status
        /// to "dirty" if the value actually changes.
        /// </summary>
        [ColumnMapping("GuaratorId")]
		[KeyColumn()]
        public int GuaratorId
        {
            get { return this.m_guaratorId; }
            set
            {
				// Only a real change marks the key as changed and the record dirty. Assigning the
				// same id again leaves the record clean, so it is not written back.
				if(this.m_guaratorId != (value))
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					this.m_guaratorId = value;
				}
            }
        }

        /// <summary>
        /// This property is the Aging0To30, which is an attribute of the 
        /// guarantor's account aging.  The set method always sets the
        /// record status to "dirty".
        /// </summary>
        [ColumnMapping("Aging0to30")]
        public decimal Aging0to30
        {
            get { return this.m_aging0to30; }
            set
            {
                // Unlike the key setter, this setter and the other aging setters mark the record
                // dirty even when the new value equals the old one. Any assignment therefore
                // causes the row to be written on the next save.
                this.Dirty = true;
                this.m_aging0to30 = value;
            }
        }

        /// <summary>
        /// This property is the Aging31To60, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("Aging31to60")]
        public decimal Aging31to60
        {
            get { return this.m_aging31to60; }
            set
            {
				this.Dirty = true;
				this.m_aging31to60 = value;
			}
		}
		
		/// <summary>
        /// This property is the Aging61To90, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("Aging61to90")]
        public decimal Aging61to90
        {
            get { return this.m_aging61to90; }
            set
            {
				this.Dirty = true;
				this.m_aging61to90 = value;
			}
		}
		
		/// <summary>
        /// This property is the Aging91Plus, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("Aging91plus")]
        public decimal Aging91plus
        {
            get { return this.m_aging91plus; }
            set
            {
				this.Dirty = true;
				this.m_aging91plus = value;
			}
		}
		
		/// <summary>
        /// This property is the AgingDate, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("AgingDate")]
        public DateTime AgingDate
        {
            get { return this.m_agingDate; }
            set
            {
				this.Dirty = true;
				this.m_agingDate = value;
			}
		}
		
		/// <summary>
        /// This property is the LastPayDate, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("LastPayDate")]
        public DateTime LastPayDate
        {
            get { return this.m_lastPayDate; }
            set
            {
				this.Dirty = true;
				this.m_lastPayDate = value;
			}
		}
		
		/// <summary>
        /// This property is the LastPayAmount, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("LastPayAmount")]
        public decimal LastPayAmount
        {
            get { return this.m_lastPayAmount; }
            set
            {
				this.Dirty = true;
				this.m_lastPayAmount = value;
			}
		}
		
		/// <summary>
        /// This property is the LastInsurancePayDate, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("LastInsurancePayDate")]
        public DateTime LastInsurancePayDate
        {
            get { return this.m_lastInsurancePayDate; }
            set
            {
				this.Dirty = true;
				this.m_lastInsurancePayDate = value;
			}
		}
		
		/// <summary>
        /// This property is the LastInsurancePayAmt, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("LastInsurancePayAmt")]
        public decimal LastInsurancePayAmt
        {
            get { return this.m_lastInsurancePayAmt; }
            set
            {
				this.Dirty = true;
				this.m_lastInsurancePayAmt = value;
			}
		}
		
		/// <summary>
        /// This property is the LastBillingDate, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("LastBillingDate")]
        public DateTime LastBillingDate
        {
            get { return this.m_lastBillingDate; }
            set
            {
				this.Dirty = true;
				this.m_lastBillingDate = value;
			}
		}
		
		/// <summary>
        /// This property is the BillingType, which is an attribute of the 
        /// guarantor's account aging.
        /// </summary>
        [ColumnMapping("BillingType")]
        public byte BillingType
        {
            get { return this.m_billingType; }
            set
            {
				this.Dirty = true;
				this.m_billingType = value;
			}
		}
		
        /// <summary>
        /// Loads every aging row whose GuaratorId matches, through the "SelectByGuarId" filter
        /// declared on the class. The result is a collection, so callers must handle an empty
        /// result when the guarantor has no aging row, and more than one row if several exist.
        /// </summary>
        public static EntityCollection LoadInsByGuarId(int GuaratorId)
        {
            // Create a connection and load the AgingRecord's.
            Manager man = new Manager();
            Connection con = man.CreateConnection();
            return(con.GetEntities(typeof(AgingRecord), ("SelectByGuarId"), GuaratorId)) ;
		}
    }
}
