/*
 * Runs a modal dialog that lists cached procedure codes, grouped by category and collapsed at
 * first. The constructor loads and sorts the category records, which turn numeric group keys into
 * category titles. On load, saved layout settings are applied before the rows are filled; on
 * close, they are written back under the same name. Each selection change stores the selected
 * row's text, and Launch returns that text only when the dialog ends with OK. Typing in the search
 * bar selects the first row if nothing is selected, so Enter can confirm a code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Rallato.Controls.Dave;
using Rallato.POAssist;
using Rallato.PORep;
using Rallato.Persist;
using Rallato.PORep.Misc;
using Rallato.SettingsEngine;

namespace Rallato.Shared.Forms.SelectProcedureCode
{
    public partial class SelectProcedureCodeForm : Form, ISettingEngineAware
    {
        /// <summary>
        /// Sorted category records, loaded once in the constructor and searched by
        /// LookupCategoryByID to title the groups.
        /// </summary>
        private EntityCollection<ProcCodeCatRecord> _ProcCategories;
        /// <summary>
        /// Holds the last selected row's text; it stays null until a row is selected.
        /// </summary>
        private string _procCode;

        public SelectProcedureCodeForm()
        {
            InitializeComponent();

            _ProcCategories = EntityCollection<ProcCodeCatRecord>.LoadAll();
            _ProcCategories.Sort();

            _daveControl.ShowGroups = true;

            // Both columns share one key getter and one title converter, so grouping by either
            // column gives the same category groups.
            _descriptionColumn.GroupKeyGetter = new GroupKeyGetterDelegate(IndividualGroupKeyGetterDelegate);
            _descriptionColumn.GroupKeyToTitleConverter = new GroupKeyToTitleConverterDelegate(IndividualGroupKeyToTitleConverter);
            _descriptionColumn.Groupable = true;

            _ProcCodeColumn.GroupKeyGetter = new GroupKeyGetterDelegate(IndividualGroupKeyGetterDelegate);
            _ProcCodeColumn.GroupKeyToTitleConverter = new GroupKeyToTitleConverterDelegate(IndividualGroupKeyToTitleConverter);
            _ProcCodeColumn.Groupable = true;
        }

        /// <summary>
        /// The unboxing cast needs a boxed short, which IndividualGroupKeyGetterDelegate supplies.
        /// </summary>
        internal string IndividualGroupKeyToTitleConverter(object groupKey)
        {
            return LookupCategoryByID((short)groupKey);
        }

        internal object IndividualGroupKeyGetterDelegate(object rowObj)
        {
            // The category is cast to short so the boxed key can be unboxed as short by the title
            // converter; a boxed int would throw there. Rows must be ProcedureCodeRecord
            // instances, or this cast throws.
            short d = (short)((ProcedureCodeRecord)rowObj).Category;
            return d;
        }

        #region ISettingEngineAware members

        /// <summary>
        /// Restores the form's saved layout; info is not read.
        /// </summary>
        public void ApplySavedSettings(SettingInfo info, SettingsArray settings)
        {
            settings.ApplyFormInfo(this);
        }

        public SettingsArray GetSaveSettings()
        {
            // Only the form's own info goes into the saved settings.
            SettingsArray retVal = new SettingsArray();

            retVal.AddFormInfo(this, true);

            return retVal;
        }
        #endregion

        private void Populate()
        {
            _daveControl.SetObjects(RallatoSysCache.ProcedureCodes.ProcedureCodesAndCondtions);
        }

        #region Event Handlers

        private void SelectProcedureCodeForm_Load(object sender, System.EventArgs e) {
            // Settings are applied before rows exist, under the same "SelProcCode" name that
            // FormClosed writes.
            SettingsEngine.SettingsEngine.ApplySettingFile(this, "SelProcCode");

            Populate();
            // Every group is collapsed, so the user first sees only category titles.
            if (_daveControl.OLVGroups != null) {
                for (int i = 0; i < _daveControl.OLVGroups.Count; i++) {
                    _daveControl.OLVGroups[i].Collapsed = true;
                }
            }

        }

        private void SelectProcedureCodeForm_FormClosed(object sender, FormClosedEventArgs e) {
            SettingsEngine.SettingsEngine.GenerateSettingFile(this, "SelProcCode");
        }

        /// <summary>
        /// Disposes the form before returning. It returns an empty string unless the result is OK;
        /// choosing OK before any row was selected returns null.
        /// </summary>
        public static string Launch() {
            string retval;

            using( SelectProcedureCodeForm form = new SelectProcedureCodeForm()) {
                retval = string.Empty;
                DialogResult result = form.ShowDialog();
                if( DialogResult.OK == result ) {
                   retval = form._procCode;
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns the description of the last category whose DefId matches, or an empty string if
        /// none does. When ids repeat, the later record in the sorted collection wins.
        /// </summary>
        private string LookupCategoryByID(short defID) {

            string retval = string.Empty;

            IEnumerable<ProcCodeCatRecord> recs = _ProcCategories.Where(p => p.DefId == defID); //match results
            foreach(ProcCodeCatRecord cat in recs) {
                retval = cat.Description;

            }

            return retval;
        }

       

        private void IfNoSelectionSelectFirstItem() {
          // Selects row 0 only when nothing is selected and the list has rows, so an existing
          // selection is kept.
          if( _daveControl.SelectedObjects.Count == 0 && _daveControl.GetItemCount() > 0 ) {
             _daveControl.SelectedIndex = 0;
          }
        }
        #endregion

        private void _daveControl_SelectionChanged(object sender, System.EventArgs e) {
            // When the selection is cleared, the item is null and the earlier code stays stored.
            if( _daveControl.SelectedItem != null ) {
              _procCode = _daveControl.SelectedItem.Text;
            }
        }

        private void searchBar_CueTextChanged(object sender, System.EventArgs e) {
          // An empty search text leaves the selection unchanged.
          if( searchBar.Text != string.Empty ) {
            IfNoSelectionSelectFirstItem();
          }
        }
    }
}
