/*
 * Routes recognized voice commands to whatever input control a PromptForm is currently showing,
 * such as list boxes, date editors, a number pad, tooth charts and surface check boxes.
 * InjectClinicalNotesForm and InjectVoiceSend must both run before any handler, because every
 * handler reads the form's _runTimeControl or the voice provider. Each handler casts
 * _runTimeControl to one control type, so it only works while that kind of control is shown; any
 * other type throws InvalidCastException. The single-tooth wrappers share the bSingleTooth flag
 * with the multi-tooth handlers. Handlers that speak their own confirmation return false, and most
 * others return true.
 */
using System;
using BRIVINO.Interfaces.Voice;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Rallato.Common.Mouth;
using System.Windows.Forms;
using Rallato.Chart.Engine2D;
using System.Collections.Generic;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    public class PromptFormVoice : IReceiveFromVoice
    {
        /// <summary>
        /// Form whose _runTimeControl every handler casts and edits; assigned only through
        /// InjectClinicalNotesForm.
        /// </summary>
        private PromptForm _ViewForm = null;
        /// <summary>
        /// Provider used to register vocabulary, speak confirmations, start dictation and bring the
        /// form forward; assigned only through InjectVoiceSend.
        /// </summary>
        private IVoiceProvider _voiceSender = null;
        /// <summary>
        /// Holds 64 entries of three characters each (two characters plus a space), so a match
        /// index divided by 3 gives the entry's position, and "--" entries keep later positions
        /// aligned. Worked example: "55" is entry 35 at index 105, so 106 / 3 = 35, 35 % 32 = 3 and
        /// the position is 4.
        /// </summary>
        private const string InternationalTooth =   "18 17 16 15 14 13 12 11 21 22 23 24 25 26 27 28 38 37 36 35 34 33 32 31 41 42 43 44 45 46 47 48 -- -- -- 55 54 53 52 51 61 62 63 64 65 -- -- -- -- -- -- 75 74 73 72 71 81 82 83 84 85 -- -- -- ";
        /// <summary>
        /// Holds 32 characters, and a letter at index i maps to position i + 1, so 'A' at index 3
        /// is position 4. Range selections skip positions whose character here is '-'.
        /// </summary>
        private const string Alphabet = "---ABCDEFGHIJ------KLMNOPQRST---";
        /// <summary>
        /// True only while a single-tooth wrapper is running; it makes the multi-tooth handler
        /// clear the current selection before adding the new tooth.
        /// </summary>
        bool bSingleTooth = false;

        private void InitializeVoice()
        {
        }

        public void InjectClinicalNotesForm(PromptForm form)
        {
            _ViewForm = form;
        }

        public void InjectVoiceSend(IVoiceProvider voiceSender)
        {
            _voiceSender = voiceSender;
        }

        /// <summary>
        /// Send the list of vocabulary
        /// </summary>
        public void SendVocab(Object sender, EventArgs e)
        {
            // Registers the form's command list with the provider under the ButtonNotes status; it
            // is also re-run from ReceiveCommand and after dictation or editing ends.
            _voiceSender.Voice.SendCommand("Clinical Notes Template", this, "ClinicalNotesTemplate", (Int32)TPVoice.TPV_Status_ButtonNotes, _ViewForm._voiceCmdLst);
        }

        /// <summary>
        /// Unload the vocabulary structure 
        /// </summary>
        public void UnloadVocab(Object sender, EventArgs e)
        {
            // Sends the same command list with the Unloading status.
            _voiceSender.Voice.SendCommand("Clinical Notes Template", this, "ClinicalNotesTemplate", (Int32)TPVoice.TPV_Status_Unloading, _ViewForm._voiceCmdLst);
        }
        
        /// <summary>
        /// Moves the list selection by Cnt and clamps the result to 0..Count-1, e.g. index 2 with
        /// Cnt -5 gives -3 and then 0. SelectedIndex is written only when the target differs, so
        /// for an empty list the clamped -1 matches and nothing is written.
        /// </summary>
        private void LBMove(int Cnt)
        {
            int newIndex = ((ListBox)_ViewForm._runTimeControl).SelectedIndex + Cnt;
            if (newIndex < 0) newIndex = 0;
            if (newIndex > ((ListBox)_ViewForm._runTimeControl).Items.Count - 1) newIndex = ((ListBox)_ViewForm._runTimeControl).Items.Count-1;
            if (newIndex != ((ListBox)_ViewForm._runTimeControl).SelectedIndex) ((ListBox)_ViewForm._runTimeControl).SelectedIndex = newIndex;
        }

        /// <summary>
        /// Converts a page into rows: visible rows are the client height divided by ItemHeight,
        /// less one when more than one row fits. For example, 200 / 20 = 10 becomes 9, giving
        /// LBMove(9 * Cnt). When ItemHeight is 0, items stays 0 and the selection does not move.
        /// </summary>
        private void LBPage(int Cnt)
        {
            int items = 0;
            if (((ListBox)_ViewForm._runTimeControl).ItemHeight > 0) items = ((ListBox)_ViewForm._runTimeControl).ClientSize.Height / ((ListBox)_ViewForm._runTimeControl).ItemHeight;
            if (items - 1 > 0) items--;                
            LBMove(items * Cnt);
        }

        // This receives commands and is a mandatory routine for implementing an IReceiveFromVoice function.
        public void ReceiveCommand(String Context, Int64 RetCode, String RecognizedText)
        {
            // ButtonNotes status re-sends the vocabulary and code 7 raises the form; every other
            // code is ignored.
            if (RetCode == (Int64)TPVoice.TPV_Status_ButtonNotes)
                SendVocab(this, null);
            else if (RetCode == 7)
            {
                _voiceSender.ActivateWindow(_ViewForm.Handle);     // Push the form back to the front of all others.
            }
        }

        public bool Voice_OK(Command vri, String Context, string RecogTxt)
        {
            // Runs the form's own OK click handler with null EventArgs, so voice and mouse go
            // through the same path.
            _ViewForm.OkayButton_Click(_ViewForm, null);
            return false;
        }

        public bool Voice_Cancel(Command vri, String Context, string RecogTxt)
        {
            _ViewForm.CancelButton_Click(_ViewForm, null);
            return false;
        }

        /// <summary>
        /// Flips the checkbox state; this requires the runtime control to be an
        /// ArchSelectionControl.
        /// </summary>
        public bool Voice_UpperArch(Command vri, String Context, string RecogTxt)
        {
            ((ArchSelectionControl)_ViewForm._runTimeControl).upperArchCB.Checked = !((ArchSelectionControl)_ViewForm._runTimeControl).upperArchCB.Checked;
            return true;
        }

        public bool Voice_LowerArch(Command vri, String Context, string RecogTxt)
        {
            ((ArchSelectionControl)_ViewForm._runTimeControl).lowerArchCB.Checked = !((ArchSelectionControl)_ViewForm._runTimeControl).lowerArchCB.Checked;
            return true;
        }

        /// <summary>
        /// Each of the four quadrant handlers flips one checkbox on a QuadrantSelectionControl.
        /// </summary>
        public bool Voice_UpperLeft(Command vri, String Context, string RecogTxt)
        {
            ((QuadrantSelectionControl)_ViewForm._runTimeControl).upperLeftCB.Checked = !((QuadrantSelectionControl)_ViewForm._runTimeControl).upperLeftCB.Checked;
            return true;
        }

        public bool Voice_UpperRight(Command vri, String Context, string RecogTxt)
        {
            ((QuadrantSelectionControl)_ViewForm._runTimeControl).upperRightCB.Checked = !((QuadrantSelectionControl)_ViewForm._runTimeControl).upperRightCB.Checked;
            return true;
        }

        public bool Voice_LowerLeft(Command vri, String Context, string RecogTxt)
        {
            ((QuadrantSelectionControl)_ViewForm._runTimeControl).lowerLeftCB.Checked = !((QuadrantSelectionControl)_ViewForm._runTimeControl).lowerLeftCB.Checked;
            return true;
        }

        public bool Voice_LowerRight(Command vri, String Context, string RecogTxt)
        {
            ((QuadrantSelectionControl)_ViewForm._runTimeControl).lowerRightCB.Checked = !((QuadrantSelectionControl)_ViewForm._runTimeControl).lowerRightCB.Checked;
            return true;
        }

        public bool Voice_SingleSelectionTop(Command vri, String Context, string RecogTxt)
        {
            ((ListBox)_ViewForm._runTimeControl).SelectedIndex = 0;
            return true;
        }

        public bool Voice_SingleSelectionBottom(Command vri, String Context, string RecogTxt)
        {
            ((ListBox)_ViewForm._runTimeControl).SelectedIndex = ((ListBox)_ViewForm._runTimeControl).Items.Count-1;
            return true;
        }

        public bool Voice_SingleSelectionMoveUpCnt(Command vri, String Context, string RecogTxt)
        {
            // Reads the count after the command words, e.g. "Move Up 3" gives "3" and LBMove(-3).
            // A bare "Move Up" defaults to 1, and text that is not a number makes Int32.Parse
            // throw FormatException.
            string KeyInt = RecogTxt.Substring("Move Up".Length).Trim();
            if ("" == KeyInt) KeyInt = "1";
            LBMove(-Int32.Parse(KeyInt));
            _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_SingleSelectionMoveDownCnt(Command vri, String Context, string RecogTxt)
        {
            // Same parsing as Move Up with a positive step, e.g. "Move Down 2" gives LBMove(2).
            // The recognized text is then spoken back.
            string KeyInt = RecogTxt.Substring("Move Down".Length).Trim();
            if ("" == KeyInt) KeyInt = "1";
            LBMove(Int32.Parse(KeyInt));
            _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_SingleSelectionPageUp(Command vri, String Context, string RecogTxt)
        {
            // Steps back one visible page with the row overlap that LBPage computes.
            LBPage(-1);
            return true;
        }

        public bool Voice_SingleSelectionPageDown(Command vri, String Context, string RecogTxt)
        {
            LBPage(1);
            return true;
        }

        /// <summary>
        /// Selects the list item that equals the recognized command's display text.
        /// </summary>
        public bool Voice_SingleSelection(Command vri, String Context, string RecogTxt)
        {
            ((ListBox)_ViewForm._runTimeControl).SelectedItem = vri.TItm.DisplayText;
            return true;
        }


        /// <summary>
        /// Opens the date editor's drop-down calendar.
        /// </summary>
        public bool Voice_DateSelectDate(Command vri, String Context, string RecogTxt)
        {
            ((UltraDateTimeEditor)_ViewForm._runTimeControl).DropDown();
            return true;
        }

        public bool Voice_DateCloseDate(Command vri, String Context, string RecogTxt)
        {
            ((UltraDateTimeEditor)_ViewForm._runTimeControl).CloseUp();
            return true;
        }

        public bool Voice_DateToday(Command vri, String Context, string RecogTxt)
        {
            // Today, yesterday and tomorrow are set from the current date and ignore the editor's
            // existing value.
            CalendarDateSelectFromToday(0);
            return true;
        }
      
        public bool Voice_DateYesterday(Command vri, String Context, string RecogTxt)
        {
            CalendarDateSelectFromToday(-1);
            return true;
        }

        public bool Voice_DateTomorrow(Command vri, String Context, string RecogTxt)
        {
            CalendarDateSelectFromToday(1);
            return true;
        }

        public bool Voice_DateNextDay(Command vri, String Context, string RecogTxt)
        {
            // The next and previous day, week, month and year commands offset the date already in
            // the editor, with a week counted as 7 days.
            CalendarDateSelectRelative(1, 0, 0);
            return true;
        }

        public bool Voice_DatePreviousDay(Command vri, String Context, string RecogTxt)
        {
            CalendarDateSelectRelative(-1, 0, 0);
            return true;
        }

        public bool Voice_DateNextWeek(Command vri, String Context, string RecogTxt)
        {
            CalendarDateSelectRelative(7, 0, 0);
            return true;
        }

        public bool Voice_DatePreviousWeek(Command vri, String Context, string RecogTxt)
        {
            CalendarDateSelectRelative(-7, 0, 0);
            return true;
        }
        
        public bool Voice_DateNextMonth(Command vri, String Context, string RecogTxt)
        {
            CalendarDateSelectRelative(0, 1, 0);
            return true;
        }

        public bool Voice_DatePreviousMonth(Command vri, String Context, string RecogTxt)
        {
            CalendarDateSelectRelative(0, -1, 0);
            return true;
        }

        public bool Voice_DateNextYear(Command vri, String Context, string RecogTxt)
        {
            CalendarDateSelectRelative(0, 0, 1);
            return true;
        }

        public bool Voice_DatePreviousYear(Command vri, String Context, string RecogTxt)
        {
            CalendarDateSelectRelative(0, 0, -1);
            return true;
        }

        /// <summary>
        /// Opens the drop-down first, then sets Value to today plus nDays; the editor's previous
        /// value is not used.
        /// </summary>
        private void CalendarDateSelectFromToday(double nDays)
        {
            Voice_DateSelectDate(null, null, null);
            ((UltraDateTimeEditor)_ViewForm._runTimeControl).Value = DateTime.Today.AddDays(nDays);
        }
        
        /// <summary>
        /// Applies days, then months, then years in three separate assignments, and each step reads
        /// back Ute.DateTime. Because AddMonths clamps to the month's end, 31 January plus one
        /// month becomes the last day of February. Value is written even when an offset is zero.
        /// </summary>
        private void CalendarDateSelectRelative(double nDays, int nMonths, int nYears)
        {
            Voice_DateSelectDate(null, null, null);
            UltraDateTimeEditor Ute = (UltraDateTimeEditor)_ViewForm._runTimeControl;
            Ute.Value = Ute.DateTime.AddDays(nDays);
            Ute.Value = Ute.DateTime.AddMonths(nMonths);
            Ute.Value = Ute.DateTime.AddYears(nYears);
        }

        
        /// <summary>
        /// Builds a throwaway UltraButton whose Text is the recognized text without spaces, e.g. "1
        /// 2" becomes "12", and passes it to the number pad's ButtonClick as if it had been
        /// pressed. The punctuation handlers reuse this path with a single character.
        /// </summary>
        public bool Voice_NumberAmountNumbers(Command vri, String Context, string RecogTxt)
        {
            UltraButton ub = new UltraButton();
            ub.Text = RecogTxt.Replace(" ", "");
            ((NumberPadControl)_ViewForm._runTimeControl).ButtonClick(ub, null);
            _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_NumberAmountClear(Command vri, String Context, string RecogTxt)
        {
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.Text = string.Empty;
            return true;
        }

        public bool Voice_NumberAmountHome(Command vri, String Context, string RecogTxt)
        {
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionStart = 0;
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionLength = 0;
            return true;
        }

        public bool Voice_NumberAmountEnd(Command vri, String Context, string RecogTxt)
        {
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionStart = ((NumberPadControl)_ViewForm._runTimeControl).textBox1.Text.Length;
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionLength = ((NumberPadControl)_ViewForm._runTimeControl).textBox1.Text.Length;
            return true;
        }

        public bool Voice_NumberAmountNext(Command vri, String Context, string RecogTxt)
        {
            int iHop = 1;
            // "Next 3" is longer than "Next " and parses to 3. "Next" or "Next " alone keeps the
            // hop at 1. The new caret is clamped to the text length.
            if (RecogTxt.Length > "Next ".Length) iHop = Int32.Parse(RecogTxt.Substring("Next ".Length));
            int selectIndex = ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionStart + iHop;
            if (selectIndex > ((NumberPadControl)_ViewForm._runTimeControl).textBox1.Text.Length) selectIndex = ((NumberPadControl)_ViewForm._runTimeControl).textBox1.Text.Length;
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionStart = selectIndex;
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionLength = 0;
            _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_NumberAmountPrevious(Command vri, String Context, string RecogTxt)
        {
            int iHop = 1;
            // Same parsing as Next, e.g. "Previous 2" moves the caret two to the left, clamped at
            // 0.
            if (RecogTxt.Length > "Previous ".Length) iHop = Int32.Parse(RecogTxt.Substring("Previous ".Length));
            int selectIndex = ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionStart - iHop;
            if (selectIndex < 0) selectIndex = 0;
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionStart = selectIndex;
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionLength = 0;
            _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_NumberAmountBack(Command vri, String Context, string RecogTxt)
        {
            int iHop = 1;
            // Deletes iHop characters before the caret. Worked example: text "12345", caret 4 and
            // "Back 2" give "12" + "5" = "125", with the caret at 2. A hop larger than the caret
            // is cut to the caret, which removes everything before it.
            if (RecogTxt.Length > "Back ".Length) iHop = Int32.Parse(RecogTxt.Substring("Back ".Length));
            int selectIndex = ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionStart;
            if ((selectIndex - iHop) < 0) iHop = selectIndex;
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.Text =
                ((NumberPadControl)_ViewForm._runTimeControl).textBox1.Text.Substring(0, selectIndex - iHop) +
                ((NumberPadControl)_ViewForm._runTimeControl).textBox1.Text.Substring(selectIndex);
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionStart = selectIndex - iHop;
            ((NumberPadControl)_ViewForm._runTimeControl).textBox1.SelectionLength = 0;
            _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_NumberAmountDot(Command vri, String Context, string RecogTxt)
        {
            // Passes "." as the recognized text, so it is typed through the number pad and also
            // spoken.
            Voice_NumberAmountNumbers(vri, Context, ".");
            return false;
        }

        public bool Voice_NumberAmountDash(Command vri, String Context, string RecogTxt)
        {
            Voice_NumberAmountNumbers(vri, Context, "-");
            return false;
        }

        public bool Voice_NumberAmountPlus(Command vri, String Context, string RecogTxt)
        {
            Voice_NumberAmountNumbers(vri, Context, "+");
            return false;
        }
        
        public bool Voice_NumberAmountSlash(Command vri, String Context, string RecogTxt)
        {
            Voice_NumberAmountNumbers(vri, Context, "/");
            return false;
        }

        public bool Voice_NumberAmountAsterisk(Command vri, String Context, string RecogTxt)
        {
            Voice_NumberAmountNumbers(vri, Context, "*");
            return false;
        }
               
        public bool Voice_MultiSelectionSelect(Command vri, String Context, string RecogTxt)
        {
            // Toggles the check on the highlighted item and speaks the new state: an item that was
            // checked is now "Unselected".
            int index = ((CheckedListBox)_ViewForm._runTimeControl).SelectedIndex;
            bool isChecked = ((CheckedListBox)_ViewForm._runTimeControl).GetItemChecked(index);
            ((CheckedListBox)_ViewForm._runTimeControl).SetItemChecked(index, !isChecked);
            _voiceSender.Voice.Speak(isChecked ? "Unselected" : "Selected");
            return false;
        }

        public bool Voice_MultiSelection(Command vri, String Context, string RecogTxt)
        {
            // Finds the item whose text exactly matches the recognized phrase, highlights it,
            // toggles its check and speaks the item with its new state.
            int cnt = ((CheckedListBox)_ViewForm._runTimeControl).FindStringExact(RecogTxt);
            bool isChecked = ((CheckedListBox)_ViewForm._runTimeControl).GetItemChecked(cnt);
            ((CheckedListBox)_ViewForm._runTimeControl).SelectedIndex = cnt;
            ((CheckedListBox)_ViewForm._runTimeControl).SetItemChecked(cnt, !isChecked);
            _voiceSender.Voice.Speak(RecogTxt + (isChecked ? " Unselected" : " Selected")); 
            return false;
        }

        
        public bool Voice_SelectToothInternational(Command vri, String Context, string RecogTxt)
        {
            // Sets the flag so the shared handler replaces the current selection instead of adding
            // to it.
            bSingleTooth = true; 
            try { return Voice_SelectMultiToothInternational(vri, Context, RecogTxt); }
            // The flag is reset even if the inner call throws on a bad tooth.
            finally { bSingleTooth = false; }
        }
        
        public bool Voice_SelectMultiToothInternational(Command vri, String Context, string RecogTxt)
        {
            // Removes the command word and spaces, so "Select 1 8" gives "18" for the lookup.
            string sIntl = RecogTxt.Substring("Select ".Length).Replace(" ", "");
            // Adding 1 turns IndexOf's -1 for a missing entry into 0, which is the error check
            // below.
            int Value = (InternationalTooth.IndexOf(sIntl,StringComparison.CurrentCulture) + 1);
            if (Value == 0) throw new Exception("Invalid Tooth 'Select <11~48>' or 'Select <51~85>' with \"" + RecogTxt + "\"");
            // Worked example: "18" is at index 0, giving 1 / 3 = 0 and position 1; "17" is at
            // index 3, giving 4 / 3 = 1 and position 2. The % 32 folds entries 32 to 63 onto
            // positions 1 to 32.
            Value = Value / 3 % 32 + 1;
            // Copies the control's current selection into an editable list.
            List<EToothPosition> aryPositions = new List<EToothPosition>(Array.ConvertAll(((Rallato2DTeethControl)_ViewForm._runTimeControl).SelectedToothPositions, p => (EToothPosition)p));
            String teeth = "Tooth " + sIntl + " ";
            bool Found = false;
            // If the position is already selected, it is removed, which toggles it off. The break
            // is needed because changing a list during foreach makes the next iteration throw.
            foreach (EToothPosition etp in aryPositions)
                if ((Int16)etp == Value)
                {
                    aryPositions.Remove(etp);
                    teeth += "Unselected";
                    Found = true;
                    break;
                }
            // A new position is added; in single-tooth mode the existing selection is cleared
            // first.
            if (!Found)
            {
                if (bSingleTooth) aryPositions.Clear();
                aryPositions.Add((EToothPosition)Value);
                teeth += "Selected";
            }
            ((Rallato2DTeethControl)_ViewForm._runTimeControl).SelectedToothPositions = aryPositions.ConvertAll(p => (short)p).ToArray();
            // Speaks a lowercase confirmation, e.g. "tooth 18 selected".
            _voiceSender.Voice.Speak(teeth.ToLower()); 
            return false;
        }

        public bool Voice_SelectMultiTeethInternational(Command vri, String Context, string RecogTxt)
        {
            // Accepts "Select Teeth 18 Through 25" (5 words) or the 7-word form where each number
            // was heard as two words, e.g. "Select Teeth 1 8 Through 2 5". That form is rejoined
            // into Item[2] = "18" and Item[4] = "25".
            string[] Item = RecogTxt.Split(' ');
            if (Item.Length != 5 && Item.Length != 7) 
                throw new Exception("Invalid length for 'Select Teeth <11~48> Through <11~48>'");
            if (Item.Length == 7) { Item[2] += Item[3]; Item[4] = Item[5] + Item[6]; }
            bool bLowerArch = true;
            int Value1 = (InternationalTooth.IndexOf(Item[2]) + 1);
            if (Value1 == 0) 
                throw new Exception("Invalid international tooth for 'Select Teeth <11~48> Through <11~48>'");
            // A raw value below 96 means the first tooth is among the first 32 entries, so every
            // position in the range is added; otherwise positions whose Alphabet character is '-'
            // are skipped. Only the first tooth decides this, and it is checked before any swap.
            if (Value1 < 96) bLowerArch = false;
            Value1 = Value1 / 3 % 32 + 1;
            int Value3 = (InternationalTooth.IndexOf(Item[4]) + 1);
            if (Value3 == 0) 
                throw new Exception("Invalid international tooth for 'Select Teeth <11~48> Through <11~48>'");
            Value3 = Value3 / 3 % 32 + 1;
            // Swaps the ends so the loop runs upward, e.g. "18 Through 11" gives positions 1 and
            // 8, and all eight are added.
            if (Value1 > Value3)
            {
                int value = Value1; Value1 = Value3; Value3 = value;
            }
            List<EToothPosition> aryPositions = new List<EToothPosition>(Array.ConvertAll(((Rallato2DTeethControl)_ViewForm._runTimeControl).SelectedToothPositions, p => (EToothPosition)p));
            // Appends each position in the range to the current selection without checking whether
            // it is already there.
            for (Int16 i = (Int16)Value1; i <= (Int16)Value3; i++)
                if ((!bLowerArch) || ('-' != Alphabet[i - 1]))
                    aryPositions.Add((EToothPosition)i);
            ((Rallato2DTeethControl)_ViewForm._runTimeControl).SelectedToothPositions = aryPositions.ConvertAll(p => (short)p).ToArray();
            _voiceSender.Voice.Speak(RecogTxt.ToLower()); 
            return false;
        }
                
        public bool Voice_SelectSingleTooth(Command vri, String Context, string RecogTxt)
        {
            // Same single-selection wrapper as the international form, and it also resets the flag
            // in finally.
            bSingleTooth = true; 
            try { return Voice_SelectMultiTooth(vri, Context, RecogTxt); }
            finally { bSingleTooth = false; }
        }

        public bool Voice_SelectMultiTooth(Command vri, String Context, string RecogTxt)
        {
            // If the first character is in Alphabet, its position is used, e.g. "Select A" gives
            // 4. Otherwise the whole remainder is parsed as a number, e.g. "Select 14" gives 14,
            // and text that is not numeric makes Convert.ToInt16 throw.
            string sAlpha = RecogTxt.Substring("Select ".Length);
            Int16 Value = (Int16)(Alphabet.IndexOf(sAlpha[0]) + 1);
            if (Value == 0) Value = Convert.ToInt16(RecogTxt.Substring("Select ".Length));
            List<EToothPosition> aryPositions = new List<EToothPosition>(Array.ConvertAll(((Rallato2DTeethControl)_ViewForm._runTimeControl).SelectedToothPositions, p => (EToothPosition)p));
            // Keeps the spoken text's case, unlike the international handler, which lowercases it.
            String teeth = "Tooth " + sAlpha + " "; 
            bool Found = false;
            foreach(EToothPosition etp in aryPositions)
                if ((Int16)etp == Value)
                {
                    aryPositions.Remove(etp);
                    teeth += "Unselected";
                    Found = true;
                    break;
                }
            if (!Found) 
            {
                if (bSingleTooth) aryPositions.Clear();
                aryPositions.Add((EToothPosition)Value);
                teeth += "Selected"; 
            }
            ((Rallato2DTeethControl)_ViewForm._runTimeControl).SelectedToothPositions = aryPositions.ConvertAll(p => (short)p).ToArray();
            _voiceSender.Voice.Speak(teeth); 
            return false;
        }

        public bool Voice_SelectMultiTheeth(Command vri, String Context, string RecogTxt)
        {
            // Expects "Select Teeth X Through Y", where Item[2] and Item[4] are the ends; longer
            // phrases are accepted, but only those two words are read.
            string[] Item = RecogTxt.Split(' ');
            if (Item.Length < 5) 
                throw new Exception("Invalid length for 'Select Teeth <1-32> Through <1-32>'");
            bool bLowerArch = true;
            Int16 Value1 = (Int16)(Alphabet.IndexOf(Item[2][0]) + 1);
            // A numeric first end turns off gap skipping. With letters, "D Through K" gives
            // positions 7 to 20, and positions 14 to 19 are skipped because their Alphabet
            // characters are '-'.
            if (Value1 == 0) { bLowerArch = false; Value1 = Convert.ToInt16(Item[2]); }
            Int16 Value2 = (Int16)(Alphabet.IndexOf(Item[4][0]) + 1);
            if (Value2 == 0) Value2 = Convert.ToInt16(Item[4]);
            if (Value1 > Value2) 
            {
                Int16 value = Value1; Value1 = Value2; Value2 = value; 
            }
            List<EToothPosition> aryPositions = new List<EToothPosition>(Array.ConvertAll(((Rallato2DTeethControl)_ViewForm._runTimeControl).SelectedToothPositions, p => (EToothPosition)p));
            // Adds each kept position without checking for ones already selected.
            for (Int16 i =Value1; i <= Value2; i++)
                if ((!bLowerArch) || ('-' != Alphabet[i - 1]))
                    aryPositions.Add((EToothPosition)i);
            ((Rallato2DTeethControl)_ViewForm._runTimeControl).SelectedToothPositions = aryPositions.ConvertAll(p => (short)p).ToArray();
            _voiceSender.Voice.Speak(RecogTxt); 
            return false;
        }

        public bool Voice_UnselectAllTeeth(Command vri, String Context, string RecogTxt)
        {
            ((Rallato2DTeethControl)_ViewForm._runTimeControl).SelectedToothPositions = new short[0];
            return true;
        }

        /// <summary>
        /// Each sextant handler S1 to S6 flips one checkbox on a SextantSelectionControl.
        /// </summary>
        public bool Voice_S1(Command vri, String Context, string RecogTxt)
        {
            ((SextantSelectionControl)_ViewForm._runTimeControl).sex1CB.Checked = !((SextantSelectionControl)_ViewForm._runTimeControl).sex1CB.Checked;
            return true;
        }

        public bool Voice_S2(Command vri, String Context, string RecogTxt)
        {
            ((SextantSelectionControl)_ViewForm._runTimeControl).sex2CB.Checked = !((SextantSelectionControl)_ViewForm._runTimeControl).sex2CB.Checked;
            return true;
        }

        public bool Voice_S3(Command vri, String Context, string RecogTxt)
        {
            ((SextantSelectionControl)_ViewForm._runTimeControl).sex3CB.Checked = !((SextantSelectionControl)_ViewForm._runTimeControl).sex3CB.Checked;
            return true;
        }

        public bool Voice_S4(Command vri, String Context, string RecogTxt)
        {
            ((SextantSelectionControl)_ViewForm._runTimeControl).sex4CB.Checked = !((SextantSelectionControl)_ViewForm._runTimeControl).sex4CB.Checked;
            return true;
        }

        public bool Voice_S5(Command vri, String Context, string RecogTxt)
        {
            ((SextantSelectionControl)_ViewForm._runTimeControl).sex5CB.Checked = !((SextantSelectionControl)_ViewForm._runTimeControl).sex5CB.Checked;
            return true;
        }

        public bool Voice_S6(Command vri, String Context, string RecogTxt)
        {
            ((SextantSelectionControl)_ViewForm._runTimeControl).sex6CB.Checked = !((SextantSelectionControl)_ViewForm._runTimeControl).sex6CB.Checked;
            return true;
        }

        
        /// <summary>
        /// Surface handlers flip one check editor each; Incisal/Occlusal and Facial/Buccal also
        /// speak the phrase and return false.
        /// </summary>
        public bool Voice_Mesial(Command vri, String Context, string RecogTxt)
        {
            bool isChecked = ((SurfaceSelectionControl)_ViewForm._runTimeControl).MesialCheckEditor.Checked;
            ((SurfaceSelectionControl)_ViewForm._runTimeControl).MesialCheckEditor.Checked = !isChecked;
            return true;
        }

        public bool Voice_IncisalOcclusal(Command vri, String Context, string RecogTxt)
        {
            bool isChecked = ((SurfaceSelectionControl)_ViewForm._runTimeControl).IncisalCheckEditor.Checked;
            ((SurfaceSelectionControl)_ViewForm._runTimeControl).IncisalCheckEditor.Checked = !isChecked;
            _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_Distal(Command vri, String Context, string RecogTxt)
        {
            bool isChecked = ((SurfaceSelectionControl)_ViewForm._runTimeControl).DistalCheckEditor.Checked;
            ((SurfaceSelectionControl)_ViewForm._runTimeControl).DistalCheckEditor.Checked = !isChecked;
            return true;
        }

        public bool Voice_Lingual(Command vri, String Context, string RecogTxt)
        {
            bool isChecked = ((SurfaceSelectionControl)_ViewForm._runTimeControl).LingualCheckEditor.Checked;
            ((SurfaceSelectionControl)_ViewForm._runTimeControl).LingualCheckEditor.Checked = !isChecked;
            return true;
        }

        public bool Voice_FacialBuccal(Command vri, String Context, string RecogTxt)
        {
            bool isChecked = ((SurfaceSelectionControl)_ViewForm._runTimeControl).FacialCheckEditor.Checked;
            ((SurfaceSelectionControl)_ViewForm._runTimeControl).FacialCheckEditor.Checked = !isChecked;
            _voiceSender.Voice.Speak(RecogTxt);
            return false;
        }

        public bool Voice_ClassFive(Command vri, String Context, string RecogTxt)
        {
            bool isChecked = ((SurfaceSelectionControl)_ViewForm._runTimeControl).ClassFiveCheckEditor.Checked;
            ((SurfaceSelectionControl)_ViewForm._runTimeControl).ClassFiveCheckEditor.Checked = !isChecked;
            return true;
        }
        
        /// <summary>
        /// Asks the surface control to append the surfaces now checked to its surfaces string.
        /// </summary>
        public bool Voice_Add(Command vri, String Context, string RecogTxt)
        {
            ((SurfaceSelectionControl)_ViewForm._runTimeControl).AddSelectedSurfacesToString();
            return true;
        }

        public bool Voice_ClearSurfaces(Command vri, String Context, string RecogTxt)
        {
            ((SurfaceSelectionControl)_ViewForm._runTimeControl).SurfacesString = string.Empty;
            return true;
        }

        #region Start Dictation
        public bool Voice_DictationMode(Command vri, String Context, string RecogTxt)
        {
            // Hands the runtime control to the provider for dictation, with DictationOrEditDone as
            // the callback for when dictation ends.
            EndDictationDelegate endDictationDelegate = new EndDictationDelegate(DictationOrEditDone);
            _voiceSender.Voice.StartDictationMode(_ViewForm._runTimeControl, endDictationDelegate);
            return true;
        }
        #endregion

        #region Start Editing
        public bool Voice_EditMode(Command vri, String Context, string RecogTxt)
        {
            // Starts edit mode on the runtime control with the same end callback as dictation.
            EndDictationDelegate endDictationDelegate = new EndDictationDelegate(DictationOrEditDone);
            _voiceSender.Voice.StartEditMode(_ViewForm._runTimeControl, endDictationDelegate);
            return true;
        }
        #endregion

        public void DictationOrEditDone()
        {
            // Re-registers this form's vocabulary after dictation or editing ends.
            SendVocab(this, null);
        }      
    }
}
