/*
 * Collects the choices for printing a patient's progress notes: all notes or a date range, the
 * notes as displayed or as filtered through a separate filter dialog, and whether to print a
 * graphic chart or a preview. The caller constructs the form, shows it modally and, on OK, reads
 * the public properties, with MetaData choosing between the chart metadata passed in and the
 * filter dialog's metadata. Saved per-user defaults are applied on Load and, when Save as Default
 * is checked, written back on Closed through the ICustomizable members, which read and write the
 * same keys.
 */
using System;  
using System.Drawing;  
using System.ComponentModel;  
using System.Windows.Forms;

using Rallato.POAssist;
using Rallato.PORep;
using Rallato.RptArchitect;
using Rallato.Shared.Legacy;
using Rallato.Shared;
using Rallato.Customizer;

namespace Rallato.RptArchitect.Chart
{
  public class PrintProgNotesOptions : System.Windows.Forms.Form, ICustomizable
  {
    private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
    private Infragistics.Win.UltraWinEditors.UltraOptionSet radioSetNoteRange;
    private System.Windows.Forms.Label label1;
    private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
    private Infragistics.Win.UltraWinEditors.UltraOptionSet radioSetProgressNotes;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxPrintGraphicChart;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxPrintPreview;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxSaveAsDefault;
    private Infragistics.Win.Misc.UltraButton buttonOK;
    private Infragistics.Win.Misc.UltraButton buttonCancel;
    private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo calendarFrom;
    private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo calendarTo;

    private Rallato.POAssist.Patient m_patient;
    /// <summary>
    /// Created once per form, so choices made through Filters... persist while the form lives and
    /// are the values saved and restored under the option keys.
    /// </summary>
    private SelectProgNotesOptionsDlg m_optionsDlg;
    private Infragistics.Win.Misc.UltraButton buttonOptions;
    /// <summary>
    /// Metadata handed in by the caller; MetaData returns it unless As Filtered is selected.
    /// </summary>
    private DUGMetaData m_ChartMetaData;

    private System.ComponentModel.Container components = null;

    // For viewing/exporting chart.
    public PrintProgNotesOptions(Rallato.POAssist.Patient pat, DUGMetaData a_ChartMetaData)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      
      m_patient = pat;
      m_ChartMetaData = a_ChartMetaData;

      m_optionsDlg = new SelectProgNotesOptionsDlg();

      // Index 0 is All Progress Notes, so the date pickers start disabled; they default to the
      // year ending today (today minus one year through today) and are enabled only when Date
      // Range is picked.
      radioSetNoteRange.CheckedIndex = 0;
      calendarFrom.Value = DateTime.Today.AddYears(-1);
      calendarTo.Value = DateTime.Today;
      calendarFrom.Enabled = false;
      calendarTo.Enabled = false;

      // Index 0 is As Displayed, so Filters... stays disabled until As Filtered is chosen.
      radioSetProgressNotes.CheckedIndex = 0;
      buttonOptions.Enabled = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }


    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
        Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
        Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
        Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
        Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
        this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
        this.calendarTo = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
        this.calendarFrom = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
        this.label1 = new System.Windows.Forms.Label();
        this.radioSetNoteRange = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
        this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
        this.buttonOptions = new Infragistics.Win.Misc.UltraButton();
        this.radioSetProgressNotes = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
        this.checkBoxPrintGraphicChart = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.checkBoxPrintPreview = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.checkBoxSaveAsDefault = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.buttonOK = new Infragistics.Win.Misc.UltraButton();
        this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
        this.ultraGroupBox1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.calendarTo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.calendarFrom)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.radioSetNoteRange)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
        this.ultraGroupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.radioSetProgressNotes)).BeginInit();
        this.SuspendLayout();
        // 
        // ultraGroupBox1
        // 
        this.ultraGroupBox1.Controls.Add(this.calendarTo);
        this.ultraGroupBox1.Controls.Add(this.calendarFrom);
        this.ultraGroupBox1.Controls.Add(this.label1);
        this.ultraGroupBox1.Controls.Add(this.radioSetNoteRange);
        this.ultraGroupBox1.Location = new System.Drawing.Point(8, 16);
        this.ultraGroupBox1.Name = "ultraGroupBox1";
        this.ultraGroupBox1.Size = new System.Drawing.Size(240, 112);
        this.ultraGroupBox1.SupportThemes = false;
        this.ultraGroupBox1.TabIndex = 0;
        this.ultraGroupBox1.Text = "&Note Range:";
        // 
        // calendarTo
        // 
        this.calendarTo.BackColor = System.Drawing.SystemColors.Window;
        this.calendarTo.DateButtons.Add(dateButton1);
        this.calendarTo.Location = new System.Drawing.Point(128, 80);
        this.calendarTo.Name = "calendarTo";
        this.calendarTo.NonAutoSizeHeight = 23;
        this.calendarTo.Size = new System.Drawing.Size(88, 21);
        this.calendarTo.TabIndex = 4;
        this.calendarTo.Value = new System.DateTime(2005, 10, 7, 0, 0, 0, 0);
        // 
        // calendarFrom
        // 
        this.calendarFrom.BackColor = System.Drawing.SystemColors.Window;
        this.calendarFrom.DateButtons.Add(dateButton2);
        this.calendarFrom.Location = new System.Drawing.Point(24, 80);
        this.calendarFrom.Name = "calendarFrom";
        this.calendarFrom.NonAutoSizeHeight = 23;
        this.calendarFrom.Size = new System.Drawing.Size(88, 21);
        this.calendarFrom.TabIndex = 3;
        this.calendarFrom.Value = new System.DateTime(2005, 10, 7, 0, 0, 0, 0);
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(116, 84);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(8, 23);
        this.label1.TabIndex = 2;
        this.label1.Text = "-";
        // 
        // radioSetNoteRange
        // 
        this.radioSetNoteRange.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.radioSetNoteRange.ItemAppearance = appearance3;
        valueListItem1.DataValue = "AllProgressNotes";
        valueListItem1.DisplayText = "All Progress Notes";
        valueListItem2.DataValue = "DateRange";
        valueListItem2.DisplayText = "Date Range";
        this.radioSetNoteRange.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
        this.radioSetNoteRange.ItemSpacingVertical = 10;
        this.radioSetNoteRange.Location = new System.Drawing.Point(16, 24);
        this.radioSetNoteRange.Name = "radioSetNoteRange";
        this.radioSetNoteRange.Size = new System.Drawing.Size(192, 48);
        this.radioSetNoteRange.TabIndex = 0;
        this.radioSetNoteRange.ValueChanged += new System.EventHandler(this.radioSetNoteRange_ValueChanged);
        // 
        // ultraGroupBox2
        // 
        this.ultraGroupBox2.Controls.Add(this.buttonOptions);
        this.ultraGroupBox2.Controls.Add(this.radioSetProgressNotes);
        this.ultraGroupBox2.Location = new System.Drawing.Point(8, 136);
        this.ultraGroupBox2.Name = "ultraGroupBox2";
        this.ultraGroupBox2.Size = new System.Drawing.Size(240, 88);
        this.ultraGroupBox2.SupportThemes = false;
        this.ultraGroupBox2.TabIndex = 1;
        this.ultraGroupBox2.Text = "&Include Progress Notes";
        // 
        // buttonOptions
        // 
        this.buttonOptions.Location = new System.Drawing.Point(120, 48);
        this.buttonOptions.Name = "buttonOptions";
        this.buttonOptions.TabIndex = 1;
        this.buttonOptions.Text = "&Filters...";
        this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
        // 
        // radioSetProgressNotes
        // 
        this.radioSetProgressNotes.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.radioSetProgressNotes.ItemAppearance = appearance1;
        valueListItem3.DataValue = "AsDisplayed";
        valueListItem3.DisplayText = "As Displayed";
        valueListItem4.DataValue = "AsFiltered";
        valueListItem4.DisplayText = "As Filtered";
        this.radioSetProgressNotes.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
        this.radioSetProgressNotes.ItemSpacingVertical = 10;
        this.radioSetProgressNotes.Location = new System.Drawing.Point(16, 24);
        this.radioSetProgressNotes.Name = "radioSetProgressNotes";
        this.radioSetProgressNotes.Size = new System.Drawing.Size(104, 56);
        this.radioSetProgressNotes.TabIndex = 0;
        this.radioSetProgressNotes.ValueChanged += new System.EventHandler(this.radioSetProgressNotes_ValueChanged);
        // 
        // checkBoxPrintGraphicChart
        // 
        this.checkBoxPrintGraphicChart.Location = new System.Drawing.Point(24, 232);
        this.checkBoxPrintGraphicChart.Name = "checkBoxPrintGraphicChart";
        this.checkBoxPrintGraphicChart.Size = new System.Drawing.Size(200, 20);
        this.checkBoxPrintGraphicChart.TabIndex = 2;
        this.checkBoxPrintGraphicChart.Text = "&Print Graphic Chart";
        this.checkBoxPrintGraphicChart.UseMnemonics = true;
        // 
        // checkBoxPrintPreview
        // 
        this.checkBoxPrintPreview.Location = new System.Drawing.Point(24, 256);
        this.checkBoxPrintPreview.Name = "checkBoxPrintPreview";
        this.checkBoxPrintPreview.Size = new System.Drawing.Size(200, 20);
        this.checkBoxPrintPreview.TabIndex = 3;
        this.checkBoxPrintPreview.Text = "P&rint Preview";
        this.checkBoxPrintPreview.UseMnemonics = true;
        // 
        // checkBoxSaveAsDefault
        // 
        this.checkBoxSaveAsDefault.Location = new System.Drawing.Point(24, 280);
        this.checkBoxSaveAsDefault.Name = "checkBoxSaveAsDefault";
        this.checkBoxSaveAsDefault.Size = new System.Drawing.Size(200, 20);
        this.checkBoxSaveAsDefault.TabIndex = 4;
        this.checkBoxSaveAsDefault.Text = "Sa&ve as Default";
        this.checkBoxSaveAsDefault.UseMnemonics = true;
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonOK.Location = new System.Drawing.Point(88, 312);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.TabIndex = 5;
        this.buttonOK.Text = "OK";
        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(168, 312);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.TabIndex = 6;
        this.buttonCancel.Text = "Cancel";
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // PrintProgNotesOptions
        // 
        this.AcceptButton = this.buttonOK;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(258, 350);
        this.ControlBox = false;
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.buttonOK);
        this.Controls.Add(this.checkBoxSaveAsDefault);
        this.Controls.Add(this.checkBoxPrintPreview);
        this.Controls.Add(this.checkBoxPrintGraphicChart);
        this.Controls.Add(this.ultraGroupBox2);
        this.Controls.Add(this.ultraGroupBox1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PrintProgNotesOptions";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Print Progress Notes";
        this.Load += new System.EventHandler(this.PrintProgNotesOptions_Load);
        this.Closed += new System.EventHandler(this.PrintProgNotesOptions_Closed);
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
        this.ultraGroupBox1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.calendarTo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.calendarFrom)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.radioSetNoteRange)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
        this.ultraGroupBox2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.radioSetProgressNotes)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
    
    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      // The comparison is made whichever range option is selected; when From is later than To, the
      // form stays open with focus on the From date.
      if ((DateTime)calendarFrom.Value > (DateTime)calendarTo.Value)
      {
        MessageBox.Show(StringManager.GetString("InvalidDateRange"), 
                        StringManager.GetString("PelneroDentalSystems"), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Asterisk);
        calendarFrom.Focus();
        return;
      }

      // Setting DialogResult before Close makes the caller's ShowDialog return OK.
      DialogResult = DialogResult.OK;
      Close();
    }

    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    public bool DateRangeChecked
    {
      get 
      { 
        return ((string)radioSetNoteRange.CheckedItem.DataValue == "DateRange"); 
      }
    }

    public bool AsFilteredChecked
    {
      get
      {
        return ((string)radioSetProgressNotes.CheckedItem.DataValue == "AsFiltered");
      }
    }

    public DateTime DateFrom
    {
      get { return (DateTime)calendarFrom.Value; }
    }

    public DateTime DateTo
    {
      get { return (DateTime)calendarTo.Value; }
    }

    public bool PrintGraphicChart
    {
      get { return checkBoxPrintGraphicChart.Checked; }
    }

    public bool PrintPreview
    {
      get { return checkBoxPrintPreview.Checked; }
    }

    /// <summary>
    /// Keeps the date pickers enabled only while Date Range is the checked item.
    /// </summary>
    private void radioSetNoteRange_ValueChanged(object sender, System.EventArgs e)
    {
      bool bDateRange = ((string)radioSetNoteRange.CheckedItem.DataValue == "DateRange");
      calendarFrom.Enabled = bDateRange;
      calendarTo.Enabled = bDateRange;    
    }

    private void radioSetProgressNotes_ValueChanged(object sender, System.EventArgs e)
    {
        bool bAsFiltered = ((string)radioSetProgressNotes.CheckedItem.DataValue == "AsFiltered");
        buttonOptions.Enabled = bAsFiltered;
    }

    /// <summary>
    /// Shows the filter dialog modally; its settings affect MetaData only when As Filtered is
    /// selected.
    /// </summary>
    private void buttonOptions_Click(object sender, System.EventArgs e)
    {
      m_optionsDlg.ShowDialog();
    }

    public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
    {
      // A null savedSettings skips every step, while an object of any other type makes the cast
      // throw.
      CustomizerCollection col = (CustomizerCollection)savedSettings;
      if (col != null)
      {
        col.ApplyControl("NOTE_RANGE", radioSetNoteRange);
        col.ApplyControl("PROGRESS_NOTES", radioSetProgressNotes);
        col.ApplyControl("GRAPHIC_CHART", checkBoxPrintGraphicChart);
        col.ApplyControl("PRINT_PREVIEW", checkBoxPrintPreview);
        
        // Options
        object obj = col.GetItem("TX_PLAN");
        // Each option is applied only when its key was saved, so a missing key leaves the filter
        // dialog's current value; the keys must match those written in GetSaveSetting.
        if (obj != null)
          m_optionsDlg.TreatmentPlan = (bool)obj;
        obj = col.GetItem("COMP_WORK");
        if (obj != null)
          m_optionsDlg.CompletedWork = (bool)obj;
        obj = col.GetItem("EXISTING_WORK");
        if (obj != null)
          m_optionsDlg.ExistingWork = (bool)obj;
        obj = col.GetItem("CONDITIONS");
        if (obj != null)
          m_optionsDlg.Conditions = (bool)obj;
        obj = col.GetItem("EXAMS");
        if (obj != null)
          m_optionsDlg.Exams = (bool)obj;
        obj = col.GetItem("PROC_NOTES");
        if (obj != null)
          m_optionsDlg.ProcedureNotes = (bool)obj;
        obj = col.GetItem("CLINICAL_NOTES");
        if (obj != null)
          m_optionsDlg.ClinicalNotes = (bool)obj;
          
        // Metadata stored under "Foo" is passed to the filter dialog's Update rather than assigned
        // directly.
        obj = col.GetItem("Foo");
        if (obj != null)
          m_optionsDlg.Update((DUGMetaData)obj);
      }
    }

    public bool SkipSave(CustomizationInfo CustInfo)
    {
      return false;
    }

    /// <summary>
    /// Builds a new collection on each call holding the four controls' states, the seven filter
    /// flags and the filter metadata; checkBoxSaveAsDefault is not stored, so it starts unchecked
    /// each time the form opens.
    /// </summary>
    public object GetSaveSetting(CustomizationInfo CustInfo)
    {
      CustomizerCollection col = new CustomizerCollection();
      col.AddControl("NOTE_RANGE", radioSetNoteRange);
      col.AddControl("PROGRESS_NOTES", radioSetProgressNotes);
      col.AddControl("GRAPHIC_CHART", checkBoxPrintGraphicChart);
      col.AddControl("PRINT_PREVIEW", checkBoxPrintPreview);
      
      // Options
      col.AddItem("TX_PLAN", m_optionsDlg.TreatmentPlan);
      col.AddItem("COMP_WORK", m_optionsDlg.CompletedWork);
      col.AddItem("EXISTING_WORK", m_optionsDlg.ExistingWork);
      col.AddItem("CONDITIONS", m_optionsDlg.Conditions);
      col.AddItem("EXAMS", m_optionsDlg.Exams);
      col.AddItem("PROC_NOTES", m_optionsDlg.ProcedureNotes);
      col.AddItem("CLINICAL_NOTES", m_optionsDlg.ClinicalNotes);

      col.AddItem("Foo", m_optionsDlg.MetaData);

      return col;
    }

    public string LookupKey
    {
      // Uses the runtime type's full name, so a subclass is saved under its own key.
      get { return this.GetType().ToString(); }
    }

    public DUGMetaData MetaData 
    { 
      get 
      { 
        // As Filtered yields the filter dialog's metadata; As Displayed yields the metadata given
        // to the constructor.
        if (AsFilteredChecked)
          return m_optionsDlg.MetaData;
        return m_ChartMetaData;
      } 
    }

    /// <summary>
    /// Runs after the constructor, so the logged-in user's saved settings override the constructor
    /// defaults.
    /// </summary>
    private void PrintProgNotesOptions_Load(object sender, System.EventArgs e)
    {
      Customization.Apply(Password.GetLoggedUserId(), this);
    }

    private void PrintProgNotesOptions_Closed(object sender, System.EventArgs e)
    {
      // Runs whether the form closed through OK or Cancel, so defaults are saved on either path
      // when the box is checked.
      if (checkBoxSaveAsDefault.Checked)
        Customization.Save(Password.GetLoggedUserId(), this);
    }
  }
}
