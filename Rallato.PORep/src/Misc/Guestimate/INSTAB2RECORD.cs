/*
 * Maps InsTab2_dat rows, each a procedure range from BegProc to EndProc under an InsTabId. Each
 * row also holds a co-payment, percent paid, pre-authorization flag, name, cut-off age and
 * deductible type. InsTabId and BegProc together form the key, so one InsTabId may own many rows.
 * The rows for one InsTabId are read through the SelectByInsTab2Id filter.
 */
namespace Rallato.PORep.Misc.Guestimate
{
	using Persist;
	using Persist.InterFaces;
	using Persist.Core;
	using Common;

	/// <summary>
	/// Summary description for InsTab2Record.
	/// </summary>
	[TableMapping("InsTab2_dat")]
	[DefineFilter(FilterName="SelectByInsTab2Id", Filter="InsTabId = ?", FilterParameterNames="@InsTabId")]
	public class InsTab2Record : Persistent
	{
		private int m_insTabId;
		private string m_begProc;
		private string m_endProc;
		private decimal m_coPayment;
		private short m_percentPay;
		private short m_preAuthReq;
		private string m_name;
		private short m_cutOffAge;
		private short m_deductibleType;

		#region Constructors
		public InsTab2Record()
		{
		}
		#endregion

		#region Columns

		/// <summary>
		/// Only this setter compares before flagging; every other setter sets Dirty on each
		/// assignment, even of an equal value.
		/// </summary>
		[KeyColumn]
		[ColumnMapping("InsTabId")]
		public int InsTabId
		{
			get{return m_insTabId;}
			set
			{
				if (m_insTabId != value)
				{
					this.KeyValueChanged = true;
					this.Dirty = true;
					m_insTabId = value;
				}
			}
		}

		[KeyColumn]
		[ColumnMapping("BegProc")]
		public string BegProc
		{
			get{return m_begProc;}
			set
			{
				this.Dirty = true;
				m_begProc = value;
			}
		}

		[ColumnMapping("EndProc")]
		public string EndProc
		{
			get{return m_endProc;}
			set
			{
				this.Dirty = true;
				m_endProc = value;
			}
		}

		[ColumnMapping("CoPayment")]
		public decimal CoPayment
		{
			get{return m_coPayment;}
			set
			{
				this.Dirty = true;
				m_coPayment = value;
			}
		}

		[ColumnMapping("PercentPay")]
		public short PercentPay
		{
			get{return m_percentPay;}
			set
			{
				this.Dirty = true;
				m_percentPay = value;
			}
		}

		[ColumnMapping("PreAuthReq")]
		public short PreAuthReq
		{
			get{return m_preAuthReq;}
			set
			{
				this.Dirty = true;
				m_preAuthReq = value;
			}
		}

		[ColumnMapping("Name")]
		public string Name
		{
			get{return m_name;}
			set
			{
				this.Dirty = true;
				m_name = value;
			}
		}

		[ColumnMapping("CutOffAge")]
		public short CutOffAge
		{
			get{return m_cutOffAge;}
			set
			{
				this.Dirty = true;
				m_cutOffAge = value;
			}
		}

		[ColumnMapping("DeductibleType")]
		public short DeductibleType
		{
			get{return m_deductibleType;}
			set
			{
				this.Dirty = true;
				m_deductibleType = value;
			}
		}

		#endregion

		#region Generic Methods
		/// <summary>
		/// Binds insTabId to the filter's single parameter, giving every row whose InsTabId
		/// matches. A null connection is replaced by one made here, while a given one is used as
		/// is.
		/// </summary>
		public static EntityCollection LoadInsTab2ByInsTabId(Connection con, int insTabId)
		{
			if (con == null)
			{
				Manager manager = new Manager();
				con = manager.CreateConnection();
			}
			return con.GetEntities( typeof(InsTab2Record), "SelectByInsTab2Id" , insTabId);
		}
		#endregion
	}
}
