namespace Rallato.PORep.Insurance
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// The coverage of one patient under one insured: the date the patient's benefits begin. Patientid is 0 when the patient has no coverage row.
	/// </summary>
	[TableMapping("InsPatCoverage_dat")]
	public class InsPatientInsuranceCoverageRecord : Persistent
	{
		private int m_insuredid;
		private int m_patientid;
		private DateTime m_benefitbegindate;

		public InsPatientInsuranceCoverageRecord()
		{
		}

		public InsPatientInsuranceCoverageRecord(int insuredId, int patientId)
		{
			Load(insuredId, patientId);
		}

		[ColumnMapping("InsuredId"), KeyColumn]
		public int Insuredid
		{
			get { return m_insuredid; }
			set { if (m_insuredid != value) { KeyValueChanged = true; Dirty = true; m_insuredid = value; } }
		}

		[ColumnMapping("PatientId"), KeyColumn]
		public int Patientid
		{
			get { return m_patientid; }
			set { if (m_patientid != value) { KeyValueChanged = true; Dirty = true; m_patientid = value; } }
		}

		[ColumnMapping("BenefitBeginDate")]
		public DateTime Benefitbegindate
		{
			get { return m_benefitbegindate; }
			set { if (m_benefitbegindate != value) { Dirty = true; m_benefitbegindate = value; } }
		}
	}
}
