/*
 * Keeps shared static state and helpers for the treatment case view: a cache of case icon bitmaps,
 * the future-date rule for new default cases, and small cursor helpers. PopulatePSImages must run
 * before GetIconForCase or GetCaseLinkBitmap, because both read fixed indexes of the cached array
 * and it is null until then. CreateNewDefaultIfNeeded calls CreateNewDefaultCase, which dates the
 * new case through CalcFutureDate.GetFutureDate using CurrentFDR and passes DefaultCaseTemplate
 * along. BindableSettingElement keeps a value in step with a toolbar state button's Checked
 * property in both directions. It uses reflection to write the property and a guard flag so a
 * value read from the tool is not written back.
 */
using System;
using System.Drawing;
using System.Reflection;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;

namespace Rallato.Controls.Tx
{
	/// <summary>
	/// The private constructor blocks instances and every field and method is static, so state set
	/// here is shared by all callers in the process.
	/// </summary>
	public class TxCaseHelper
	{
		public const string PELNERO_DENTAL_SYSTEMS = "PELNERO Treatment Planner";

		public const int MAXALLOWED_FILES = 20;
		/// <summary>
		/// RightImageHeight and RightImageWidth size the bitmap that GetCaseLinkBitmap builds: 28
		/// pixels wide and 24 high.
		/// </summary>
		public const int RightImageHeight = 24;
		public const int RightImageWidth  = 28;

		/// <summary>
		/// ResMgr and PSImages stay null until PopulatePSImages runs.
		/// </summary>
		private static System.Resources.ResourceManager ResMgr;
		/// <summary>
		/// Each slot holds the image loaded from the ImageResourceID entry at the same index.
		/// </summary>
		private static System.Drawing.Bitmap[] PSImages;

		private TxCaseHelper()
		{
		}

		private static Rallato.Common.EPelneroModule m_ParentModule;
		public  static Rallato.Common.EPelneroModule ParentModule
		{
			get { return TxCaseHelper.m_ParentModule; }
			set { TxCaseHelper.m_ParentModule = value; }
		}

		static PaneBSettingOptions m_PaneBSettingsOptions = new PaneBSettingOptions();
		public  static PaneBSettingOptions PaneBSettingOptions
		{
			get { return m_PaneBSettingsOptions; }
		}

		/// <summary>
		/// GetFutureDate uses this range when CreateNewDefaultCase dates a new default case; it
		/// starts at one year from the current date.
		/// </summary>
		private static Rallato.PORep.EFutureDateRange m_CurrentFDR = Rallato.PORep.EFutureDateRange.OneYearFromCurrentDate;
		public  static Rallato.PORep.EFutureDateRange CurrentFDR
		{
			get { return m_CurrentFDR; }
			set { m_CurrentFDR = value; }
		}

		/// <summary>
		/// Passed as is to TreatmentCases.CreateNewDefaultCase; it stays null until a caller sets
		/// it.
		/// </summary>
		private static Rallato.PORep.TreatmentPlan.TxTemplateNameRecord m_DefaultCaseTemplateRecord = null;
		public	static Rallato.PORep.TreatmentPlan.TxTemplateNameRecord DefaultCaseTemplate
		{
			get { return TxCaseHelper.m_DefaultCaseTemplateRecord; }
			set { TxCaseHelper.m_DefaultCaseTemplateRecord = value; }
		}

		private static int m_DefaultCaseTemplateRecordID = 0;
		public	static int DefaultCaseTemplateRecordID
		{
			get { return TxCaseHelper.m_DefaultCaseTemplateRecordID; }
			set { TxCaseHelper.m_DefaultCaseTemplateRecordID = value; }
		}

		private static bool m_IsTxPlannerClosing = false;
		public	static bool IsTxPlannerClosing
		{
			get { return TxCaseHelper.m_IsTxPlannerClosing; }
			set { TxCaseHelper.m_IsTxPlannerClosing = value; }
		}

		private static   Infragistics.Win.UltraWinToolbars.UltraToolbarsManager m_MainParentFormToolbarsManager;

		/// <summary>
		/// There are 50 names and their order is relied on. GetIconForCase uses an even index when
		/// bExpanded is false and the next odd index when it is true. GetCaseLinkBitmap uses 48 and
		/// 49. Inserting or moving an entry shifts every hard-coded index.
		/// </summary>
		private static string[] ImageResourceID =
							{	
								"RALLATO12_ci_none_none_cl.png",      
								"RALLATO12_ci_none_none_op.png",
								"RALLATO12_ci_high_prop_cl.png",      
								"RALLATO12_ci_high_prop_op.png",
								"RALLATO12_ci_med_prop_cl.png",      
								"RALLATO12_ci_med_prop_op.png",
								"RALLATO12_ci_low_prop_cl.png",      
								"RALLATO12_ci_low_prop_op.png",
								"RALLATO12_ci_none_prop_cl.png",      
								"RALLATO12_ci_none_prop_op.png",
								"RALLATO12_ci_high_acc_cl.png",      
								"RALLATO12_ci_high_acc_op.png",
								"RALLATO12_ci_med_acc_cl.png",      
								"RALLATO12_ci_med_acc_op.png",
								"RALLATO12_ci_low_acc_cl.png",      
								"RALLATO12_ci_low_acc_op.png",
								"RALLATO12_ci_none_acc_cl.png",      
								"RALLATO12_ci_none_acc_op.png",
								"RALLATO12_ci_high_rej_cl.png",      
								"RALLATO12_ci_high_rej_op.png",
								"RALLATO12_ci_med_rej_cl.png",      
								"RALLATO12_ci_med_rej_op.png",
								"RALLATO12_ci_low_rej_cl.png",      
								"RALLATO12_ci_low_rej_op.png",
								"RALLATO12_ci_none_rej_cl.png",      
								"RALLATO12_ci_none_rej_op.png",
								"RALLATO12_ci_high_comp_cl.png",      
								"RALLATO12_ci_high_comp_op.png",
								"RALLATO12_ci_med_comp_cl.png",      
								"RALLATO12_ci_med_comp_op.png",
								"RALLATO12_ci_low_comp_cl.png",      
								"RALLATO12_ci_low_comp_op.png",
								"RALLATO12_ci_none_comp_cl.png",      
								"RALLATO12_ci_none_comp_op.png",
								"RALLATO12_ci_high_none_cl.png",      
								"RALLATO12_ci_high_none_op.png",
								"RALLATO12_ci_med_none_cl.png",      
								"RALLATO12_ci_med_none_op.png",
								"RALLATO12_ci_low_none_cl.png",      
								"RALLATO12_ci_low_none_op.png",
								"RALLATO12_ci_referred_cl.png",  
								"RALLATO12_ci_referred_op.png",
								"RALLATO12_ci_high_referred_cl.png",      
								"RALLATO12_ci_high_referred_op.png",
								"RALLATO12_ci_med_referred_cl.png",      
								"RALLATO12_ci_med_referred_op.png",
								"RALLATO12_ci_low_referred_cl.png",      
								"RALLATO12_ci_low_referred_op.png",
								"RALLATO12_LinkCasesBtn.PNG",
								"RALLATO12_RecommendedLinkBtn.png"
							};

		public static void PopulatePSImages()
		{
			// The base name and the executing assembly decide where GetObject looks up each name.
			ResMgr = new System.Resources.ResourceManager("Rallato.Controls.Tx.PSImages",
															System.Reflection.Assembly.GetExecutingAssembly());			
			int ArrLength = ImageResourceID.Length;
			PSImages = new System.Drawing.Bitmap[ArrLength];

			System.Drawing.Bitmap  tempbmap;
			// Every cached image is rescaled to 32x32 whatever its source size; GetCaseLinkBitmap
			// scales it again to 16x16 when drawing.
			System.Drawing.Size size = new Size (32, 32);

			// A second call rebuilds the whole array. Bitmaps handed out earlier are still the old
			// instances.
			for (int i = 0; i < ArrLength; i++)
			{
				// resize the image
				tempbmap = new Bitmap(((Bitmap)ResMgr.GetObject(ImageResourceID[i])), size);
				PSImages[i] = tempbmap;
			}
		}

		
		/// <summary>
		/// Returns a new bitmap that the caller owns. It fills the background with backColor and
		/// draws image 49 for a recommended case or 48 otherwise, at (2,2) shrunk to 16x16.
		/// </summary>
		public static System.Drawing.Bitmap GetCaseLinkBitmap( Color backColor, bool isRecommendedCase )
		{	
			System.Drawing.Bitmap returnBmp = new Bitmap(RightImageWidth, RightImageHeight);
			Graphics gr				  = Graphics.FromImage(returnBmp);

			// A 27x23 rectangle covers columns 0 to 26 and rows 0 to 22. The last column and the
			// last row keep the new bitmap's initial pixels.
			Rectangle rectForBack     = new Rectangle(0, 0, RightImageWidth-1, RightImageHeight-1);
			SolidBrush sbr			  = new SolidBrush(backColor);
			gr.FillRectangle(sbr, rectForBack);

			if(isRecommendedCase)
			{
				// PSImages is null here unless PopulatePSImages has already run.
				gr.DrawImage(PSImages[49],2,2,16,16);
			}
			else
			{
				gr.DrawImage(PSImages[48],2,2,16,16);
			}
			
			// Only the brush and the Graphics are released; the returned bitmap stays alive for
			// the caller.
			sbr.Dispose();
			gr.Dispose();

			return returnBmp;
		}

		/// <summary>
		/// Chooses by priority, then status, then bExpanded, and returns the cached instance itself
		/// rather than a copy. Disposing or changing it affects every later caller. A priority
		/// outside the four checked values returns null.
		/// </summary>
		public static System.Drawing.Bitmap GetIconForCase(Rallato.PORep.ECasePriority casePriority, 
															Rallato.PORep.ECaseStatus caseStatus, bool bExpanded)
		{
			Bitmap retval = null;
			// Proposed, Accepted, Rejected and Completed step by 8: 2, 10, 18, 26 for Immediate.
			// Each priority adds 2 to those, so Eventual is 4, 12, 20, 28. Example: Eventual with
			// Rejected and bExpanded true gives 20 + 1 = 21.
			if (casePriority == Rallato.PORep.ECasePriority.Immediate)
			{
				if (caseStatus == Rallato.PORep.ECaseStatus.Proposed)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[2];
					else
						retval = TxCaseHelper.PSImages[3];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Accepted)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[10];
					else
						retval = TxCaseHelper.PSImages[11];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Rejected)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[18];
					else
						retval = TxCaseHelper.PSImages[19];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Completed)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[26];
					else
						retval = TxCaseHelper.PSImages[27];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Referred)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[42];
					else
						retval = TxCaseHelper.PSImages[43];
				}
				else
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[34];
					else
						retval = TxCaseHelper.PSImages[35];
				}
			}
			else if (casePriority == Rallato.PORep.ECasePriority.Eventual)
			{
				if (caseStatus == Rallato.PORep.ECaseStatus.Proposed)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[4];
					else
						retval = TxCaseHelper.PSImages[5];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Accepted)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[12];
					else
						retval = TxCaseHelper.PSImages[13];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Rejected)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[20];
					else
						retval = TxCaseHelper.PSImages[21];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Completed)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[28];
					else
						retval = TxCaseHelper.PSImages[29];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Referred)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[44];
					else
						retval = TxCaseHelper.PSImages[45];
				}
				else
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[36];
					else
						retval = TxCaseHelper.PSImages[37];
				}
			}
			else if (casePriority == Rallato.PORep.ECasePriority.Optional)
			{
				if (caseStatus == Rallato.PORep.ECaseStatus.Proposed)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[6];
					else
						retval = TxCaseHelper.PSImages[7];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Accepted)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[14];
					else
						retval = TxCaseHelper.PSImages[15];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Rejected)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[22];
					else
						retval = TxCaseHelper.PSImages[23];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Completed)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[30];
					else
						retval = TxCaseHelper.PSImages[31];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Referred)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[46];
					else
						retval = TxCaseHelper.PSImages[47];
				}
				else
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[38];
					else
						retval = TxCaseHelper.PSImages[39];
				}
			}
			else if (casePriority == Rallato.PORep.ECasePriority.None)
			{
				if (caseStatus == Rallato.PORep.ECaseStatus.Proposed)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[8];
					else
						retval = TxCaseHelper.PSImages[9];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Accepted)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[16];
					else
						retval = TxCaseHelper.PSImages[17];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Rejected)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[24];
					else
						retval = TxCaseHelper.PSImages[25];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Completed)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[32];
					else
						retval = TxCaseHelper.PSImages[33];
				}
				else if (caseStatus == Rallato.PORep.ECaseStatus.Referred)
				{
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[40];
					else
						retval = TxCaseHelper.PSImages[41];
				}
				else
				{
					// For priority None, a status other than the five tested uses the first pair,
					// 0 and 1.
					if(!bExpanded)
						retval = TxCaseHelper.PSImages[0];
					else
						retval = TxCaseHelper.PSImages[1];
				}
			}
			return retval;
		}

		//********************************************************************************
		// Change proposed status if setting was selected
		//********************************************************************************
		public static void CreateProposedStatus(Rallato.POAssist.Progress.TxCases.TxCase txcase)
		{
			// if the setting is on move the case to proposed
			if (("1"==Rallato.Shared.Nondb.RegFuncs.GetInfString("TxPlanner", "Proposed", "0")) && (txcase.Status!=Rallato.PORep.ECaseStatus.Completed))
			{
				// The status changes only when the TxPlanner/Proposed setting reads exactly "1" (a
				// missing entry reads as "0") and the case is not Completed. A user without
				// CaseEditStatus permission leaves the case unchanged, with no message.
				if (! Rallato.Shared.Legacy.Password.CheckRights(Rallato.Shared.Legacy.Password.EPermission.CaseEditStatus))
				{
					return;
				}
				// The status change is recorded with the fixed detail text and the local time at
				// the moment of the call.
				txcase.ChangeCaseStatus(Rallato.PORep.ECaseStatus.Proposed, "Case Proposed using Presenter.", System.DateTime.Now );
			}
		}

		/// <summary>
		/// Only a default case moved to Referred, Accepted, Rejected or Completed triggers a
		/// replacement default case. Proposed, any other status, or a non-default case returns true
		/// without creating anything. So false means only that the replacement failed.
		/// </summary>
		public static bool CreateNewDefaultIfNeeded( Rallato.POAssist.Progress.TxCases.TxCase currentCase, Rallato.PORep.ECaseStatus newStatus )
		{
			bool retStatus=true;
			
			if (currentCase.IsDefaultCase)
			{
				switch (newStatus)
				{
					case Rallato.PORep.ECaseStatus.Referred:
					case Rallato.PORep.ECaseStatus.Accepted:
					case Rallato.PORep.ECaseStatus.Rejected:
					case Rallato.PORep.ECaseStatus.Completed:
						retStatus = TxCaseHelper.CreateNewDefaultCase( currentCase.TreamentCases );
						break;
				}
			}
			
			return retStatus;
		}

		public static bool CreateNewDefaultCase( Rallato.POAssist.Progress.TxCases.TreatmentCases treatmentCases )
		{
			// The method returns false for a patient that is not valid. For a valid patient it
			// returns true only when CreateNewDefaultCase returns a case.
			bool retStatus = false;

			if (treatmentCases.Progress.Patient.IsValidPatient)
			{
				// The bool from GetFutureDate is ignored. With CurrentFDR Undefined or unmatched
				// the date stays today, because GetFutureDate starts from curDate.
				System.DateTime accNingDateTime;				
				
				
				// get the current date based on the local machine's time
				TxCaseHelper.CalcFutureDate.GetFutureDate(System.DateTime.Today, out accNingDateTime, CurrentFDR, treatmentCases.Progress.Patient.PatientId );

				string strDetail = "";
				// GetLoggedUserId is read twice; a null result writes "unknown" into the detail
				// text.
				if (Rallato.Shared.Legacy.Password.GetLoggedUserId() == null)
				{
					strDetail = "Case created by user: unknown";
				}
				else
				{
					strDetail = "Case created by user: " + Rallato.Shared.Legacy.Password.GetLoggedUserId();
				}

				// Success depends only on whether TreatmentCases returns a non-null case.
				if (null != treatmentCases.CreateNewDefaultCase( 
										strDetail,
										accNingDateTime,
										TxCaseHelper.DefaultCaseTemplate))
				{
					retStatus = true;
				}
			}
			return retStatus;
		}

		public enum EApptInfo : short
		{
			Undefined,
			NoAppointments,
			ScheduledAppointment,
			SameUnscheduled,
			DifferentAppointments
		}

		/// <summary>
		/// Returns ScheduledAppointment on every call without looking at any appointment.
		/// </summary>
		public static TxCaseHelper.EApptInfo CheckApptInfo()
		{
			return EApptInfo.ScheduledAppointment;
		}

		public  class CalcFutureDate
		{
			/// <summary>
			/// futureDate is set to curDate first, so the out value is defined on every path. Only
			/// Undefined or an unlisted value returns false, and then futureDate equals curDate.
			/// PatientId is used only by PrimInsBenRenewalMonth. The AddYears and AddMonths
			/// branches keep curDate's time of day; the DateTime-constructor branches give midnight
			/// on day 1.
			/// </summary>
			public static bool GetFutureDate(DateTime curDate, out DateTime futureDate, Rallato.PORep.EFutureDateRange offset, int PatientId)
			{
				bool retVal = true;

				futureDate = curDate;
				switch (offset)
				{
					case Rallato.PORep.EFutureDateRange.OneYearFromCurrentDate:
						// AddYears and AddMonths clamp the day to the target month's length, so
						// day 31 plus three months into a 30-day month gives day 30.
						futureDate = curDate.AddYears(1);
						break;
					case Rallato.PORep.EFutureDateRange.ThreeMonthsFromCurrentDate:
						futureDate = curDate.AddMonths(3);
						break;
					case Rallato.PORep.EFutureDateRange.OneMonthFromCurrentDate:
						futureDate = curDate.AddMonths(1);
						break;
					case Rallato.PORep.EFutureDateRange.BeginningOfNextCalenderYear:
						int year = curDate.Year + 1;
						// DateTime.Parse reads the string with the current culture. "1/1/" is the
						// same in either order.
						futureDate = DateTime.Parse("1/1/" + year);
						break;
					case Rallato.PORep.EFutureDateRange.BeginningOfNextFiscalYear:
						// FiscalMonth comes from the practice cache; a value outside 1 to 12 makes
						// the DateTime constructor throw. Example with fiscal month 7: current
						// month 3 gives day 1 of month 7 this year. Current month 7 or 10 gives
						// day 1 of month 7 next year.
						short month = Rallato.POAssist.RallatoSysCache.Practice.FiscalMonth;
						if (month > curDate.Month)
							futureDate = new DateTime(curDate.Year, month, 1);
						else
						{
							// They crossed into a new fiscal year, add a year
							int fiscal = curDate.Year + 1;
							futureDate = new DateTime(fiscal, month, 1);
						}
						break;
					case Rallato.PORep.EFutureDateRange.BeginningOfNextMonth:
						// Example: any day in month 12 becomes month 1 of the next year after
						// AddMonths, and the constructor then moves it to day 1.
						futureDate = curDate.AddMonths(1);
						futureDate = new DateTime(futureDate.Year, futureDate.Month, 1);
						break;
					case Rallato.PORep.EFutureDateRange.PrimInsBenRenewalMonth:
						Rallato.POAssist.Patient pat;
						// A patient is loaded from PatientId. A CarrierId of 0 or a RenewMonth of
						// 0 falls back to one year ahead. Otherwise it works like the fiscal case:
						// renewal month 4 with current month 2 gives day 1 of month 4 this year,
						// and current month 4 or later gives next year.
						pat = new Rallato.POAssist.Patient(PatientId);
						if (pat.PrimaryInsuranceCarrier.CarrierId != 0)
						{
							short renewal = pat.PrimaryInsuranceCarrier.RenewMonth;
							if (renewal == 0)
								futureDate = curDate.AddYears(1);
							else if (renewal > curDate.Month)
								futureDate = new DateTime(curDate.Year, renewal, 1);
							else
							{
								int nr = curDate.Year + 1;
								futureDate = new DateTime(nr, renewal, 1);
							}
						}
						else futureDate = curDate.AddYears(1);
					break;
					case Rallato.PORep.EFutureDateRange.Undefined:
					default:
						retVal = false;
						break;
				} 
				return retVal;
			}
		}


		/// <summary>
		/// Switches the WinForms current cursor when created and puts the previous one back on
		/// Dispose, so it fits a using block. Nested instances restore correctly when disposed in
		/// reverse order, since each saved whatever cursor was current when it was made.
		/// </summary>
		internal class CCursor : System.IDisposable
		{
			System.Windows.Forms.Cursor saved = null;
			public CCursor(System.Windows.Forms.Cursor newCursor)
			{
				saved = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = newCursor;
			}
			public void Dispose()
			{
				System.Windows.Forms.Cursor.Current = saved;
			}
		}

		/// <summary>
		/// Shows the wait cursor for the life of a using block.
		/// </summary>
		internal class CWaitCursor : CCursor
		{
			public CWaitCursor( ) : base( System.Windows.Forms.Cursors.WaitCursor )
			{
			}
		}
	}
  
	//..............................
	//Base BindableElement
	public class BindableSettingElement: IDisposable
	{
		/// <summary>
		/// Starts null. The one-argument constructor sets it through Value, which does nothing else
		/// then because no handler or bound object exists yet.
		/// </summary>
		object		m_value= null;
        
		object		m_dataBoundObject= null;
		string		m_dataBoundMemberName= "";
        



		public event EventHandler ValueChanged = null;
		/// <summary>
		/// True only while a tool event is being copied into Value. NotifyBoundObjectItem checks it
		/// so the value is not written back to the tool it came from.
		/// </summary>
		bool m_dontRefire = false;

		public BindableSettingElement()
		{
		}
		public BindableSettingElement( object o )
		{
			Value = o;	
		}
		/// <summary>
		/// Detaches the SubObjectPropChanged handler when the binding is to a ToolBase on Checked,
		/// compared case-insensitively. It then forgets the object and member name; Value itself is
		/// kept.
		/// </summary>
		public void ClearBinding()
		{ 
			// to unbind
			// remove subcription from this toolbase !
			if (BoundObject != null && BoundObject is Infragistics.Win.UltraWinToolbars.ToolBase
				&& string.Compare( this.BoundProperityName , "Checked" , true)==0)
			{
				(BoundObject as Infragistics.Win.UltraWinToolbars.ToolBase).SubObjectPropChanged -= 
					new Infragistics.Shared.SubObjectPropChangeEventHandler(BindableSettingElement_SubObjectPropChanged);

			}
		
			m_dataBoundMemberName="";
			m_dataBoundObject=null;	
		}

		/// <summary>
		/// Explicit implementation: Dispose is reachable only through an IDisposable reference or a
		/// using block.
		/// </summary>
		void IDisposable.Dispose()
		{
			ClearBinding();
		}

		public  virtual object Value
		{
			get{return m_value;}
			set
			{
				
				// On object, != compares references, so a newly boxed bool equal to the old one
				// still counts as a change. The bound object is updated before ValueChanged
				// handlers run.
				if( m_value != value)
				{
					m_value = value;
					NotifyBoundObjectItem( value );
					if (ValueChanged!=null)
						ValueChanged(this, new System.EventArgs());
				}
				
			}
		}
		
        

		public object BoundObject
		{
			get{return m_dataBoundObject;}
		}

		public string BoundProperityName
		{
			get{return m_dataBoundMemberName;}
		}

		/// <summary>
		/// Rebinding first clears the old binding, and only ToolBase objects are accepted; any
		/// other type throws. Tool changes are listened to only for Checked on a StateButtonTool.
		/// BindMe does not push the current Value to the object; ManualNotifyBoundObjectItem does.
		/// </summary>
		public virtual void BindMe( object o , string dataMember)
		{
			if (m_dataBoundObject != null) ClearBinding(); // cleanup for old object

			// to set up an object ( dataBoundObject property )
			m_dataBoundObject = o;
			m_dataBoundMemberName = dataMember;

			// we have to safe o as boundobject 
			// then listen for prop changed events

			// special case - we have legacy infragistics objects in back here
			// listen for specfific events raised by these objects

			if (o is Infragistics.Win.UltraWinToolbars.ToolBase )
			{
				bool specialCase = false;
				if ( string.Compare(dataMember, "Checked", true) ==0 && o is Infragistics.Win.UltraWinToolbars.StateButtonTool)
				{
					specialCase = true;
				}

				if (specialCase)
				{
					(o as Infragistics.Win.UltraWinToolbars.ToolBase).SubObjectPropChanged += 
						new Infragistics.Shared.SubObjectPropChangeEventHandler(BindableSettingElement_SubObjectPropChanged);
				}
			}
			else throw new Exception( "Element may not be bound to entity of type " + o.GetType().ToString() );			
		}

		// call made to copy value to object 
		internal void ManualNotifyBoundObjectItem()
		{
			// Writes the current Value to the bound object, for example right after BindMe.
			NotifyBoundObjectItem( Value );
		}

		// update back object 
		private void NotifyBoundObjectItem( object newValue )
		{
			// Every exception is caught and written to the console. A failed write leaves the tool
			// unchanged while Value has already changed.
			try
			{
				if (BoundObject != null && !m_dontRefire)
				{
					// With DeclaredOnly, InvokeMember finds only properties declared on the bound
					// object's own runtime type, not inherited ones; a failed lookup ends in the
					// catch. The != check below is a reference comparison, so for boxed values the
					// setter usually runs even when the values are equal.
					System.Type type = BoundObject.GetType();

					//get the property name & type of currently set item
					object val = type.InvokeMember( BoundProperityName , BindingFlags.GetProperty | BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance , null , BoundObject , new object[]{} );

					//if this is not currently set, then set it
					if (val != newValue)
						type.InvokeMember( BoundProperityName , BindingFlags.SetProperty | BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance , null , BoundObject , new object[]{newValue} );	

				}
			}
			catch (Exception ex) { System.Console.WriteLine( "Error in notify BoundObject item : " + ex.Message );}
		
		}

		// for old infragistics objects
		private void InfragisticToolBase_ValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
		{
			// The flag is set before the try and cleared after it. The catch takes every
			// Exception, so it is cleared on all paths.
			m_dontRefire = true; // do no fire back
			
			try
			{
				if (string.Compare(this.BoundProperityName , "Checked" , true)==0
					&& e.Tool is Infragistics.Win.UltraWinToolbars.StateButtonTool)
				{
					// Assigning Value raises ValueChanged while the flag stops it from being
					// written back.
					this.Value = (e.Tool as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked;
				}
			}
			catch (Exception ex) { System.Console.WriteLine( "Error in infragisics listener" + ex.Message );}
			m_dontRefire = false;
		}

		/// <summary>
		/// BindMe subscribes this handler, so any property change reported by the tool arrives
		/// here. Because a newly boxed Checked goes through the base setter, ValueChanged fires
		/// even when Checked did not change.
		/// </summary>
		private void BindableSettingElement_SubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			
			m_dontRefire = true;

			try
			{
				if (string.Compare(this.BoundProperityName , "Checked" , true)==0
					&& propChange.Source is Infragistics.Win.UltraWinToolbars.StateButtonTool)
				{
					this.Value = (propChange.Source as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked;
				}
			}
			catch (Exception ex) { System.Console.WriteLine( "Error in infragisics listener" + ex.Message );}
			m_dontRefire = false;
		}

	}

	/// <summary>
	/// The setter compares bools by value before calling the base setter, so assigning an equal
	/// bool raises no event. Value is hidden with new rather than overridden, so code holding a
	/// BindableSettingElement reference, the tool handlers included, still uses the object setter.
	/// </summary>
	public class BindableBoolElement : BindableSettingElement
	{
		public BindableBoolElement( bool value ) : base( value )
		{}

		public new  bool Value
		{
			// The cast throws if a non-bool was stored through a base-class reference.
			get{return (bool)(base.Value);}
			set
			{
				if (this.Value!=value) 	base.Value = value;
			}
		}
	}


}
