/*
 * Holds the state and queries behind a patient selection form. PreviousPatients keeps a
 * recent-patient list with the newest at the front. SelectedPatient and SelectedAppointment wrap
 * the current record and pass its fields through. SelPatBizLogic builds parameterized SQL that
 * returns a window of patients around a search value, with ref flags telling the form whether that
 * window reaches the start or end of the table. It can also rewrite the search string. The list
 * classes give plain generic lists a named type for XML serialization.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Misc.SelectPatient;
using System.Text;
using System;
using Rallato.Persist;
using System.Windows.Forms;
using static Rallato.Shared.Forms.SelectPatientForm;
using Rallato.Common.Patient;
using Rallato.PORep.Admin;
using Rallato.PORep;

namespace Rallato.Shared.Forms
{
    public class PreviousPatients
    {
        //This is the SelectPatientForm recent list. 
        private PatientList _Members = new PatientList();

        public PatientList GetMembers()
        {
            // Returns the live list, so callers that change it change this history.
            return _Members;
        }

        public PatientIdList GetMembersId()
        {
            return new PatientIdList(_Members.Select(x => x.PatientId));
        }

        /// <summary>
        /// Archived records are ignored entirely; any other record first loses its old entry, so a
        /// patient appears at most once.
        /// </summary>
        public void AddPatientToPrevPatients(SelectPatientRecord rec)
        {
            if (rec.PatientStatus != EPatientStatus.Archived)
            {
                foreach (SelectPatientRecord record in _Members)
                {
                    if (rec.PatientId == record.PatientId)
                    {
                        _Members.Remove(record);
                        break;
                    }
                }

                // Keeps the list at 30 entries by dropping the oldest from the end before a
                // possible insert.
                if (_Members.Count >= 30)
                    _Members.RemoveAt(_Members.Count - 1);

                // Records with id 0 or guest status are not stored, though the trim above has
                // already run.
                if (rec.PatientId != 0 && rec.PatientStatus != EPatientStatus.Guest)
                {
                    _Members.Insert(0, rec);
                }
            }
        }
        public void ReverseList()
        {
            // Reverses in place, changing which end counts as most recent for later inserts.
            _Members.Reverse();
        }

        public void RemovePatientFromPrevPatients(int PatientID)
        {  // possibly this isn't needed, b/c this is done by default.

            // Only a patient found in the list triggers the message box and removal; an unknown id
            // does nothing.
            foreach (SelectPatientRecord record in _Members)
            {
                if (PatientID == record.PatientId)
                {  //Showing status of Archived status!
                    MessageBox.Show("The patient is Archived and cannot be selected.");
                    _Members.Remove(record);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the same live list as GetMembers whatever the mode flag is.
        /// </summary>
        public List<SelectPatientRecord> LoadUpPrevPatients(bool InFamilyMode)
        {
            return GetMembers();
        }
    }

    //---------------------------------------------------------------------------------
    [XmlRoot, XmlInclude(typeof(List<SelectPatientApptRecord>))]
    public class AppointmentList : List<SelectPatientApptRecord> { }

    //---------------------------------------------------------------------------------
    /// <summary>
    /// Tracks the currently selected appointment in the SelectPatientForm.
    /// </summary>
    internal class SelectedAppointment
    {
        #region Vars
        private SelectPatientApptRecord _Record;
        #endregion    

        #region Propertys
        public SelectPatientApptRecord Record
        {
            get { return _Record; }
            set
            {
                // A null value is replaced by an empty record, so the pass-through properties
                // below can always read Record.
                if (value != null)
                    _Record = value;
                else
                    _Record = new SelectPatientApptRecord();
            }
        }

        public int PatientID => Record.PatientID;
        public bool IsExistingPatient => Record.IsExistingPatient;
        public string LastName => Record.LastName;
        public string FirstName => Record.FirstName;
        public string MiddleName => Record.MiddleName;

        public DateTime Date => Record.Date;

        public int NewPatAddrID => Record.NewPatAddrId;
        #endregion

        #region Constructors
        public SelectedAppointment()
        {
            Record = new SelectPatientApptRecord();
        }

        public SelectedAppointment(int apptID)
        {
            Record = new SelectPatientApptRecord(apptID);
        }
        #endregion

        #region Methods
        public void Clear()
        {
            Record = new SelectPatientApptRecord();
        }
        #endregion
    }

    //---------------------------------------------------------------------------------
    [XmlRoot, XmlInclude(typeof(List<SelectPatientRecord>))]
    public class PatientList : List<SelectPatientRecord> { }

    //---------------------------------------------------------------------------------
    [XmlRoot, XmlInclude(typeof(List<int>))]
    public class PatientIdList : List<int>
    {
        public PatientIdList() { }

        public PatientIdList(IEnumerable<int> collection)
            : base(collection) { }
    }

    //---------------------------------------------------------------------------------
    /// <summary>
    /// Tracks the currently selected patient and associated properties in the SelectPatientForm.
    /// </summary>
    internal class SelectedPatient
    {
        #region Vars
        private SelectPatientRecord patientRecord;
        #endregion

        #region Fields
        public EntityCollection<SelectPatientRecord> FamilyMembers;
        #endregion

        #region Property
        public SelectPatientRecord Record
        {
            get { return patientRecord; }
            set
            {
                patientRecord = value;
                // Assigning a record also sets AddressRecord: loaded by id when AddressId is
                // positive, otherwise an empty one.
                if ((patientRecord != null) && (patientRecord.AddressId > 0))
                {
                    AddressRecord = new AddressRecord(patientRecord.AddressId);
                }
                else
                    AddressRecord = new AddressRecord();
            }
        }
        public AddressRecord AddressRecord { get; set; }

        /// <summary>
        /// Unlike SelectedAppointment, Record may be null here, and these pass-through properties
        /// then throw; check IsValid first.
        /// </summary>
        public EPatientStatus PatientStatus => Record.PatientStatus;
        public int PatientID => Record.PatientId;
        public int GuarID => Record.GuarantorId;
        public int FamilyID => Record.FamilyId;
        public bool IsHofH => Record.IsHeadOfHouse;

        /// <summary>
        /// Null name and chart fields are returned as empty strings so display code needs no null
        /// checks.
        /// </summary>
        public string ChartNumber => Record.ChartNumber != null ? Record.ChartNumber : string.Empty;
        public string PrefName => Record.PreferredName != null ? Record.PreferredName : string.Empty;
        public string LastName => Record.LastName != null ? Record.LastName : string.Empty;
        public string FirstName => Record.FirstName != null ? Record.FirstName : string.Empty;
        public string MiddleName => Record.MiddleName != null ? Record.MiddleName : string.Empty;

        public DateTime FirstVisit { get; set; }
        #endregion

        #region Constructors
        public SelectedPatient()
        {
            Record = new SelectPatientRecord();
            AddressRecord = new AddressRecord();
        }

        public SelectedPatient(int PatID)
        {
            // The Record setter already loads the address when AddressId is positive; the next
            // line loads it again from Record.AddressId either way.
            Record = new SelectPatientRecord(PatID);
            AddressRecord = new AddressRecord(Record.AddressId);
        }

        #endregion

        #region Properties
        public bool IsPatientArchived => PatientStatus == EPatientStatus.Archived;
        #endregion

        #region Methods
        public void LoadFamilyMembers()
        {
            // Replaces any earlier family list with a fresh load for the current FamilyID.
            FamilyMembers = SelectPatientRecord.LoadByFamily(FamilyID);

            //Sorting by the first name
            FamilyMembers.Sort(new ComparePatFirstName());
        }

        public bool IsValid
        {
            get
            {
                // Both a missing record and patient id 0, the empty-record default, count as no
                // selection.
                if ((patientRecord == null) || (patientRecord.PatientId == 0))
                    return false;
                return true;
            }
        }
        #endregion
    }

    //---------------------------------------------------------------------------------
    internal class ComparePatFirstName : IComparer<SelectPatientRecord>
    {
        public int Compare(SelectPatientRecord x, SelectPatientRecord y)
        {
            // Case-insensitive, so "anna" and "Anna" sort together.
            return string.Compare(x.FirstName, y.FirstName, true);
        }
    }

    /// <summary>
    /// Business logic for the SelectPatientForm.
    /// </summary>
    internal class SelPatBizLogic
    {
        /// <summary>
        /// Row limits for the TOP clauses of the lower and upper window queries.
        /// </summary>
        public const int LowerRange = 100;
        public const int UpperRange = 100;
        /// <summary>
        /// The list is built around the search position: up to LowerRange rows before it, in
        /// ascending order, then up to UpperRange rows from it onward. The two ref flags say
        /// whether the window reaches the start or end of the table. searchStr can be rewritten,
        /// for example by stripping phone formatting or adding a '%' wildcard.
        /// </summary>
        public static System.Collections.IList LoadPatientsUsingSearchCriteria(
    ref string searchStr,
    string searchStr2,
    SelectPatientForm.SearchByEnum searchType,
    bool IncludeArchivedPatients,
    bool GuarantorsOnly,
    ref bool CriteriaMatchesFirstRecordInDB,
    ref bool CriteriaMatchesLastRecordInDB)
        {
            List<SelectPatientRecord> patientsLower = new List<SelectPatientRecord>();
            List<SelectPatientRecord> patientsUpper = new List<SelectPatientRecord>();
            // Starts as an empty list so the method never returns null, even when no query runs or
            // nothing matches.
            System.Collections.IList retVal = new List<SelectPatientRecord>(); // avoid null reference exception
            var oConn = new Rallato.Persist.Core.Manager().CreateConnection();


            // need these while the control is going thru exceptions from the PO
            bool CriteriaMatchesFirstRecordInDBContinued = false;

            // Lower and upper queries share the same select list, join and filters, and differ
            // only in TOP count and search clause.
            String selectTextLower = " SELECT ";
            string selectTextLowerTOP = " TOP " + SelPatBizLogic.LowerRange.ToString() + " ";

            string selectTextUpper = " SELECT ";
            string selectTextUpperTOP = " TOP " + SelPatBizLogic.UpperRange.ToString() + " ";

            string selectAllProperities = " p.famid, p.GuarId, p.lastname, p.firstname, p.mi, p.prefname, p.chartnum, p.SSN, p.provid1, p.isheadofhouse, p.status, p.addrid, p.birthdate, p.workphone, p.fax, p.pager, p.otherphone, p.AutoModifiedTimeStamp, p.PatId, f.Phone ";
            string fromText =
                " FROM {oj admin.Patient p" +
                " LEFT OUTER JOIN Admin.Address f ON ( p.addrid = f.addrid )} ";
            // Each optional filter ends in " AND ", so a search clause must always be appended
            // after them.
            string whereText = " WHERE ";

            // Rows with status 4 are left out unless archived patients are wanted.
            string notArchivedText = " p.status <> 4 AND ";
            // A guarantor is a patient whose own id equals its guarantor id.
            string guarantorText = " p.patID = p.guarID AND ";

            // The lower-range queries sort descending so that TOP picks the rows nearest the
            // search value. They are turned back to ascending order when they are prepended.
            string baseSQLLast =
                " p.lastname < ? order by p.lastname desc ";
            string baseSQLFirst =
                " p.firstname < ? order by p.firstname desc ";
            string baseSQLLast2 =
                " p.lastname >= ? order by p.lastname asc ";
            string baseSQLFirst2 =
                " p.firstname >= ? order by p.firstname asc ";
            string baseSQLFirstWild =
                " p.firstname LIKE ? order by p.firstname asc ";
            string baseSQLPref =
                " p.prefname LIKE ? order by p.prefname asc ";
            string baseSQLChart =
                " p.chartnum LIKE ? order by p.chartnum asc ";
            string baseSQLPhone =
                " f.phone LIKE ? order by f.phone asc ";
            string baseSQLSSN =
                " p.ssn LIKE ? order by f.phone asc ";

            // Built before the switch because several cases append only a search clause to these
            // prefixes.
            StringBuilder baseStringLower = new StringBuilder();
            baseStringLower.Append(selectTextLower);
            baseStringLower.Append(selectTextLowerTOP);
            baseStringLower.Append(selectAllProperities);

            baseStringLower.Append(fromText);
            baseStringLower.Append(whereText);

            if (IncludeArchivedPatients == false)
                baseStringLower.Append(notArchivedText);

            if (GuarantorsOnly == true)
                baseStringLower.Append(guarantorText);

            StringBuilder baseStringUpper = new StringBuilder();
            baseStringUpper.Append(selectTextUpper);
            baseStringUpper.Append(selectTextUpperTOP);
            baseStringUpper.Append(selectAllProperities);

            baseStringUpper.Append(fromText);
            baseStringUpper.Append(whereText);

            if (IncludeArchivedPatients == false)
                baseStringUpper.Append(notArchivedText);

            if (GuarantorsOnly == true)
                baseStringUpper.Append(guarantorText);

            // populate patients list box based on search criteria
            switch (searchType)
            {
                case SelectPatientForm.SearchByEnum.LastName:
                    // With both names given, the named loaders return the result directly and no
                    // window or edge flags are computed; searchStr2 is the first name here.
                    if (searchStr2 != null)
                    {
                        // if we are in Add -> Family mode, and the first name is filled in
                        // then do a better location for the search position
                        if (GuarantorsOnly == true)
                            patientsUpper = (EntityCollection<SelectPatientRecord>)SelectPatientRecord.LoadByGuarantorName(searchStr2, searchStr);
                        else
                            patientsUpper = (EntityCollection<SelectPatientRecord>)SelectPatientRecord.LoadByName(searchStr2, searchStr);
                    }
                    else
                    {
                        // Lower query: up to 100 names strictly before the search value. Upper
                        // query: up to 100 from it onward.
                        baseStringLower.Append(baseSQLLast);
                        patientsLower = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(
                            baseStringLower.ToString(),
                            new SPParamTuple("@lastName", searchStr));

                        baseStringUpper.Append(baseSQLLast2);
                        patientsUpper = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(
                            baseStringUpper.ToString(),
                            new SPParamTuple("@lastName", searchStr));

                        // A window that starts and ends on the same last name may have been cut
                        // off inside that name, so every matching row is loaded instead.
                        if ((patientsUpper.Count > 0) &&
                            (patientsUpper[0].LastName == patientsUpper[patientsUpper.Count - 1].LastName))
                        {
                            // get count of records with this last name
                            StringBuilder baseSQLSameLast = new StringBuilder("SELECT COUNT(*) FROM admin.patient WHERE lastname = ?");
                            if (!IncludeArchivedPatients)
                            {
                                baseSQLSameLast.Append(" AND status <> 4");
                            }
                            // For example, 100 returned rows that are all "Smith" with 250 Smiths
                            // stored give nRecs 250, and the rerun asks for TOP 251.
                            int nRecs = Convert.ToInt32(oConn.ExecuteSQLScalarQuery(
                                baseSQLSameLast.ToString(),
                                new SPParamTuple("@lastName", patientsUpper[0].LastName)));

                            baseStringUpper.Clear();

                            baseStringUpper.Append(selectTextUpper);
                            baseStringUpper.Append(" TOP " + (nRecs + 1));
                            baseStringUpper.Append(selectAllProperities);

                            baseStringUpper.Append(fromText);
                            baseStringUpper.Append(whereText);

                            if (IncludeArchivedPatients == false)
                                baseStringUpper.Append(notArchivedText);

                            if (GuarantorsOnly == true)
                                baseStringUpper.Append(guarantorText);

                            baseStringUpper.Append(baseSQLLast2);
                            patientsUpper = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(
                                baseStringUpper.ToString(),
                                new SPParamTuple("@lastName", searchStr));

                            // Marks that the window was widened, which sets the end-of-table flag
                            // below.
                            CriteriaMatchesFirstRecordInDBContinued = true;
                        }

                        // No rows before the search value means the window starts at the first
                        // record. The window counts as reaching the end when it holds a single row
                        // or was widened for a shared name.
                        CriteriaMatchesFirstRecordInDB = ((patientsLower.Count == 0) ? true : false);
                        CriteriaMatchesLastRecordInDB = (((patientsUpper.Count == 1) || CriteriaMatchesFirstRecordInDBContinued) ? true : false);
                    }
                    break;
                case SelectPatientForm.SearchByEnum.FirstName:
                    // Here searchStr is the first name and searchStr2 the last name, so the
                    // arguments are passed in the same order as in the last-name case.
                    if (searchStr2 != null)
                    {
                        // if we are in Add -> Family mode, and the last name is filled in
                        // then do a better location for the search position
                        if (GuarantorsOnly == true)
                            patientsUpper = (EntityCollection<SelectPatientRecord>)SelectPatientRecord.LoadByGuarantorName(searchStr, searchStr2);
                        else
                            patientsUpper = (EntityCollection<SelectPatientRecord>)SelectPatientRecord.LoadByName(searchStr, searchStr2);
                    }
                    else
                    {
                        baseStringLower.Append(baseSQLFirst);
                        patientsLower = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(
                            baseStringLower.ToString(),
                            new SPParamTuple("@firstName", searchStr));

                        baseStringUpper.Append(baseSQLFirst2);
                        patientsUpper = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(
                            baseStringUpper.ToString(),
                            new SPParamTuple("@firstName", searchStr));

                        // Same-name overflow for first names reruns with no TOP limit, using LIKE
                        // on the shared first name, so every patient with that name is returned.
                        if ((patientsUpper.Count > 0) &&
                            (patientsUpper[0].FirstName == patientsUpper[patientsUpper.Count - 1].FirstName))
                        {
                            baseStringUpper.Clear();
                            // No TOP is added, so the rerun is limited only by the other filters.
                            baseStringUpper.Append(selectTextUpper);
                            baseStringUpper.Append(selectAllProperities);

                            baseStringUpper.Append(fromText);
                            baseStringUpper.Append(whereText);

                            if (IncludeArchivedPatients == false)
                                baseStringUpper.Append(notArchivedText);

                            if (GuarantorsOnly == true)
                                baseStringUpper.Append(guarantorText);

                            baseStringUpper.Append(baseSQLFirstWild);
                            patientsUpper = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(
                                baseStringUpper.ToString(),
                                new SPParamTuple("@firstName", patientsUpper[0].FirstName));

                            CriteriaMatchesFirstRecordInDBContinued = true;
                        }

                        CriteriaMatchesFirstRecordInDB = ((patientsLower.Count == 0) ? true : false);
                        CriteriaMatchesLastRecordInDB = (((patientsUpper.Count == 1) || CriteriaMatchesFirstRecordInDBContinued) ? true : false);
                    }
                    break;
                case SelectPatientForm.SearchByEnum.PreferredName:
                    baseStringUpper.Append(baseSQLPref);
                    // Prefix match: "Bo" becomes "Bo%". The caller receives the changed string
                    // through the ref parameter.
                    searchStr += "%";
                    patientsUpper = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(baseStringUpper.ToString(),
                        new SPParamTuple("@prefName", searchStr));
                    break;
                case SelectPatientForm.SearchByEnum.HomePhone:
                    // '?' is the user's unknown-digit mark; it becomes the SQL single-character
                    // wildcard before the formatting characters are dropped.
                    searchStr = searchStr.Replace('?', '_');
                    StringBuilder numbersOnly = new StringBuilder();
                    foreach (char c in searchStr)
                    {
                        if ((c != '(') &&
                            (c != ')') &&
                            (c != '-') &&
                            (c != ' '))
                        {
                            numbersOnly.Append(c);
                        }
                    }
                    searchStr = numbersOnly.ToString();
                    // A string with no characters left throws here. A pattern starting with an
                    // unknown digit goes to LoadByPhoneNumber.
                    if (searchStr[0] == '_')
                    {
                        patientsUpper = (EntityCollection<SelectPatientRecord>)SelectPatientRecord.LoadByPhoneNumber(searchStr);
                    }
                    else
                    {
                        // Otherwise every unknown digit matches any run of characters: "(555)
                        // 12?-4567" becomes "55512_4567", then "55512%4567".
                        searchStr = searchStr.Replace('_', '%');

                        baseStringUpper.Append(baseSQLPhone);
                        patientsUpper = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(baseStringUpper.ToString(),
                            new SPParamTuple("@phone", searchStr));
                    }
                    break;
                case SelectPatientForm.SearchByEnum.ChartNumber:
                    baseStringUpper.Append(baseSQLChart);
                    // Chart numbers are matched as prefixes, like preferred names.
                    searchStr += "%";
                    patientsUpper = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(baseStringUpper.ToString(),
                        new SPParamTuple("@chartnum", searchStr));
                    break;
                case SelectPatientForm.SearchByEnum.SSN:
                    // Only dashes are removed here, so "12?-34" becomes "12_34".
                    searchStr = searchStr.Replace('?', '_');
                    StringBuilder numbersOnlySSN = new StringBuilder();
                    foreach (char c in searchStr)
                    {
                        if (c != '-')
                        {
                            numbersOnlySSN.Append(c);
                        }
                    }
                    searchStr = numbersOnlySSN.ToString();
                    if (searchStr[0] == '_')
                    {
                        // This result goes straight to retVal; patientsUpper stays empty, so the
                        // merge below leaves it unchanged.
                        retVal = SelectPatientRecord.LoadBySSN(searchStr);
                    }
                    else
                    {
                        // With '_' turned into '%', "12_34" becomes "12%34", letting each unknown
                        // digit match any run of characters.
                        searchStr = searchStr.Replace('_', '%');

                        baseStringUpper.Append(baseSQLSSN);
                        patientsUpper = oConn.ExecuteSQLQuerySelect<SelectPatientRecord>(baseStringUpper.ToString(),
                            new SPParamTuple("@ssn", searchStr));
                    }
                    break;
            }

            // if a second search string was given and archived patients are not wanted,
            // remove the archived patients from the results
            if ((searchStr2 != null) && (IncludeArchivedPatients == false))
            {
                // Walks backward so RemoveAt does not shift rows that are still to be checked.
                int i = patientsUpper.Count;
                while (i-- > 0)
                {
                    if (patientsUpper[i].PatientStatus == EPatientStatus.Archived) // don't want archived patients, so remove
                    {
                        patientsUpper.RemoveAt(i);
                    }
                }
            }

            // add in a more of the bottom, if needed, in ascending order
            if (patientsLower.Count > 0)
                patientsUpper.InsertRange(0, Enumerable.Reverse(patientsLower));

            // convert back to IList
            if (patientsUpper.Count > 0)
                retVal = patientsUpper;

            // clean up
            if ((oConn != null) && (oConn.IsConnectionOpen() == true))
                oConn.Close();

            return retVal;
        }

        /// <summary>
        /// Converts a formatted phone number to its digits, using placeholders for anything else.
        /// </summary>
        /// <returns>Numeric part of a phone number with placeholders for unknown digits.</returns>
        public static string ConvertFormattedPhoneToDigitsAndPlaceholders(string formattedPhoneNumber)
        {
            // Drops formatting characters and turns each remaining character that is not a digit
            // into '_': "(555) 1A2-3456" becomes "5551_23456".
            string nums = string.Empty;
            foreach (char c in formattedPhoneNumber)
            {
                if ((c != '(') &&
                    (c != ')') &&
                    (c != '-') &&
                    (c != ' '))
                {
                    if (char.IsDigit(c) == true)
                        nums += c;
                    else
                        nums += '_';
                }
            }

            return nums;
        }
    }
}
