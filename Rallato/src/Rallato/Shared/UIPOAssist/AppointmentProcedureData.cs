/*
 * Plain data holder for one appointment procedure: type byte, procedure and code ids, provider id
 * and treatment area.
 */
namespace Rallato.Shared.UIPOAssist
{
	public class AppointmentProcedureData
	{
		public byte Type { get; set; }
		public int ProcedureId { get; set; }
		public int ProcedureCodeId { get; set; }
		public string ProviderId { get; set; }
		public string TreatmentArea { get; set; }
	}
}
