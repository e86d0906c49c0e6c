/*
 * Maps rows of Proc_Co2_dat to procedure code objects and provides a comparer that orders them by
 * ADACode. The static loaders open a new connection on each call and fetch either every record or
 * only the records that match the declared category or ADACode filter. Every setter except
 * CodeId's marks the record Dirty on each assignment. CodeId does so only on a real change, and
 * then it also raises KeyValueChanged.
 */
using System;
using System.Collections;
using Rallato.Persist;
using Rallato.PORep;
using Rallato.PORep.Forms;
using Core = Rallato.Persist.Core;

namespace Rallato.PORep.Misc
{
	/// <summary>
	/// Puts codes that start with a non-digit before codes that start with a digit, then falls back
	/// to a plain string comparison within each group.
	/// </summary>
	public class DefaultProcCodeRecSorter : IComparer
	{


		#region IComparer Members

		public int Compare(object x, object y)
		{
			// Both arguments must be ProcCodeRecord instances with a non-empty ADACode, or the
			// Char.IsNumber calls below throw.
			ProcCodeRecord x1 = x as ProcCodeRecord;
			ProcCodeRecord y1 = y as ProcCodeRecord;
			// if A comes b4 1 return -1

			// ADACode comparisons
			if(!Char.IsNumber(x1.ADACode,0) && Char.IsNumber(y1.ADACode,0))
			{
				return -1;
			}

			if(Char.IsNumber(x1.ADACode,0) && !Char.IsNumber(y1.ADACode,0))
			{
				return 1;
			}
			// This is reached when both codes start with a digit or neither does. For example,
			// "D2140" against "D1110" gives a positive result.
			return x1.ADACode.CompareTo(y1.ADACode);
		}

		#endregion
	}

	[DefineFilter("SearchProcCodesByCategory","Category =  ?","@CatId")]	
	[DefineFilter("SearchProcCodesByADACode","ADACode =  ?","@ADACodeString")]	
	[TableMapping("Proc_Co2_dat")]
	public class ProcCodeRecord : Persistent
	{
		public ProcCodeRecord(int codeId) : base ()
		{
			
			Load(codeId);
		}
		public ProcCodeRecord() 
		{
			
		}

		private string m_aDACode;
		[ColumnMapping("ADACode")]
		public string ADACode 
		{
			get 
			{
				return m_aDACode;
			}
			set
			{
				// Dirty is set even when the new code equals the old one, as in the other setters
				// here apart from CodeId.
				base.Dirty = true;

				m_aDACode = value;
			}
		}

		private int m_codeId;
		[ColumnMapping("CodeId"), AutoNumber]
		public int CodeId 
		{
			get 
			{
				return m_codeId;
			}
			set
			{
				if(m_codeId != value)
				{
					// CodeId is the AutoNumber column, so changing it is reported as a key change
					// as well as an edit.
					base.KeyValueChanged = true;
					base.Dirty = true;
				}

				m_codeId = value;
			}
		}

		private int m_category;
		[ColumnMapping("Category")]
		public int Category 
		{
			get 
			{
				return m_category;
			}
			set
			{
				base.Dirty = true;

				m_category = value;
			}
		}
		
		private string m_description;
		[ColumnMapping("Description")]
		public string Description 
		{
			get 
			{
				return m_description;
			}
			set
			{
				base.Dirty = true;

				m_description = value;
			}
		}

		private EProcedureTreatmentArea m_treatmentArea;
		[ColumnMapping("TreatmentArea")]
		public EProcedureTreatmentArea TreatmentArea 
		{
			get 
			{
				return m_treatmentArea;
			}
			set
			{
				base.Dirty = true;

				m_treatmentArea = value;
			}
		}

		private short m_chartShow;
		[ColumnMapping("ChartShow")]
		public short ChartShow 
		{
			get 
			{
				return m_chartShow;
			}
			set
			{
				base.Dirty = true;

				m_chartShow = value;
			}
		}
		
		private EAdditionalCodesFlag m_addtlCodesFlag;
		[ColumnMapping("AddtlCodesFlag")]
		public EAdditionalCodesFlag AdditionalCodesFlag 
		{
			get 
			{
				return m_addtlCodesFlag;
			}
			set
			{
				base.Dirty = true;

				m_addtlCodesFlag = value;
			}
		}

		private short m_diagCode;
		[ColumnMapping("DiagCode")]
		public short DiagCode 
		{
			get 
			{
				return m_diagCode;
			}
			set
			{
				base.Dirty = true;

				m_diagCode = value;
			}
		}


		public static EntityCollection LoadByCategory(int CatId)
		{
			Core.Manager mgr = new Core.Manager();
			Core.Connection cnct = mgr.CreateConnection();

			return cnct.GetEntities(typeof(ProcCodeRecord), "SearchProcCodesByCategory", CatId);
			}

		public static EntityCollection LoadByADACode(string ADACodeString)
		{
			Core.Manager mgr = new Core.Manager();
			Core.Connection cnct = mgr.CreateConnection();

			return cnct.GetEntities(typeof(ProcCodeRecord), "SearchProcCodesByADACode", ADACodeString);

		}

		public static EntityCollection Load()
		{
			Core.Manager mgr = new Core.Manager();
			Core.Connection cnct = mgr.CreateConnection();
			
			return cnct.GetEntities(typeof(ProcCodeRecord));
		}
	}
}
