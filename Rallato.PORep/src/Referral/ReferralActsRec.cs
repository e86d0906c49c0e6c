namespace Rallato.PORep.Referral
{
	using System;
	using Rallato.Common.Referral;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// A referral act row of RefActs_dat by itself (ReferralActsRecord is the same row joined with
	/// its referral): a patient referred by or to a referral on a date.
	/// </summary>
	[TableMapping("RefActs_dat")]
	[DefineFilter("ForPatientByType", "PatId = ? AND Type = ?", "@PatId", "@Type")]
	[DefineFilter("ForPatientByRefType", "PatId = ? AND Type = ? AND RefByType = ?", "@PatId", "@Type", "@RefByType")]
	[DefineFilter("ByReferralId", "ReferralId = ?", "@ReferralId")]
	public class ReferralActsRec : Persistent
	{
		private int m_refActsId;
		private int m_referralId;
		private int m_patId;
		private DateTime m_refActDate;
		private short m_refByType;
		private EProviderReferralType m_type;

		public ReferralActsRec()
		{
		}

		public ReferralActsRec(int refActsId)
		{
			Load(refActsId);
		}

		[ColumnMapping("RefActsId"), AutoNumber]
		public int RefActsId
		{
			get { return m_refActsId; }
			set { if (m_refActsId != value) { KeyValueChanged = true; Dirty = true; m_refActsId = value; } }
		}

		[ColumnMapping("ReferralId")]
		public int ReferralId
		{
			get { return m_referralId; }
			set { if (m_referralId != value) { Dirty = true; m_referralId = value; } }
		}

		[ColumnMapping("PatId")]
		public int PatId
		{
			get { return m_patId; }
			set { if (m_patId != value) { Dirty = true; m_patId = value; } }
		}

		[ColumnMapping("RefActDate")]
		public DateTime RefActDate
		{
			get { return m_refActDate; }
			set { if (m_refActDate != value) { Dirty = true; m_refActDate = value; } }
		}

		[ColumnMapping("RefByType")]
		public short RefByType
		{
			get { return m_refByType; }
			set { if (m_refByType != value) { Dirty = true; m_refByType = value; } }
		}

		[ColumnMapping("Type")]
		public EProviderReferralType Type
		{
			get { return m_type; }
			set { if (m_type != value) { Dirty = true; m_type = value; } }
		}

		/// <summary>
		/// The referral acts of a patient referred by (or to) someone.
		/// </summary>
		public static EntityCollection LoadAllForPatientByType(int patId, EProviderReferralType type)
		{
			return Manager.GetNewConnection().GetEntities(typeof(ReferralActsRec), "ForPatientByType", patId, type);
		}

		/// <summary>
		/// The same, only those whose referral is of the kind refByType.
		/// </summary>
		public static EntityCollection LoadAllForPatientByRefType(int patId, EProviderReferralType type, EReferralType refByType)
		{
			return Manager.GetNewConnection().GetEntities(typeof(ReferralActsRec), "ForPatientByRefType", patId, type, refByType);
		}

		/// <summary>
		/// The first referral act of the referral, or null when it has none.
		/// </summary>
		public static ReferralActsRec LoadByReferralId(int referralId)
		{
			EntityCollection found = Manager.GetNewConnection().GetEntities(typeof(ReferralActsRec), "ByReferralId", referralId);
			return found.Count > 0 ? (ReferralActsRec)found[0] : null;
		}
	}
}
