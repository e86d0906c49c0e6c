using Rallato.POAssist;
using Rallato.POAssist.Progress.TxCases;

namespace Rallato.Controls.TxPresenter
{
	/// <summary>
	/// A section of the treatment explorer bar: it shows data of the patient and of the case
	/// selected in the case tree.
	/// </summary>
	public interface ITxExplorerBarSubControl
	{
		Patient Patient { get; set; }
		void SetCase(TxCase txcase);
	}
}
