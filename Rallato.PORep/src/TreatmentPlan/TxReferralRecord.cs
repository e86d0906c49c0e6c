/*
 * Maps Referral_dat rows to TxReferralRecord objects keyed by the auto-numbered ReferralId, and
 * loads the rows of one referral type. QueryMetaData describes these records to a grid by building
 * its column list. Every setter marks the record Dirty, even when the value is unchanged.
 */
using System;

using Rallato.Persist;
using Rallato.Persist.Core;

namespace Rallato.PORep.TreatmentPlan
{
	[TableMapping("Referral_dat"),
	DefineFilter("ReferredTo", "Type =  ?", "@RefType")]
	public class TxReferralRecord: Persistent, IMetaDataCollection
	{
		short m_type, m_specialtyId;
		int	m_referralId;
		string	m_lastName, m_firstName, m_mI;

		public TxReferralRecord()
		{
		}

		public TxReferralRecord(int ReferralId)
		{
			Load(ReferralId);
		}

		[ColumnMapping("Type")]
		public short Type
		{
			get{ return m_type; }
			set{ Dirty = true; m_type = value; }
		}
		[ColumnMapping("ReferralId"), AutoNumber]
		public int ReferralId
		{
			get{ return m_referralId;}
			set{ Dirty = true; m_referralId = value;   }
		}
		[ColumnMapping("LastName")]
		public string LastName
		{
			get{ return m_lastName; }
			set{ Dirty = true; m_lastName = value; }
		}
		[ColumnMapping("FirstName")]
		public string FirstName
		{
			get{ return m_firstName; }
			set{ Dirty = true; m_firstName = value; }
		}
		[ColumnMapping("MI")]
		public string MI
		{
			get{ return m_mI; }
			set{ Dirty = true; m_mI = value; }
		}
		[ColumnMapping("SpecialtyId")]
		public short SpecialtyId
		{
			get{ return m_specialtyId; }
			set{ Dirty = true; m_specialtyId = value; }
		}

		public static EntityCollection LoadReferredTo(int RefType)
		{
			// Each call opens a new connection. RefType fills the filter's single parameter, which
			// is matched against Type.
			Manager mgr = new Manager();
			Connection con = mgr.CreateConnection();
			return con.GetEntities(typeof(TxReferralRecord), "ReferredTo", RefType);
		}

		#region IMetaDataCollection Members

		public object QueryMetaData(EMetaDataType type)
		{
			object obj = null;
			// Only the grid metadata type gets a result; any other type returns null. The metadata
			// is named by the full runtime type name and lists LastName, FirstName and SpecialtyId
			// as visible columns in that order. MI and Type are not listed.
			if(type == EMetaDataType.RallatoUtlraGrid)
			{
				DUGMetaData md = new DUGMetaData(GetType().ToString());
				md.Add(new DUGMetaDataElement("LastName", "Last Name", EDefaultColumnState.Visible, 0, 100));
				md.Add(new DUGMetaDataElement("FirstName", "First Name", EDefaultColumnState.Visible, 1, 150));
				md.Add(new DUGMetaDataElement("SpecialtyId", "Specialty", EDefaultColumnState.Visible, 2, 200));
				obj = md;
			}
			return obj;
		}

		#endregion
	}
}
