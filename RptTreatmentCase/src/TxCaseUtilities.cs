using Rallato.Shared;
using System.Windows.Forms;
using Rallato.Chart.Engine2D;


namespace RptTreatmentCase
{
	/// <summary>
	/// Class to store all the miscellaneous utility calls required by the report - TX Case
	/// </summary>
	/// 
	internal class TxCaseUtilities
	{
		/// <summary>
		/// One chart engine is shared by all callers for the life of the process.
		/// </summary>
		private static IChartEngine m_engine;
		
		public TxCaseUtilities()
		{
		}

		public static IChartEngine Get2DChartEngine()
		{
			// Created on the first request. The check is not guarded against concurrent callers.
			if(m_engine == null)
				m_engine = new Rallato2DTeethControl();

			return m_engine;
		}
	}
}
