/*
 * Subclasses UltraTreeNode without new behaviour; each constructor passes its arguments unchanged
 * to the matching base constructor.
 */
using System;
using Infragistics.Win.UltraWinTree;

namespace Rallato.Controls.Tx
{
	public class RallatoNode : UltraTreeNode
	{
		public RallatoNode(String key, String text)
			: base(key, text)
		{
		}

		public RallatoNode(String str)
			: base(str)
		{
		}

		public RallatoNode()
			: base()
		{
		}

	}
}
