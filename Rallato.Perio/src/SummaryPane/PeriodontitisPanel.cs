/*
 * Lets the user record a periodontitis diagnosis in a view model. Seven drop-down lists and two
 * text boxes are bound to properties of an IPeriodontitisViewModel, and each list's
 * SelectedValueChanged handler also writes its choice straight back. Assigning ViewModel detaches
 * those handlers; SetBindings then fills the lists, binds them and reattaches the handlers, so the
 * handlers only run against the current model. On Load the lists switch to owner drawing, so the
 * highlighted entry's full text appears in a tooltip while a list is open. The two info icons open
 * at most one stage chart window and one grade chart window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.PerioResources;
using Rallato.Perio.Common.Enums;
using Rallato.Perio.Common.IViewModels;

namespace Rallato.Perio.SummaryPane
{
    public partial class PeriodontitisPanel : UserControl
    {
        /// <summary>
        /// Backing field for ViewModel. It is null until a model is assigned, and the change
        /// handlers are only attached while it is non-null.
        /// </summary>
        private IPeriodontitisViewModel viewModel;

        //We only allow 1 instance of these reference charts at any time that the main form is opened
        private ReferenceChart gradeReferenceChart;
        /// <summary>
        /// Each field is null while its chart window is closed. The click handler creates the
        /// window, and the window's FormClosed handler sets the field back to null, which lets the
        /// next click open a fresh window.
        /// </summary>
        private ReferenceChart stageReferenceChart;

        #region Helper Properties

        public IPeriodontitisViewModel ViewModel
        {
            get=>viewModel;
            set
            {
                // Detaching first stops a second SetBindings call from adding each handler twice,
                // and stops the handlers from writing into the new model while its lists are
                // rebuilt. Removing with a new delegate works because delegates for the same
                // instance method compare equal. When value is null the handlers stay detached.
                comboBoxFormOfPerio.SelectedValueChanged -= new EventHandler(ComboBoxFormOfPerio_SelectedValueChanged);
                comboBoxStage.SelectedValueChanged -= new EventHandler(ComboBoxStage_SelectedValueChanged);
                comboBoxGrade.SelectedValueChanged -= new EventHandler(ComboBoxGrade_SelectedValueChanged);
                comboBoxAreaAffected.SelectedValueChanged -= new EventHandler(ComboBoxAreaAffected_SelectedValueChanged);
                comboBoxOtherConditions.SelectedValueChanged -= new EventHandler(ComboBoxOtherConditions_SelectedValueChanged);
                comboBoxSupportingInfo.SelectedValueChanged -= new EventHandler(ComboBoxSupportingInfo_SelectedValueChanged);
                comboBoxImplantDiseases.SelectedValueChanged -= new EventHandler(ComboBoxImplantDiseases_SelectedValueChanged);

                this.viewModel = value;
                if (value != null)
                {    
                    SetBindings();
                }
            }
        }

        public PeriodontitisPanel()
        {
            // InitializeComponent must run first, because it creates every control used below.
            InitializeComponent();

            gradeReferenceChart = null;
            stageReferenceChart = null;

            // Format runs whenever an item's display text is needed, so every list shows the
            // result of Format() on its item instead of the raw ToString text. GetItemText in
            // ComboBox_DrawItem also returns this formatted text.
            comboBoxFormOfPerio.Format += new ListControlConvertEventHandler(ComboBox_Format);
            comboBoxStage.Format += new ListControlConvertEventHandler(ComboBox_Format);
            comboBoxGrade.Format += new ListControlConvertEventHandler(ComboBox_Format);
            comboBoxAreaAffected.Format += new ListControlConvertEventHandler(ComboBox_Format);
            comboBoxOtherConditions.Format += new ListControlConvertEventHandler(ComboBox_Format);
            comboBoxSupportingInfo.Format += new ListControlConvertEventHandler(ComboBox_Format);
            comboBoxImplantDiseases.Format += new ListControlConvertEventHandler(ComboBox_Format);

            pictureBoxPerioGradeInfo.Image = Rallato.PerioResources.SharedResources.RallatoInfoIcon12;
            pictureBoxPerioStageInfo.Image = Rallato.PerioResources.SharedResources.RallatoInfoIcon12;
            
        }
        /// <summary>
        /// Local controls.  The Global Controls are set but not part of this class.
        /// </summary>
        /// <param name="history">When true indicates the exam displays historical data and only grades may be set.
        /// </param>
        public void EnableLocalControls(bool history)
        {
            // When history is true, all nine input controls are disabled; when it is false, they
            // are enabled. The two info icons stay clickable either way. The Enabled property of
            // comboBoxSupportingInfo is also bound to SupportingInformationEnabled, so that
            // binding may set it again later.
            this.comboBoxFormOfPerio.Enabled = !history;
            this.comboBoxStage.Enabled = !history;
            this.comboBoxGrade.Enabled = !history;
            this.comboBoxAreaAffected.Enabled = !history;
            this.textBoxAreaDetails.Enabled = !history;
            this.comboBoxOtherConditions.Enabled = !history;
            this.comboBoxSupportingInfo.Enabled = !history;
            this.comboBoxImplantDiseases.Enabled = !history;
            this.textBoxImplantsAffected.Enabled = !history;
        }

        private void ComboBox_Format(object sender, ListControlConvertEventArgs e)
        {
            // e.Value arrives as the list item and leaves as the text to display.
            e.Value = e.Value.Format();
        }

        private void SetBindings()
        {
            //manually set these bindings since they are enums
            comboBoxFormOfPerio.DataBindings.Clear();
            // Each enum list follows the same order. First, old bindings are cleared so that a
            // repeated call does not add a second SelectedItem binding. Next, DataSource is set to
            // every value of the enum, ordered by underlying value. Finally, SelectedItem is bound
            // to the model property of that name.
            comboBoxFormOfPerio.DataSource = Enum.GetValues(typeof(EPeriodontitis));
            comboBoxFormOfPerio.DataBindings.Add("SelectedItem", ViewModel, "PeriodontitisType");

            comboBoxStage.DataBindings.Clear();
            comboBoxStage.DataSource = Enum.GetValues(typeof(EPerioStage));
            comboBoxStage.DataBindings.Add("SelectedItem", ViewModel, "PerioStage");

            comboBoxGrade.DataBindings.Clear();
            comboBoxGrade.DataSource = Enum.GetValues(typeof(EPerioGrade));
            comboBoxGrade.DataBindings.Add("SelectedItem", ViewModel, "PerioGrade");
            
            comboBoxAreaAffected.DataBindings.Clear();
            comboBoxAreaAffected.DataSource = Enum.GetValues(typeof(EAffectedArea));
            comboBoxAreaAffected.DataBindings.Add("SelectedItem", ViewModel, "AreaAffected");
            
            textBoxAreaDetails.DataBindings.Clear();
            // OnPropertyChanged pushes the text to AreaAffectedDetails on every edit rather than
            // when the box is validated. Formatting is off, so the string passes through
            // unchanged. The designer caps the length at 100 characters.
            textBoxAreaDetails.DataBindings.Add("Text", ViewModel, "AreaAffectedDetails", false, DataSourceUpdateMode.OnPropertyChanged);
            
            comboBoxOtherConditions.DataBindings.Clear();
            comboBoxOtherConditions.DataSource = Enum.GetValues(typeof(EPerioOtherConditions));
            comboBoxOtherConditions.DataBindings.Add("SelectedItem", ViewModel, "OtherCondition");
            
            comboBoxSupportingInfo.DataBindings.Clear();
            // Unlike the other lists, this one takes its items from the model rather than from an
            // enum. ComboBoxOtherConditions_SelectedValueChanged replaces them again whenever the
            // condition changes.
            comboBoxSupportingInfo.DataSource = ViewModel.SupportingInfoItems;
            comboBoxSupportingInfo.DataBindings.Add("SelectedItem", ViewModel, "SupportingInfo");
            comboBoxSupportingInfo.DataBindings.Add("Enabled", ViewModel, "SupportingInformationEnabled");
            
            comboBoxImplantDiseases.DataBindings.Clear();
            comboBoxImplantDiseases.DataSource = Enum.GetValues(typeof(EImplantDiseases));
            comboBoxImplantDiseases.DataBindings.Add("SelectedItem", ViewModel, "ImplantDisease");
            
            textBoxImplantsAffected.DataBindings.Clear();
            textBoxImplantsAffected.DataBindings.Add("Text", ViewModel, "AffectedImplants", false, DataSourceUpdateMode.OnPropertyChanged);

            // The handlers are attached last, after every list has its data source and binding, so
            // the initial selections made while filling the lists do not call back into the model.
            comboBoxFormOfPerio.SelectedValueChanged += new EventHandler(ComboBoxFormOfPerio_SelectedValueChanged);
            comboBoxStage.SelectedValueChanged += new EventHandler(ComboBoxStage_SelectedValueChanged);
            comboBoxGrade.SelectedValueChanged += new EventHandler(ComboBoxGrade_SelectedValueChanged);
            comboBoxAreaAffected.SelectedValueChanged += new EventHandler(ComboBoxAreaAffected_SelectedValueChanged);
            comboBoxOtherConditions.SelectedValueChanged += new EventHandler(ComboBoxOtherConditions_SelectedValueChanged);
            comboBoxSupportingInfo.SelectedValueChanged += new EventHandler(ComboBoxSupportingInfo_SelectedValueChanged);
            comboBoxImplantDiseases.SelectedValueChanged += new EventHandler(ComboBoxImplantDiseases_SelectedValueChanged);
        }

        /// <summary>
        /// Each handler casts SelectedValue to its enum and assigns the matching model property.
        /// With no ValueMember set, SelectedValue is the selected item itself. A SelectedItem
        /// binding writes back on validation by default, so these handlers are what update the
        /// model as soon as the selection changes.
        /// </summary>
        private void ComboBoxFormOfPerio_SelectedValueChanged(object sender, EventArgs e) => ViewModel.PeriodontitisType = (EPeriodontitis)comboBoxFormOfPerio.SelectedValue;
        private void ComboBoxStage_SelectedValueChanged(object sender, EventArgs e) => ViewModel.PerioStage = (EPerioStage)comboBoxStage.SelectedValue;
        private void ComboBoxGrade_SelectedValueChanged(object sender, EventArgs e) => ViewModel.PerioGrade = (EPerioGrade)comboBoxGrade.SelectedValue;
        private void ComboBoxAreaAffected_SelectedValueChanged(object sender, EventArgs e) => ViewModel.AreaAffected = (EAffectedArea)comboBoxAreaAffected.SelectedValue;
        private void ComboBoxOtherConditions_SelectedValueChanged(object sender, EventArgs e)
        {
            // The condition is stored before SupportingInfoItems is read. Replacing the data
            // source can change the supporting-info selection, which runs that list's own handler
            // and updates SupportingInfo.
            ViewModel.OtherCondition = (EPerioOtherConditions)comboBoxOtherConditions.SelectedItem;
            // do not change binding to meet ADA 2017 specifications - just change the data source
            comboBoxSupportingInfo.DataSource = ViewModel.SupportingInfoItems;
        }
        /// <summary>
        /// SupportingInfo is assigned the selected object without a cast.
        /// </summary>
        private void ComboBoxSupportingInfo_SelectedValueChanged(object sender, EventArgs e) => ViewModel.SupportingInfo = comboBoxSupportingInfo.SelectedValue;
        private void ComboBoxImplantDiseases_SelectedValueChanged(object sender, EventArgs e) => ViewModel.ImplantDisease = (EImplantDiseases)comboBoxImplantDiseases.SelectedValue;
        
        //When a reference chart is already open, don't open a second.  
        //Instead bring already open chart to front.
        //The open chartMust be destroyed when the user closes it.  
        private void pictureBoxPerioGradeInfo_Click(object sender, EventArgs e)
        {
            // A null field means no grade chart is open, so a new window is created; otherwise the
            // open one is raised. Show, unlike ShowDialog, leaves this panel usable while the
            // chart is open.
            if(gradeReferenceChart == null)
            { 
                gradeReferenceChart = new ReferenceChart(ReferenceCharType.PerioGrade);

                gradeReferenceChart.FormClosed += new FormClosedEventHandler(
                    (object _, FormClosedEventArgs args) => { 
                        // Clearing the field when the user closes the window lets the next click
                        // create a new chart instead of reusing a closed form.
                        gradeReferenceChart = null;
                    }
                );
                
                gradeReferenceChart.Show();
            }
            else
            {
                gradeReferenceChart.BringToFront();
            }
        }

        private void pictureBoxPerioStageInfo_Click(object sender, EventArgs e)
        {
            // This follows the same single-window pattern as the grade chart but uses its own
            // field, so a stage chart and a grade chart can be open at the same time.
            if (stageReferenceChart == null)
            {
                stageReferenceChart = new ReferenceChart(ReferenceCharType.PerioStage);

                stageReferenceChart.FormClosed += new FormClosedEventHandler(
                    (object _, FormClosedEventArgs args) => {
                        stageReferenceChart = null;
                    }
                );

                stageReferenceChart.Show();
            }
            else
            {
                stageReferenceChart.BringToFront();
            }
        }
        #endregion
      
        private void PeriodontitisPanel_Load(object sender, EventArgs e)
        {
            // owner draw the items so the full text can be shown in a tooltip while the list is open
            comboBoxFormOfPerio.DrawMode = DrawMode.OwnerDrawFixed;
            // OwnerDrawFixed keeps the standard item height while ComboBox_DrawItem paints the
            // text. DropDownClosed hides the tooltip so it does not stay up after the list closes.
            comboBoxFormOfPerio.DrawItem += ComboBox_DrawItem;
            comboBoxFormOfPerio.DropDownClosed += ComboBox_DropDownClosed;

            comboBoxStage.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxStage.DrawItem += ComboBox_DrawItem;
            comboBoxStage.DropDownClosed += ComboBox_DropDownClosed;

            comboBoxGrade.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxGrade.DrawItem += ComboBox_DrawItem;
            comboBoxGrade.DropDownClosed += ComboBox_DropDownClosed;

            comboBoxAreaAffected.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxAreaAffected.DrawItem += ComboBox_DrawItem;
            comboBoxAreaAffected.DropDownClosed += ComboBox_DropDownClosed;

            comboBoxOtherConditions.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxOtherConditions.DrawItem += ComboBox_DrawItem;
            comboBoxOtherConditions.DropDownClosed += ComboBox_DropDownClosed;

            comboBoxSupportingInfo.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxSupportingInfo.DrawItem += ComboBox_DrawItem;
            comboBoxSupportingInfo.DropDownClosed += ComboBox_DropDownClosed;

            comboBoxImplantDiseases.DrawMode = DrawMode.OwnerDrawFixed;
            comboBoxImplantDiseases.DrawItem += ComboBox_DrawItem;
            comboBoxImplantDiseases.DropDownClosed += ComboBox_DropDownClosed;
        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Hide is given the same combo box that ComboBox_DrawItem passed to Show.
            toolTip.Hide((ComboBox)sender);
        }

        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to paint, for example when the list is empty or
            // nothing is selected, and indexing Items with it would throw.
            if (e.Index < 0) return;

            var combobox = (ComboBox)sender;
            // GetItemText applies the Format handler, so the drawn text matches what
            // ComboBox_Format produces.
            var text = combobox.GetItemText(combobox.Items[e.Index]);

            e.DrawBackground();
            // e.ForeColor already reflects whether the item is highlighted. The brush is disposed
            // after each item is drawn.
            using (var brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(text, e.Font, brush, e.Bounds);
            }
            
            // The tooltip appears only for the highlighted entry and only while the list is open,
            // so painting the closed box's edit area never shows it. It is placed at the item's
            // bottom-right corner, in coordinates relative to the combo box.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                if (combobox.DroppedDown)
                {
                    this.toolTip.Show(text, combobox, e.Bounds.Right, e.Bounds.Bottom);
                }
            }

            // The focus rectangle is drawn last so it sits on top of the background and the text.
            e.DrawFocusRectangle();
        }
    }
}
