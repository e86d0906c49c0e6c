/*
 * Exposes spoken commands for a clinical notes control and routes each recognized command to an
 * action on that control. The constructor registers eight commands in a CommandList and keeps the
 * indexes that Add returns. GetSubVocab hands that list out. ActivateCurVocab sets each command's
 * Show flag from the matching toolbar button state, and shows the dictation and edit commands only
 * for an unlocked selected note. The voice provider and the control must be injected before the
 * handlers or selection callbacks run, because those use both without null checks.
 */
using Rallato.POAssist.Progress.Items;
using BRIVINO.Interfaces.Voice;
using System.Windows.Forms;
using Rallato.POAssist;

namespace Rallato.Controls.ClinicalNotes
{
    #region "Voice controller"
    public class ClinicalNotesControlVoice
    {
        #region Commands constructor
        /// <summary>
        /// Each e-prefixed field holds the index that CommandList.Add returned for one command, and
        /// later code uses it to reach that command through _CmdLst[index]. These fields are set
        /// only in the constructor.
        /// </summary>
        readonly private int eNewNote;
        readonly private int eDeleteNote;
        readonly private int eSaveNote;
        readonly private int eInsertDate;
        readonly private int eChangeProviderForSelectedNote;
        readonly private int ePrintNote;
        readonly private int eDictationMode;
        readonly private int eEditMode;

        /// <summary>
        /// Assigned by InjectVoiceSend. Used to speak text, refresh the vocabulary and start
        /// dictation or edit mode.
        /// </summary>
        private IVoiceProvider _vp;
        private ClinicalNotesControl _ViewControl = null;
        private Form _ViewForm = null;

        /// <summary>
        /// All of the voice commands.
        /// </summary>
        readonly private CommandList _CmdLst = new CommandList();

        /// <summary>
        /// The constructor
        /// </summary>
        public ClinicalNotesControlVoice()
        {
            // The second argument of each Command is the name of the matching handler method in
            // the action region below.
            eNewNote = _CmdLst.Add(new Command(new VocabItem(-1, "New Note"),"Voice_NewNote"));
            eDeleteNote = _CmdLst.Add(new Command(new VocabItem(-1, "Delete Note"),"Voice_DeleteNote"));
            // Only Save Note and Insert Date pass a third argument; the other six commands are
            // built with two.
            eSaveNote = _CmdLst.Add(new Command(new VocabItem(-1, "Save Note"), "Voice_SaveNote", "Note Saved"));
            eInsertDate = _CmdLst.Add(new Command(new VocabItem(-1, "Insert Date"), "Voice_InsertDate", "Insert Date Time Stamp"));
            eChangeProviderForSelectedNote = _CmdLst.Add(new Command(new VocabItem(-1, "Change Provider For Selected Note"), "Voice_ChangeProviderForSelectedNote"));
            ePrintNote = _CmdLst.Add(new Command(new VocabItem(-1, "Print Note"), "Voice_PrintNote"));
            eDictationMode = _CmdLst.Add(new Command(new VocabItem(-1,"Dictation Mode"), "Voice_DictationMode"));
            eEditMode = _CmdLst.Add(new Command(new VocabItem(-1,"Edit Mode"), "Voice_EditMode"));
        }
        #endregion

        #region IVoiceExtenerControl Members

        /// <summary>
        /// Returns the voice commands
        /// </summary>
        /// <returns></returns>
        public CommandList GetSubVocab()
        {
            return _CmdLst;
        }

        public void InjectVoiceSend(IVoiceProvider vp)
        {
            _vp = vp;
        }


        /// <summary>
        /// ParentForm is read once here, so the control should already be placed on its form when
        /// it is injected; otherwise _ViewForm is null.
        /// </summary>
        public void InjectClinicalNotesControlForm(ClinicalNotesControl cnc)
        {
            this._ViewControl = cnc;
            this._ViewForm = this._ViewControl.ParentForm;
        }

        /// <summary>
        /// Activate current vocabulary when it has changed
        /// </summary>
        public void ActivateCurVocab()
        {
            // Until a control is injected, this call leaves every command's Show flag as it was.
            if (_ViewControl == null) return;

            //The following section enables and disables each command based on
            //the state of the toolbar button that represents the action
            _CmdLst[eNewNote].Show = _ViewControl.theToolbarsManager.Tools["NewClinicalNote"].SharedProps.Enabled;
            _CmdLst[eDeleteNote].Show = _ViewControl.theToolbarsManager.Tools["DeleteNote"].SharedProps.Enabled;
            _CmdLst[eSaveNote].Show =  _ViewControl.theToolbarsManager.Tools["SaveNote"].SharedProps.Enabled;
            _CmdLst[eInsertDate].Show = _ViewControl.theToolbarsManager.Tools["InsertDateTime"].SharedProps.Enabled;
            _CmdLst[eChangeProviderForSelectedNote].Show = _ViewControl.theToolbarsManager.Tools["SelectProvider"].SharedProps.Enabled;
            _CmdLst[ePrintNote].Show = _ViewControl.theToolbarsManager.Tools["Print"].SharedProps.Enabled;

            // For example, a selected unlocked note sets both flags to true, while a locked note
            // or no selected note leaves both false.
            bool showEditAndDictationModes = false;
            //Get whether the selected node is a note and is not locked.
            if ((_ViewControl.clinicalTree1 != null) && ( _ViewControl.clinicalTree1.SelectedNote != null) && ( !_ViewControl.clinicalTree1.SelectedNote.NoteIsLocked))
            {
                showEditAndDictationModes = true; //show
            }
            //the dictation commands should only be available when working with a note that is not locked.
            _CmdLst[eDictationMode].Show = showEditAndDictationModes;
            _CmdLst[eEditMode].Show = showEditAndDictationModes;
        }
        #endregion

        /// <summary>
        /// Starts as true, the same value the callbacks compute when no unlocked note is selected.
        /// The first selection of an unlocked note therefore triggers a refresh, while an empty or
        /// locked first selection does not.
        /// </summary>
        private bool bSaved_NoteIsLocked_State = true;
        /// <summary>
        /// Ignores the passed containers and reads the tree's SelectedNote instead. The provider is
        /// asked to refresh only when the locked state changes, so moving from one unlocked note to
        /// another triggers no refresh.
        /// </summary>
        public void AfterTreeSelectionChanged(object sender, ClinicalNoteContainer selectedObject, ClinicalNoteContainer previouslySelectedNote)
        {
            bool curNoteIsLocked_State = true;
            //Get whether the selected node is a note and is not locked.
            if ((_ViewControl.clinicalTree1 != null) && (_ViewControl.clinicalTree1.SelectedNote != null) && (!_ViewControl.clinicalTree1.SelectedNote.NoteIsLocked))
            {
                curNoteIsLocked_State = false;
            }
            if ( curNoteIsLocked_State != this.bSaved_NoteIsLocked_State )
            {
                this.bSaved_NoteIsLocked_State = curNoteIsLocked_State;
                _vp.Voice.RefreshVocab();
            }
        }
        /// <summary>
        /// Applies the same test after the selected note is refreshed, so a note that becomes
        /// locked by a reload flips the state and triggers a refresh.
        /// </summary>
        public void AfterSelectedNoteRefreshed(object sender, ClinicalNoteContainer selectedNote, ClinicalNoteContainer previouslySelectedNote)
        {
            bool curNoteIsLocked_State = true;
            //Get whether the selected node is a note and is not locked.
            if ((_ViewControl.clinicalTree1 != null) && (_ViewControl.clinicalTree1.SelectedNote != null) && (!_ViewControl.clinicalTree1.SelectedNote.NoteIsLocked))
            {
                curNoteIsLocked_State = false;
            }
            if (curNoteIsLocked_State != this.bSaved_NoteIsLocked_State)
            {
                this.bSaved_NoteIsLocked_State = curNoteIsLocked_State;
                _vp.Voice.RefreshVocab();
            }
        }

        #region Voice action methods
        /// <summary>
        /// Returns the control's own result. The delete, change-provider and print handlers return
        /// false after acting.
        /// </summary>
        public bool Voice_NewNote(Command vri, string Context, string RecogTxt)
        {
            return _ViewControl.CreateNewClinicalNote();
        }

        public bool Voice_DeleteNote(Command vri, string Context, string RecogTxt)
        {
            // Speaks the command's TtsText before deleting the note selected in the tree.
            _vp.Voice.Speak(vri.TtsText);
            _ViewControl.DeleteNote(_ViewControl.clinicalTree1.SelectedNote);
            return false;
        }

        public bool Voice_SaveNote(Command vri, string Context, string RecogTxt)
        {
            return _ViewControl.SaveNote(_ViewControl.clinicalTree1.SelectedNote, false, false);
        }

        public bool Voice_InsertDate(Command vri, string Context, string RecogTxt)
        {
            return _ViewControl.DoInsertDatetime(_ViewControl.clinicalTree1.SelectedNote);
        }

        public bool Voice_ChangeProviderForSelectedNote(Command vri, string Context, string RecogTxt)
        {
            _vp.Voice.Speak(vri.TtsText);
            // Only when ChangeProvider reports success are the note's new ProviderId looked up in
            // the user cache and its Name_LFM spoken.
            if (_ViewControl.ChangeProvider(_ViewControl.clinicalTree1.SelectedNote))
            {
                string value = RallatoSysCache.Users.FindById(_ViewControl.clinicalTree1.SelectedNote.ProviderId).Name_LFM;
                _vp.Voice.Speak("Provider Changed To: " + value);
            }
            return false;
        }

        public bool Voice_PrintNote(Command vri, string Context, string RecogTxt)
        {
            _vp.Voice.Speak(vri.TtsText);
            _ViewControl.Print();
            return false;
        }

        /// <summary>
        /// Dictation and edit mode both target the control returned by GetRtbControl and pass
        /// DictationOrEditDone as the end callback.
        /// </summary>
        public bool Voice_DictationMode(Command vri, string Context, string RecogTxt)
        {
            EndDictationDelegate endDictationMethod = new EndDictationDelegate(DictationOrEditDone);
            _vp.Voice.StartDictationMode(_ViewControl.GetRtbControl(), endDictationMethod);
            return true;
        }

        public bool Voice_EditMode(Command vri, string Context, string RecogTxt)
        {
            EndDictationDelegate endDictationMethod = new EndDictationDelegate(DictationOrEditDone);
            _vp.Voice.StartEditMode(_ViewControl.GetRtbControl(), endDictationMethod);
            return true;
        }


        /// <summary>
        /// Handed to the provider as the EndDictationDelegate when either mode starts, and it
        /// refreshes the vocabulary when the provider calls it.
        /// </summary>
        public void DictationOrEditDone()
        {
            _vp.Voice.RefreshVocab();
        }
        #endregion
    }
    #endregion
}
