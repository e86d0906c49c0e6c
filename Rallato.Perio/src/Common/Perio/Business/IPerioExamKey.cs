using System;

namespace Rallato.Perio.Common.Perio.Business;
/// <summary>
/// Used by eChart to look up a SpecialtyPerioExam DataRowView: all of the
/// 'copies' or references across the DlgViewDataSet. Specialty
/// exams require special handling because they are 'primary keys' in the
/// DlgViewDataSet
/// </summary>
public interface IPerioExamKey
{
	/// <summary>
	/// Together with PatientId this identifies a specialty exam.
	/// </summary>
	DateTime ExamDate { get; set; }

	int PatientId { get; set; }
}
