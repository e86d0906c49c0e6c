using System;
using System.Collections;

using Rallato.POAssist.Progress.TxCases;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// Raised by TxCaseSetup after the tree selection changed; caseSelectionChanged is true when
	/// the selected case itself changed.
	/// </summary>
	public delegate void After_SelectionChanged(object sender, TxCase selectedCase, bool caseSelectionChanged);

	/// <summary>
	/// Where PanelBControl sends the transformed case detail.
	/// </summary>
	public enum ETransform
	{
		HtmlToBrowser,
		HtmlToFile
	}

	/// <summary>
	/// Orders the case nodes of the case tree by the TxCase order (TxCase.CompareTo).
	/// </summary>
	public class TxCaseComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			TxCase caseX = x as TxCase;
			TxCase caseY = y as TxCase;
			if (caseX == null || caseY == null)
				return (caseX == null ? 0 : 1) - (caseY == null ? 0 : 1);
			return caseX.CompareTo(caseY);
		}
	}
}
