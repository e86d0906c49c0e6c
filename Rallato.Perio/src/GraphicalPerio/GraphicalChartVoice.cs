/*
 * Connects voice recognition to the graphical chart view. The constructor builds a list of spoken
 * phrases, and each phrase is tied by name to one of the Voice_ handler methods below.
 * InjectNavigator supplies the chart and InjectVoiceSend supplies the voice channel. When the
 * chart is activated, Load sends the list as the active voice context, and deactivation removes
 * it. A recognized phrase reaches its handler, which moves the view or toggles a chart option
 * through the navigator, records a tag in _RecCmd and may speak the new state back.
 */
using System.Resources;
using Rallato.Perio.Common;
using BRIVINO.Interfaces.Voice;
using Rallato.Perio.Trails;
using Rallato.Shared.Nondb;

namespace Rallato.Perio.GraphicalPerio
{
    public class GraphicalChartVoice : IReceiveFromVoice
    {
        /// <summary>
        /// Each e-field holds the index that CommandList.Add returned for its command and is used
        /// later to reach that command in _CmdLst.
        /// </summary>
        private int eViewUpperLeftQuadrant;
        /// <summary>
        /// The four numbered-quadrant indexes are set only when the IntlToothNum setting is 1;
        /// otherwise they stay 0.
        /// </summary>
        private int eViewQuadrant1;
        private int eViewQuadrant2;
        private int eViewQuadrant3;
        private int eViewQuadrant4;
        private int eViewLowerLeftQuadrant;
        private int eViewUpperRightQuadrant;
        private int eViewLowerRightQuadrant;
        private int eViewUpperArch;
        private int eViewLowerArch;
        private int eViewLeftSideOfMouth;
        private int eViewRightSideOfMouth;
        private int eViewFullMouth;
        private int eShowOptions;
        private int eHideOptions;
        private int eShowData;
        private int eBleeding;
        private int eSuppuration;
        private int eGingivalMargin;
        private int eClinicalAttachmentLevel;
        private int eMucogingivalJunction;
        private int eMobility;
        private int eFurcation;
        private int eProbingDepth;
		private int ePrint;
		private int eClose;

        /// <summary>
        /// InjectNavigator sets this, and Load and every handler use it, so it must be injected
        /// before the chart is activated.
        /// </summary>
        private IGraphicalChartNavigator _navigator;
        /// <summary>
        /// The list is filled once in the constructor and exposed read-only; Load and UnloadVoice
        /// send this same instance.
        /// </summary>
        private CommandList _CmdLst = new CommandList();
        public CommandList CmdLst
        {
            get { return _CmdLst; }
        }
        /// <summary>
        /// Becomes true the first time Load runs, and nothing here resets it.
        /// </summary>
        public bool LoadedCalled;
        /// <summary>
        /// InjectVoiceSend sets this; Load, UnloadVoice, ReceiveCommand and the speaking handlers
        /// all dereference it.
        /// </summary>
        private IVoiceProvider _voiceSender;
        /// <summary>
        /// ReceiveCommand and each handler write a tag here for the most recent command handled.
        /// </summary>
        public string _RecCmd;

        public GraphicalChartVoice()
        {
            // Vocabulary ids count up from 100 in the order commands are added, so enabling
            // IntlToothNum shifts the ids of later commands: without it Upper Left gets 101 and
            // Close gets 121, and with it Upper Left gets 102 and Close gets 125.
            long vocabId = 100;
            eViewUpperRightQuadrant = _CmdLst.Add	(new Command(new VocabItem(vocabId++, "View Upper Right Quadrant"), "Voice_ViewUpperRightQuadrant"));
            // The setting is read again before each numbered alias. Each alias names the same
            // handler as the quadrant phrase before it, so saying Quadrant 1 does the same as
            // saying Upper Right Quadrant.
            if (RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0) == 1)
                eViewQuadrant1 = _CmdLst.Add(new Command(new VocabItem(vocabId++, "View Quadrant 1", "View Quadrant 1", "View Quad 1"), "Voice_ViewUpperRightQuadrant", "View Quadrant 1"));
			eViewUpperLeftQuadrant = _CmdLst.Add	(new Command(new VocabItem(vocabId++, "View Upper Left Quadrant"), "Voice_ViewUpperLeftQuadrant"));
			if (RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0) == 1)
				eViewQuadrant2 = _CmdLst.Add(new Command(new VocabItem(vocabId++, "View Quadrant 2", "View Quadrant 2", "View Quad 2"), "Voice_ViewUpperLeftQuadrant", "View Quadrant 2"));
			eViewLowerLeftQuadrant = _CmdLst.Add	(new Command(new VocabItem(vocabId++, "View Lower Left Quadrant"), "Voice_ViewLowerLeftQuadrant"));
			if (RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0) == 1)
				eViewQuadrant3 = _CmdLst.Add(new Command(new VocabItem(vocabId++, "View Quadrant 3", "View Quadrant 3", "View Quad 3"), "Voice_ViewLowerLeftQuadrant", "View Quadrant 3"));
			eViewLowerRightQuadrant = _CmdLst.Add	(new Command(new VocabItem(vocabId++, "View Lower Right Quadrant"), "Voice_ViewLowerRightQuadrant"));
			if (RegFuncs.GetAppSettingsInt("General", "IntlToothNum", 0) == 1)
				eViewQuadrant4 = _CmdLst.Add(new Command(new VocabItem(vocabId++, "View Quadrant 4", "View Quadrant 4", "View Quad 4"), "Voice_ViewLowerRightQuadrant", "View Quadrant 4"));
			eViewUpperArch = _CmdLst.Add					(new Command(new VocabItem(vocabId++, "View Upper Arch"), "Voice_ViewUpperArch"));
			eViewLowerArch = _CmdLst.Add					(new Command(new VocabItem(vocabId++, "View Lower Arch"), "Voice_ViewLowerArch"));
			eViewLeftSideOfMouth = _CmdLst.Add		(new Command(new VocabItem(vocabId++, "View Left Side of Mouth"), "Voice_ViewLeftSideOfMouth"));
			eViewRightSideOfMouth = _CmdLst.Add		(new Command(new VocabItem(vocabId++, "View Right Side of Mouth"), "Voice_ViewRightSideOfMouth"));
			eViewFullMouth = _CmdLst.Add					(new Command(new VocabItem(vocabId++, "View Full Mouth"), "Voice_ViewFullMouth"));
            // Show Options and Hide Options both go to Voice_ShowHideOptions, and Load decides
            // which of the two is offered.
            eShowOptions = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Show Options"), false, "Voice_ShowHideOptions", "Options"));
            eHideOptions = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Hide Options"), "Voice_ShowHideOptions", "Options"));
            eShowData = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Show Data"), "Voice_ShowData", "Data Measurements"));
            eBleeding = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Bleeding"), "Voice_Bleeding", "Bleeding"));
            eSuppuration = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Suppuration"), "Voice_Suppuration", "Suppuration"));
            eGingivalMargin = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Gingival Margin"), "Voice_GingivalMargin", "Gingival Margin"));
            eClinicalAttachmentLevel = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Clinical Attachment Level"), "Voice_ClinicalAttachmentLevel", "Clinical Attachment Level"));
            eMucogingivalJunction = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Mucogingival Junction"), "Voice_MucogingivalJunction", "Mucogingival Junction"));
            eMobility = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Mobility"), "Voice_Mobility", "Mobility"));
            eFurcation = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Furcation"), "Voice_Furcation", "Furcation"));
            eProbingDepth = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Probing Depth"), "Voice_ProbingDepth", "Probing Depth"));
			// Print and Close end the command list, and like the view commands their handlers
			// return true.
			ePrint = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Print"), "Voice_Print", "Printing the Graphic Chart"));
			eClose = _CmdLst.Add(new Command(new VocabItem(vocabId++, "Close"), "Voice_Close", "Closing the Graphic Chart"));
        }

        /// <summary>
        /// Call this once per instance: each call adds another pair of event subscriptions, and
        /// Load and UnloadVoice then run once for every subscription.
        /// </summary>
        public void InjectNavigator(IGraphicalChartNavigator navigator)
        {
            this._navigator = navigator;
            // Ties the voice context to the chart's activation: activating sends the command list
            // and deactivating withdraws it.
            _navigator.Activated += new SomethingChanged(this.Load);
            _navigator.Deactivated += new SomethingChanged(this.UnloadVoice);
        }

        /// <summary>
        /// Refreshes the show flags on the options pair and then sends the whole list as the
        /// now-active context. InjectVoiceSend must have run first or the send throws.
        /// </summary>
        public void Load()
        {
            this.LoadedCalled = true;
            // When the options are visible only Hide Options is shown, otherwise only Show
            // Options, so the pair always offers exactly one choice.
            _CmdLst[eHideOptions].Show = _navigator.IsOptionsVisable();
            _CmdLst[eShowOptions].Show = ! _CmdLst[eHideOptions].Show;
            // The reason is passed as an int, and ReceiveCommand compares its long RetCode against
            // the same casts.
            _voiceSender.Voice.SendCommand("Graphical Chart", this, "GraphicalChart",
                                           (int) BRIVINO.Interfaces.Voice.ContextReasons.SetNowActiveContext,
                                           CmdLst);
        }

        public void UnloadVoice()
        {
            // Sends the same context name and list as Load, but with the remove reason in place of
            // the set reason.
            _voiceSender.Voice.SendCommand("Graphical Chart", this, "GraphicalChart", 
                                           (int) BRIVINO.Interfaces.Voice.ContextReasons.RemoveActiveContext,
                                           CmdLst);            
        }
        public void InjectVoiceSend(IVoiceProvider voiceSender)
        {
            this._voiceSender = voiceSender;
        }
        /// <summary>
        /// Handles context-level callbacks by return code; codes other than these two are ignored.
        /// </summary>
        public void ReceiveCommand(string context, long RetCode, string RecognizedText)
        {

            switch (RetCode)
            {
                case (int)BRIVINO.Interfaces.Voice.ContextReasons.SetNowActiveContext:
                    // Reactivation reruns Load, so the options pair is worked out again from the
                    // navigator before the list is sent.
                    _RecCmd = "GetCurOpts";
                    this.Load();
                    break;
                case (int)BRIVINO.Interfaces.Voice.ContextReasons.ActivateWindow:
                    // Brings the chart's view window forward, using the handle that the navigator
                    // supplies.
                    _voiceSender.ActivateWindow(_navigator.getViewHandle());
                    break;
            }
        }
        /// <summary>
        /// Each view handler zooms the chart to one region and returns true, unlike the toggle
        /// handlers further down.
        /// </summary>
        public bool Voice_ViewUpperLeftQuadrant(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ViewUpperLeftQuadrant";
            _navigator.ZoomToQuadrant(MouthQuadrant.UpperLeftQuadrant);
            return true;
        }
        public bool Voice_ViewLowerLeftQuadrant(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ViewLowerLeftQuadrant";
            _navigator.ZoomToQuadrant(MouthQuadrant.LowerLeftQuadrant);
            return true;
        }
        public bool Voice_ViewUpperRightQuadrant(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ViewUpperRightQuadrant";
            _navigator.ZoomToQuadrant(MouthQuadrant.UpperRightQuadrant);
            return true;
        }
        public bool Voice_ViewLowerRightQuadrant(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ViewLowerRightQuadrant";
            _navigator.ZoomToQuadrant(MouthQuadrant.LowerRightQuadrant);
            return true;
        }
        public bool Voice_ViewUpperArch(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ViewUpperArch";
            _navigator.ZoomToQuadrant(MouthQuadrant.UpperArch);
            return true;
        }
        public bool Voice_ViewLowerArch(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ViewLowerArch";
            _navigator.ZoomToQuadrant(MouthQuadrant.LowerArch);
            return true;
        }
        public bool Voice_ViewLeftSideOfMouth(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ViewLeftSideOfMouth";
            _navigator.ZoomToQuadrant(MouthQuadrant.LeftSideOfMouth);
            return true;
        }
        public bool Voice_ViewRightSideOfMouth(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ViewRightSideOfMouth";
            _navigator.ZoomToQuadrant(MouthQuadrant.RightSideOfMouth);
            return true;
        }
        public bool Voice_ViewFullMouth(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_FullMouth";
            _navigator.ZoomToQuadrant(MouthQuadrant.FullMouth);
            return true;
        }
        /// <summary>
        /// Toggles the legend through BtnShowLegend and speaks the result: true is announced as
        /// Show and false as Hide, each followed by the command's TtsText.
        /// </summary>
        public bool Voice_ShowHideOptions(Command vri, string context, string recogText)
        {
            // Both phrases record this same tag.
            _RecCmd = "Voice_ShowOptions";
            bool showingLegend = _navigator.BtnShowLegend();
            string append = "Hide ";
            if (showingLegend)
                append = "Show ";
            _voiceSender.Voice.Speak(append + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }
        /// <summary>
        /// Each checkbox handler calls its navigator method and speaks the bool it gets back, with
        /// true spoken as Show and false as Hide, followed by the command's TtsText.
        /// </summary>
        public bool Voice_ShowData(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ShowData";
            if (_navigator.ChkBoxShowData())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }
        /// <summary>
        /// This follows the same pattern as Voice_ShowData for the bleeding checkbox, and the
        /// remaining measurement handlers repeat it with their own navigator call.
        /// </summary>
        public bool Voice_Bleeding(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_Bleeding";
            if (_navigator.ChkBoxBleeding())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }
        public bool Voice_Suppuration(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_Suppuration";
            if (_navigator.ChkBoxSuppuration())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }
        public bool Voice_GingivalMargin(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_GingivalMargin";
            if (_navigator.ChkBoxGingivalMargin())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }
        public bool Voice_ClinicalAttachmentLevel(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ClinicalAttachmentLevel";
            if (_navigator.ChkBoxClinicalAttachmentLevel())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }
        public bool Voice_MucogingivalJunction(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_MucogingivalJunction";
            if (_navigator.ChkBoxMucogingivalJunction())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }
        public bool Voice_Mobility(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_Mobility";
            if (_navigator.ChkBoxMobility())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }
        public bool Voice_Furcation(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_Furcation";
            if (_navigator.ChkBoxFurcation())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }
        public bool Voice_ProbingDepth(Command vri, string context, string recogText)
        {
            _RecCmd = "Voice_ProbingDepth";
            if (_navigator.ChkBoxProbingDepth())
                _voiceSender.Voice.Speak("Show " + vri.TtsText);
            else
                _voiceSender.Voice.Speak("Hide " + vri.TtsText);
            return false; // not done - we want this hypothesis left in place.
        }

		/// <summary>
		/// Asks the navigator to print and returns true; nothing is spoken.
		/// </summary>
		public bool Voice_Print(Command vri, string context, string recogText)
		{
			_RecCmd = "Voice_Print";
			_navigator.BtnPrint();
            return true;
		}
		/// <summary>
		/// Goes through the navigator's close button; UnloadVoice runs from here only if the
		/// navigator then raises Deactivated.
		/// </summary>
		public bool Voice_Close(Command vri, string context, string recogText)
		{
			_RecCmd = "Voice_Close";
			_navigator.BtnClose();
            return true;
		}

    }
}
