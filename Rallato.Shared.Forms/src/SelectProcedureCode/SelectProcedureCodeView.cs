/*
 * A WinForms view for a presenter that fills Categories and Codes and sets the two commands, while
 * the view relays user actions. Choosing a category runs SelectCategoryCommand. The OK button's
 * enabled state follows OkCommand.CanExecute, checked again when the command, the codes or the
 * selection change. OK and a double-click run the command only when it can execute, and the view
 * itself closes only through Cancel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rallato.Common.MVPCore.Commands;
using Rallato.Common.MVPCore.Forms;
using Rallato.Controls.Dave;

namespace Rallato.Shared.Forms.SelectProcedureCode
{
    /// <summary>
    /// The procedure code picker: a category list above the codes of the chosen category (code,
    /// description, category); OK runs the presenter's OK command once a code is selected.
    /// </summary>
    public class SelectProcedureCodeView : FormView, ISelectProcedureCodeView
    {
        private readonly ComboBox _categoryComboBox = new ComboBox();
        private readonly SearchBar _searchBar = new SearchBar();
        private readonly DaveControl _codeList = new DaveControl();
        private readonly Button _okButton = new Button();
        private readonly Button _cancelButton = new Button();
        /// <summary>
        /// Null until set, so a category change before then does nothing.
        /// </summary>
        private ICommand _selectCategoryCommand;
        private ICommand _okCommand;

        public SelectProcedureCodeView()
        {
            Text = "Select Procedure Code";
            ClientSize = new Size(520, 420);
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Label categoryLabel = new Label { Text = "&Category:", AutoSize = true, Location = new Point(8, 12) };
            _categoryComboBox.SetBounds(72, 8, 200, 21);
            _categoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Also fires when the Categories setter selects the first entry.
            _categoryComboBox.SelectedIndexChanged += (s, e) => _selectCategoryCommand?.Execute(null);
            _searchBar.SetBounds(284, 8, 228, 21);
            _searchBar.BoundControl = _codeList;
            _codeList.SetBounds(8, 36, 504, 342);
            _codeList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _codeList.MultiRowSelect = false;
            _codeList.HeaderStyle = ColumnHeaderStyle.Clickable;
            foreach (OLVColumn column in new[] { new OLVColumn("Code", "ADACode") { Width = 70 }, new OLVColumn("Description", "Description") { Width = 300 }, new OLVColumn("Category", "Category") { Width = 120 } })
            {
                column.IsEditable = false;
                _codeList.AllColumns.Add(column);
                _codeList.Columns.Add(column);
            }
            // Every selection change checks CanExecute again to enable or disable OK.
            _codeList.SelectionChanged += (s, e) => UpdateOkButton();
            _codeList.DoubleClick += (s, e) => RunOk();
            _okButton.Text = "OK";
            _okButton.SetBounds(356, 386, 75, 26);
            _okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _okButton.Click += (s, e) => RunOk();
            _cancelButton.Text = "Cancel";
            // OK has no DialogResult, so the view does not close itself on OK.
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.SetBounds(437, 386, 75, 26);
            _cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CancelButton = _cancelButton;
            Controls.AddRange(new Control[] { categoryLabel, _categoryComboBox, _searchBar, _codeList, _okButton, _cancelButton });
        }

        /// <summary>Shows the codes of the chosen category; given, it shows those of the current one.</summary>
        public ICommand SelectCategoryCommand
        {
            get { return _selectCategoryCommand; }
            set
            {
                // Setting the command runs it at once, even when it is set to null.
                _selectCategoryCommand = value;
                _selectCategoryCommand?.Execute(null);
            }
        }

        public ICommand OkCommand
        {
            get { return _okCommand; }
            set
            {
                _okCommand = value;
                // A new command or no command updates the OK button at once.
                UpdateOkButton();
            }
        }

        public IEnumerable<ProcedureCodeViewModel> Codes
        {
            get { return _codeList.Objects.Cast<ProcedureCodeViewModel>(); }
            set
            {
                // Replaces all rows, then checks the OK state again.
                _codeList.SetObjects(value);
                UpdateOkButton();
            }
        }

        /// <summary>The category names; the first is selected.</summary>
        public IEnumerable<string> Categories
        {
            get { return _categoryComboBox.Items.Cast<string>(); }
            set
            {
                _categoryComboBox.Items.Clear();
                if (value != null)
                    _categoryComboBox.Items.AddRange(value.Cast<object>().ToArray());
                // Selecting the first entry fires SelectedIndexChanged, so a category command
                // already set runs for it.
                if (_categoryComboBox.Items.Count > 0)
                    _categoryComboBox.SelectedIndex = 0;
            }
        }

        public ProcedureCodeViewModel SelectedCode
        {
            get { return _codeList.SelectedObject as ProcedureCodeViewModel; }
        }

        public string SelectedCategory
        {
            get { return _categoryComboBox.SelectedItem as string; }
        }

        private void UpdateOkButton()
        {
            // With no command, OK stays disabled.
            _okButton.Enabled = _okCommand != null && _okCommand.CanExecute(null);
        }

        private void RunOk()
        {
            // CanExecute is checked again because a double-click does not go through the button's
            // enabled state.
            if (_okCommand != null && _okCommand.CanExecute(null))
                _okCommand.Execute(null);
        }
    }
}
