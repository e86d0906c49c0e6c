/*
 * Adds voice commands to a ProgressNotes control: it speaks feedback and drives the control's
 * toolbar and grid. The constructor registers each command in _CmdLst and keeps the returned index
 * in a readonly field so handlers can look the command up later. The second string of each Command
 * matches the name of a handler method below. Before any handler runs, the host must pass in a
 * voice provider with InjectVoiceSend and the control with InjectProgressNotesForm, because the
 * handlers use _vp and _ViewControl without null checks. ActivateCurVocab hides or shows some
 * commands according to whether their toolbar tools are enabled.
 */
using System;

using Rallato.POAssist;
using Rallato.Common;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using BRIVINO.Interfaces.Voice;

namespace Rallato.Controls.ProgressNotes
{
	public class ProgressNotesVoice
	{
		public ProgressNotesVoice()
		{
			// Registration order only sets the index values; handlers always read indices through
			// the fields, never as literal numbers.
			eSetComplete = _CmdLst.Add(new Command(new VocabItem(-1L, "Set Complete"), "Voice_SetComplete"));
			eDelete = _CmdLst.Add(new Command(new VocabItem(-1L, "Delete"), "Voice_Delete"));
			eInvalidate = _CmdLst.Add(new Command(new VocabItem(-1L, "Invalidate"), "Voice_Invalidate"));
			eChangeProviderForSelectedProcedures = _CmdLst.Add(new Command(new VocabItem(-1L, "Change Provider for Selected Procedures"), "Voice_ChangeProviderForSelectedProcedures"));

			eTreatmentPlan = _CmdLst.Add(new Command(new VocabItem(-1L, "Treatment Plan"), "Voice_TreatmentPlan", " Treatment Planned Procedure Codes"));
			eCompletedWork = _CmdLst.Add(new Command(new VocabItem(-1L, "Completed Work"), "Voice_CompletedWork", " Completed Procedure Codes"));
			eExistingWork = _CmdLst.Add(new Command(new VocabItem(-1L, "Existing Work"), "Voice_ExistingWork", " Existing Procedure Codes"));
			eConditions = _CmdLst.Add(new Command(new VocabItem(-1L, "Conditions"), "Voice_Conditions", " Conditions"));
			eExams = _CmdLst.Add(new Command(new VocabItem(-1L, "Exams"), "Voice_Exams", " Perio Exams"));
			eReferrals = _CmdLst.Add(new Command(new VocabItem(-1L, "Referrals"), "Voice_Referrals", " Referrals"));
			eClinicalNotes = _CmdLst.Add(new Command(new VocabItem(-1L, "Clinical Notes"), "Voice_ClinicalNotes", " Clinical Notes"));
			eExpandNotes = _CmdLst.Add(new Command(new VocabItem(-1L, "Expand Notes"), "Voice_ExpandNotes", "Progress Notes are "));

			eSelect = _CmdLst.Add(new Command(new VocabItem(-1L, "Select"), "Voice_Select"));

			// Voice_MoveUpNum reads the number from the recognized text itself, so the phrase must
			// start with "Move Up " for its parsing to line up.
			eMoveUpNum = _CmdLst.Add(new Command(new VocabItem(-1L, "Move Up <1-9>", "Move Up <[opt]1-9>"), "Voice_MoveUpNum", "Moved up "));
			eMoveDownNum = _CmdLst.Add(new Command(new VocabItem(-1L, "Move Down <1-9>", "Move Down <[opt]1-9>"), "Voice_MoveDownNum", "Moved down "));

			ePageUp = _CmdLst.Add(new Command(new VocabItem(-1L, "Page Up"), "Voice_PageUp"));
			ePageDown = _CmdLst.Add(new Command(new VocabItem(-1L, "Page Down"), "Voice_PageDown"));

			eTop = _CmdLst.Add(new Command(new VocabItem(-1L, "Top"), "Voice_Top"));
			eBottom = _CmdLst.Add(new Command(new VocabItem(-1L, "Bottom"), "Voice_Bottom"));
		}

		#region voice

		//
		// Voice Commands
		//

		private BRIVINO.Interfaces.Voice.CommandList _CmdLst=new BRIVINO.Interfaces.Voice.CommandList();

		/// <summary>
		/// Each of these holds an index into _CmdLst, assigned once in the constructor.
		/// </summary>
		private readonly int eSetComplete;
		private readonly int eDelete;
		private readonly int eInvalidate;
		private readonly int eChangeProviderForSelectedProcedures;

		private readonly int eTreatmentPlan;
		private readonly int eCompletedWork;
		private readonly int eExistingWork;
		private readonly int eConditions;
		private readonly int eExams;
		private readonly int eReferrals;
		private readonly int eClinicalNotes;
		private readonly int eExpandNotes;

		private readonly int eSelect;

		private readonly int eMoveUpNum;
		private readonly int eMoveDownNum;

		private readonly int ePageUp;
		private readonly int ePageDown;

		private readonly int eTop;
		private readonly int eBottom;

		/// <summary>
		/// Set by InjectVoiceSend. The Page Up, Page Down, Top and Bottom handlers never use it;
		/// every other handler can speak through it.
		/// </summary>
		private IVoiceProvider _vp;

		/// <summary>
		/// Returns the Voice Command List for this window.
		/// </summary>
		public CommandList GetSubVocab()
		{
			return _CmdLst;
		}

		public void InjectVoiceSend(IVoiceProvider vp)
		{
			_vp = vp;
		}

		public void InjectProgressNotesForm(ProgressNotes pn)
		{
			// ParentForm is read once, at injection time, so a later change of parent form does
			// not update _ViewForm.
			_ViewControl = pn;
			_ViewForm = _ViewControl.ParentForm;
		}

		private ProgressNotes _ViewControl;
		private System.Windows.Forms.Form _ViewForm;

		/// <summary>
		/// Shows only the voice commands whose toolbar tools are currently enabled.
		/// </summary>
		public void ActivateCurVocab()
		{
			// Without an injected control this does nothing, and every Show flag keeps its
			// previous value.
			if(_ViewControl==null)
				return;

			// only show options that the toolbar already enables.
			_CmdLst[eSetComplete].Show = _ViewControl.ProgressNotesToolbarsManager.Tools["SetComplete"].SharedProps.Enabled;
			_CmdLst[eDelete].Show = _ViewControl.ProgressNotesToolbarsManager.Tools["Delete"].SharedProps.Enabled;
			_CmdLst[eInvalidate].Show = _ViewControl.ProgressNotesToolbarsManager.Tools["Invalidate"].SharedProps.Enabled;
			// The voice command name and the toolbar key differ here ("SelectProvider"), so
			// renaming a tool means updating this key string.
			_CmdLst[eChangeProviderForSelectedProcedures].Show = _ViewControl.ProgressNotesToolbarsManager.Tools["SelectProvider"].SharedProps.Enabled;

			// Only these five commands are synced to the toolbar; the Show flags of the other
			// commands are never changed here.
			_CmdLst[eReferrals].Show = _ViewControl.ProgressNotesToolbarsManager.Tools["SelectReferal"].SharedProps.Enabled;
		}


		#region CmdLst handlers

		public bool Voice_SetComplete(Command vri,string Context,string RecogTxt)
		{
			_vp.Voice.Speak(RecogTxt);
			// The recognized text is spoken back before the action runs.
			_ViewControl.CompleteProcedures(_ViewControl.GetTheSelectedProcedures(true));
			return false;
		}
		public bool Voice_Delete(Command vri,string Context,string RecogTxt)
		{
			_vp.Voice.Speak(RecogTxt);
			_ViewControl.DeleteProcedures(_ViewControl.GetTheSelectedProcedures(true));
			return false;
		}
		public bool Voice_Invalidate(Command vri,string Context,string RecogTxt)
		{
			_vp.Voice.Speak(RecogTxt);
			_ViewControl.InvalidateProcedures(null,_ViewControl.GetTheSelectedProcedures(true));
			return false;
		}
		public bool Voice_ChangeProviderForSelectedProcedures(Command vri,string Context,string RecogTxt)
		{
			// This speaks the command's TtsText, not the recognized text, and announces a provider
			// only when DoProvider returns a non-null one.
			_vp.Voice.Speak(vri.TtsText);
			Provider p = _ViewControl.DoProvider();
			if(p!=null)
				_vp.Voice.Speak("Provider is: " + p.Name_LFM);
			return false;
		}

		public bool Voice_TreatmentPlan(Command vri,string Context,string RecogTxt)
		{
			// The chained assignment flips Checked and stores the new state in b. An unchecked
			// tool becomes true, so the handler speaks "Now Viewing" followed by the command's
			// TtsText.
			bool b = ((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ViewTxPlanProc"]).Checked = !((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ViewTxPlanProc"]).Checked;
			_vp.Voice.Speak((b?"Now Viewing":"Now Hiding") + _CmdLst[eTreatmentPlan].TtsText);
			return false;
		}

		public bool Voice_CompletedWork(Command vri,string Context,string RecogTxt)
		{
			bool b = ((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ViewCompProcs"]).Checked = !((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ViewCompProcs"]).Checked;
			_vp.Voice.Speak((b?"Now Viewing":"Now Hiding") + _CmdLst[eCompletedWork].TtsText);
			return false;
		}

		public bool Voice_ExistingWork(Command vri,string Context,string RecogTxt)
		{
			bool b = ((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ViewExistingProcs"]).Checked = !((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ViewExistingProcs"]).Checked;
			_vp.Voice.Speak((b?"Now Viewing":"Now Hiding") + _CmdLst[eExistingWork].TtsText);
			return false;
		}

		public bool Voice_Conditions(Command vri,string Context,string RecogTxt)
		{
			bool b = ((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ViewConditions"]).Checked = !((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ViewConditions"]).Checked;
			_vp.Voice.Speak((b?"Now Viewing":"Now Hiding") + _CmdLst[eConditions].TtsText);
			return false;
		}

		public bool Voice_Exams(Command vri,string Context,string RecogTxt)
		{
			bool b = ((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["Exams"]).Checked = !((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["Exams"]).Checked;
			_vp.Voice.Speak((b?"Now Viewing":"Now Hiding") + _CmdLst[eExams].TtsText);
			return false;
		}

		public bool Voice_Referrals(Command vri,string Context,string RecogTxt)
		{
			bool b = ((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ShowReferrals"]).Checked = !((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ShowReferrals"]).Checked;
			_vp.Voice.Speak((b?"Now Viewing":"Now Hiding") + _CmdLst[eReferrals].TtsText);
            return false;
		}

		public bool Voice_ClinicalNotes(Command vri,string Context,string RecogTxt)
		{
			bool b = ((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ClinicalNotes"]).Checked = !((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ClinicalNotes"]).Checked;
			_vp.Voice.Speak((b?"Now Viewing":"Now Hiding") + _CmdLst[eClinicalNotes].TtsText);
			return false;
		}

		public bool Voice_ExpandNotes(Command vri,string Context,string RecogTxt)
		{
			bool b = ((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ExpandNotes"]).Checked = !((StateButtonTool)_ViewControl.ProgressNotesToolbarsManager.Tools["ExpandNotes"]).Checked;
			// Here the order is reversed: the TtsText comes first, then "Expanded" or "Collapsed".
			_vp.Voice.Speak(_CmdLst[eExpandNotes].TtsText + (b?"Expanded":"Collapsed"));
			return false;
		}

		public bool Voice_Select(Command vri,string Context,string RecogTxt)
		{
			if(_ViewControl.rallatoUltraGrid1.ActiveRow!=null)
			{
				// The same chained toggle, applied to the active row's Selected flag; b is the
				// state after the toggle.
				bool b = _ViewControl.rallatoUltraGrid1.ActiveRow.Selected = !_ViewControl.rallatoUltraGrid1.ActiveRow.Selected;
				_vp.Voice.Speak("Item " + (b?"Selected":"De-selected"));
			}
			else
			{
				_vp.Voice.Speak("No item to select");
			}
			return false;
		}


		/// <summary>
		/// Returns false only for an empty grid. With no active row, it first activates row 0 and
		/// moves from there.
		/// </summary>
		private bool LBLineMove(int Cnt)
		{
			if(_ViewControl.rallatoUltraGrid1.Rows.Count<=0)
				return false;

			if(_ViewControl.rallatoUltraGrid1.ActiveRow==null)
				_ViewControl.rallatoUltraGrid1.ActiveRow = _ViewControl.rallatoUltraGrid1.DisplayLayout.Rows[0];

			// The target index is clamped to the grid. With 10 rows, index 2 and Cnt -5, i is -3
			// and becomes 0; with index 8 and Cnt 4, i is 12 and becomes 9.
			int i = _ViewControl.rallatoUltraGrid1.ActiveRow.Index + Cnt;
			if(i<0)	i=0;
			if(i>_ViewControl.rallatoUltraGrid1.Rows.Count-1)
				i = _ViewControl.rallatoUltraGrid1.Rows.Count-1;

			// When clamping leaves the row unchanged the active row is not reassigned, but the
			// method still returns true.
			if(i!=_ViewControl.rallatoUltraGrid1.ActiveRow.Index)
				_ViewControl.rallatoUltraGrid1.ActiveRow = _ViewControl.rallatoUltraGrid1.DisplayLayout.Rows[i];

			return true;
		}

		public bool Voice_MoveUpNum(Command vri,string Context,string RecogTxt)
		{
			int n = 1;
			// "Move Up 3" is 9 characters, longer than the 8 of "Move Up ", so Substring(8) gives
			// "3" and n = 3. A bare "Move Up" gives n = 1. Any non-numeric tail makes Int32.Parse
			// throw a FormatException.
			if(RecogTxt.Length > "Move Up ".Length)
				n = Int32.Parse(RecogTxt.Substring("Move Up ".Length));

			// The recognized text is spoken only when the grid has rows.
			if(LBLineMove(-n))
				_vp.Voice.Speak(RecogTxt);
			return false;
		}

		public bool Voice_MoveDownNum(Command vri,string Context,string RecogTxt)
		{
			int n = 1;
			// Parses the count the same way as Move Up, using the 10-character prefix "Move Down
			// ".
			if(RecogTxt.Length > "Move Down ".Length)
				n = Int32.Parse(RecogTxt.Substring("Move Down ".Length));

			if(LBLineMove(n))
				_vp.Voice.Speak(RecogTxt);
			return false;
		}

		/// <summary>
		/// The sign of Cnt picks the direction and its absolute value sets how many times the page
		/// action repeats; a Cnt of 0 does nothing.
		/// </summary>
		public void LBPageMove(int Cnt)
		{
			UltraGridAction UGAct = UltraGridAction.PageDownCell;
			if(Cnt<0)	UGAct = UltraGridAction.PageUpCell;

			for(int i=0;i<System.Math.Abs(Cnt);i++)
				_ViewControl.rallatoUltraGrid1.UltraGrid.PerformAction(UGAct,false,true);
		}

		public bool Voice_PageUp		(Command vri,string Context,string RecogTxt)	{LBPageMove(-1);	return true;}
		public bool Voice_PageDown		(Command vri,string Context,string RecogTxt)	{LBPageMove(+1);	return true;}

		/// <summary>
		/// Top prefers the first visible card row and falls back to row 0 only when that is null
		/// and the grid has rows.
		/// </summary>
		public bool Voice_Top		(Command vri,string Context,string RecogTxt)	{if(_ViewControl.rallatoUltraGrid1.DisplayLayout.Rows.FirstVisibleCardRow!=null)	_ViewControl.rallatoUltraGrid1.ActiveRow = _ViewControl.rallatoUltraGrid1.DisplayLayout.Rows.FirstVisibleCardRow;	else if(_ViewControl.rallatoUltraGrid1.Rows.Count>0)	_ViewControl.rallatoUltraGrid1.ActiveRow = _ViewControl.rallatoUltraGrid1.DisplayLayout.Rows[0];	return true;}
		/// <summary>
		/// On an empty grid the active row is left as it is.
		/// </summary>
		public bool Voice_Bottom	(Command vri,string Context,string RecogTxt)	{if(_ViewControl.rallatoUltraGrid1.Rows.Count>0)	_ViewControl.rallatoUltraGrid1.ActiveRow = _ViewControl.rallatoUltraGrid1.DisplayLayout.Rows[_ViewControl.rallatoUltraGrid1.Rows.Count-1];	return true;}


		#endregion CmdLst handlers

		#endregion
	}
}
