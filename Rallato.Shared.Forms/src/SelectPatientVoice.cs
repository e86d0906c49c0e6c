/*
 * Connects a patient-selection form to a speech recognizer by building two voice command lists and
 * handling the commands that are recognized. The constructor fills a main list, whose return codes
 * fall into ranges, and a separate list for choosing a date. The form and the voice provider are
 * injected after construction. SendVocab and UnloadVocab then hand the recognizer the date list
 * while the form's calendar is dropped down, and otherwise the main list with visibility set by
 * the current tab and the focused box. Each command names one of the Voice_* methods below, and
 * many of these change the form and then call SendVocab so the visible commands keep up with it.
 */
using System;
using System.Collections.Generic;
using BRIVINO.Interfaces.Voice;
using Infragistics.Win.UltraWinTabControl;
using Rallato.Common;

namespace Rallato.Shared.Forms
{
	public class SelectPatientVoice : IReceiveFromVoice
	{
		/// <summary>
		/// Form that every handler reads and drives; it is null until InjectSelectPatientForm runs,
		/// so nothing that touches it may be called before then.
		/// </summary>
		private SelectPatientForm _ViewForm;
		/// <summary>
		/// Provider used to send vocabularies, speak replies and activate the window; it is null
		/// until InjectVoiceSend runs.
		/// </summary>
		private IVoiceProvider _voiceSender;
		/// <summary>
		/// Main vocabulary, whose code ranges UpdateVocabList uses to decide visibility: 100–109
		/// and 300–309 are general, 110–119 are search options, 120–129 are appointments, and
		/// 200–299 are typed input.
		/// </summary>
		private CommandList _CmdLst = new CommandList();	
		/// <summary>
		/// Vocabulary used only while the calendar is dropped down, in place of the main list.
		/// </summary>
		private CommandList _DateCmd = new CommandList();	
		/// <summary>
		/// Set to true the first time SendVocab runs and never reset in this class.
		/// </summary>
		public bool LoadedCalled = false;	

		/// <summary>
		/// Builds both command lists once; changes to the tab or focus later alter only each
		/// command's Show flag, never the list contents.
		/// </summary>
		public SelectPatientVoice()
		{
			_CmdLst.Add(new Command(new VocabItem(100,   "Patient List"), "Voice_PatientList"));
			_CmdLst.Add(new Command(new VocabItem(101,   "Previously Selected Patients"), "Voice_PreviouslySelectedPatients", "Search for Previously Selected Patient"));
			_CmdLst.Add(new Command(new VocabItem(102,   "More Info"), "Voice_MoreInfo", "More Info"));
			_CmdLst.Add(new Command(new VocabItem(103,   "OK"), "Voice_OK"));
			_CmdLst.Add(new Command(new VocabItem(104,   "Cancel"), "Voice_Cancel"));
			_CmdLst.Add(new Command(new VocabItem(110,   "Appointments"), "Voice_Appointments", "Search by appointment"));
			_CmdLst.Add(new Command(new VocabItem(111,   "Start Search"), "Voice_Search", "Search Started"));
			_CmdLst.Add(new Command(new VocabItem(112,   "Search By Last Name"), "Voice_SearchByLastName", "Search patient by their last name"));
			_CmdLst.Add(new Command(new VocabItem(113,   "Search By First Name"), "Voice_SearchByFirstName", "Search patient by their first name"));
			_CmdLst.Add(new Command(new VocabItem(114,   "Search By Preferred Name"), "Voice_SearchByPreferredName", "Search patient by their preferred name"));
			_CmdLst.Add(new Command(new VocabItem(115,   "Search By Home Phone"), "Voice_SearchByHomePhone", "Search patient by their home phone number"));
			_CmdLst.Add(new Command(new VocabItem(116,   "Search By Chart Number"), "Voice_SearchByChartNumber", "Search patient by their chart number"));
			
			// In the Canada region the social-number command takes several spoken variants such as
			// "Search By S I N"; both branches share code 117 and the same handler, so only the
			// wording and spoken text differ.
			if (Rallato.Common.BussinessRegionGetter.BusinessRuleRegion == EBusinessRuleRegion.Canada)
				_CmdLst.Add(new Command(new VocabItem(117, "Search By SIN", new string[] { "Search By SIN", "Search By SIN Number", "Search By S I N", "Search By S I N Number" }), "Voice_SearchBySocial", "Search patient by their social insurance number"));
			else
				_CmdLst.Add(new Command(new VocabItem(117, "Search By Social"), "Voice_SearchBySocial", "Search patient by their social security number"));

			// Its grammar allows one letter followed by up to three optional letters, so a single
			// utterance can spell as many as four characters.
			_CmdLst.Add(new Command(new VocabItem(200,	"<Phonetic Alphabet>", "<A-Z><[opt]A-Z><[opt]A-Z><[opt]A-Z>"), "Voice_Alphabet", ""));
			_CmdLst.Add(new Command(new VocabItem(201, "Space"), "Voice_KeyCommand"));
			_CmdLst.Add(new Command(new VocabItem(202, "Comma"), "Voice_KeyCommand"));
			_CmdLst.Add(new Command(new VocabItem(203, "Apostrophe"), "Voice_KeyCommand"));
			_CmdLst.Add(new Command(new VocabItem(204, "Period"), "Voice_KeyCommand"));
			_CmdLst.Add(new Command(new VocabItem(205, "Dash"), "Voice_KeyCommand"));
			_CmdLst.Add(new Command(new VocabItem(206, "Hyphen"), "Voice_KeyCommand"));
			// Numbers follow the same pattern, with one digit and up to three optional digits;
			// codes 210 and above also stay visible in the masked box.
			_CmdLst.Add(new Command(new VocabItem(210,	"<0-9>", "<0-9><[opt]0-9><[opt]0-9><[opt]0-9>"), "Voice_Number", ""));
			_CmdLst.Add(new Command(new VocabItem(211, "Next"), "Voice_KeyCommand"));
			_CmdLst.Add(new Command(new VocabItem(212, "Previous"), "Voice_KeyCommand"));
			_CmdLst.Add(new Command(new VocabItem(213, "Clear"), "Voice_KeyCommand"));
			_CmdLst.Add(new Command(new VocabItem(214, "Back"), "Voice_KeyCommand"));
			_CmdLst.Add(new Command(new VocabItem(120,   "Search By"), "Voice_SearchBy", "Search by patient name"));
			_CmdLst.Add(new Command(new VocabItem(121,   "Show Appointments For"), "Voice_ShowAppointmentsFor", "Select a date of appointments to display"));
			_CmdLst.Add(new Command(new VocabItem(122,   "Always Start With Today"), "Voice_AlwaysStartWithToday", "Show appointments for "));
			_CmdLst.Add(new Command(new VocabItem(123,   "Select Patient by Appointment"), "Voice_SelectPatientByAppointment", "Search for patient by appointment"));
			// The number is optional, so plain "Move Up" is also recognized, and Voice_MoveUpNum
			// then moves by 1.
			_CmdLst.Add(new Command(new VocabItem(300,	"Move Up <1-9>", "Move Up <[opt]1-9>"), "Voice_MoveUpNum"));
			_CmdLst.Add(new Command(new VocabItem(301,	"Move Down <1-9>", "Move Down <[opt]1-9>"), "Voice_MoveDownNum"));
			_CmdLst.Add(new Command(new VocabItem(304,   "Page Up"), "Voice_PageUp", "Page up"));
			_CmdLst.Add(new Command(new VocabItem(305,   "Page Down"), "Voice_PageDown", "Page down"));
			_CmdLst.Add(new Command(new VocabItem(306,   "Top"), "Voice_Top", "Top item selected"));
			_CmdLst.Add(new Command(new VocabItem(307,   "Bottom"), "Voice_Bottom", "Bottom item selected"));
			_DateCmd.Add(new Command(new VocabItem(1100, "Close"), "Voice_CloseDate", "Close Date Select"));
			_DateCmd.Add(new Command(new VocabItem(1102, "Today"), "Voice_Today"));
			_DateCmd.Add(new Command(new VocabItem(1103, "Yesterday"), "Voice_Yesterday"));
			_DateCmd.Add(new Command(new VocabItem(1104, "Tomorrow"), "Voice_Tomorrow"));
			_DateCmd.Add(new Command(new VocabItem(1105, "Next Day"), "Voice_NextDay"));
			_DateCmd.Add(new Command(new VocabItem(1106, "Previous Day"), "Voice_PreviousDay"));
			_DateCmd.Add(new Command(new VocabItem(1107, "Next Week"), "Voice_NextWeek"));
			_DateCmd.Add(new Command(new VocabItem(1108, "Previous Week"), "Voice_PreviousWeek"));
			_DateCmd.Add(new Command(new VocabItem(1109, "Next Month"), "Voice_NextMonth"));
			_DateCmd.Add(new Command(new VocabItem(1110, "Previous Month"), "Voice_PreviousMonth"));
			_DateCmd.Add(new Command(new VocabItem(1111, "Next Year"), "Voice_NextYear"));
			_DateCmd.Add(new Command(new VocabItem(1112, "Previous Year"), "Voice_PreviousYear"));
			// The direction words reuse the handlers of the day, week and month commands, so "Up"
			// moves back 7 days, "Left" moves back 1 day and "Page Up" moves back a month.
			_DateCmd.Add(new Command(new VocabItem(1113, "Up"), "Voice_PreviousWeek", "Previous Week"));
			_DateCmd.Add(new Command(new VocabItem(1114, "Down"), "Voice_NextWeek", "Next Week"));
			_DateCmd.Add(new Command(new VocabItem(1115, "Left"), "Voice_PreviousDay", "Previous Day"));
			_DateCmd.Add(new Command(new VocabItem(1116, "Right"), "Voice_NextDay", "Next Day"));
			_DateCmd.Add(new Command(new VocabItem(1117, "Page Up"), "Voice_PreviousMonth", "Previous Month"));
			_DateCmd.Add(new Command(new VocabItem(1118, "Page Down"), "Voice_NextMonth", "Next Month"));
		}

		public CommandList CmdLst
		{
			get {return _CmdLst;}		
		}
		
		public CommandList DateCmd
		{
			get {return _DateCmd;}		
		}
		
		public void InjectSelectPatientForm(SelectPatientForm form)
		{
			_ViewForm = form;
		}
		
		public void InjectVoiceSend(IVoiceProvider voiceSender)
		{
			_voiceSender = voiceSender;
		}

		/// <summary>
		/// Recomputes Show for every main command from the form's current state, resetting each one
		/// to hidden before testing the ranges.
		/// </summary>
		private void UpdateVocabList()
		{
			bool canSearch = _ViewForm.IsSearchTextBoxSelected();
			bool canMaskedSearch = _ViewForm.IsMaskSearchTextBoxSelected();
			int curTab = _ViewForm.GetCurrentTab();
			foreach (Command cmd in _CmdLst)
			{
				cmd.Show = false;
				if ((cmd.TItm.RetCode >= 100) && (cmd.TItm.RetCode < 110))
					cmd.Show = true;
				else if ((cmd.TItm.RetCode >= 300) && (cmd.TItm.RetCode < 310))
					cmd.Show = true;
				else 
				{
					// On tab 0, search options 110–119 are always visible, and all typed input
					// 200–299 is visible when the plain search box is focused. When the masked box
					// is focused only 210–299 is visible, so for example "Next" (211) shows while
					// "Space" (201) and the phonetic letters stay hidden.
					if (curTab == 0)
					{
						if ((cmd.TItm.RetCode >= 110) && (cmd.TItm.RetCode < 120))
						{
							cmd.Show = true;
							continue;
						}
						if (canSearch && ((cmd.TItm.RetCode >= 200) && (cmd.TItm.RetCode < 300)))
						{
							cmd.Show = true;
							continue;
						}
						if (canMaskedSearch && ((cmd.TItm.RetCode >= 210) && (cmd.TItm.RetCode < 300)))
						{
							cmd.Show = true;
							continue;
						}
					}
					if ((1 == curTab) && ((cmd.TItm.RetCode >= 120) && (cmd.TItm.RetCode < 130)))
					{
						cmd.Show = true;
						continue;
					}				
					// Tab 2 shows only "Appointments" (110) and "Search By" (120), so the user can
					// switch to the other two tabs; every other code outside the general ranges
					// stays hidden there.
					if (2 == curTab)
					if ((cmd.TItm.RetCode == 110) || (cmd.TItm.RetCode == 120))
					{
						cmd.Show = true;
						continue;
					}				
				}
			}
		}
		
		/// <summary>
		/// Adapts the tab-changed event signature so that switching tabs resends the vocabulary.
		/// </summary>
		public void SendVocab_Infragistics(object sender, SelectedTabChangedEventArgs e)
		{
			SendVocab(sender, null);
		}

		/// <summary>
		/// While the calendar is open the date list is sent without filtering and the main list is
		/// skipped. Otherwise the visibility is refreshed first, so the recognizer receives the
		/// Show flags for the current tab and focus.
		/// </summary>
		public void SendVocab(object sender, EventArgs e)
		{
			LoadedCalled = true;
			if (_ViewForm.IsCalendarDroppedDown())
			{
				_voiceSender.Voice.SendCommand("Select Patient", this, "SelectPatient", 3L, _DateCmd);
				return;
			}
			UpdateVocabList();
			_voiceSender.Voice.SendCommand("Select Patient", this, "SelectPatient", 3L, _CmdLst);
		}

		/// <summary>
		/// Mirrors SendVocab with code 8 in place of 3, choosing the list by the same calendar
		/// test.
		/// </summary>
		public void UnloadVocab(object sender, EventArgs e)
		{
			if (_ViewForm.IsCalendarDroppedDown())
			{
				_voiceSender.Voice.SendCommand("Select Patient", this, "SelectPatient", 8L, _DateCmd);
				return;
			}
			UpdateVocabList();
			_voiceSender.Voice.SendCommand("Select Patient", this, "SelectPatient", 8L, _CmdLst);
		}

		/// <summary>
		/// Code 3 resends the vocabulary, and code 7 brings the form's window forward through its
		/// handle; any other code is ignored.
		/// </summary>
		public void ReceiveCommand(string Context, long RetCode, string RecognizedText)
		{
			switch (RetCode)
			{
				case 3L:	SendVocab(this, null);
												break;
				case 7L:	_voiceSender.ActivateWindow(_ViewForm.Handle);
												break;
			}
		}
		
		#region world vocabs
		/// <summary>
		/// Changing the tab alters which code ranges are visible, so the vocabulary is resent right
		/// after the switch.
		/// </summary>
		public bool Voice_Appointments(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SelectTab(1);
			SendVocab(this, null);
			return true;
		}

		/// <summary>
		/// Calls SendVocab after the search option changes, so the recognizer receives the
		/// refreshed visibility.
		/// </summary>
		public bool Voice_SearchByLastName(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SearchByOptionSet(SelectPatientForm.SearchByEnum.LastName);
			SendVocab(this, null);
			return true;
		}

		public bool Voice_SearchByFirstName(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SearchByOptionSet(SelectPatientForm.SearchByEnum.FirstName);
			SendVocab(this, null);
			return true;
		}

		public bool Voice_SearchByPreferredName(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SearchByOptionSet(SelectPatientForm.SearchByEnum.PreferredName);
			SendVocab(this, null);
			return true;
		}

		public bool Voice_SearchByHomePhone(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SearchByOptionSet(SelectPatientForm.SearchByEnum.HomePhone);
			SendVocab(this, null);
			return true;
		}

		public bool Voice_SearchByChartNumber(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SearchByOptionSet(SelectPatientForm.SearchByEnum.ChartNumber);
			SendVocab(this, null);
			return true;
		}

		public bool Voice_SearchBySocial(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SearchByOptionSet(SelectPatientForm.SearchByEnum.SSN);
			SendVocab(this, null);
			return true;
		}

		/// <summary>
		/// ActivateTopListControl returns a count; when it is 0 the user is told the list is empty
		/// and the handler returns false.
		/// </summary>
		public bool Voice_PatientList(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.ActivateTopListControl() > 0)
				return true;
			_voiceSender.Voice.Speak("No patients in list");
			return false;
		}

		public bool Voice_SearchBy(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SelectTab(0);
			SendVocab(this, null);
			return true;
		}

		/// <summary>
		/// Opening the calendar makes SendVocab switch to the date list, so only the date commands
		/// apply until "Close".
		/// </summary>
		public bool Voice_ShowAppointmentsFor(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateDropDown(true);
			SendVocab(this, null);
			return true;
		}

		/// <summary>
		/// The spoken text ends in a space, so the result reads, for example, "Show appointments
		/// for today's date" or "Show appointments for the specified date".
		/// </summary>
		public bool Voice_AlwaysStartWithToday(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.AlwaysStartWithToday())
				_voiceSender.Voice.Speak(vri.TtsText + "today's date");
			else
				_voiceSender.Voice.Speak(vri.TtsText + "the specified date");
			return false;
		}

		public bool Voice_SelectPatientByAppointment(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.ActivateSelectPatientByAppointment() > 0)
				return true;
			_voiceSender.Voice.Speak("No appointments found");
			return false;
		}

		public bool Voice_PreviouslySelectedPatients(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.ActivatePreviouslySelectedPatients() > 0)
			{
				SendVocab(this, null);
				return true;
			}
			_voiceSender.Voice.Speak("No Previously Selected Patients");
			return false;
		}

		/// <summary>
		/// Speaks "More Info" before running the form's button handler and a completion message
		/// after it.
		/// </summary>
		public bool Voice_MoreInfo(Command vri, string Context, string RecogTxt)
		{
			_voiceSender.Voice.Speak(vri.TtsText);
			_ViewForm.moreInfoButton_Click(_ViewForm, null);
			_voiceSender.Voice.Speak("More Information done");
			return false;
		}
		
		public bool Voice_OK(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.okButton_Click(_ViewForm, null);
			return true;
		}

		public bool Voice_Cancel(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.cancelButton_Click(_ViewForm, null);
			return true;
		}
		#endregion

		#region date vocabs
		/// <summary>
		/// Closing the calendar makes the following SendVocab go back to the filtered main list.
		/// </summary>
		public bool Voice_CloseDate(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateDropDown(false);
			SendVocab(this, null);
			return true;
		}

		/// <summary>
		/// These three pick a date by an offset from today, while the relative handlers below shift
		/// the currently selected date by days, months or years.
		/// </summary>
		public bool Voice_Today(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectFromToday(0);
			return true;
		}

		public bool Voice_Yesterday(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectFromToday(-1);
			return true;
		}

		public bool Voice_Tomorrow(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectFromToday(1);
			return true;
		}

		public bool Voice_NextDay(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectRelative(1, 0, 0);
			return true;
		}

		public bool Voice_PreviousDay(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectRelative(-1, 0, 0);
			return true;
		}

		public bool Voice_NextWeek(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectRelative(7, 0, 0);
			return true;
		}

		public bool Voice_PreviousWeek(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectRelative(-7, 0, 0);
			return true;
		}

		public bool Voice_NextMonth(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectRelative(0, 1, 0);
			return true;
		}

		public bool Voice_PreviousMonth(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectRelative(0, -1, 0);
			return true;
		}

		public bool Voice_NextYear(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectRelative(0, 0, 1);
			return true;
		}

		public bool Voice_PreviousYear(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.CalendarDateSelectRelative(0, 0, -1);
			return true;
		}
		#endregion

		/// <summary>
		/// Speaks "Search Started" and then runs the form's search button handler with null
		/// arguments.
		/// </summary>
		public bool Voice_Search(Command vri, string Context, string RecogTxt)
		{
			_voiceSender.Voice.Speak(vri.TtsText);
			_ViewForm.SearchByButton_Click(null, null);
			return false;
		}

		/// <summary>
		/// Turns spoken phonetic words into their first letters, types them into the form and reads
		/// each letter back.
		/// </summary>
		public bool Voice_Alphabet(Command vri, string Context, string RecogTxt)
		{
			// Joins the two-word form into one word so that it yields one letter. For example,
			// "Bravo X ray Echo" becomes "BXE", where without the join it would give "BXrE".
			RecogTxt = RecogTxt.Replace("X ray", "X-ray");
			string[] alph = RecogTxt.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string mess = String.Empty;
			foreach (string s in alph)
			{
				// The split drops empty words, so every word has a first character for s[0].
				mess += s[0];
			}
			_ViewForm.SendVoiceKey(mess);
			string speakString = String.Empty;
			foreach(char c in mess)
			{
				// Each letter is quoted and followed by a space, so "BXE" is spoken as "'B' 'X'
				// 'E' ".
				speakString += "'" + c + "' ";
			}
			_voiceSender.Voice.Speak(speakString);
			return false;
		}

		/// <summary>
		/// The recognized digits go to the form unchanged and are echoed back aloud.
		/// </summary>
		public bool Voice_Number(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SendVoiceKey(RecogTxt);
			_voiceSender.Voice.Speak(RecogTxt);
			return false;
		}

		/// <summary>
		/// Passes the spoken word itself, such as "Comma" or "Clear", to SendVoiceKey, which
		/// decides what key it stands for.
		/// </summary>
		public bool Voice_KeyCommand(Command vri, string Context, string RecogTxt)
		{
			_ViewForm.SendVoiceKey(RecogTxt);
			return true;
		}

		public bool Voice_MoveUpNum(Command vri, string Context, string RecogTxt)
		{
			// Any text after the fixed prefix is parsed as the count: "Move Up 3" has length 9,
			// which is more than the prefix's 8, so it gives 3 and moves -3, while "Move Up" keeps
			// 1. The text is echoed aloud only if ListMove reports success.
			int cnt = 1;
			if (RecogTxt.Length > "Move Up ".Length)
				cnt = int.Parse(RecogTxt.Substring("Move Up ".Length));
			if (_ViewForm.ListMove(-cnt))
				_voiceSender.Voice.Speak(RecogTxt);
			return false;
		}

		public bool Voice_MoveDownNum(Command vri, string Context, string RecogTxt)
		{
			// Parses the count the same way as Voice_MoveUpNum but with a positive direction, so
			// "Move Down 2" calls ListMove(2).
			int cnt = 1;
			if (RecogTxt.Length > "Move Down ".Length)
				cnt = int.Parse(RecogTxt.Substring("Move Down ".Length));
			if (_ViewForm.ListMove(cnt))
				_voiceSender.Voice.Speak(RecogTxt);
			return false;
		}

		/// <summary>
		/// ListPage, ListTop and ListBottom return false when no list has focus, and this handler
		/// and the three below then say so aloud and return false.
		/// </summary>
		public bool Voice_PageUp(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.ListPage(-1))
				return true;
			_voiceSender.Voice.Speak("No list selected");
			return false;
		}

		public bool Voice_PageDown(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.ListPage(1))
				return true;
			_voiceSender.Voice.Speak("No list selected");
			return false;
		}

		public bool Voice_Top(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.ListTop())
				return true;
			_voiceSender.Voice.Speak("No list selected");
			return false;
		}

		public bool Voice_Bottom(Command vri, string Context, string RecogTxt)
		{
			if (_ViewForm.ListBottom())
				return true;
			_voiceSender.Voice.Speak("No list selected");
			return false;
		}
	}
}
