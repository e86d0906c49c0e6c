namespace Rallato.Controls.TreatmentPlan
{
	/// <summary>
	/// What an appointment's code slot (CodeIdN/CodeTypeN) holds: CodeTypeN is 0 when CodeIdN is
	/// a patient procedure.
	/// </summary>
	public enum ERxCaseElement : short
	{
		ProcedureElement = 0
	}
}
