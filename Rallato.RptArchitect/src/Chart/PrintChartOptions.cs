/*
 * Modal print-options dialog for a chart printout: the caller shows it, then reads the top margin,
 * section flags and column flags through its read-only properties. Column choices are held by a
 * SelectColumnsDlg that lives as long as the form and is reached through the show* properties. On
 * Load, saved settings for the logged-in user are applied through the ICustomizable members. On
 * close, they are saved only when Save as Default is checked. Estimate detail and column selection
 * are disabled while neither Today's Work nor Treatment Plan is checked.
 */
namespace Rallato.RptArchitect.Chart
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinMaskedEdit;
	using Rallato.Shared.Forms;
	using Rallato.Customizer;
	using Rallato.Shared.Legacy;

	/// <summary>
	/// Customization.Apply and Customization.Save receive this form as its ICustomizable, which
	/// gives them the saved-settings hooks in the region at the end.
	/// </summary>
	public class PrintChartOptions : System.Windows.Forms.Form, ICustomizable
	{
    private System.Windows.Forms.Label label1;
    private UltraGroupBox ultraGroupBox1;
    private UltraCheckEditor checkBoxTodaysWork;
    private UltraCheckEditor checkBoxTreatmentPlan;
    private UltraCheckEditor checkBoxEstimateDetail;
    private Infragistics.Win.Misc.UltraButton buttonSelectColumns;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkSaveAsDefault;
    private Infragistics.Win.Misc.UltraButton buttonOK;
    private Infragistics.Win.Misc.UltraButton buttonCancel;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxGraphicChart;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor CheckBoxPrintPreview;
    private Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit numericTopMargin;
    private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
    /// <summary>
    /// Created once in the constructor and reused, so choices made in Select Columns carry over
    /// between openings and feed both the show* properties and GetSaveSetting.
    /// </summary>
    private SelectColumnsDlg  m_selColumnsDlg;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

		public PrintChartOptions()
		{
			InitializeComponent();
      // All four section boxes start checked and the margin starts at 0; Load runs after the
      // constructor, so saved settings can overwrite these defaults.
      checkBoxTodaysWork.CheckedValue = true;
      checkBoxTreatmentPlan.CheckedValue = true;
      checkBoxEstimateDetail.CheckedValue = true;
      checkBoxGraphicChart.CheckedValue = true;
      // Stored as a double because TopMargin and GetSaveSetting both treat Value as a double.
      numericTopMargin.Value = 0.0;
      numericTopMargin.Update();
      m_selColumnsDlg = new SelectColumnsDlg();
		}

    /// <summary>
    /// Each show* property reads the column dialog directly, so it returns that dialog's current
    /// state whether or not the user ever opened it.
    /// </summary>
    public bool showTooth  
    {
      get { return m_selColumnsDlg.showTooth;}
    }

    public bool showSurface  
    {
      get { return m_selColumnsDlg.showSurface;}
    }

    public bool showProcCode  
    {
      get { return m_selColumnsDlg.showProcCode;}
    }
    public bool showProvider  
    {
      get { return m_selColumnsDlg.showProvider;}
    }

    public bool showDescription  
    {
      get { return m_selColumnsDlg.showDescription;}
    }
    public bool showAmount  
    {
      get { return m_selColumnsDlg.showAmount;}
    }

    public bool showPatPortion  
    {
      get { return m_selColumnsDlg.showPatPortion;}
    }
    public bool showPrimaryIns  
    {
      get { return m_selColumnsDlg.showPrimaryIns;}
    }

    public bool showSecondaryIns  
    {
      get { return m_selColumnsDlg.showSecondaryIns;}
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
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintChartOptions));
      this.label1 = new System.Windows.Forms.Label();
      this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
      this.buttonSelectColumns = new Infragistics.Win.Misc.UltraButton();
      this.checkBoxEstimateDetail = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.checkBoxTreatmentPlan = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.checkBoxTodaysWork = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.checkBoxGraphicChart = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.checkSaveAsDefault = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.buttonOK = new Infragistics.Win.Misc.UltraButton();
      this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
      this.CheckBoxPrintPreview = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.numericTopMargin = new Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit();
      this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
      this.ultraGroupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(8, 16);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(120, 16);
      this.label1.TabIndex = 2;
      this.label1.Text = "&Top Margin (in Inches):";
      // 
      // ultraGroupBox1
      // 
      this.ultraGroupBox1.Controls.Add(this.buttonSelectColumns);
      this.ultraGroupBox1.Controls.Add(this.checkBoxEstimateDetail);
      this.ultraGroupBox1.Controls.Add(this.checkBoxTreatmentPlan);
      this.ultraGroupBox1.Controls.Add(this.checkBoxTodaysWork);
      this.ultraGroupBox1.Location = new System.Drawing.Point(8, 48);
      this.ultraGroupBox1.Name = "ultraGroupBox1";
      this.ultraGroupBox1.Size = new System.Drawing.Size(184, 136);
      this.ultraGroupBox1.SupportThemes = false;
      this.ultraGroupBox1.TabIndex = 4;
      this.ultraGroupBox1.Text = "Today\'s Work and Tx Plan";
      // 
      // buttonSelectColumns
      // 
      this.buttonSelectColumns.Location = new System.Drawing.Point(24, 104);
      this.buttonSelectColumns.Name = "buttonSelectColumns";
      this.buttonSelectColumns.Size = new System.Drawing.Size(104, 23);
      this.buttonSelectColumns.TabIndex = 4;
      this.buttonSelectColumns.Text = "&Select Columns...";
      this.buttonSelectColumns.Click += new System.EventHandler(this.buttonSelectColumns_Click);
      // 
      // checkBoxEstimateDetail
      // 
      this.checkBoxEstimateDetail.Location = new System.Drawing.Point(24, 72);
      this.checkBoxEstimateDetail.Name = "checkBoxEstimateDetail";
      this.checkBoxEstimateDetail.Size = new System.Drawing.Size(144, 20);
      this.checkBoxEstimateDetail.TabIndex = 2;
      this.checkBoxEstimateDetail.Text = "Print &Estimate Detail";
      this.checkBoxEstimateDetail.UseMnemonics = true;
      // 
      // checkBoxTreatmentPlan
      // 
      this.checkBoxTreatmentPlan.Location = new System.Drawing.Point(16, 48);
      this.checkBoxTreatmentPlan.Name = "checkBoxTreatmentPlan";
      this.checkBoxTreatmentPlan.Size = new System.Drawing.Size(160, 20);
      this.checkBoxTreatmentPlan.TabIndex = 1;
      this.checkBoxTreatmentPlan.Text = "Print Treatment &Plan";
      this.checkBoxTreatmentPlan.UseMnemonics = true;
      this.checkBoxTreatmentPlan.CheckedChanged += new System.EventHandler(this.checkBoxTreatmentPlan_CheckedChanged);
      // 
      // checkBoxTodaysWork
      // 
      this.checkBoxTodaysWork.Location = new System.Drawing.Point(16, 24);
      this.checkBoxTodaysWork.Name = "checkBoxTodaysWork";
      this.checkBoxTodaysWork.Size = new System.Drawing.Size(160, 20);
      this.checkBoxTodaysWork.TabIndex = 0;
      this.checkBoxTodaysWork.Text = "Print Today\'s &Work";
      this.checkBoxTodaysWork.UseMnemonics = true;
      this.checkBoxTodaysWork.CheckedChanged += new System.EventHandler(this.checkBoxTodaysWork_CheckedChanged);
      // 
      // checkBoxGraphicChart
      // 
      this.checkBoxGraphicChart.Location = new System.Drawing.Point(16, 192);
      this.checkBoxGraphicChart.Name = "checkBoxGraphicChart";
      this.checkBoxGraphicChart.Size = new System.Drawing.Size(176, 20);
      this.checkBoxGraphicChart.TabIndex = 5;
      this.checkBoxGraphicChart.Text = "Print &Graphic Chart";
      this.checkBoxGraphicChart.UseMnemonics = true;
      // 
      // checkSaveAsDefault
      // 
      this.checkSaveAsDefault.Location = new System.Drawing.Point(16, 240);
      this.checkSaveAsDefault.Name = "checkSaveAsDefault";
      this.checkSaveAsDefault.Size = new System.Drawing.Size(176, 20);
      this.checkSaveAsDefault.TabIndex = 7;
      this.checkSaveAsDefault.Text = "Sa&ve as Default";
      this.checkSaveAsDefault.UseMnemonics = true;
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(20, 272);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.TabIndex = 0;
      this.buttonOK.Text = "OK";
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(108, 272);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 1;
      this.buttonCancel.Text = "Cancel";
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // CheckBoxPrintPreview
      // 
      this.CheckBoxPrintPreview.Location = new System.Drawing.Point(16, 216);
      this.CheckBoxPrintPreview.Name = "CheckBoxPrintPreview";
      this.CheckBoxPrintPreview.Size = new System.Drawing.Size(176, 20);
      this.CheckBoxPrintPreview.TabIndex = 6;
      this.CheckBoxPrintPreview.Text = "P&rint Preview";
      this.CheckBoxPrintPreview.UseMnemonics = true;
      // 
      // numericTopMargin
      // 
      this.numericTopMargin.EditAs = Infragistics.Win.UltraWinMaskedEdit.EditAsType.Double;
      this.numericTopMargin.InputMask = "9.99";
      this.numericTopMargin.Location = new System.Drawing.Point(128, 16);
      this.numericTopMargin.MaxValue = 9.99;
      this.numericTopMargin.MinValue = 0;
      this.numericTopMargin.Name = "numericTopMargin";
      this.numericTopMargin.PromptChar = ' ';
      this.numericTopMargin.Size = new System.Drawing.Size(64, 20);
      this.numericTopMargin.TabIndex = 3;
      this.numericTopMargin.Text = "0.";
      // 
      // printPreviewDialog1
      // 
      this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
      this.printPreviewDialog1.Enabled = true;
      this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
      this.printPreviewDialog1.Location = new System.Drawing.Point(22, 22);
      this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
      this.printPreviewDialog1.Name = "printPreviewDialog1";
      this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
      this.printPreviewDialog1.Visible = false;
      // 
      // PrintChartOptions
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(202, 303);
      this.ControlBox = false;
      this.Controls.Add(this.numericTopMargin);
      this.Controls.Add(this.CheckBoxPrintPreview);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.checkSaveAsDefault);
      this.Controls.Add(this.checkBoxGraphicChart);
      this.Controls.Add(this.ultraGroupBox1);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PrintChartOptions";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Print Options";
      this.Load += new System.EventHandler(this.PrintChartOptions_Load);
      this.Closed += new System.EventHandler(this.PrintChartOptions_Closed);
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
      this.ultraGroupBox1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// The 9.99 input mask with MinValue 0 and MaxValue 9.99 bounds this to 0 through 9.99 inches;
    /// typing 1.25 yields 1.25.
    /// </summary>
    public double TopMargin
    {
      get {return (double) numericTopMargin.Value;}
    }

    public bool EstimateDetail
    {
      get	{return checkBoxEstimateDetail.Checked;}
    }
    public bool TreatmentPlan
    {
      get	{return checkBoxTreatmentPlan.Checked;}
    }
    public bool TodaysWork
    {
      get	{return checkBoxTodaysWork.Checked;}
    }
    public bool GraphicChart
    {
      get	{return checkBoxGraphicChart.Checked;}
    }
    public bool PrintPreview
    {
      get	{return CheckBoxPrintPreview.Checked;}
    }

    /// <summary>
    /// Called from both section boxes' CheckedChanged handlers; for example, clearing Today's Work
    /// while Treatment Plan stays checked keeps both dependent controls enabled.
    /// </summary>
    private void EnableTxPlan()
    {
      if (!checkBoxTodaysWork.Checked && !checkBoxTreatmentPlan.Checked)
      {
        checkBoxEstimateDetail.Enabled=false;
        buttonSelectColumns.Enabled=false;
      }
      else // one is checked
      {
        checkBoxEstimateDetail.Enabled=true;
        buttonSelectColumns.Enabled=true;
      }
    }
    /// <summary>
    /// Close raises Closed, so the save in PrintChartOptions_Closed happens here before the caller
    /// reads the result.
    /// </summary>
    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Closing through Cancel also raises Closed, so settings are saved here too when Save as
    /// Default is checked.
    /// </summary>
    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void checkBoxTodaysWork_CheckedChanged(object sender, System.EventArgs e)
    {
      EnableTxPlan();
    }

    private void checkBoxTreatmentPlan_CheckedChanged(object sender, System.EventArgs e)
    {
      EnableTxPlan();
    }

    private void buttonSelectColumns_Click(object sender, System.EventArgs e)
    {
      m_selColumnsDlg.ShowDialog();
    }

    private void PrintChartOptions_Load(object sender, System.EventArgs e)
    {
      // Restores this user's saved choices before the dialog appears, overriding the constructor
      // defaults.
      Customization.Apply(Password.GetLoggedUserId(), this);
    }
    private void PrintChartOptions_Closed(object sender, System.EventArgs e)
    {
      // Saving depends only on this box, not on which button closed the dialog.
      if (checkSaveAsDefault.Checked)
      {
        Customization.Save(Rallato.Shared.Legacy.Password.GetLoggedUserId(), this);
      }
    }
    #region ICustomizable Members

    /// <summary>
    /// A null collection leaves every control unchanged, and a missing key leaves that one value as
    /// it is, so partial saved settings still apply.
    /// </summary>
    public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
    {
      CustomizerCollection collection = (CustomizerCollection) savedSettings;

			if (collection != null)
			{
        object obj = collection.GetItem("TOP_MARGIN");
				if (obj != null)
				{
          // The stored value must be a double; GetSaveSetting stores numericTopMargin.Value under
          // this key, which the constructor sets as a double.
          numericTopMargin.Value = (double) obj;
				}
        collection.ApplyControl("TODAYS_WORK", checkBoxTodaysWork);
        collection.ApplyControl("TX_PLAN", checkBoxTreatmentPlan);
        collection.ApplyControl("EST_DETAIL", checkBoxEstimateDetail);
        collection.ApplyControl("GRAPHIC_CHART", checkBoxGraphicChart);
        collection.ApplyControl("PRINT_PREVIEW", CheckBoxPrintPreview);
        // Column flags go straight into the column dialog, so the show* properties report them
        // without the user opening Select Columns.
        obj = collection.GetItem("TOOTH");
        if (obj != null)
        {
          m_selColumnsDlg.showTooth=(bool) obj;
        }
        obj = collection.GetItem("SURFACE");
        if (obj != null)
        {
          m_selColumnsDlg.showSurface=(bool) obj;
        }
        obj = collection.GetItem("PROCCODE");
        if (obj != null)
        {
          m_selColumnsDlg.showProcCode=(bool) obj;
        }
        obj = collection.GetItem("PROVIDER");
        if (obj != null)
        {
          m_selColumnsDlg.showProvider=(bool) obj;
        }
        obj = collection.GetItem("DESCRIPTION");
        if (obj != null)
        {
          m_selColumnsDlg.showDescription=(bool) obj;
        }
        obj = collection.GetItem("AMOUNT");
        if (obj != null)
        {
          m_selColumnsDlg.showAmount=(bool) obj;
        }
        obj = collection.GetItem("PORTION");
        if (obj != null)
        {
          m_selColumnsDlg.showPatPortion=(bool) obj;
        }
        obj = collection.GetItem("PRIMARYINS");
        if (obj != null)
        {
          m_selColumnsDlg.showPrimaryIns=(bool) obj;
        }
        obj = collection.GetItem("SECONDARYINS");
        if (obj != null)
        {
          m_selColumnsDlg.showSecondaryIns=(bool) obj;
        }
      }
    }

    /// <summary>
    /// Always false, so Customization.Save is never told to skip this form.
    /// </summary>
    public bool SkipSave(CustomizationInfo CustInfo)
    {
      return false;
    }

    /// <summary>
    /// Writes the same keys ApplyResourceSetting reads; renaming a key on only one side silently
    /// drops that setting on the next load.
    /// </summary>
    public object GetSaveSetting(CustomizationInfo CustInfo)
    {
      CustomizerCollection collection = new CustomizerCollection();

      collection.AddItem("TOP_MARGIN", numericTopMargin.Value);
      collection.AddControl("TODAYS_WORK", checkBoxTodaysWork);
      collection.AddControl("TX_PLAN", checkBoxTreatmentPlan);
      collection.AddControl("EST_DETAIL", checkBoxEstimateDetail);
      collection.AddControl("GRAPHIC_CHART", checkBoxGraphicChart);
      collection.AddControl("PRINT_PREVIEW", CheckBoxPrintPreview);
      collection.AddItem("TOOTH", m_selColumnsDlg.showTooth);
      collection.AddItem("SURFACE", m_selColumnsDlg.showSurface);
      collection.AddItem("PROCCODE", m_selColumnsDlg.showProcCode);
      collection.AddItem("PROVIDER", m_selColumnsDlg.showProvider);
      collection.AddItem("DESCRIPTION", m_selColumnsDlg.showDescription);
      collection.AddItem("AMOUNT", m_selColumnsDlg.showAmount);
      collection.AddItem("PORTION", m_selColumnsDlg.showPatPortion);
      collection.AddItem("PRIMARYINS", m_selColumnsDlg.showPrimaryIns);
      collection.AddItem("SECONDARYINS", m_selColumnsDlg.showSecondaryIns);

      return collection;
    }

    /// <summary>
    /// The full type name, here Rallato.RptArchitect.Chart.PrintChartOptions, so renaming or moving
    /// the class changes this key.
    /// </summary>
    public string LookupKey
    {
      get
      {
        return this.GetType().ToString();
      }
    }

    #endregion
}
}
