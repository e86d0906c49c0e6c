/*
 * Collects the print options for the treatment case report and hands them to the report through
 * the ITxCaseDialog getters, most of which read a control directly. Options move between the
 * controls and the theme base class as TxCasePrintOptions: GetPrintOptionsFromForm builds one from
 * the controls and ApplyPrintOptions writes one back to them. m_previousSettingsClass holds the
 * last applied options; it is returned as the startup theme, restored from the Customizer in
 * ApplyResourceSetting and saved again when the form closes. Visit text is filtered on every edit
 * and parsed into m_visitArray on Validating, and the column flags are rebuilt from metadata only
 * when marked dirty.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Rallato.ReportBase;
using Rallato.Common;
using Rallato.Common.Interfaces.Settings;
using Rallato.Common.Reports.TxPlanner;
using Rallato.Strings;
using Rallato.Shared;
using Rallato.Shared.Forms;
using Rallato.PORep;
using Rallato.Customizer;
using Rallato.Customizer.ThemeManager;
using Rallato.POAssist;
using Rallato.Shared.Forms.SelectFeeSchedule;
using Rallato.Shared.Nondb;
using Rallato.Shared.Settings;
using Rallato.Shared.Settings.Chart;

namespace RptTreatmentCase
{
	public partial class TreatmentCaseDlg : ThemeFormBase, ITxCaseDialog, ICustomizable
	{

        #region Data
        /// <summary>
        /// Re-entry guard for editVisitNumbers_TextChanged, which assigns Text itself and so raises
        /// TextChanged again; while this is true the nested call does nothing.
        /// </summary>
        private bool TextChanging;
        /// <summary>
        /// Used by parseRangeString to split a range token such as "5-7" into its two ends.
        /// </summary>
        char []	rangeDelimiter = new char[]{'-'};
        /// <summary>
        /// Tokens are split on spaces as well as commas, so "1 3,5" yields "1", "3" and "5".
        /// </summary>
        char [] delimiters = new char[]{' ',','};
        string [] doubleDelimiters = new string[]{",,",",-","-,","--"};
        /// <summary>
        /// ParseToothText removes the first character of each of these pairs until none is left, so
        /// " ," becomes "," and two spaces become one.
        /// </summary>
        string [] space_Delimiter = new string[]{" ,"," -","  "};
        /// <summary>
        /// ParseToothText removes the second character of each of these pairs, so ", " becomes ","
        /// and "- " becomes "-".
        /// </summary>
        string[] delimiter_Space = new string[] { ", ", "- " };
        private SaveOptionsCollection m_printOptionsCollection = new SaveOptionsCollection();
        /// <summary>
        /// Starts as the default options. ApplyResourceSetting replaces it with saved settings,
        /// ApplyThemeToSettingManager replaces it with an applied theme, and GetSaveSetting
        /// persists it.
        /// </summary>
        private TxCasePrintOptions m_previousSettingsClass = TxCasePrintOptions.GetDefaultSettings();

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for Tx Case dialog
        /// </summary>
        public TreatmentCaseDlg(IForTxCaseDlg iDataForDialog)
            : base(
                "",
                EThemeManagerFlavor.WhiteTheme,
                "TxCaseRptPrintOptions")
        {
            // Must run first, because every following line changes controls that
            // InitializeComponent creates.
            InitializeComponent();

            EBusinessRuleRegion businessRegion = RallatoSysCache.Practice.BusinessRegion;

            // Only the label of the ID-hiding checkbox changes by region; ShowSSN still reads the
            // same checkbox in every region.
            switch (businessRegion)
            {
                case EBusinessRuleRegion.Canada:
                    checkBoxHideSSN.Text = "&Hide Patient Vet";
                    break;

                case EBusinessRuleRegion.Britain:
                    checkBoxHideSSN.Text = "&Hide Patient SIN";
                    break;

                //  leave as default for US.
                case EBusinessRuleRegion.US:
                default:
                    break;
            }

            // Kept in a field because ShowSnapshots also requires this flag, not only the checkbox
            // state.
            this.m_showSnapshotCheckbox = iDataForDialog.ShowSnapshotCheckbox;
            if (this.m_showSnapshotCheckbox)
            {
                this.checkBoxSnapshots.Show();
            }
            else
            {
                this.checkBoxSnapshots.Hide();
            }
			// Enabled is set apart from visibility, so a shown checkbox can still be disabled, in
			// which case ShowSnapshots returns false.
			this.checkBoxSnapshots.Enabled = iDataForDialog.EnableSnapshotCheckbox;

            //
            // Fee Schedule
            //
            this.m_feeScheduleDlg = new SelectFeeScheduleForm();
            // Stays null until the user picks a schedule or FeeScheduleName finds a selection in
            // the dialog.
            this.m_feeScheduleName = null;

            //
            // TxCase Columns
            //
			this.m_selectColumnsDlg = new SelectColumnsDlg(false, true);
            // The column flags start from the column dialog's own metadata; the dirty flag makes
            // the first ShowColumn* read build the cache.
            this.m_columnMetaData = this.m_selectColumnsDlg.MetaData;
            this.m_showColumnDirty = true;

            // Items are the localized names of the enum values in declaration order. TeethStyle
            // maps the text back by comparing it with these same localized names, so both must
            // stay matched.
            foreach (string teethName in System.Enum.GetNames(typeof(EToothSets)))
            {
                this.comboTeethStyle.Items.Add(StringManager.GetString(teethName));
            }

            // Same scheme as the tooth styles. TreatmentCase_Load picks index 2 as the default, so
            // it depends on this enum order.
            foreach (string name in System.Enum.GetNames(typeof(ETxReportStyle)))
            {
                this.comboReportStyle.Items.Add(StringManager.GetString(name));
            }

            // The localized "<ALL>" text means no visit filter: Validating then skips parsing and
            // leaves m_visitArray empty.
            this.editVisitNumbers.Text = StringManager.GetString("<ALL>");
            // Restores saved settings through ApplyResourceSetting, including the form position
            // and size. It runs after the combo boxes are filled.
            Customization.Apply("", this);
        }
        #endregion

        #region Implementation of ThemeFormBase
        /// <summary>
        /// Called by the theme base class to snapshot the current control state as a new options
        /// object.
        /// </summary>
        public override ITheme GetThemeFromDialog()
        {
            return this.GetPrintOptionsFromForm();
        }

        /// <summary>
        /// The cast assumes every theme passed here is a TxCasePrintOptions; any other type throws
        /// InvalidCastException.
        /// </summary>
        public override void ApplyThemeToDialog(ITheme theme)
        {
            this.ApplyPrintOptions((TxCasePrintOptions)theme);
        }

        public override ITheme GetStartupTheme()
        {
            return m_previousSettingsClass;
        }

        /// <summary>
        /// Storing the theme here is what GetSaveSetting later persists when the form closes.
        /// </summary>
        public override void ApplyThemeToSettingManager(ITheme theme)
        {
            this.m_previousSettingsClass = (TxCasePrintOptions) theme;
        }
        #endregion

        #region Form events
        private void buttonSelectFeeSchedule_Click(object sender, System.EventArgs e)
        {
            // The selection dialog's list has a None entry at position 0 before the schedules, so
            // the found index is shifted by one. For example, a schedule found at 0 selects item
            // 1, and a result of -1 becomes 0, the None entry.
            int stringListIndex = this.m_feeScheduleDlg.FindStringInList(this.editFeeSchedule.Text, 0);
            //Offset for the None Item 
            stringListIndex++;
            this.m_feeScheduleDlg.SelectedItemIndex = stringListIndex;
            this.m_feeScheduleDlg.ShowDialog();

            // On cancel, both the stored name and the text box keep their previous values. A
            // changed text box raises ValueChanged, which marks the options as modified.
            if (m_feeScheduleDlg.DialogResult == DialogResult.OK)
            {
                this.m_feeScheduleName = this.m_feeScheduleDlg.SelectedItem;
                this.editFeeSchedule.Text = this.m_feeScheduleDlg.SelectedItemString;
            }
        }
        private void buttonSelectColumns_Click(object sender, System.EventArgs e)
        {
            // The dialog is seeded with the current metadata, so it opens with the last chosen
            // columns checked.
            this.m_selectColumnsDlg.MetaData = this.m_columnMetaData;
            this.m_selectColumnsDlg.ShowDialog();

            if (m_selectColumnsDlg.DialogResult == DialogResult.OK)
            {
                this.m_columnMetaData = this.m_selectColumnsDlg.MetaData;
                EventSomethingChanged(sender, e);
                // Makes the next ShowColumn* read rebuild the cached column flags from the new
                // metadata.
                this.m_showColumnDirty = true;

            }
        }

        //Mark as dirty
        private void EventSomethingChanged(object sender, System.EventArgs e)
        {
            // Tells the theme base class that the options now differ from the applied theme. The
            // designer wires most option controls to this handler.
            this.SetThemeModifiedBit();
        }
        #endregion

        #region ITxCaseDialog Members
        public Color HeaderColor1
        {
            get
            {
                // Reading R, G and B from the same color gives the opaque color (25, 66, 96).
                return Color.FromArgb(
                    Color.FromArgb(25, 66, 96).R, 
                    Color.FromArgb(25, 66, 96).G, 
                    Color.FromArgb(25, 66, 96).B);
            }
        }

        public bool IncludeProcNotes
        {
            get
            {
                return this.checkBoxIncludeProcNotes.Checked;
            }
        }

        public bool HideFamBenefits
        {
            get
            {
                return this.checkBoxHideFamBenefits.Checked;
            }
        }

        public bool CompareToFee
        {
            get
            {
                return this.checkBoxCompareToFee.Checked;
            }
        }

        public bool ShowBirthday
        {
            get
            {
                return !this.checkBoxHideBirthday.Checked;
            }
        }

        public bool ShowFamilyBalance
        {
            get
            {
                return this.checkBoxFamilyBalance.Checked;
            }
        }

        public string LogoImageFilename
        {
            get
            {
                return "";
            }
        }

        public Color SubHeaderColor
        {
            get
            {
                return Color.FromArgb(
                    Color.FromArgb(41, 188, 232).R,
                    Color.FromArgb(41, 188, 232).G, 
                    Color.FromArgb(41, 188, 232).B
                    );
            }
        }

        public bool ShowGraphicChart
        {
            get
            {
                return this.checkBoxGraphicChart.Checked;
            }
        }

        public bool ShowPatEducation
        {
            get
            {
                return this.checkBoxPatEducation.Checked;
            }
        }

        public bool ShowTxPlanTotal
        {
            get
            {
                return this.CheckBoxTxPlanTotal.Checked;
            }
        }
        public bool ShowFeeExpirationDate
        {
            get
            {
                return this.CheckBoxFeeExDate.Checked;
            }
        }
        public bool ShowFinanceStatus
        {
            get
            {
                return this.checkBoxFinanceStatus.Checked;
            }
        }

        public Color HeaderColor2
        {
            get
            {
                return Color.FromArgb(153, 153, 153);
            }
        }

        public double BottomMargin
        {
            get
            {
                return 0.0;
            }


        }

        public bool ShowChartNum
        {
            get
            {
                return !this.checkBoxHideChartNum.Checked;
            }
        }

        /// <summary>
        /// Prefers the dialog's current selection whenever it is not null and caches it in
        /// m_feeScheduleName. Otherwise it returns the cached value, which is null if nothing was
        /// ever chosen.
        /// </summary>
        public string FeeScheduleName
        {
            get
            {
                if (this.m_feeScheduleDlg.SelectedItem != null)
                {
                    this.m_feeScheduleName = this.m_feeScheduleDlg.SelectedItem;
                }
                return this.m_feeScheduleName;
            }
        }

        public int FeeScheduleNum
        {
            get
            {
                // This is the raw index in the dialog's list, which counts the None entry at 0, so
                // the first real schedule is 1.
                return this.m_feeScheduleDlg.SelectedItemIndex;
            }
        }

        public string EmailAddress
        {
            get
            {
                return editEmailAddress.Text;
            }
        }

        public bool ShowTxCaseNote
        {
            get
            {
                return this.checkBoxTxCaseNote.Checked;
            }
        }

        public bool HideInsBenefits
        {
            get
            {
                return this.checkBoxHideInsBenefits.Checked;
            }
        }

        public bool ShowPatBalance
        {
            get
            {
                return this.checkBoxPatBalance.Checked;
            }
        }

        public bool PrintSubtotals
        {
            get
            {
                return this.checkBoxSubtotals.Checked;
            }
        }
       
        public bool PrintPreview
        {
            get { return this.checkBoxPrintPreview.Checked; }
        }

		/// <summary>
		/// Maps the combo text back to the enum by comparing it with each localized name in turn.
		/// Text that matches none of them, such as an empty combo, yields LightShaded rather than
		/// the initial Shaded.
		/// </summary>
		public EToothSets TeethStyle
		{
			get 
			{
				EToothSets toothSet = EToothSets.Shaded;

				if ( string.Compare(this.comboTeethStyle.Text,StringManager.GetString("Shaded")) == 0)
				{
					toothSet = EToothSets.Shaded;
				}
				else if(string.Compare(this.comboTeethStyle.Text, StringManager.GetString("LightShaded")) == 0)
				{
					toothSet = EToothSets.LightShaded;
				}
				else if (string.Compare(this.comboTeethStyle.Text,StringManager.GetString("ColoredOutline")) == 0)
				{
					toothSet = EToothSets.ColoredOutline;
				}
				else if (string.Compare(this.comboTeethStyle.Text,StringManager.GetString("Outline")) == 0)
				{
					toothSet = EToothSets.Outline;
				}
				//deafult in case
				else
				{
					toothSet = EToothSets.LightShaded;
				}
				return toothSet;
			}
		}

		/// <summary>
		/// Same lookup as TeethStyle. Unmatched text, including an empty selection, yields Simple.
		/// </summary>
		public ETxReportStyle ReportStyle
		{
			get 
			{				
				ETxReportStyle style = ETxReportStyle.Simple;

				if ( string.Compare(this.comboReportStyle.Text,StringManager.GetString("Classic")) == 0)
				{
					style = ETxReportStyle.Classic;
				}
				else if(string.Compare(this.comboReportStyle.Text, StringManager.GetString("Contemporary")) == 0)
				{
					style = ETxReportStyle.Contemporary;
				}
				else if (string.Compare(this.comboReportStyle.Text,StringManager.GetString("Elegant")) == 0)
				{
					style = ETxReportStyle.Elegant;
				}
				else if (string.Compare(this.comboReportStyle.Text,StringManager.GetString("Modern")) == 0)
				{
					style = ETxReportStyle.Modern;
				}
				else if (string.Compare(this.comboReportStyle.Text, StringManager.GetString("Retro")) == 0)
				{
					style = ETxReportStyle.Retro;
				}
				//default in case
				else
				{
					style = ETxReportStyle.Simple;
				}
				return style;
			}
		}

        public bool ShowSignedConsent
        {
            get
            {
                return this.checkBoxSignedConsent.Checked;
            }
        }

        public bool UseAlternateDescriptions
        {
            get
            {
                return this.checkBoxFriendlyDescription.Checked;
            }
        }

        public DUGMetaData ColumnMetaData
        {
            get { return null; }
        }

        public bool ExcludeCompletedProcs
        {
            get
            {
                return this.checkBoxExcludeCompletedProcs.Checked;
            }
        }

        public Color HeaderFontColor
        {
            get
            {
                return Color.FromArgb(255,255,255);
            }
        }

        public double TopMargin
        {
            get
            {
                return 0.0;
            }
        }

        /// <summary>
        /// All three conditions must hold: the caller asked for the checkbox, and it is both
        /// checked and enabled. A checked box that is hidden or disabled gives false.
        /// </summary>
        public bool ShowSnapshots
        {
            get
            {

				bool showIt = false;
				if (this.m_showSnapshotCheckbox && this.checkBoxSnapshots.Checked 
                    && this.checkBoxSnapshots.Enabled)
				{
					showIt = true;
				}
				return showIt;
            }
        }

        public bool UseCoverPage
        {
            get
            {
                return this.checkBoxUseCoverPage.Checked;
            }
        }

		public bool HideInsEstimates
		{
			get
			{
				return this.checkBoxHideInsEstimates.Checked;
			}
		}

        public string WebAddress
        {
            get
            {
                return this.editWebAddress.Text;
            }
        }

        public bool ShowSSN
         {
            get
            {
                return !this.checkBoxHideSSN.Checked;
            }
        }

        public Color FontColor
        {
            get
            {
                return Color.FromArgb(29, 29, 29);
            }
        }

        public bool UseDentalPlanMaximums
        {
            get
            {
                return this.CheckBoxMaximums.Checked;
            }
        }

        /// <summary>
        /// Each ShowColumn* getter calls UpdateShowColumns first, so the first read after a column
        /// change rebuilds every flag; later reads only return the cached values.
        /// </summary>
        public bool ShowColumnDate
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnDate;
            }
        }

        public bool ShowColumnVisit
        {
            get
            {
                UpdateShowColumns();
               return this.m_showColumnVisit;
            }
        }

        public bool ShowColumnTooth
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnTooth;
            }
        }

        public bool ShowColumnSurface
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnSurface;
            }
        }

        public bool ShowColumnProcedureCode
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnProcedureCode;
            }
        }

        public bool ShowColumnProvider
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnProvider;
            }
        }
        public bool ShowColumnDescription
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnDescription;
            }
        }

        public bool ShowColumnProcAmount
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnProcAmount;
            }
        }

        public bool ShowColumnPatientPortion
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnPatientPortion;
            }
        }

        public bool ShowColumnPrimInsPortion
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnPrimInsPortion;
            }
        }

        public bool ShowColumnSecInsPortion
        {
            get
            {
                UpdateShowColumns();
                return this.m_showColumnSecInsPortion;
                
            }
        }

        /// <summary>
        /// Null until editVisitNumbers has been validated once, and empty when the text is
        /// "&lt;ALL&gt;". Entries follow input order and may repeat: "3,1-3" gives 3, 1, 2, 3.
        /// </summary>
        public ArrayList VisitNumberArray
        {
            get
            {
                return this.m_visitArray;
            }
        }
        private void UpdateShowColumns()
        {
            // This is a cache. It is rebuilt only while the dirty flag is set, which happens in
            // the constructor, after the column dialog returns OK, and when applied options carry
            // column metadata. Only eVisible, the state the column dialog sets on a checked
            // column, counts as shown; every other state hides the column. A column missing from
            // the metadata keeps its previous value, which starts as false.
            if (this.m_showColumnDirty)
            {
                // Elements are applied in order, so if one column name appears twice, the later
                // element wins.
                foreach (DUGMetaDataElement de in this.m_columnMetaData)
                {
                    // Each element starts hidden and is turned on only for eVisible.
                    bool toggle = false;

                    if (de.ColumnState == EDefaultColumnState.eVisible)
                    {
                        toggle = true;
                    }

                    switch (de.DataColumnName)
                    {
                        case "Date":
                            this.m_showColumnDate = toggle;
                            break;

                        case "Visit":
                            this.m_showColumnVisit = toggle;
                            break;

                        case "ToothString":
                            this.m_showColumnTooth = toggle;
                            break;

                        case "Surface":
                            this.m_showColumnSurface = toggle;
                            break;

                        case "ProcCode":
                            this.m_showColumnProcedureCode = toggle;
                            break;

                        case "ProviderId":
                            this.m_showColumnProvider = toggle;
                            break;

                        case "Description":
                            this.m_showColumnDescription = true;   // Nothing is wrong, we always show descriptions.
                            break;

                        case "Fee":
                            this.m_showColumnProcAmount = toggle;
                            break;

                        case "PatPortion":
                            this.m_showColumnPatientPortion = toggle;
                            break;

                        case "PrimInsPortion":
                            this.m_showColumnPrimInsPortion = toggle;
                            break;

                        case "SecInsPortion":
                            this.m_showColumnSecInsPortion = toggle;
                            break;

                    }
                }
                //reset the dirty bit
                this.m_showColumnDirty = false;
            }
        }

        #endregion

        #region Customizer Implementation
        public bool SkipSave(CustomizationInfo CustInfo)
		{
			// Returning false means the settings are saved on every close.
			return false;
        }

        public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
        {
            // Assumes the saved object is the CustomizerCollection built by GetSaveSetting; the
            // "Current" and "size" keys must match the ones written there.
            CustomizerCollection savedCollection = (CustomizerCollection)savedSettings;
            this.m_previousSettingsClass = (TxCasePrintOptions)savedCollection.GetItem("Current");
            savedCollection.ApplyFormPosAndSize("size", this);
        }

        public object GetSaveSetting(CustomizationInfo CustInfo)
        {
            // Adds "Current" only when options exist, then always adds the form position and size
            // under "size".
            CustomizerCollection c = new CustomizerCollection();
            if(this.m_previousSettingsClass != null)
            {
                c.AddItem("Current", this.m_previousSettingsClass);
            }
            c.AddFormPosAndSize("size", this);
            return c;
        }

        public string LookupKey
        {
            get { return "TxCasePrintOptionsForm"; }
        }

        #endregion

        #region Private methods
        /// <summary>
        /// The combos get a default only when no selection was restored from saved options. The web
        /// and e-mail boxes always reload from the INF settings, which replaces the designer
        /// placeholder text.
        /// </summary>
        private void TreatmentCase_Load(object sender, EventArgs e)
        {
            //Ensure the index is initialized
            if (this.comboTeethStyle.SelectedIndex < 0)
            {
                this.comboTeethStyle.SelectedIndex = 0; //Shaded is the default
            }
            if (this.comboReportStyle.SelectedIndex < 0)
            {
                this.comboReportStyle.SelectedIndex = 2; //Elegant is the default
            }
            this.editWebAddress.Text = RegFuncs.GetInfString("GENERAL", "webAddress", "");
            this.editEmailAddress.Text = RegFuncs.GetInfString("GENERAL", "email", "");
        }

        private void TreatmentCase_Closed(object sender, EventArgs e)
        {
            // Runs on every close, OK or Cancel. It persists m_previousSettingsClass and the form
            // size through GetSaveSetting, not the controls' current values.
            Customization.Save("", this);
        }

        #region Print Options
        /// <summary>
        /// Setting Checked raises each control's CheckedChanged handler, so applying options also
        /// marks the theme as modified and runs the linked rules for insurance and finance options.
        /// </summary>
        private void ApplyPrintOptions(TxCasePrintOptions applyMe)
        {
            this.CheckBoxTxPlanTotal.Checked = applyMe.TxPlanTotal;
            this.CheckBoxFeeExDate.Checked = applyMe.FeeExpirationDate;
            this.checkBoxFinanceStatus.Checked = applyMe.FinanceStatus;
            this.checkBoxPatBalance.Checked = applyMe.PatBalance;
            this.checkBoxFamilyBalance.Checked = applyMe.FamilyBalance;
            this.checkBoxTxCaseNote.Checked = applyMe.TxCaseNote;
            this.checkBoxGraphicChart.Checked = applyMe.GraphicChart;
            // Set directly because checkBoxGraphicChart_CheckedChanged runs only when Checked
            // actually changes value.
            this.comboTeethStyle.Enabled = this.checkBoxGraphicChart.Checked;
            this.ultraLabelToothStyle.Enabled = this.checkBoxGraphicChart.Checked;
            this.checkBoxPatEducation.Checked = applyMe.PatEducation;
            this.checkBoxSignedConsent.Checked = applyMe.SignedConsent;
            this.checkBoxSnapshots.Checked = applyMe.Snapshots;
            this.checkBoxHideSSN.Checked = applyMe.HideSSN;
            this.checkBoxHideChartNum.Checked = applyMe.HideChartNum;
            this.checkBoxHideBirthday.Checked = applyMe.HideBirthday;
            this.checkBoxSubtotals.Checked = applyMe.Subtotals;
            this.checkBoxFriendlyDescription.Checked = applyMe.FriendlyDescription;
            this.checkBoxExcludeCompletedProcs.Checked = applyMe.ExcludeCompletedProcs;
            this.CheckBoxMaximums.Checked = applyMe.UseDentalPlanMaximums;
            this.checkBoxCompareToFee.Checked = applyMe.CompareToFee;
            string feeSchedStr = applyMe.FeeSched;
            //ensure valid fee schedule

            if (this.m_feeScheduleDlg != null)
            {
                // A stored name found at index n selects n + 1, allowing for the None entry. A
                // name that is not found falls back to item 1, the first real schedule, and its
                // display string is used so the text box matches the dialog.
                int stringIndex = -1;
                stringIndex = m_feeScheduleDlg.FindStringInList(feeSchedStr, 0);
                if (stringIndex >= 0)
                {
                    this.m_feeScheduleDlg.SelectedItemIndex = stringIndex + 1;
                }
                else
                {
                    //set to default
                    this.m_feeScheduleDlg.SelectedItemIndex = 1;
                    feeSchedStr = this.m_feeScheduleDlg.SelectedItemString;
                }
            }
            //Populate
            this.editFeeSchedule.Text = feeSchedStr;
            // The stored values are the localized item text written by GetPrintOptionsFromForm, so
            // they select the item with that same text.
            this.comboTeethStyle.SelectedItem = applyMe.TeethStyle;
            this.comboReportStyle.SelectedItem = applyMe.ReportStyle;
            this.checkBoxUseCoverPage.Checked = applyMe.UseCoverPage;
            this.checkBoxHideFamBenefits.Checked = applyMe.HideFamBenefits;
            this.checkBoxIncludeProcNotes.Checked = applyMe.IncludeProcNotes;
            checkBoxHideInsEstimates.Checked = applyMe.HideInsEstimates;
            // Set after the family-benefits box; when this value changes, its handler copies it
            // into the family box and locks or unlocks that box.
            this.checkBoxHideInsBenefits.Checked = applyMe.HideInsBenefits;
            this.checkBoxPrintPreview.Checked = applyMe.PrintPreview;
            // Options without metadata leave the current columns unchanged. Otherwise the metadata
            // is taken through DeepClone and the column cache is marked dirty, so the next
            // ShowColumn* read rebuilds from it.
            if (applyMe.columnMetaData != null)
            {
                this.m_columnMetaData = applyMe.columnMetaData.DeepClone();
                this.m_showColumnDirty = true;
            }
		}

		private TxCasePrintOptions GetPrintOptionsFromForm()
		{
			// Builds a new options object from the controls. The combo styles are stored as the
			// selected item's text, or as empty when nothing is selected.
			TxCasePrintOptions applyMe = new TxCasePrintOptions();
            applyMe.TxPlanTotal = this.CheckBoxTxPlanTotal.Checked;
            applyMe.FeeExpirationDate = this.CheckBoxFeeExDate.Checked;
            applyMe.FinanceStatus = this.checkBoxFinanceStatus.Checked;
            applyMe.PatBalance = this.checkBoxPatBalance.Checked;
            applyMe.FamilyBalance = this.checkBoxFamilyBalance.Checked;
            applyMe.TxCaseNote = this.checkBoxTxCaseNote.Checked;
            applyMe.PatEducation = this.checkBoxPatEducation.Checked;
            applyMe.GraphicChart = this.checkBoxGraphicChart.Checked;
            applyMe.SignedConsent = this.checkBoxSignedConsent.Checked; 
            applyMe.Snapshots = this.checkBoxSnapshots.Checked;
            applyMe.HideSSN = this.checkBoxHideSSN.Checked;
            applyMe.HideChartNum = this.checkBoxHideChartNum.Checked;
            applyMe.HideBirthday = this.checkBoxHideBirthday.Checked;
            applyMe.Subtotals = this.checkBoxSubtotals.Checked;
            applyMe.FriendlyDescription = this.checkBoxFriendlyDescription.Checked;
            applyMe.ExcludeCompletedProcs = this.checkBoxExcludeCompletedProcs.Checked;
            applyMe.UseDentalPlanMaximums = this.CheckBoxMaximums.Checked;
            applyMe.CompareToFee = this.checkBoxCompareToFee.Checked; 
            applyMe.FeeSched = this.editFeeSchedule.Text;
			if(this.comboTeethStyle.SelectedItem == null) 
			{
				applyMe.TeethStyle = "";
			}
			else 
			{
				applyMe.TeethStyle = this.comboTeethStyle.SelectedItem.ToString();
			}
			if(this.comboReportStyle.SelectedItem == null) 
			{
				applyMe.ReportStyle = "";
			}
			else 
			{
				applyMe.ReportStyle = this.comboReportStyle.SelectedItem.ToString();
			}
			applyMe.PrintPreview = this.checkBoxPrintPreview.Checked;
            // Relies on m_columnMetaData being set, which the constructor does from the column
            // dialog.
            applyMe.columnMetaData = this.m_columnMetaData.DeepClone();
            applyMe.UseCoverPage = this.checkBoxUseCoverPage.Checked;
            applyMe.IncludeProcNotes = this.checkBoxIncludeProcNotes.Checked;
            applyMe.HideFamBenefits = this.checkBoxHideFamBenefits.Checked;
            applyMe.HideInsEstimates = this.checkBoxHideInsEstimates.Checked;
            applyMe.HideInsBenefits = this.checkBoxHideInsBenefits.Checked;
            return applyMe;
        }
        #endregion

        /// <summary>
        /// Walks the tokens and adds plain numbers to m_visitArray, handing ranges to
        /// parseRangeString. It stops at the first invalid token, but numbers already added stay in
        /// the list. Example: "1", "3", "5-7" adds 1, 3, 5, 6, 7 and returns true.
        /// </summary>
        private bool validateNumbers(ref string[] tokens)
		{
			int dash;
			bool invalid = false;
			for(int i = 0; i<tokens.Length && invalid == false; i++)
			{
				string currString = tokens[i];
				// Empty tokens come from adjacent delimiters and are skipped without error.
				if (currString.Equals(""))
				{
					continue;
				}

				//check to see if it's a range		while still valid input, keep parsing ranges
				dash = currString.IndexOf('-', 0);
				if (dash > -1)
				{
					// The range call adds its own numbers to m_visitArray.
					invalid = !parseRangeString(dash, currString);
				}
				else
				{
					//invalid check
					for (int j = 0; j < currString.Length; j++)
					{
						// Any character that is not a digit marks the whole token invalid, and
						// then nothing from that token is added.
						if (!char.IsNumber(currString,j))
						{
							invalid = true;
						}
					}
					//if valid, add it
					if (!invalid)
					{
						this.m_visitArray.Add(int.Parse(currString));
					}
				}
			}
			return !invalid;
		}

		/// <summary>
		/// Rejects a dash at the start or end, and any token with more than one dash, because
		/// "1-2-3" splits into three parts. The ends are swapped when reversed, so "7-5" adds 5, 6
		/// and 7, both ends included. Returns false when either part holds a non-digit.
		/// </summary>
		private bool parseRangeString(int index, string token)
		{
			//if the dash is the first or last character, return
			if(index == 0 || index == token.Length - 1)
			{
				return false;
			}

			string []tagTokens = token.Split(rangeDelimiter);
			if ((tagTokens.Length < 2) || tagTokens.Length > 2)
			{
				return false;
			}

			int begin =0, end=0,i=0;
			bool invalidNum = false;
			for (int k = 0; k < tagTokens.Length; k++)
			{
				i=0;
				while(i < tagTokens[k].Length)
				{
					if(!char.IsNumber(tagTokens[k],i))
					{
						invalidNum = true;
					}
					i++;
				}

				if(!invalidNum)
				{
					if(k==0)
					{
						begin = int.Parse(tagTokens[k]);
					}
					else if(k ==1)
					{
						end = int.Parse(tagTokens[k]);
					}
				}
			}

			// Reversed ranges are accepted by swapping their ends rather than being rejected.
			if (begin > end)
			{
				int tempInt = begin;
				begin = end;
				end = tempInt;
			}

			// Get the range
			i = begin;
			while (i <= end)
			{
				this.m_visitArray.Add(i);
				i++;
			}
			return !invalidNum;
		}

		/// <summary>
		/// Normalizes the text box in place, writing back to Text (which raises TextChanged), and
		/// then splits it into tokens. Example: "1 ,  3- 5" becomes "1, 3- 5", then "1,3-5", giving
		/// the tokens "1" and "3-5".
		/// </summary>
		private void ParseToothText(ref string[] tokens)
		{
			// remove all spaces beginning at the front of the string
			this.editVisitNumbers.Text = this.editVisitNumbers.Text.TrimStart(' ');
			
			// Empty text leaves the caller's tokens untouched; those are the two empty strings,
			// which validateNumbers skips.
			if(this.editVisitNumbers.Text.Length != 0)
			{
				int dup = 0;
				// remove all doubly delimited strings
				for(int i=0; i<this.space_Delimiter.Length; i++)
				{
					do
					{
						dup = this.editVisitNumbers.Text.IndexOf(this.space_Delimiter[i]);
						if(dup!=-1)
						{
							this.editVisitNumbers.Text = this.editVisitNumbers.Text.Remove(dup,1);
						}
					}
					while(dup!=-1);
				}

				for(int i=0; i<this.delimiter_Space.Length; i++)
				{
					do
					{
						dup = this.editVisitNumbers.Text.IndexOf(delimiter_Space[i]);
						if(dup!=-1)
						{
							this.editVisitNumbers.Text = this.editVisitNumbers.Text.Remove(dup+1,1);
						}
					}
					while(dup!=-1);
				}
				tokens = this.editVisitNumbers.Text.Split(this.delimiters);

				// Text that is only one delimiter, such as ",", splits into two empty strings;
				// these are replaced by a single empty token.
				if(tokens.Length == 2 && tokens[0].Equals("") && tokens[1].Equals(""))
				{
					tokens = new string[1];
					tokens[0] = "";
				}

			}
		}

		/// <summary>
		/// Rebuilds m_visitArray from scratch on each validation. Empty text is turned back into
		/// "&lt;ALL&gt;", which leaves the list empty and means every visit.
		/// </summary>
		private void editVisitNumbers_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.m_visitArray = new System.Collections.ArrayList();
			string[] tokens = new string[2];
			tokens[0] = "";
			tokens[1] = "";

			if(this.editVisitNumbers.Text.Length == 0)
			{
				this.editVisitNumbers.Text = StringManager.GetString("<ALL>");
			}
			
			if(string.Compare(this.editVisitNumbers.Text,StringManager.GetString("<ALL>")) != 0)
			{
				this.ParseToothText(ref tokens);

				this.validateNumbers(ref tokens);
			}
		}

        /// <summary>
        /// Hiding insurance benefits also hides family benefits and locks that box. Clearing it
        /// unlocks the family box and clears it too.
        /// </summary>
        private void checkBoxHideInsBenefits_CheckedChanged(object sender, System.EventArgs e)
        {
            this.SetThemeModifiedBit();
			this.checkBoxHideFamBenefits.Enabled = !this.checkBoxHideInsBenefits.Checked;

            this.checkBoxHideFamBenefits.Checked = this.checkBoxHideInsBenefits.Checked;
        }

        /// <summary>
        /// Only OK writes the web and e-mail addresses to the INF file under the database path. On
        /// Cancel, any edits to them are dropped.
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            //Save the web address and email address
            RegFuncs.WriteIniString( "GENERAL", "webAddress",  this.WebAddress, RegFuncs.GetDatabasePath()+"\\"+"DTXDATA.INF");
            RegFuncs.WriteIniString( "GENERAL", "email", this.EmailAddress, RegFuncs.GetDatabasePath()+"\\"+"DTXDATA.INF");
        }

        /// <summary>
        /// Keeps only digits, commas, spaces and hyphens, so "1a,3" becomes "1,3". The
        /// "&lt;ALL&gt;" text is exempt so the localized placeholder is not stripped. Assigning
        /// Text raises this event again, which the TextChanging flag turns into a no-op.
        /// </summary>
        private void editVisitNumbers_TextChanged(object sender, System.EventArgs e)
        {
            if (string.Compare(this.editVisitNumbers.Text, StringManager.GetString("<ALL>")) != 0)
            {
                if (!TextChanging)
                {
                    TextChanging = true;
                    string currString = this.editVisitNumbers.Text;
                    string finalString = "";
                    //enforce all character constraints
                    for (int i = 0; i < currString.Length; ++i)
                    {
                        //The order of the checks places most frequently appearing character first
                        if (currString[i] == '0' || currString[i] == '1' || currString[i] == '2'
                            || currString[i] == '3' || currString[i] == '4' || currString[i] == '5'
                            || currString[i] == '6' || currString[i] == '7' || currString[i] == '8'
                            || currString[i] == '9' || currString[i] == ',' || currString[i] == ' ' 
                            || currString[i] == '-')
                        {
                            finalString += currString[i];
                        }
                    }
                    this.editVisitNumbers.Text = finalString;
                    TextChanging = false;
                }
            }
        }

        private void checkBoxGraphicChart_CheckedChanged(object sender, System.EventArgs e)
        {
            this.SetThemeModifiedBit();
            // The tooth style applies only to the graphic chart, so its combo and label follow
            // that checkbox.
            this.comboTeethStyle.Enabled = this.checkBoxGraphicChart.Checked;
            this.ultraLabelToothStyle.Enabled = this.checkBoxGraphicChart.Checked;
        }

        #region toggle Hide Insurance Estimates option
        private void FinanceSummaryLinkChange(System.Object sender, System.EventArgs e)
        {
            this.SetThemeModifiedBit();
            bool autoChecked = false;
            // Applies when none of the five finance items will print and insurance estimates are
            // hidden.
            if (!this.CheckBoxTxPlanTotal.Checked && !this.checkBoxFinanceStatus.Checked && !this.checkBoxPatBalance.Checked
                && !this.checkBoxFamilyBalance.Checked && !this.CheckBoxFeeExDate.Checked && this.checkBoxHideInsEstimates.Checked)
            {
                autoChecked = true;
            }

            if (autoChecked)
            {
                // Setting this runs checkBoxHideInsBenefits_CheckedChanged when the value changes,
                // which also hides and locks family benefits.
                this.checkBoxHideInsBenefits.Checked = true;
                this.checkBoxHideInsBenefits.Enabled = false;
            }
            else
            {
                // Only unlocks the box; a box that was auto-checked earlier stays checked.
                this.checkBoxHideInsBenefits.Enabled = true;
            }
        }
        #endregion


        #endregion
    }
}
