/*
 * Shows a dialog where the user ticks which perio letters and charts to print, then builds and
 * runs reports for the ticked entries. A presenter injects the navigator, print facade, exam data
 * and tooth images. The navigator must be set before the form loads, because Load and the
 * Activated/Deactivate handlers call it. On load both lists are filled from the report and
 * letter-merge facades, and then the saved settings file is applied; Print writes the current
 * choices back to that file before building reports. The "All" boxes are kept in step with their
 * lists by the click, mouse-up and populate methods, and the Voice_ methods drive the same
 * controls without a mouse.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Common.Reports.Perio;
using Rallato.Perio.Facades;
using Rallato.Perio.Common;
using Rallato.POAssist.Progress;
using Rallato.SettingsEngine;
using Rallato.Perio.PerioClasses;
using Rallato.Perio.Engine2D;

#endregion Using Directives

namespace Rallato.Perio.PrintExam
{
    #region class PrintExamView

    /// <summary>
    /// Summary description for PrintExamView.
    /// </summary>
    public class PrintExamView : Form, ISettingEngineAware
    {
        #region Constants

        /// <summary>
        /// String array for letters. This array must be kept in sync with the sources that
        /// use Mail Merge.
        /// </summary>
        public static readonly string[] LetterStrings =
        {
            "Insurance Consultant",
            "Patient File",
            "Patient Initial",
            "Patient Progress",
            "Patient Completion",
            "Referring DentistInitial",
            "Referring DentistProgress",
            "Referring DentistCompletion"
        };

        //*************************************************************************************

        /// <summary>
        /// String array for charts. This array must be kept in sync with the sources that
        /// use Mail Merge.
        /// </summary>
        public static readonly string[] ChartStrings =
        {
            "Data Chart",
            "Pocket Depths Only",
            "Graphic Chart",
            "Combined Graphic & Data Chart",
            "Exam Information"
        };

        #endregion Constants

        #region fields and Properties

        public IReportOption m_CurrentOptions;
        /// <summary>
        /// While true, the letters list's mouse-up handler does not recompute the Letters "All"
        /// box; it is set around bulk check changes and cleared in a finally block each time.
        /// </summary>
        public bool SuppressLetterCheck = false;
        public bool SuppressChartCheck = false;
        /// <summary>
        /// Set by CheckModified and never cleared in this class; CheckModified leaves it false
        /// while m_InInject is true.
        /// </summary>
        public bool m_IsModified = false;
        public bool m_InInject = false;
        /// <summary>
        /// Exam data from InjectPrintExamData, used on load only to show patient alerts; that step
        /// is skipped while this is null.
        /// </summary>
        private PrintExamData m_Data = null;
        /// <summary>
        /// Print facade that feeds the letters, the chart reports, and the graphic data and display
        /// preferences for rendered charts; it is needed before Print is pressed.
        /// </summary>
        private IPrintFacade m_PrintData = null;

        #endregion Fields and Properties

        #region Forms Designer Declarations

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public System.Windows.Forms.Button PrintBtn;
        public System.Windows.Forms.Button CancelBtn;
        public System.Windows.Forms.CheckBox ChartsAllCB;
        public System.Windows.Forms.CheckBox PrintLetterAutomaticallyCB;
        public System.Windows.Forms.CheckBox LettersALLCB;
        public System.Windows.Forms.CheckedListBox ChartsCLB;
        public System.Windows.Forms.CheckedListBox LettersCLB;
        public System.Windows.Forms.Label ChartsLbl;
        public System.Windows.Forms.Label LettersLbl;

        #endregion Form Designer DeclaringCation

        #region class code
        /// <summary>
        /// Row of the letters list that voice selection acts on; the voice move methods update it,
        /// and losing focus copies SelectedIndex into it, so it can become -1.
        /// </summary>
        public int Letters_Index = 0;
        public int Charts_Index = 0;


        #endregion class code

        /// <summary>
        /// Tooth images handed to each off-screen chart control in CreateGraphicFromBitmap.
        /// </summary>
        private PerioToothImages m_Images = null;
        /// <summary>
        /// Navigator that is told when the form loads, activates and deactivates; it stays null
        /// until InjectNavigator runs.
        /// </summary>
        PrintExamNavigator _navigator;

        //*************************************************************************************
        #region Constructor

        public PrintExamView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion Constructor

        //*************************************************************************************

        public void InjectImages(PerioToothImages images)
        {
            // Needed before a graphic chart is printed, because CreateGraphicFromBitmap passes it
            // straight to the rendering control.
            m_Images = images;
        }

        //*************************************************************************************

        public void InjectPrintExamData(IPrintExamData printData)
        {
            // The direct cast throws InvalidCastException for any other IPrintExamData
            // implementation; null passes through and turns off the alert step on load.
            m_Data = (PrintExamData)printData;
        }

        //*************************************************************************************

        public void InjectPrintFacade(IPrintFacade printData)
        {
            m_PrintData = printData;
        }

        //*************************************************************************************

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //*************************************************************************************

        /// <summary>
        /// InjectNavigator needs to be called once prior to using this view. It is an
        /// initialization step only seen by the presenter and not by this view.
        /// </summary>
        public void InjectNavigator(PrintExamNavigator navigator)
        {
            // Rejects a second inject of the same instance; because the field starts null, passing
            // null on the first call also throws, while a different navigator simply replaces the
            // current one.
            if (ReferenceEquals(_navigator, navigator))
                throw new InvalidEnumArgumentException(
                    "IPrintExamNavigator parameter already sent with previous inject");

            _navigator = navigator;
        }

        #endregion Methods

        //*************************************************************************************

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PrintBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ChartsAllCB = new System.Windows.Forms.CheckBox();
            this.ChartsCLB = new System.Windows.Forms.CheckedListBox();
            this.ChartsLbl = new System.Windows.Forms.Label();
            this.PrintLetterAutomaticallyCB = new System.Windows.Forms.CheckBox();
            this.LettersALLCB = new System.Windows.Forms.CheckBox();
            this.LettersLbl = new System.Windows.Forms.Label();
            this.LettersCLB = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // PrintBtn
            // 
            this.PrintBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.PrintBtn.Location = new System.Drawing.Point(294, 252);
            this.PrintBtn.Name = "PrintBtn";
            this.PrintBtn.Size = new System.Drawing.Size(75, 23);
            this.PrintBtn.TabIndex = 7;
            this.PrintBtn.Text = "Print";
            this.PrintBtn.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(377, 252);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 8;
            this.CancelBtn.Text = "Cancel";
            // 
            // ChartsAllCB
            // 
            this.ChartsAllCB.Location = new System.Drawing.Point(239, 215);
            this.ChartsAllCB.Name = "ChartsAllCB";
            this.ChartsAllCB.Size = new System.Drawing.Size(200, 28);
            this.ChartsAllCB.TabIndex = 6;
            this.ChartsAllCB.Text = "All";
            this.ChartsAllCB.Click += new System.EventHandler(this.ChartsAllCB_Click);
            // 
            // ChartsCLB
            // 
            this.ChartsCLB.CheckOnClick = true;
            this.ChartsCLB.Location = new System.Drawing.Point(239, 31);
            this.ChartsCLB.Name = "ChartsCLB";
            this.ChartsCLB.Size = new System.Drawing.Size(221, 184);
            this.ChartsCLB.TabIndex = 5;
            this.ChartsCLB.Leave += new System.EventHandler(this.ChartsCLB_Leave);
            this.ChartsCLB.Enter += new System.EventHandler(this.ChartsCLB_Enter);
            this.ChartsCLB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChartsCLB_MouseUp);
            // 
            // ChartsLbl
            // 
            this.ChartsLbl.Location = new System.Drawing.Point(243, 7);
            this.ChartsLbl.Name = "ChartsLbl";
            this.ChartsLbl.Size = new System.Drawing.Size(200, 23);
            this.ChartsLbl.TabIndex = 4;
            this.ChartsLbl.Text = "&Charts";
            // 
            // PrintLetterAutomaticallyCB
            // 
            this.PrintLetterAutomaticallyCB.Checked = true;
            this.PrintLetterAutomaticallyCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PrintLetterAutomaticallyCB.Location = new System.Drawing.Point(9, 239);
            this.PrintLetterAutomaticallyCB.Name = "PrintLetterAutomaticallyCB";
            this.PrintLetterAutomaticallyCB.Size = new System.Drawing.Size(200, 22);
            this.PrintLetterAutomaticallyCB.TabIndex = 3;
            this.PrintLetterAutomaticallyCB.Text = "&Print Letters Automatically";
            // 
            // LettersALLCB
            // 
            this.LettersALLCB.Location = new System.Drawing.Point(9, 215);
            this.LettersALLCB.Name = "LettersALLCB";
            this.LettersALLCB.Size = new System.Drawing.Size(200, 22);
            this.LettersALLCB.TabIndex = 2;
            this.LettersALLCB.Text = "All";
            this.LettersALLCB.Click += new System.EventHandler(this.LettersALLCB_Click);
            // 
            // LettersLbl
            // 
            this.LettersLbl.Location = new System.Drawing.Point(14, 7);
            this.LettersLbl.Name = "LettersLbl";
            this.LettersLbl.Size = new System.Drawing.Size(200, 23);
            this.LettersLbl.TabIndex = 0;
            this.LettersLbl.Text = "&Letters";
            // 
            // LettersCLB
            // 
            this.LettersCLB.CheckOnClick = true;
            this.LettersCLB.Location = new System.Drawing.Point(9, 31);
            this.LettersCLB.Name = "LettersCLB";
            this.LettersCLB.Size = new System.Drawing.Size(221, 184);
            this.LettersCLB.TabIndex = 1;
            this.LettersCLB.Leave += new System.EventHandler(this.LettersCLB_Leave);
            this.LettersCLB.Enter += new System.EventHandler(this.LettersCLB_Enter);
            this.LettersCLB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LettersCLB_MouseUp);
            // 
            // PrintExamView
            // 
            this.AcceptButton = this.PrintBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(469, 282);
            this.ControlBox = false;
            this.Controls.Add(this.PrintBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ChartsAllCB);
            this.Controls.Add(this.ChartsCLB);
            this.Controls.Add(this.ChartsLbl);
            this.Controls.Add(this.PrintLetterAutomaticallyCB);
            this.Controls.Add(this.LettersALLCB);
            this.Controls.Add(this.LettersLbl);
            this.Controls.Add(this.LettersCLB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(455, 255);
            this.Name = "PrintExamView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Print Perio Exam";
            this.Deactivate += new System.EventHandler(this.PrintExamView_Deactivate);
            this.Activated += new System.EventHandler(this.PrintExamView_Activated);
            this.Load += new System.EventHandler(this.PrintExamView_Load);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code

        //*************************************************************************************

        public void ResetCheckStatus(CheckedListBox clb, bool check)
        {
            // BeginUpdate holds off repainting while every item changes, and the finally makes
            // sure EndUpdate runs even if setting a state throws, so the list is not left frozen.
            clb.BeginUpdate();
            try
            {
                for (int x = 0; x < clb.Items.Count; x++)
                {
                    if (check == true)
                        clb.SetItemCheckState(x, CheckState.Checked);
                    else
                        clb.SetItemCheckState(x, CheckState.Unchecked);
                }
            }
            finally
            {
                clb.EndUpdate();
            }
        }

        //*************************************************************************************

        public bool AllItemsChecked(CheckedListBox clb)
        {
            // We assume until we know differently
            int num1 = 0;
            // Walks the items until the first one that is not Checked; an Indeterminate item
            // counts as unchecked, and an empty list returns true because the loop never runs.
            bool retVal = true;
            while ((retVal == true) && (num1 < clb.Items.Count))
            {
                if (clb.GetItemCheckState(num1) == CheckState.Checked)
                    num1++;
                else
                    retVal = false;
            }
            return retVal;
        }

        //*************************************************************************************

        public void LettersALLCB_Click(object sender, System.EventArgs e)
        {
            // The All box has already toggled when Click fires, so its new Checked value is pushed
            // to every letter; the flag keeps the list's mouse-up sync from recomputing the All
            // box during the bulk change.
            CheckModified();
            SuppressLetterCheck = true;
            try
            {
                ResetCheckStatus(LettersCLB, LettersALLCB.Checked);
            }
            finally
            {
                SuppressLetterCheck = false;
            }
        }

        //*************************************************************************************

        private void ChartsAllCB_Click(object sender, System.EventArgs e)
        {
            // Same as the letters version: every chart row takes the All box's new state, with the
            // sync suppressed while it is applied.
            CheckModified();
            SuppressChartCheck = true;
            try
            {
                ResetCheckStatus(ChartsCLB, ChartsAllCB.Checked);
            }
            finally
            {
                SuppressChartCheck = false;
            }
        }

        //*************************************************************************************

        /// <summary>
        /// Create a bitmap that holds a perio graphic chart
        /// </summary>
        /// <param name="a_GraphicalPerioData">
        /// Perio Data used to draw the perio chart 
        /// </param>
        /// <returns>Bitmap of the perio graphic chart</returns>
        public Bitmap CreateGraphicFromBitmap(bool a_DataView, IGraphicalPerioData a_GraphicalPerioData, IVisualDisplayOptions visualOptions)
        {
            // The control is created only to paint off screen and is disposed in the finally
            // block; the returned bitmap is not disposed here, so the caller owns it.
            Rallato2DPerioTeethControl teethControl = new Rallato2DPerioTeethControl(a_DataView, null);
            Bitmap b = null;
           
            try
            {
                teethControl.InjectVisualPreferencesProvider(a_GraphicalPerioData.VPProvider);
                teethControl.InjectImages(m_Images);
                teethControl.GraphicalPerioData = a_GraphicalPerioData;
                // The as cast leaves Mouth null, rather than throwing, when the exam's mouth state
                // does not implement IChartMouthFilter.
                teethControl.Mouth = teethControl.GraphicalPerioData.Exam.MouthState as Rallato.POAssist.Progress.Mouth.IChartMouthFilter;

                // Each overlay layer is switched on or off from the passed display options, so the
                // printed chart follows those preferences rather than any on-screen view.
                teethControl.ShowBleeding = visualOptions.GetDisplayOption(DisplayOptions.Bleeding);
                teethControl.ShowSuppuration = visualOptions.GetDisplayOption(DisplayOptions.Pus);
                teethControl.ShowGingivalMargin = visualOptions.GetDisplayOption(DisplayOptions.GM);
                teethControl.ShowClinicalAttachmentLevel = visualOptions.GetDisplayOption(DisplayOptions.CAL);
                teethControl.ShowMucogingivalJunction = visualOptions.GetDisplayOption(DisplayOptions.MGJ);
                teethControl.ShowFurcation = visualOptions.GetDisplayOption(DisplayOptions.Furcation);
                teethControl.ShowMobility = visualOptions.GetDisplayOption(DisplayOptions.Mobility);
                teethControl.ShowProbeDepth = visualOptions.GetDisplayOption(DisplayOptions.PD);

                // Fixed pixel size; with the 300 DPI resolution set below, it prints at about 6.23
                // by 4.37 inches (1870 / 300 and 1311 / 300).
                b = new Bitmap(1870, 1311);
                teethControl.PaintToBitmap(b);
                b.SetResolution(300, 300);
            }
            finally
            {
                teethControl.Dispose();
            }
            return b;
        }

        #region UI callbacks

        /// <summary>
        /// Saves the current choices to the settings file and builds a new letters object from the
        /// checked letter names. It then adds one chart report per checked chart row and runs them
        /// together, but only when at least one chart row was checked. The Print button's
        /// DialogResult is OK, so the dialog closes after this handler returns.
        /// </summary>
        public void PrintButton_Click(object sender, System.EventArgs e)
        {
            bool somethingToPrint = false;

            // Now generate the Perio Setting file for Print Exam
            Rallato.SettingsEngine.SettingsEngine.GenerateSettingFile(this, "PerioPrintExam", 
             ESettingFileType.FileInTempAndCurrentUser, "");

            // Print Letters
            PerioLettersData = new PerioLetters(m_PrintData);
            // Each click replaces PerioLettersData with a fresh object that carries the
            // automatic-print choice; the checked letter texts are added to it by name, and the
            // letters are left in that property rather than printed here.
            PerioLettersData.PrintAutomatically = PrintLetterAutomaticallyCB.Checked;

            foreach (string letter in LettersCLB.CheckedItems)
            {
                PerioLettersData.AddReport(letter);
                somethingToPrint = true;
            }
            ReportEngine.ReportGenerator rg = new ReportEngine.ReportGenerator();

            // Print Chart
            somethingToPrint = false;

            // AddReport is reached by casting back to perioExamData, so data must remain that
            // concrete type.
            Rallato.Common.Reports.Perio.IPerioExams data = new Rallato.Perio.Facades.perioExamData();
            data.InjectPrintFacade(m_PrintData);
            // Charts are chosen by row position, not by text, so the switch relies on the order
            // returned by ReportsToPrint matching these cases; a row index above 4 adds nothing
            // but still sets somethingToPrint.
            foreach (int i in ChartsCLB.CheckedIndices)
            {
                somethingToPrint = true;
                switch (i)
                {
                    case 0:
                        ((perioExamData)data).AddReport("Data Chart", null, false, EPerioViewFlavor.PeriodontalExamination);
                        break;
                    case 1:
                        ((perioExamData)data).AddReport("Pocket Depths Only",null, false, EPerioViewFlavor.PeriodontalExamination);
                        break;
                    case 2:
                        // Row 2 renders the graphic chart alone (dataView false) and row 3 renders
                        // the combined data and graphic view (dataView true); both use the
                        // graphic-chart display options from the facade preferences.
                        Bitmap viewB = CreateGraphicFromBitmap(false, m_PrintData.GraphicalPerioData, m_PrintData.Preferences.GCDisplayOption);
                        ((perioExamData)data).AddReport("Perio Graphic Chart", viewB, true, EPerioViewFlavor.PeriodontalExamination);
                        break;

                    case 3:
                        Bitmap viewBP = CreateGraphicFromBitmap(true, m_PrintData.GraphicalPerioData, m_PrintData.Preferences.GCDisplayOption);
                        ((perioExamData)data).AddReport("Perio Data and Graphic Chart", viewBP, true, EPerioViewFlavor.PeriodontalExamination);
                        break;
                    case 4:
                        ((perioExamData)data).AddReport("Exam Information", null, false, EPerioViewFlavor.DataChart);
                        break;
                }
            }
            // This run covers charts only, so letters checked with no chart never reach RunReport.
            if (somethingToPrint == true)
            {
                rg.RunReport("PerioExamReports", string.Empty, data);
            }
            return;
        }
        #endregion UI callbacks

        //*************************************************************************************

        public IPerioLetters PerioLettersData { get; private set; }

        //*************************************************************************************
        #region Events
        private void PrintExamView_Load(object sender, System.EventArgs e)
        {
            // Both lists are cleared and refilled on every load, and the settings file is applied
            // only after they are filled, because ApplySavedSettings finds items by their exact
            // text.
            LettersCLB.Items.Clear();
            ChartsCLB.Items.Clear();

            Rallato.Perio.Facades.ReportsToPrint reports = new Rallato.Perio.Facades.ReportsToPrint();
            Rallato.Perio.Facades.LetterMerge letters = new Rallato.Perio.Facades.LetterMerge();

            foreach (string s in reports.GetListOfReportsToPrint())
                ChartsCLB.Items.Add(s);
            foreach (string s2 in letters.GetListOfLetterMerges())
                LettersCLB.Items.Add(s2);

            // Apply the Perio settings file
            Rallato.SettingsEngine.SettingsEngine.ApplySettingFile(this, "PerioPrintExam",
                ESettingFileType.FileInTempAndCurrentUser, "");

            // Show patient alerts
            if (m_Data != null)
            {
                m_Data.ShowPatientAlerts();
            }

            // Throws NullReferenceException if InjectNavigator was not called before the form
            // loaded.
            _navigator.Activate();
        }

        //*************************************************************************************

        public void CheckModified()
        {
            // Once set, the flag stays true; changes made while m_InInject is true are not
            // counted.
            if ((m_IsModified == false) && (m_InInject == false))
                m_IsModified = true;
        }

        //*************************************************************************************

        private void ChartsCLB_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            CheckModified();
            // With CheckOnClick the item has already toggled by mouse-up, so the All box follows
            // whether every row is now checked; for example, unchecking one of five charts clears
            // it.
            if (SuppressChartCheck == false)
            {
                if (AllItemsChecked(ChartsCLB) == true)
                    ChartsAllCB.Checked = true;
                else
                    ChartsAllCB.Checked = false;
            }
        }

        //*************************************************************************************

        private void LettersCLB_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            CheckModified();
            // Letters counterpart of the chart mouse-up sync.
            if (SuppressLetterCheck == false)
            {
                if (AllItemsChecked(LettersCLB) == true)
                    LettersALLCB.Checked = true;
                else
                    LettersALLCB.Checked = false;
            }
        }

        //*************************************************************************************

        public void PopulateLettersWithChecks(IReportOption reportOption)
        {
            SuppressLetterCheck = true;
            try
            {
                // Bit x of the option flags maps to row x: mask runs 1, 2, 4, 8 and so on, so row
                // 3 is read with mask 8. The list must hold at least as many rows as LetterStrings
                // (8), or SetItemCheckState throws.
                int mask = 1;
                for (int x = 0; x < LetterStrings.Length; x++)
                {
                    if (reportOption.GetLetter((Letters)mask) == true)
                        LettersCLB.SetItemCheckState(x, CheckState.Checked);
                    else
                        LettersCLB.SetItemCheckState(x, CheckState.Unchecked);
                    mask <<= 1;
                }
            }
            finally
            {
                SuppressLetterCheck = false;
            }
            // Set after the flag is cleared, from the final row states, so the All box matches the
            // list.
            LettersALLCB.Checked = AllItemsChecked(LettersCLB);
        }

        //*************************************************************************************

        public void PopulateChartsWithChecks(IReportOption reportOption)
        {
            SuppressChartCheck = true;
            try
            {
                // Same bit-per-row mapping for the five chart rows, with masks 1 through 16; the
                // list must hold at least five rows.
                int mask = 1;
                for (int x = 0; x < ChartStrings.Length; x++)
                {
                    if (reportOption.GetChart((Charts)mask) == true)
                        ChartsCLB.SetItemCheckState(x, CheckState.Checked);
                    else
                        ChartsCLB.SetItemCheckState(x, CheckState.Unchecked);
                    mask <<= 1;
                }
            }
            finally
            {
                SuppressChartCheck = false;
            }
            ChartsAllCB.Checked = AllItemsChecked(ChartsCLB);
        }

        //*************************************************************************************

        public void PopulateOtherOptionsWithChecks(IReportOption reportOption)
        {
            PrintLetterAutomaticallyCB.Checked = reportOption.GetOtherOptions(OtherOptions.PrintLettersAutomatically);
        }

        //*************************************************************************************

        public int GetLetterOptions()
        {
            // Inverse of PopulateLettersWithChecks: each checked row x sets bit x, so checking
            // rows 0 and 2 gives 1 | 4 = 5.
            int retVal = 0;
            int mask = 1;
            for (int x = 0; x < LetterStrings.Length; x++)
            {
                if (LettersCLB.GetItemCheckState(x) == CheckState.Checked)
                    retVal |= mask;
                mask <<= 1;
            }
            return retVal;
        }

        //*************************************************************************************

        public int GetChartOptions()
        {
            // Same packing for charts; with all five rows checked the result is 31.
            int retVal = 0;
            int mask = 1;
            for (int x = 0; x < ChartStrings.Length; x++)
            {
                if (ChartsCLB.GetItemCheckState(x) == CheckState.Checked)
                    retVal |= mask;
                mask <<= 1;
            }
            return retVal;
        }

        //*************************************************************************************

        public int GetOtherOptions()
        {
            int retval = 0;
            // Only this one option is packed, so the result is either 0 or the
            // PrintLettersAutomatically flag value.
            if (PrintLetterAutomaticallyCB.Checked == true)
                retval |= (int)OtherOptions.PrintLettersAutomatically;
            return retval;
        }

        //*************************************************************************************

        public SettingsArray GetSaveSettings()
        {
            // Saves checked entries by display text rather than by index, so a reordered list
            // still restores the right items; the check box state is stored through the settings
            // engine.
            SettingsArray settings = new SettingsArray();

            List<string> letterList = new List<string>();
            List<string> chartList = new List<string>();

            foreach (var item in LettersCLB.CheckedItems)
            {
                letterList.Add(item.ToString());
            }
            foreach (var item in ChartsCLB.CheckedItems)
            {
                chartList.Add(item.ToString());
            }

            settings.AddItem("LettersList", letterList, false);
            settings.AddItem("ChartsList", chartList, false);
            settings.AddControlState(PrintLetterAutomaticallyCB);

            return settings;
        }

        //*************************************************************************************

        public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
        {
            // Clear the list box items and checkboxes first
            for (int x = 0; x < ChartsCLB.Items.Count; x++)
            {
                // Everything is unchecked first, so entries missing from the saved lists end up
                // cleared rather than keeping their load-time state.
                ChartsCLB.SetItemChecked(x, false);
            }

            for (int x = 0; x < LettersCLB.Items.Count; x++)
            {
                LettersCLB.SetItemChecked(x, false);
            }

            // Set the saved values back
            List<string> letterList = settings.GetItem<List<string>>("LettersList");
            // A missing list leaves every letter unchecked; saved names no longer in the list give
            // -1 from FindStringExact and are skipped.
            if (letterList != null)
            {
                foreach (var item in letterList.ToArray())
                {
                    int index = LettersCLB.FindStringExact(item);
                    if (index >= 0)
                        LettersCLB.SetItemChecked(index, true);
                }
            }

            List<string> chartList = settings.GetItem<List<string>>("ChartsList");
            if (chartList != null)
            {
                foreach (var item in chartList.ToArray())
                {
                    int index = ChartsCLB.FindStringExact(item);
                    if (index >= 0)
                        ChartsCLB.SetItemChecked(index, true);
                }
            }

            // The All boxes are recomputed by count, so an empty list counts as all checked (0 ==
            // 0).
            this.ChartsAllCB.Checked = (this.ChartsCLB.Items.Count == this.ChartsCLB.CheckedItems.Count);
            this.LettersALLCB.Checked = (this.LettersCLB.Items.Count == this.LettersCLB.CheckedItems.Count);

            settings.ApplyControlState(PrintLetterAutomaticallyCB);
        }
        #endregion Events

        /// <summary>
        /// Returns IntPtr.Zero once the form is disposed, since reading Handle on a disposed
        /// control throws ObjectDisposedException; otherwise reading Handle creates the window
        /// handle if none exists yet.
        /// </summary>
        public IntPtr ViewHandle
        {
            get
            {
                if (this.IsDisposed == true)
                    return IntPtr.Zero;
                return this.Handle;
            }
        }

        //*************************************************************************************

        private void PrintExamView_Activated(object sender, EventArgs e)
        {
            // Forwards focus changes to the navigator; like Load, this needs InjectNavigator to
            // have run first.
            _navigator.Activate();
        }

        //*************************************************************************************

        private void PrintExamView_Deactivate(object sender, EventArgs e)
        {
            _navigator.Deactivate();
        }

        //*************************************************************************************

        private void PrintExamView_Closed(object sender, EventArgs e)
        {
            _navigator.Close();
        }
        /// <summary>
        /// Toggles the check box and returns its new state.
        /// </summary>
        public bool Voice_PrintLettersAutomatically()
        {
            PrintLetterAutomaticallyCB.Checked = !PrintLetterAutomaticallyCB.Checked;
            return PrintLetterAutomaticallyCB.Checked;
        }
        /// <summary>
        /// Setting Checked in code does not raise Click, so the click handler is called directly;
        /// it applies the new All state to every letter and marks the form modified.
        /// </summary>
        public bool Voice_LettersAll()
        {
            LettersALLCB.Checked = !LettersALLCB.Checked;
            this.LettersALLCB_Click(this, null);
            return LettersALLCB.Checked;
        }
        /// <summary>
        /// Charts counterpart of Voice_LettersAll.
        /// </summary>
        public bool Voice_ChartAll()
        {
            ChartsAllCB.Checked = !ChartsAllCB.Checked;
            this.ChartsAllCB_Click(this, null);
            return ChartsAllCB.Checked;
        }
        /// <summary>
        /// Toggles row i and returns its new checked state; i must be a valid row, and the All box
        /// is not resynced here.
        /// </summary>
        public bool Voice_LettersItem(int i)
        {
            if (LettersCLB.GetItemCheckState(i) == CheckState.Checked)
            {
                LettersCLB.SetItemCheckState(i, CheckState.Unchecked);
                return false;
            }
            else
            {
                LettersCLB.SetItemCheckState(i, CheckState.Checked);
                return true;
            }
        }

        public bool Voice_ChartItem(int i)
        {
            if (ChartsCLB.GetItemCheckState(i) == CheckState.Checked)
            {
                ChartsCLB.SetItemCheckState(i, CheckState.Unchecked);
                return false;
            }
            else
            {
                ChartsCLB.SetItemCheckState(i, CheckState.Checked);
                return true;
            }
        }

        /// <summary>
        /// Runs the same print path as the Print button, then closes the form.
        /// </summary>
        public void Voice_Print()
        {
            this.PrintButton_Click(this, null);
            this.Close();
        }

        public void Voice_Cancel()
        {
            this.Close();
        }
        #region Accessibility
        /// <summary>
        /// Moves the selection by the given number of rows, clamped to the list. With nothing
        /// selected (-1), a move of +1 lands on row 0; on an 8-row list, a move of +3 from row 7
        /// stays on 7. Returns false only for an empty list.
        /// </summary>
        public bool Voice_LettersMove(int movement)
        {
            int count = LettersCLB.Items.Count;
            if (count == 0)
                return false;

            int selectedPos = LettersCLB.SelectedIndex + movement;

            if (selectedPos < 0)
                selectedPos = 0;

            if (selectedPos >= count)
                selectedPos = count - 1;

            LettersCLB.SelectedItem = LettersCLB.Items[selectedPos];
            Letters_Index = selectedPos;
            return true;
        }

        public void Voice_LettersTop()
        {
            if (LettersCLB.Items.Count > 0)
            {
                LettersCLB.SelectedIndex = 0;
                Letters_Index = 0;
            }
        }

        /// <summary>
        /// Count holds the last index here, so an empty list gives -1 and nothing changes.
        /// </summary>
        public void Voice_LettersBottom()
        {
            int count = LettersCLB.Items.Count - 1;
            if (count >= 0)
            {
                LettersCLB.SelectedIndex = count;
                Letters_Index = count;
            }
          
        }

        /// <summary>
        /// Toggles the row remembered in Letters_Index and returns its new state; Letters_Index
        /// must name an existing row, and -1 makes GetItemCheckState throw.
        /// </summary>
        public bool Voice_LettersSelect()
        {
            if (LettersCLB.GetItemCheckState(this.Letters_Index) == CheckState.Checked)
            {
                LettersCLB.SetItemCheckState(this.Letters_Index, CheckState.Unchecked);
                return false;
            }
            else
            {
                LettersCLB.SetItemCheckState(this.Letters_Index, CheckState.Checked);
                return true;
            }
        }
        /// <summary>
        /// Charts counterpart of Voice_LettersMove, with the same clamping.
        /// </summary>
        public bool Voice_ChartsMove(int movement)
        {
            int count = ChartsCLB.Items.Count;
            if (count == 0)
                return false;

            int selectedPos = ChartsCLB.SelectedIndex + movement;

            if (selectedPos < 0)
                selectedPos = 0;

            if (selectedPos >= count)
                selectedPos = count - 1;

            ChartsCLB.SelectedItem = ChartsCLB.Items[selectedPos];
            Charts_Index = selectedPos;
            return true;
        }

        public void Voice_ChartsTop()
        {
            if (ChartsCLB.Items.Count > 0)
            {
                ChartsCLB.SelectedIndex = 0;
                Charts_Index = 0;
            }
        }

        public void Voice_ChartsBottom()
        {
            int count = ChartsCLB.Items.Count - 1;
            if (count >= 0)
            {
                ChartsCLB.SelectedIndex = count;
                Charts_Index = count;
            }

        }

        /// <summary>
        /// Toggles the row in Charts_Index; as with letters, the index must name an existing row.
        /// </summary>
        public bool Voice_ChartsSelect()
        {
            if (ChartsCLB.GetItemCheckState(this.Charts_Index) == CheckState.Checked)
            {
                ChartsCLB.SetItemCheckState(this.Charts_Index, CheckState.Unchecked);
                return false;
            }
            else
            {
                ChartsCLB.SetItemCheckState(this.Charts_Index, CheckState.Checked);
                return true;
            }
        }
        #endregion Accessibility

        //*************************************************************************************

        private void LettersCLB_Leave(object sender, System.EventArgs e)
        {
            // Remembers the selected row before clearing the highlight so Enter can restore it;
            // with nothing selected this stores -1.
            this.Letters_Index = LettersCLB.SelectedIndex;
            LettersCLB.ClearSelected();
        }
        private void ChartsCLB_Leave(object sender, System.EventArgs e)
        {
            this.Charts_Index = ChartsCLB.SelectedIndex;
            ChartsCLB.ClearSelected();
        }

        //*************************************************************************************

        private void LettersCLB_Enter(object sender, System.EventArgs e)
        {
            if (LettersCLB.Items.Count > 0)
            {
                // Restores the remembered row; when that is -1, no row ends up selected, so row 0
                // is selected instead.
                LettersCLB.SelectedIndex = this.Letters_Index;
                if (LettersCLB.SelectedIndex >= 0)
                    LettersCLB.SetSelected(LettersCLB.SelectedIndex, true);
                else
                    LettersCLB.SetSelected(0, true);

            }
        }

        //*************************************************************************************

        private void ChartsCLB_Enter(object sender, System.EventArgs e)
        {
            // Restores the remembered chart row, falling back to row 0 when the stored index is
            // -1.
            ChartsCLB.SelectedIndex = Charts_Index;
            if (ChartsCLB.SelectedIndex >= 0)
                ChartsCLB.SetSelected(ChartsCLB.SelectedIndex, true);
            else
                ChartsCLB.SetSelected(0, true);
        }
        #endregion class PrintExamView
    }
}
