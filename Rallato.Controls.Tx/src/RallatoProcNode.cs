using System;
using Rallato.POAssist.Progress.Items;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// RallatoProcNode holds a reference to a ProcedureContainer.
	/// </summary>
	public class RallatoProcNode : RallatoNode
	{
    /// <summary>
    /// Set once in the constructor; the properties read through it live, while the node text is
    /// fixed at construction.
    /// </summary>
    private ProcedureContainer m_proc = null;

    /// <summary>
    /// RallatoProcNode constructor.
    /// </summary>
    public RallatoProcNode(ProcedureContainer proc)
      : base(proc.UniqueIdentifier.ToString(), proc.TxCaseNodeLabel)
    {
      // The key comes from the container's UniqueIdentifier rather than ProcedureId, so two nodes
      // with the same procedure id can still get distinct keys.
      m_proc = proc;
    }

		/// <summary>
		/// Access ProcedureContainer ProcedureId.
		/// </summary>
		public int ProcedureId
		{
			get
			{
				return m_proc.ProcedureId;
			}
		}

		/// <summary>
		/// Visit in TxCase.
		/// </summary>
		public Int16 VistNumber
		{
			get
			{
				return m_proc.TxCaseVistNumber;
			}
		}

		/// <summary>
		/// Position of ProcInfo in TxCase.
		/// </summary>
		public Int16 Position
		{
			get
			{
				return m_proc.TxCasePosition;
			}
		}

    /// <summary>
    /// Access reference to ProcedureContainer.
    /// </summary>
    public ProcedureContainer Procedure
    {
      get
      {
        return m_proc;
      }
    }
  }
}
