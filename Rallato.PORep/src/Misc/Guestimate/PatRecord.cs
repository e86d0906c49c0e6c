/*
 * Maps one row of Pat_dat to a patient's insurance figures: who the insured is under the primary
 * and secondary plans, and how much of each plan's deductibles and benefits has been used. Every
 * setter follows one rule: a differing value marks the record dirty, and changing PatId also flags
 * the key. The patId constructor loads a single patient. SelectByInsuredId instead runs the filter
 * declared on the class and returns every patient whose primary or secondary insured matches, so a
 * caller can gather all the patients one insured covers.
 */
namespace Rallato.PORep.Misc.Guestimate
{
	using System;
	using Rallato.Persist;
	using Rallato.Persist.Core;

	/// <summary>
	/// A patient as the insurance estimate reads it: the insured of the primary (Pr) and secondary (Sc) plans, the deductibles and benefits used this year, last year and for life (LT).
	/// </summary>
	[TableMapping("Pat_dat")]
	[DefineFilter("SelectByInsuredId", "PrInsuredId = ? OR ScInsuredId = ?", "@PrInsuredId", "@ScInsuredId")]
	public class PatRecord : Persistent
	{
		private int m_patId;
		private int m_familyId;
		/// <summary>
		/// Insured ids of the primary and secondary plans; SelectByInsuredId matches against both
		/// of them.
		/// </summary>
		private int m_prInsuredId;
		private int m_scInsuredId;
		/// <summary>
		/// Amounts used under the primary plan: standard, preventive and other deductibles plus
		/// benefits, each with a this-year and a last-year figure. The Sc fields below repeat the
		/// same set for the secondary plan.
		/// </summary>
		private decimal m_prStdDed;
		private decimal m_prStdDedLastYr;
		private decimal m_prPrvDed;
		private decimal m_prPrvDedLastYr;
		private decimal m_prOthDed;
		private decimal m_prOthDedLastYr;
		private decimal m_prBenefits;
		private decimal m_prBenefitsLastYr;
		private decimal m_scStdDed;
		private decimal m_scStdDedLastYr;
		private decimal m_scPrvDed;
		private decimal m_scPrvDedLastYr;
		private decimal m_scOthDed;
		private decimal m_scOthDedLastYr;
		private decimal m_scBenefits;
		private decimal m_scBenefitsLastYr;
		/// <summary>
		/// Lifetime deductibles. The primary fields carry a Pr prefix; the secondary ones carry Sec
		/// in the code but Sc in their columns.
		/// </summary>
		private decimal m_prStdDedLT;
		private decimal m_prPrvDedLT;
		private decimal m_prOthDedLT;
		private decimal m_secStdDedLT;
		private decimal m_secPrvDedLT;
		private decimal m_secOthDedLT;

		public PatRecord()
		{
		}

		public PatRecord(int patId)
		{
			Load(patId);
		}

		[ColumnMapping("PatId"), KeyColumn]
		public int PatId
		{
			get { return m_patId; }
			set { if (m_patId != value) { KeyValueChanged = true; Dirty = true; m_patId = value; } }
		}

		/// <summary>
		/// The property name differs from its column: FamilyId reads and writes GuarId.
		/// </summary>
		[ColumnMapping("GuarId")]
		public int FamilyId
		{
			get { return m_familyId; }
			set { if (m_familyId != value) { Dirty = true; m_familyId = value; } }
		}

		[ColumnMapping("PrInsuredId")]
		public int PrInsuredId
		{
			get { return m_prInsuredId; }
			set { if (m_prInsuredId != value) { Dirty = true; m_prInsuredId = value; } }
		}

		[ColumnMapping("ScInsuredId")]
		public int ScInsuredId
		{
			get { return m_scInsuredId; }
			set { if (m_scInsuredId != value) { Dirty = true; m_scInsuredId = value; } }
		}

		[ColumnMapping("PrStdDed")]
		public decimal PrStdDed
		{
			get { return m_prStdDed; }
			set { if (m_prStdDed != value) { Dirty = true; m_prStdDed = value; } }
		}

		[ColumnMapping("PrStdDedLastYr")]
		public decimal PrStdDedLastYr
		{
			get { return m_prStdDedLastYr; }
			set { if (m_prStdDedLastYr != value) { Dirty = true; m_prStdDedLastYr = value; } }
		}

		[ColumnMapping("PrPrvDed")]
		public decimal PrPrvDed
		{
			get { return m_prPrvDed; }
			set { if (m_prPrvDed != value) { Dirty = true; m_prPrvDed = value; } }
		}

		[ColumnMapping("PrPrvDedLastYr")]
		public decimal PrPrvDedLastYr
		{
			get { return m_prPrvDedLastYr; }
			set { if (m_prPrvDedLastYr != value) { Dirty = true; m_prPrvDedLastYr = value; } }
		}

		[ColumnMapping("PrOthDed")]
		public decimal PrOthDed
		{
			get { return m_prOthDed; }
			set { if (m_prOthDed != value) { Dirty = true; m_prOthDed = value; } }
		}

		[ColumnMapping("PrOthDedLastYr")]
		public decimal PrOthDedLastYr
		{
			get { return m_prOthDedLastYr; }
			set { if (m_prOthDedLastYr != value) { Dirty = true; m_prOthDedLastYr = value; } }
		}

		[ColumnMapping("PrBenefits")]
		public decimal PrBenefits
		{
			get { return m_prBenefits; }
			set { if (m_prBenefits != value) { Dirty = true; m_prBenefits = value; } }
		}

		[ColumnMapping("PrBenefitsLastYr")]
		public decimal PrBenefitsLastYr
		{
			get { return m_prBenefitsLastYr; }
			set { if (m_prBenefitsLastYr != value) { Dirty = true; m_prBenefitsLastYr = value; } }
		}

		[ColumnMapping("ScStdDed")]
		public decimal ScStdDed
		{
			get { return m_scStdDed; }
			set { if (m_scStdDed != value) { Dirty = true; m_scStdDed = value; } }
		}

		[ColumnMapping("ScStdDedLastYr")]
		public decimal ScStdDedLastYr
		{
			get { return m_scStdDedLastYr; }
			set { if (m_scStdDedLastYr != value) { Dirty = true; m_scStdDedLastYr = value; } }
		}

		[ColumnMapping("ScPrvDed")]
		public decimal ScPrvDed
		{
			get { return m_scPrvDed; }
			set { if (m_scPrvDed != value) { Dirty = true; m_scPrvDed = value; } }
		}

		[ColumnMapping("ScPrvDedLastYr")]
		public decimal ScPrvDedLastYr
		{
			get { return m_scPrvDedLastYr; }
			set { if (m_scPrvDedLastYr != value) { Dirty = true; m_scPrvDedLastYr = value; } }
		}

		[ColumnMapping("ScOthDed")]
		public decimal ScOthDed
		{
			get { return m_scOthDed; }
			set { if (m_scOthDed != value) { Dirty = true; m_scOthDed = value; } }
		}

		[ColumnMapping("ScOthDedLastYr")]
		public decimal ScOthDedLastYr
		{
			get { return m_scOthDedLastYr; }
			set { if (m_scOthDedLastYr != value) { Dirty = true; m_scOthDedLastYr = value; } }
		}

		[ColumnMapping("ScBenefits")]
		public decimal ScBenefits
		{
			get { return m_scBenefits; }
			set { if (m_scBenefits != value) { Dirty = true; m_scBenefits = value; } }
		}

		[ColumnMapping("ScBenefitsLastYr")]
		public decimal ScBenefitsLastYr
		{
			get { return m_scBenefitsLastYr; }
			set { if (m_scBenefitsLastYr != value) { Dirty = true; m_scBenefitsLastYr = value; } }
		}

		[ColumnMapping("PrStdDedLT")]
		public decimal PrStdDedLT
		{
			get { return m_prStdDedLT; }
			set { if (m_prStdDedLT != value) { Dirty = true; m_prStdDedLT = value; } }
		}

		[ColumnMapping("PrPrvDedLT")]
		public decimal PrPrvDedLT
		{
			get { return m_prPrvDedLT; }
			set { if (m_prPrvDedLT != value) { Dirty = true; m_prPrvDedLT = value; } }
		}

		[ColumnMapping("PrOthDedLT")]
		public decimal PrOthDedLT
		{
			get { return m_prOthDedLT; }
			set { if (m_prOthDedLT != value) { Dirty = true; m_prOthDedLT = value; } }
		}

		/// <summary>
		/// From here on the property names start with Sec while the mapped columns start with Sc.
		/// Filter text on this class is written with column names, as the SelectByInsuredId filter
		/// shows.
		/// </summary>
		[ColumnMapping("ScStdDedLT")]
		public decimal SecStdDedLT
		{
			get { return m_secStdDedLT; }
			set { if (m_secStdDedLT != value) { Dirty = true; m_secStdDedLT = value; } }
		}

		[ColumnMapping("ScPrvDedLT")]
		public decimal SecPrvDedLT
		{
			get { return m_secPrvDedLT; }
			set { if (m_secPrvDedLT != value) { Dirty = true; m_secPrvDedLT = value; } }
		}

		[ColumnMapping("ScOthDedLT")]
		public decimal SecOthDedLT
		{
			get { return m_secOthDedLT; }
			set { if (m_secOthDedLT != value) { Dirty = true; m_secOthDedLT = value; } }
		}

		/// <summary>
		/// The patients covered by the insured insuredId, as primary or secondary.
		/// </summary>
		public static EntityCollection SelectByInsuredId(Connection con, int insuredId)
		{
			// insuredId is passed twice because the filter has two placeholders, one for
			// PrInsuredId and one for ScInsuredId. For example, if insured 42 is primary for one
			// patient and secondary for another, both patients come back. A patient matching on
			// both columns is still a single row under OR. When con is null, a new connection from
			// Manager is used.
			return (con ?? Manager.GetNewConnection()).GetEntities(typeof(PatRecord), "SelectByInsuredId", insuredId, insuredId);
		}
	}
}
