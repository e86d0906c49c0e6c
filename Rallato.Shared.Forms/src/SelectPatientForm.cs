/*
 * A modal patient picker with three tabs: patients found by a search, the appointments of a chosen
 * date, and the patients this user picked before. The static Launch overloads build the form for a
 * user and flavor, show it, and on OK load or reselect the Patient passed by ref. Search edits,
 * option changes and the archived check rerun the search through SelPatBizLogic. The appointment
 * list is read on the first visit to its tab and on each date change, while the previous-patients
 * list is refilled on each visit to its tab. OK takes the patient id from the selected row of the
 * current tab's list and records it in the user's PreviousPatients, which a static dictionary
 * keeps after the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRIVINO.Interfaces.Voice;
using Rallato.POAssist;
using Rallato.PORep.Misc.SelectPatient;
using Rallato.Shared.Nondb;

namespace Rallato.Shared.Forms
{
    /// <summary>
    /// The patient picker: search patients by last name, first name, preferred name, home phone,
    /// chart number or SSN, pick one from the day's appointments, or from the patients this user
    /// selected before.
    /// </summary>
    public class SelectPatientForm : Form
    {
        /// <summary>
        /// The order of these values matters: InitializeComponent uses each value's number as its
        /// index into the captions array and to place its radio button 24 pixels below the one
        /// before.
        /// </summary>
        public enum SearchByEnum
        {
            LastName,
            FirstName,
            PreferredName,
            HomePhone,
            ChartNumber,
            SSN
        }

        /// <summary>
        /// Guarantor changes the title and passes true as the guarantor flag of the search.
        /// </summary>
        public enum SelectPatientFormFlavor
        {
            Normal,
            Guarantor
        }

        public enum ReturnValueEnum
        {
            Successful,
            Canceled
        }

        /// <summary>
        /// These must match the order in which InitializeComponent adds the tab pages.
        /// </summary>
        private const int PatientsTab = 0;
        private const int AppointmentsTab = 1;
        private const int PreviousPatientsTab = 2;

        /// <summary>The previously selected patients of each user, newest first.</summary>
        private static readonly Dictionary<string, PreviousPatients> _previousPatientsByUser = new Dictionary<string, PreviousPatients>();
        /// <summary>
        /// Static, so the choice carries over to every later form in the process; the "always
        /// today" check box writes it.
        /// </summary>
        private static bool _alwaysStartWithToday = true;
        /// <summary>
        /// Set by each LoadAppointments; a new form opens on this date when the "always today"
        /// option is off.
        /// </summary>
        private static DateTime _lastApptDate = DateTime.Today;

        private readonly TabControl _tabs = new TabControl();
        private readonly TabPage _patientsPage = new TabPage("Patients");
        private readonly TabPage _appointmentsPage = new TabPage("Appointments");
        private readonly TabPage _previousPage = new TabPage("Previously Selected");
        private readonly ListView _previousList = new ListView();
        /// <summary>
        /// Lets SearchByOptionSet check the button of an option chosen from code rather than by a
        /// click.
        /// </summary>
        private readonly Dictionary<SearchByEnum, RadioButton> _searchByButtons = new Dictionary<SearchByEnum, RadioButton>();
        private readonly TextBox _searchTextBox = new TextBox();
        /// <summary>
        /// Shares the bounds of _searchTextBox; SearchByOptionSet keeps exactly one of the two
        /// visible.
        /// </summary>
        private readonly MaskedTextBox _maskSearchTextBox = new MaskedTextBox();
        private readonly Button _searchButton = new Button();
        private readonly CheckBox _includeArchivedCheckBox = new CheckBox();
        private readonly ListView _patientList = new ListView();
        private readonly DateTimePicker _apptDatePicker = new DateTimePicker();
        private readonly CheckBox _alwaysTodayCheckBox = new CheckBox();
        private readonly ListView _apptList = new ListView();
        private readonly Button _okButton = new Button();
        private readonly Button _cancelButton = new Button();
        private readonly Button _moreInfoButton = new Button();

        /// <summary>
        /// The entry of _previousPatientsByUser for this form's user, so every form opened for the
        /// same user id reads and changes the same list.
        /// </summary>
        private readonly PreviousPatients _previousPatients;
        private readonly SelectPatientFormFlavor _flavor;
        private SearchByEnum _searchBy = SearchByEnum.LastName;
        /// <summary>
        /// Set by the picker's DropDown and CloseUp events and by CalendarDateDropDown.
        /// </summary>
        private bool _calendarDroppedDown;

        /// <summary>The patient id chosen with OK; 0 while none.</summary>
        public int SelectedPatientId { get; private set; }

        public SelectPatientForm() : this(string.Empty, SelectPatientFormFlavor.Normal)
        {
        }

        /// <summary>
        /// A null user id is treated as empty. The voice handlers are added after
        /// InitializeComponent, so on a tab change the form's own handler fills the lists before
        /// the vocabulary is sent.
        /// </summary>
        public SelectPatientForm(string userId, SelectPatientFormFlavor flavor)
        {
            _flavor = flavor;
            userId = userId ?? string.Empty;
            if (!_previousPatientsByUser.TryGetValue(userId, out _previousPatients))
            {
                _previousPatients = new PreviousPatients();
                _previousPatientsByUser.Add(userId, _previousPatients);
            }
            InitializeComponent();
            Text = flavor == SelectPatientFormFlavor.Guarantor ? "Select Guarantor" : "Select Patient";
            InitializeVoice();
        }

        /// <summary>With voice software running, the form's vocabulary follows its activation and tab.</summary>
        private void InitializeVoice()
        {
            // With no voice provider, or one not initialized, the form gets no vocabulary
            // handlers.
            IVoiceProvider voice = VoiceDynLoad.vp;
            if (voice == null || !voice.VoiceIsInitialized())
                return;
            SelectPatientVoice patientVoice = new SelectPatientVoice();
            patientVoice.InjectSelectPatientForm(this);
            patientVoice.InjectVoiceSend(voice);
            Activated += patientVoice.SendVocab;
            Deactivate += patientVoice.UnloadVocab;
            _tabs.SelectedIndexChanged += patientVoice.SendVocab;
        }

        #region Launch

        /// <summary>
        /// Shows the picker. On OK <paramref name="patient"/> becomes the chosen patient and
        /// <paramref name="changed"/> tells whether it differs from the one passed in.
        /// </summary>
        public static void Launch(IWin32Window owner, ref Patient patient, ref bool changed, string userId, Rallato.Common.EPelneroModule module)
        {
            // Ignores the module argument and drops the result, starting with an empty search.
            ShowPicker(owner, ref patient, ref changed, userId, SelectPatientFormFlavor.Normal, string.Empty);
        }

        /// <summary>
        /// The numeric user id becomes its string form, so it shares the previous-patients list
        /// kept under that same string.
        /// </summary>
        public static ReturnValueEnum Launch(ref Patient patient, ref bool changed, int userId, Rallato.Common.EPelneroModule module)
        {
            return ShowPicker(null, ref patient, ref changed, userId.ToString(), SelectPatientFormFlavor.Normal, string.Empty);
        }

        /// <summary>
        /// No user id is given, so the previous-patients list used is the one kept for an empty id.
        /// </summary>
        public static ReturnValueEnum Launch(ref Patient patient, ref bool changed, string searchText, SelectPatientFormFlavor flavor)
        {
            return ShowPicker(null, ref patient, ref changed, string.Empty, flavor, searchText);
        }

        /// <summary>
        /// changed is reset first, so any cancel leaves it false. Setting a non-empty search text
        /// fires TextChanged, which runs the search before the dialog appears.
        /// </summary>
        private static ReturnValueEnum ShowPicker(IWin32Window owner, ref Patient patient, ref bool changed, string userId, SelectPatientFormFlavor flavor, string searchText)
        {
            changed = false;
            using (SelectPatientForm form = new SelectPatientForm(userId, flavor))
            {
                int previousId = patient == null ? 0 : patient.PatientId;
                form._searchTextBox.Text = searchText ?? string.Empty;
                if (form.ShowDialog(owner) != DialogResult.OK || form.SelectedPatientId == 0)
                    return ReturnValueEnum.Canceled;
                // An existing Patient object is reused through Select. With patient 12 passed in,
                // picking 12 gives changed false and picking 30 gives true; with null passed,
                // previousId is 0, so any pick gives true.
                if (patient == null) patient = new Patient(form.SelectedPatientId); else patient.Select(form.SelectedPatientId);
                changed = previousId != form.SelectedPatientId;
                return ReturnValueEnum.Successful;
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Each radio button's Tag holds its option, and its handler acts only when the button
        /// becomes checked, because unchecking the old button fires as well. The plain box searches
        /// on every text change, while the masked box has no such handler and is searched through
        /// the Search button or the archived check. Changing tabs loads appointments only while
        /// their list is empty and refills the previous list on each visit. Checking Last Name at
        /// the end runs SearchByOptionSet, and the date handler is added after the first date is
        /// set, so no appointments are read up front.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            ClientSize = new Size(620, 440);
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;

            _tabs.SetBounds(6, 6, 608, 390);
            _tabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _tabs.TabPages.Add(_patientsPage);
            _tabs.TabPages.Add(_appointmentsPage);
            _tabs.TabPages.Add(_previousPage);

            GroupBox searchByGroup = new GroupBox { Text = "Search By", Bounds = new Rectangle(6, 6, 150, 170) };
            string[] captions = { "&Last Name", "&First Name", "P&referred Name", "&Home Phone", "C&hart Number", "S&SN" };
            foreach (SearchByEnum searchBy in Enum.GetValues(typeof(SearchByEnum)))
            {
                RadioButton button = new RadioButton { Text = captions[(int)searchBy], Bounds = new Rectangle(10, 18 + 24 * (int)searchBy, 130, 22), Tag = searchBy };
                button.CheckedChanged += (s, e) =>
                {
                    if (((RadioButton)s).Checked)
                        SearchByOptionSet((SearchByEnum)((RadioButton)s).Tag);
                };
                _searchByButtons.Add(searchBy, button);
                searchByGroup.Controls.Add(button);
            }

            _searchTextBox.SetBounds(164, 12, 250, 22);
            _searchTextBox.TextChanged += (s, e) => SearchByButton_Click(s, e);
            _maskSearchTextBox.SetBounds(164, 12, 250, 22);
            _maskSearchTextBox.Visible = false;
            _maskSearchTextBox.PromptChar = '?';
            _searchButton.Text = "&Search";
            _searchButton.SetBounds(420, 11, 75, 24);
            _searchButton.Click += SearchByButton_Click;
            _includeArchivedCheckBox.Text = "Include &Archived";
            _includeArchivedCheckBox.SetBounds(164, 40, 200, 22);
            _includeArchivedCheckBox.CheckedChanged += SearchByButton_Click;

            SetUpList(_patientList, new Rectangle(164, 66, 430, 290), "Name", "Chart #", "Birthdate", "Home Phone", "Status");
            _patientList.DoubleClick += (s, e) => okButton_Click(s, e);
            _patientsPage.Controls.AddRange(new Control[] { searchByGroup, _searchTextBox, _maskSearchTextBox, _searchButton, _includeArchivedCheckBox, _patientList });

            _apptDatePicker.SetBounds(6, 10, 200, 22);
            _apptDatePicker.Format = DateTimePickerFormat.Long;
            _apptDatePicker.DropDown += (s, e) => _calendarDroppedDown = true;
            _apptDatePicker.CloseUp += (s, e) => _calendarDroppedDown = false;
            _alwaysTodayCheckBox.Text = "Always start with &today";
            _alwaysTodayCheckBox.SetBounds(220, 10, 200, 22);
            _alwaysTodayCheckBox.Checked = _alwaysStartWithToday;
            _alwaysTodayCheckBox.CheckedChanged += (s, e) => _alwaysStartWithToday = _alwaysTodayCheckBox.Checked;
            SetUpList(_apptList, new Rectangle(6, 40, 588, 316), "Time", "Name", "Chart #", "Provider", "Home Phone");
            _apptList.DoubleClick += (s, e) => okButton_Click(s, e);
            _appointmentsPage.Controls.AddRange(new Control[] { _apptDatePicker, _alwaysTodayCheckBox, _apptList });
            SetUpList(_previousList, new Rectangle(6, 6, 588, 350), "Name", "Chart #", "Birthdate", "Home Phone", "Status");
            _previousList.DoubleClick += (s, e) => okButton_Click(s, e);
            _previousPage.Controls.Add(_previousList);
            _tabs.SelectedIndexChanged += (s, e) =>
            {
                if (_tabs.SelectedIndex == AppointmentsTab && _apptList.Items.Count == 0)
                    LoadAppointments();
                else if (_tabs.SelectedIndex == PreviousPatientsTab)
                    FillPatientList(_previousList, _previousPatients.LoadUpPrevPatients(false));
            };

            _moreInfoButton.Text = "&More Info...";
            _moreInfoButton.SetBounds(6, 404, 100, 26);
            _moreInfoButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _moreInfoButton.Click += moreInfoButton_Click;
            _okButton.Text = "OK";
            _okButton.SetBounds(454, 404, 75, 26);
            _okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _okButton.Click += okButton_Click;
            _cancelButton.Text = "Cancel";
            _cancelButton.SetBounds(538, 404, 75, 26);
            _cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _cancelButton.Click += cancelButton_Click;
            CancelButton = _cancelButton;

            Controls.AddRange(new Control[] { _tabs, _moreInfoButton, _okButton, _cancelButton });
            _searchByButtons[SearchByEnum.LastName].Checked = true;
            _apptDatePicker.Value = _alwaysStartWithToday ? DateTime.Today : _lastApptDate;
            // The appointments are read when their tab is shown, and again for each date picked there.
            _apptDatePicker.ValueChanged += (s, e) => LoadAppointments();
            ResumeLayout(false);
        }

        /// <summary>
        /// Name columns are 160 pixels wide and all others 85.
        /// </summary>
        private static void SetUpList(ListView list, Rectangle bounds, params string[] columns)
        {
            list.Bounds = bounds;
            list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.MultiSelect = false;
            foreach (string column in columns)
                list.Columns.Add(column, column == "Name" ? 160 : 85);
        }

        #endregion

        #region Search

        /// <summary>Chooses what the search text is matched against.</summary>
        public void SearchByOptionSet(SearchByEnum searchBy)
        {
            _searchBy = searchBy;
            // When called from code, checking the button fires its handler, which calls this
            // method once more; by then the button is checked, so it does not recurse further.
            if (!_searchByButtons[searchBy].Checked)
                _searchByButtons[searchBy].Checked = true;
            // Phone and SSN use the masked box, the other options the plain box. The mask is set
            // even when hidden, for example "000-00-0000" for SSN.
            bool masked = searchBy == SearchByEnum.HomePhone || searchBy == SearchByEnum.SSN;
            _maskSearchTextBox.Mask = searchBy == SearchByEnum.SSN ? "000-00-0000" : "(000) 000-0000";
            _maskSearchTextBox.Visible = masked;
            _searchTextBox.Visible = !masked;
            // A new option does not rerun the search; it only shows the Patients tab and focuses
            // the visible box.
            SelectTab(PatientsTab);
            (masked ? (Control)_maskSearchTextBox : _searchTextBox).Focus();
        }

        /// <summary>The text searched for (masked fields keep '?' for the digits not typed).</summary>
        private string SearchText
        {
            get
            {
                // Plain text is trimmed. Masked text keeps prompts and literals: typing 555 into
                // the phone mask reads as "(555) ???-????".
                if (!_maskSearchTextBox.Visible)
                    return _searchTextBox.Text.Trim();
                // Set on each read, so the text has this shape whatever the setting was before.
                _maskSearchTextBox.TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
                return _maskSearchTextBox.Text;
            }
        }

        /// <summary>Fills the patient list from the search text and option.</summary>
        public void SearchByButton_Click(object sender, EventArgs e)
        {
            string searchText = SearchText;
            // A blank plain box, or an untouched mask such as "(???) ???-????", trims to nothing
            // and clears the list without a query.
            if (searchText.Trim('?', '(', ')', '-', ' ').Length == 0)
            {
                _patientList.Items.Clear();
                return;
            }
            string searchStr2 = null;
            if ((_searchBy == SearchByEnum.LastName || _searchBy == SearchByEnum.FirstName) && searchText.Contains(","))
            {
                // "Smith, John" searches by last name and first name together.
                string[] parts = searchText.Split(new[] { ',' }, 2);
                // Only the first comma splits. Searching by first name swaps the parts, so "Smith,
                // John" searches "John" as the first name and "Smith" as the last.
                searchText = parts[_searchBy == SearchByEnum.LastName ? 0 : 1].Trim();
                searchStr2 = parts[_searchBy == SearchByEnum.LastName ? 1 : 0].Trim();
            }
            bool atFirst = false, atLast = false;
            string criteria = searchText;
            // The archived check box and the guarantor flavor are passed on to the query.
            IList patients = SelPatBizLogic.LoadPatientsUsingSearchCriteria(ref criteria, searchStr2, _searchBy,
                _includeArchivedCheckBox.Checked, _flavor == SelectPatientFormFlavor.Guarantor, ref atFirst, ref atLast);
            FillPatientList(_patientList, patients.Cast<SelectPatientRecord>());
            // Matches against the text after the comma split, so the closest match is sought in
            // the chosen field only.
            SelectClosestMatch(searchText);
        }

        /// <summary>
        /// Each row's Tag holds its record, which SelectClosestMatch and SelectedRowPatientId read
        /// back. A MinValue birth date shows as blank.
        /// </summary>
        private static void FillPatientList(ListView list, IEnumerable<SelectPatientRecord> patients)
        {
            list.BeginUpdate();
            list.Items.Clear();
            foreach (SelectPatientRecord record in patients)
            {
                ListViewItem item = new ListViewItem(new[]
                {
                    SelectPatientRecord.Name_LFM(record),
                    record.ChartNumber,
                    record.BirthDate == DateTime.MinValue ? string.Empty : record.BirthDate.ToShortDateString(),
                    record.HomePhone,
                    record.StatusString
                }) { Tag = record };
                list.Items.Add(item);
            }
            list.EndUpdate();
        }

        /// <summary>Selects the first row whose searched field starts with the text (else the first row).</summary>
        private void SelectClosestMatch(string searchText)
        {
            if (_patientList.Items.Count == 0)
                return;
            foreach (ListViewItem item in _patientList.Items)
            {
                SelectPatientRecord record = (SelectPatientRecord)item.Tag;
                string field;
                switch (_searchBy)
                {
                    case SearchByEnum.LastName: field = record.LastName; break;
                    case SearchByEnum.FirstName: field = record.FirstName; break;
                    case SearchByEnum.PreferredName: field = record.PreferredName; break;
                    case SearchByEnum.ChartNumber: field = record.ChartNumber; break;
                    // Phone and SSN searches have no field to compare, so the null makes the first
                    // row match at once.
                    default: field = null; break;
                }
                if (field == null || field.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase))
                {
                    SelectListItem(_patientList, item.Index);
                    return;
                }
            }
            // When no row starts with the text, the first row is selected.
            SelectListItem(_patientList, 0);
        }

        /// <summary>Shows the patients this user selected before; returns how many.</summary>
        public int ActivatePreviouslySelectedPatients()
        {
            // Switching to this tab fires the handler that refills the list from PreviousPatients;
            // if the tab is already shown, the list stays as it was.
            SelectTab(PreviousPatientsTab);
            if (_previousList.Items.Count > 0)
            {
                SelectListItem(_previousList, 0);
                _previousList.Focus();
            }
            return _previousList.Items.Count;
        }

        /// <summary>Previously selected patients of the current user, newest first.</summary>
        public PreviousPatients PreviousPatients { get { return _previousPatients; } }

        #endregion

        #region Appointments

        /// <summary>
        /// The date part alone is stored and queried. Each row's Tag holds the appointment record
        /// used by SelectedRowPatientId.
        /// </summary>
        private void LoadAppointments()
        {
            _lastApptDate = _apptDatePicker.Value.Date;
            _apptList.BeginUpdate();
            _apptList.Items.Clear();
            foreach (SelectPatientApptRecord appt in SelectPatientApptRecord.LoadPatientApptInfoByDate(_apptDatePicker.Value.Date))
            {
                _apptList.Items.Add(new ListViewItem(new[]
                {
                    appt.AppointmentTime, appt.LastName + ", " + appt.FirstName, appt.ChartNumber, appt.Provider, appt.HomePhone
                }) { Tag = appt });
            }
            _apptList.EndUpdate();
        }

        /// <summary>Shows the appointments tab on its list; returns how many appointments it lists.</summary>
        public int ActivateSelectPatientByAppointment()
        {
            // Appointments are read here only if the tab was not already shown and its list is
            // empty. An existing selection is kept.
            SelectTab(AppointmentsTab);
            if (_apptList.Items.Count > 0)
            {
                if (_apptList.SelectedIndices.Count == 0)
                    SelectListItem(_apptList, 0);
                _apptList.Focus();
            }
            return _apptList.Items.Count;
        }

        public bool AlwaysStartWithToday()
        {
            return _alwaysTodayCheckBox.Checked;
        }

        public bool IsCalendarDroppedDown()
        {
            return _calendarDroppedDown;
        }

        /// <summary>Opens (or closes) the appointment date calendar.</summary>
        public void CalendarDateDropDown(bool dropDown)
        {
            SelectTab(AppointmentsTab);
            _apptDatePicker.Focus();
            // Alt+Down opens the focused picker's calendar and Esc closes it; keys are sent only
            // when the state differs, and the flag is then set directly.
            if (dropDown != _calendarDroppedDown)
                SendKeys.Send(dropDown ? "%{DOWN}" : "{ESC}");
            _calendarDroppedDown = dropDown;
        }

        public void CalendarDateSelectFromToday(int days)
        {
            // Negative days go back, so -1 is yesterday. A new value fires ValueChanged, which
            // reloads the appointments.
            _apptDatePicker.Value = DateTime.Today.AddDays(days);
        }

        public void CalendarDateSelectRelative(int days, int months, int years)
        {
            // Days are added first, then months, then years: from Jan 31, one month gives the last
            // day of February. Each change reloads the appointments.
            _apptDatePicker.Value = _apptDatePicker.Value.AddDays(days).AddMonths(months).AddYears(years);
        }

        #endregion

        #region Lists, tabs and keys

        public int GetCurrentTab()
        {
            return _tabs.SelectedIndex;
        }

        public void SelectTab(int index)
        {
            // An out-of-range index is ignored.
            if (index >= 0 && index < _tabs.TabCount)
                _tabs.SelectedIndex = index;
        }

        public bool IsSearchTextBoxSelected()
        {
            // Checks the tab and which box is visible, not where the focus is.
            return _tabs.SelectedIndex == PatientsTab && _searchTextBox.Visible;
        }

        public bool IsMaskSearchTextBoxSelected()
        {
            return _tabs.SelectedIndex == PatientsTab && _maskSearchTextBox.Visible;
        }

        /// <summary>Gives the focus to the list of the current tab; returns how many rows it lists.</summary>
        public int ActivateTopListControl()
        {
            ListView list = CurrentList;
            list.Focus();
            if (list.Items.Count > 0 && list.SelectedIndices.Count == 0)
                SelectListItem(list, 0);
            return list.Items.Count;
        }

        /// <summary>Types spoken text into the search box.</summary>
        public void SendVoiceKey(string text)
        {
            // SelectedText replaces any selected text, or inserts at the caret.
            if (_maskSearchTextBox.Visible)
            {
                _maskSearchTextBox.Focus();
                _maskSearchTextBox.SelectedText = text;
            }
            else
            {
                _searchTextBox.Focus();
                _searchTextBox.SelectedText = text;
            }
        }

        private ListView CurrentList
        {
            // Any tab other than Appointments or Previously Selected maps to the patient list.
            get { return _tabs.SelectedIndex == AppointmentsTab ? _apptList : _tabs.SelectedIndex == PreviousPatientsTab ? _previousList : _patientList; }
        }

        private static void SelectListItem(ListView list, int index)
        {
            // Callers must pass an existing row; each of them checks that the list is not empty
            // first.
            list.SelectedIndices.Clear();
            list.Items[index].Selected = true;
            list.Items[index].Focused = true;
            list.Items[index].EnsureVisible();
        }

        /// <summary>Moves the selection of the current list by this many rows; false when it cannot.</summary>
        public bool ListMove(int count)
        {
            ListView list = CurrentList;
            if (list.Items.Count == 0)
                return false;
            // No selection counts as row 0. With 10 rows and row 8 selected, moving 5 clamps to
            // row 9; from row 9, moving 5 is still row 9, so it returns false.
            int current = list.SelectedIndices.Count > 0 ? list.SelectedIndices[0] : 0;
            int target = Math.Max(0, Math.Min(list.Items.Count - 1, current + count));
            if (target == current && list.SelectedIndices.Count > 0)
                return false;
            SelectListItem(list, target);
            return true;
        }

        /// <summary>Moves the selection a page (the rows shown) up or down.</summary>
        public bool ListPage(int pages)
        {
            ListView list = CurrentList;
            if (list.Items.Count == 0)
                return false;
            int rowHeight = list.GetItemRect(0).Height;
            // A page is the rows that fit, less one, and at least 1: a 300-pixel list with
            // 17-pixel rows gives 300/17 - 1 = 16. A zero row height falls back to 10. True is
            // returned even if ListMove could not move.
            int rowsShown = Math.Max(1, rowHeight == 0 ? 10 : list.ClientSize.Height / rowHeight - 1);
            ListMove(pages * rowsShown);
            return true;
        }

        public bool ListTop()
        {
            ListView list = CurrentList;
            if (list.Items.Count == 0)
                return false;
            SelectListItem(list, 0);
            return true;
        }

        public bool ListBottom()
        {
            ListView list = CurrentList;
            if (list.Items.Count == 0)
                return false;
            SelectListItem(list, list.Items.Count - 1);
            return true;
        }

        #endregion

        #region Buttons

        /// <summary>The patient id of the selected row of the current list (0 when none).</summary>
        private int SelectedRowPatientId
        {
            get
            {
                ListView list = CurrentList;
                if (list.SelectedItems.Count == 0)
                    return 0;
                // Patient and previous rows hold SelectPatientRecord, appointment rows
                // SelectPatientApptRecord. An appointment not tied to an existing patient gives 0.
                object tag = list.SelectedItems[0].Tag;
                SelectPatientRecord record = tag as SelectPatientRecord;
                if (record != null)
                    return record.PatientId;
                SelectPatientApptRecord appt = tag as SelectPatientApptRecord;
                return appt != null && appt.IsExistingPatient ? appt.PatientID : 0;
            }
        }

        public void okButton_Click(object sender, EventArgs e)
        {
            // Also runs on a double-click in any list. With no patient it shows a message and the
            // form stays open.
            int patientId = SelectedRowPatientId;
            if (patientId == 0)
            {
                MessageBox.Show(this, "Please select a patient.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SelectedPatient selected = new SelectedPatient(patientId);
            // An archived patient picked while archived ones are not included is dropped from the
            // previous list, and the form stays open with no message.
            if (selected.IsPatientArchived && !_includeArchivedCheckBox.Checked)
            {
                _previousPatients.RemovePatientFromPrevPatients(patientId);
                return;
            }
            _previousPatients.AddPatientToPrevPatients(selected.Record);
            SelectedPatientId = patientId;
            DialogResult = DialogResult.OK;
            Close();
        }

        public void cancelButton_Click(object sender, EventArgs e)
        {
            // Clearing the id makes ShowPicker report Canceled.
            SelectedPatientId = 0;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>Opens More Information on the selected patient; a patient chosen there is selected here.</summary>
        public void moreInfoButton_Click(object sender, EventArgs e)
        {
            int patientId = SelectedRowPatientId;
            if (patientId == 0)
                return;
            // A positive result replaces the patient list with that one patient, selects it and
            // shows the Patients tab.
            int chosen = MoreInformationForm.Launch(this, patientId, true);
            if (chosen > 0)
            {
                FillPatientList(_patientList, new[] { new SelectPatientRecord(chosen) });
                SelectListItem(_patientList, 0);
                SelectTab(PatientsTab);
            }
        }

        #endregion
    }
}
