namespace Rallato.Perio.Common
{
	/// <summary>
	/// Summary description for IPerioChartForm.
	/// </summary>
	public interface IPerioChartForm
	{
		/// <summary>
		/// Tells the chart form that the displayed view has changed and must be redrawn.
		/// </summary>
		void ViewChanged();
	}
}
