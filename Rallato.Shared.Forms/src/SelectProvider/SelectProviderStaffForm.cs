/*
 * Shows a modal picker of providers and staff and hands back the chosen entry. A static launcher
 * builds the form, calls Populate to set the title, list options, data source and first selection,
 * then shows the dialog and reads the list's selected object only when the result is OK.
 * Double-clicking a row closes the form with OK through the cell-edit hook. Window settings are
 * loaded under the "SelectProvider" name on Load and saved on close only after an OK.
 */
using System;
using System.Windows.Forms;
using Rallato.Common.Controls.Core;
using Rallato.Common.Progress;
using Rallato.Controls.Core.DataProviders;
using Rallato.Controls.Core.List;
using Rallato.Controls.Dave;
using Rallato.SettingsEngine;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Forms.SelectProvider
{
    public partial class SelectProviderStaffForm : Form, ISettingEngineAware
    {
        #region Fields
        /// <summary>
        /// Set by Populate and read again when the form is first shown.
        /// </summary>
        private string _defaultProviderId;
        #endregion
        #region Constructors

        public SelectProviderStaffForm()
        {
            this.InitializeComponent();
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Returns null when the dialog is cancelled, when the selected object is not an
        /// IProviderControlData, or when any exception is thrown while populating or showing; the
        /// exception message goes only to the console.
        /// </summary>
        public static IProviderControlData LaunchReturnProvider(EUserFilter filter, bool showAll = false, string initialSelectProviderId = null, bool AlwaysOnTop = false)
        {
            SelectProviderStaffForm form = new SelectProviderStaffForm();

            IProviderControlData provider = null;
            try
            {
                form.Populate(filter, showAll, initialSelectProviderId, AlwaysOnTop);

                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    provider = form._providerListControl.SelectedObject as IProviderControlData;
                }
            }
            catch (Exception exc)
            {
                System.Console.WriteLine("Error selecting Provider " + exc.Message);
            }
            return provider;
        }

        /// <summary>
        /// Reduces LaunchReturnProvider's result to its ProviderId, so callers get an empty string
        /// rather than null when nothing was chosen.
        /// </summary>
        public static string Launch(EUserFilter filter, bool showAll = false, string initialSelectProviderId = null, bool AlwaysOnTop = false)
        {
            IProviderControlData provider = LaunchReturnProvider(filter, showAll, initialSelectProviderId, AlwaysOnTop);

            if (provider != null)
            {
                return provider.ProviderId;
            }

            return string.Empty;
        }

        #region ISettingsEngineAware Methods

        public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
        {
            settings.ApplyFormInfo(this);
        }

        public SettingsArray GetSaveSettings()
        {
            SettingsArray settings = new SettingsArray();
            settings.AddFormInfo(this, true, false);

            return settings;
        }
        #endregion
        #endregion

        #region Private Methods

        /// <summary>
        /// Both conditions must hold: the filter carries ShowExternalUsers and the
        /// FEATURES/ExternalUserEnabled value reads exactly 1; any other value keeps the button
        /// hidden.
        /// </summary>
        private bool ExternalUsersCanBeDisplayed(EUserFilter filter)
        {
            if (((filter & EUserFilter.ShowExternalUsers) == EUserFilter.ShowExternalUsers) &&
                (RegFuncs.ReadInfInt("FEATURES", "ExternalUserEnabled", 0) == 1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Call this before ShowDialog. ShowAll must be assigned before SetupDoubleClickSelection,
        /// which reads it to decide whether to hook double-clicks. The data source must be in place
        /// before SelectItemByProviderId so there are rows to select.
        /// </summary>
        public void Populate(EUserFilter filter, bool showAll, string initialProviderId, bool alwaysOnTop)
        {
            this.SetTitle(filter);
            this._defaultProviderId = initialProviderId;
            this._providerListControl.ShowAll = showAll;
            this._providerListControl.ShowInactiveProviderButton = (filter & EUserFilter.ShowInactiveProviders) != EUserFilter.None;
            this._providerListControl.ShowExternalUsersButton = false;

            if (ExternalUsersCanBeDisplayed(filter))
            {
                this._providerListControl.ShowExternalUsersButton = true;
            }

            this.SetupDoubleClickSelection();

            // Keeping the dialog above other windows also puts it in the taskbar, which the
            // designer settings otherwise leave off.
            if (alwaysOnTop)
            {
                this.ShowInTaskbar = true;
                this.TopMost = true;
            }

            this._providerListControl.DataSourceProvider = new ProviderStaffDataProvider(filter);
            this._providerListControl.SelectItemByProviderId(this._defaultProviderId);
        }

        private void SetTitle(EUserFilter filter)
        {
            // The widest combination is checked first, so a filter with all three flags gets the
            // Provider/Staff title even though it also passes every later test. If no branch
            // matches, the designer's "Select Provider" text stays.
            if ((filter & (EUserFilter.ShowPrimaryProviders | EUserFilter.ShowSecondaryProviders | EUserFilter.ShowStaff)) == (EUserFilter.ShowPrimaryProviders | EUserFilter.ShowSecondaryProviders | EUserFilter.ShowStaff))
            {
                this.Text = "Select Provider/Staff";
            }
            else if ((filter & (EUserFilter.ShowPrimaryProviders | EUserFilter.ShowSecondaryProviders)) == (EUserFilter.ShowPrimaryProviders | EUserFilter.ShowSecondaryProviders))
            {
                this.Text = "Select Provider";
            }
            else if ((filter & EUserFilter.ShowPrimaryProviders) == EUserFilter.ShowPrimaryProviders)
            {
                this.Text = "Select Primary Provider";
            }
            else if ((filter & EUserFilter.ShowSecondaryProviders) == EUserFilter.ShowSecondaryProviders)
            {
                this.Text = "Select Secondary Provider";
            }
            else if ((filter & EUserFilter.ShowStaff) == EUserFilter.ShowStaff)
            {
                this.Text = "Select Staff Member";
            }

            if ((filter & EUserFilter.RequirePhone) == EUserFilter.RequirePhone)
            {
                this._phoneNumberLabel.Visible = true;
                // Shrinks the list to clear the label. With the designer sizes, 207 - (13 + 4) =
                // 190, so the list starting at y 2 now ends at 192, just above the label at y 194.
                this._providerListControl.Height = this._providerListControl.Height - (this._phoneNumberLabel.Height + 4);
            }
        }

        private void SelectProviderStaffForm_Load(object sender, EventArgs e)
        {
            Rallato.SettingsEngine.SettingsEngine.ApplySettingFile(this, "SelectProvider");
        }

        private void SelectProviderStaffForm_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this._defaultProviderId))
            {
                this._providerListControl.SetSelectedItemsFromString(_defaultProviderId);
            }
        }

        /// <summary>
        /// Because settings are saved only on OK, a cancelled dialog leaves the stored window
        /// settings untouched.
        /// </summary>
        private void SelectProviderStaffForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                Rallato.SettingsEngine.SettingsEngine.GenerateSettingFile(this, "SelectProvider");
            }
        }

        /// <summary>
        /// Marking every column editable makes a double-click raise CellEditStarting, which is the
        /// only row-activation signal used here. With ShowAll on, nothing is hooked and only the OK
        /// button confirms a choice.
        /// </summary>
        private void SetupDoubleClickSelection()
        {
            if (this._providerListControl.ShowAll == false)
            {
                this._providerListControl.CellEditStarting += new CellEditEventHandler(this.ProviderListControl_RowDoubleClicked);
                this._providerListControl.CellEditActivation = ObjectListView.CellEditActivateMode.DoubleClick;

                foreach (object item in this._providerListControl.Columns)
                {
                    (item as OLVColumn).IsEditable = true;
                }
            }
        }

        /// <summary>
        /// Cancelling the edit keeps any in-place editor from opening. Setting OK before Close lets
        /// LaunchReturnProvider read the current selection as the result.
        /// </summary>
        private void ProviderListControl_RowDoubleClicked(object sender, CellEditEventArgs e)
        {
            e.Cancel = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
