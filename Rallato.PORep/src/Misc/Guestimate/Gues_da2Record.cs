/*
 * Maps rows of Gues_da2_dat, each pairing an InsId with an ADACode, an Amount and a Percent.
 * SelectByInsId loads all rows for one InsId through the like-named filter.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.Misc.Guestimate
{
    [TableMapping("Gues_da2_dat")]
    [DefineFilter("SelectByInsId", "InsId = ?", new string[] { "@InsId" })]
    public class Gues_da2Record : Persistent
    {
        private int m_insId;

        [ColumnMapping("InsId")]
        public Int32 InsId
        {
            get { return m_insId; }
            set
            {
                // Unlike change-checked setters, every assignment here sets Dirty, even one that
                // repeats the current value, and no setter in this type sets KeyValueChanged.
                Dirty = true;
                m_insId = value;
            }
        }

        private string m_aDACode;

        [ColumnMapping("ADACode")]
        public String ADACode
        {
            get { return m_aDACode; }
            set
            {
                Dirty = true;
                m_aDACode = value;
            }
        }

        private decimal m_amount;

        [ColumnMapping("Amount")]
        public Decimal Amount
        {
            get { return m_amount; }
            set
            {
                Dirty = true;
                m_amount = value;
            }
        }

        private short m_percent;

        [ColumnMapping("Percent")]
        public Int16 Percent
        {
            get { return m_percent; }
            set
            {
                Dirty = true;
                m_percent = value;
            }
        }
	public Gues_da2Record()
	{
	}


	public static EntityCollection SelectByInsId(Connection con, int InsId)
	{
            // A null connection is replaced with a new one from Manager, so a caller may pass an
            // open connection to reuse or null to get a fresh one.
            if (con == null)
            {
                Manager m = new Manager();
                con = m.CreateConnection();
            }
            return con.GetEntities(typeof(Gues_da2Record), "SelectByInsId", InsId);
	}
    }
}
