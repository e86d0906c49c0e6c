/*
 * A user control that edits one periodontal disease or condition entry through an
 * IDiseaseConditionViewModel, using three drop-down lists (condition, supporting info, area
 * affected) and a free-text area detail box. Assigning ViewModel detaches the selection handlers,
 * and SetBindings then fills each list from the view model, binds the selections and text, and
 * reattaches the handlers. Item texts pass through PerioExtensions.Format. After Load, the lists
 * are owner-drawn so the highlighted item's text also shows as a tooltip while a list is open.
 */
using Rallato.Perio.Common.Enums;
using Rallato.Perio.Common.IViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Perio.SummaryPane
{
    public partial class DiseaseConditionPanel : UserControl
    {
        private IDiseaseConditionViewModel viewModel;
        public IDiseaseConditionViewModel ViewModel
        {
            get
            {
                return viewModel;
            }

            set
            {
                // The handlers are removed before the swap so that replacing data sources in
                // SetBindings does not run them, and so repeated assignments never stack duplicate
                // subscriptions.
                this.comboBoxDiseasesAndConditions.SelectedValueChanged -= new System.EventHandler(this.ComboBoxDiseasesAndConditions_SelectedValueChanged);
                this.comboBoxSupportingInfo.SelectedValueChanged -= new System.EventHandler(this.ComboBoxSupportingInfo_SelectedValueChanged);
                this.comboBoxAreaAffected.SelectedValueChanged -= new System.EventHandler(this.ComboBoxAreaAffected_SelectedValueChanged);
                viewModel = value;
                // A null assignment leaves the handlers detached and the previous bindings in
                // place.
                if (viewModel != null)
                {
                    SetBindings();
                }
            }
        }

        public DiseaseConditionPanel()
        {
            InitializeComponent();
            // Format handlers are attached once here, so they apply to whichever view model is
            // bound later.
            this.comboBoxDiseasesAndConditions.Format += new ListControlConvertEventHandler(this.ComboBox_Format);
            this.comboBoxSupportingInfo.Format += new ListControlConvertEventHandler(this.ComboBox_Format);
            this.comboBoxAreaAffected.Format += new ListControlConvertEventHandler(this.ComboBox_Format);
        }

        /// <summary>
        /// Passing true disables all four inputs, and false enables them. The supporting-info
        /// list's Enabled is also bound to SupportingInfoEnabled, so a later change from the view
        /// model can override it.
        /// </summary>
        public void EnableLocalControls(bool history)
        {
            this.comboBoxDiseasesAndConditions.Enabled = !history;
            this.comboBoxSupportingInfo.Enabled = !history;
            this.comboBoxAreaAffected.Enabled = !history;
            this.textBoxAreaDetails.Enabled = !history;
        }

        private void DiseaseConditionPanel_Load(object sender, EventArgs e)
        {
            // DrawItem is raised only in an owner-draw mode, so these settings are what make
            // ComboBox_DrawItem run.
            this.comboBoxDiseasesAndConditions.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxDiseasesAndConditions.DrawItem += new DrawItemEventHandler(this.ComboBox_DrawItem);
            this.comboBoxDiseasesAndConditions.DropDownClosed += ComboBox_DropDownClosed;
            this.comboBoxSupportingInfo.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxSupportingInfo.DrawItem += new DrawItemEventHandler(this.ComboBox_DrawItem);
            this.comboBoxSupportingInfo.DropDownClosed += ComboBox_DropDownClosed;
            this.comboBoxAreaAffected.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxAreaAffected.DrawItem += new DrawItemEventHandler(this.ComboBox_DrawItem);
            this.comboBoxAreaAffected.DropDownClosed += ComboBox_DropDownClosed;
        }

        /// <summary>
        /// Hides any tooltip that ComboBox_DrawItem left showing once the list closes.
        /// </summary>
        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            this.toolTip.Hide((ComboBox)sender);
        }

        private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The index is -1 when there is no item to draw, for example when the list is empty.
            if (e.Index < 0)
            {
                // Don't draw if index is not valid
                return;
            }

            ComboBox comboBox = (ComboBox)sender;

            // Get the item
            String itemText = comboBox.GetItemText(comboBox.Items[e.Index]);

            // Draw background color
            e.DrawBackground();

            // Draw the string
            using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(itemText, e.Font, textBrush, e.Bounds);
            }

            // The tooltip appears only for the highlighted item while the list is open, placed at
            // that item's bottom-right corner.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && comboBox.DroppedDown)
            {
                toolTip.Show(itemText, comboBox, e.Bounds.Right, e.Bounds.Bottom);
            }

            e.DrawFocusRectangle();
        }

        private void ComboBox_Format(object sender, ListControlConvertEventArgs e)
        {
            // GetItemText raises this event, so both the drawn items and the closed box's text
            // show the formatted value.
            e.Value = PerioExtensions.Format(e.Value);
        }

        private void SetBindings()
        {
            // Bindings are cleared first because adding a second binding for the same property
            // throws.
            this.comboBoxDiseasesAndConditions.DataBindings.Clear();
            // The data source is set before SelectedItem is bound, so the bound value can match an
            // item in the list.
            this.comboBoxDiseasesAndConditions.DataSource = ViewModel.DiseasesAndConditions;
            this.comboBoxDiseasesAndConditions.DataBindings.Add("SelectedItem", ViewModel, "Condition");

            this.comboBoxSupportingInfo.DataBindings.Clear();
            this.comboBoxSupportingInfo.DataSource = ViewModel.SupportingInformationItems;
            this.comboBoxSupportingInfo.DataBindings.Add("SelectedItem", ViewModel, "SupportingInfo");
            this.comboBoxSupportingInfo.DataBindings.Add("Enabled", ViewModel, "SupportingInfoEnabled");

            this.comboBoxAreaAffected.DataBindings.Clear();
            this.comboBoxAreaAffected.DataSource = ViewModel.PossibleAreas;
            this.comboBoxAreaAffected.DataBindings.Add("SelectedItem", ViewModel, "AreaAffected");

            this.textBoxAreaDetails.DataBindings.Clear();
            // OnPropertyChanged pushes each edit to AreaAffectedDetails as the text changes rather
            // than on validation. The designer caps the text at 100 characters.
            this.textBoxAreaDetails.DataBindings.Add("Text", ViewModel, "AreaAffectedDetails", false, DataSourceUpdateMode.OnPropertyChanged);

            // The handlers are attached last, once all data sources and bindings are in place.
            this.comboBoxDiseasesAndConditions.SelectedValueChanged += new System.EventHandler(this.ComboBoxDiseasesAndConditions_SelectedValueChanged);
            this.comboBoxSupportingInfo.SelectedValueChanged += new System.EventHandler(this.ComboBoxSupportingInfo_SelectedValueChanged);
            this.comboBoxAreaAffected.SelectedValueChanged += new System.EventHandler(this.ComboBoxAreaAffected_SelectedValueChanged);
        }

        private void ComboBoxDiseasesAndConditions_SelectedValueChanged(object sender, EventArgs e)
        {
            // Condition is set before SupportingInformationItems is read again, and the supporting
            // list's data source is then replaced with whatever that property returns.
            this.ViewModel.Condition = (EHealthDiseasesAndConditions)this.comboBoxDiseasesAndConditions.SelectedValue;
            this.comboBoxSupportingInfo.DataSource = ViewModel.SupportingInformationItems;
        }

        private void ComboBoxSupportingInfo_SelectedValueChanged(object sender, EventArgs e)
        {
            // The selected value is passed through as an object, without a cast.
            this.ViewModel.SupportingInfo = this.comboBoxSupportingInfo.SelectedValue;
        }

        private void ComboBoxAreaAffected_SelectedValueChanged(object sender, EventArgs e)
        {
            this.ViewModel.AreaAffected = (EAffectedArea)this.comboBoxAreaAffected.SelectedValue;
        }
    }
}
