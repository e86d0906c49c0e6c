using System;
using System.Collections.Generic;
using Rallato.Common.Patient;
using Rallato.Persist.Core;
using Rallato.PORep;

namespace Rallato.POAssist.Appointments
{
    /// <summary>
    /// Represents a single appointment of a given patient.
    /// </summary>
    public class Appointment
    {
        private ApptRecord _record;

        /// <summary>
        /// Constructor.
        /// </summary>
        private Appointment(ApptRecord useme)
        {
            _record = useme;
        }

        /// <summary>
        /// Loads the appointments for the given patient.
        /// </summary>
        internal static List<Appointment> LoadForPatient(Connection con, Patient pat)
        {
            List<Appointment> retList = new List<Appointment>();

            // A null or invalid patient gives an empty list, not an error.
            if (pat != null && pat.IsValid)
            {
                foreach (ApptRecord rec in 
                    ApptRecord.GetAppointmentsForPatient(con, pat.PatientId))
                {
                    retList.Add(new Appointment(rec));
                }
            }
            return retList;
        }

        /// <summary>
        /// Property Bag
        /// 
        /// The appointment date.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return _record.ApptDate;
            }
        }

        /// <summary>
        /// The procedure ids for this appointment.
        /// </summary>
        public List<int> ProcedureIds
        {
            get
            {
                List<int> idList = new List<int>();
                // Twenty procedure slots; zero marks an empty slot and is left out, keeping slot
                // order.
                if (_record.CodeId1 != 0) 
                {
                    idList.Add(_record.CodeId1);
                }
                if (_record.CodeId2 != 0) 
                {
                    idList.Add(_record.CodeId2);
                }
                if (_record.CodeId3 != 0) 
                {
                    idList.Add(_record.CodeId3);
                }
                if (_record.CodeId4 != 0) 
                {
                    idList.Add(_record.CodeId4);
                }
                if (_record.CodeId5 != 0) 
                {
                    idList.Add(_record.CodeId5);
                }
                if (_record.CodeId6 != 0) 
                {
                    idList.Add(_record.CodeId6);
                }
                if (_record.CodeId7 != 0) 
                {
                    idList.Add(_record.CodeId7);
                }
                if (_record.CodeId8 != 0) 
                {
                    idList.Add(_record.CodeId8);
                }
                if (_record.CodeId9 != 0) 
                {
                    idList.Add(_record.CodeId9);
                }
                if (_record.CodeId10 != 0) 
                {
                    idList.Add(_record.CodeId10);
                }
                if (_record.CodeId11 != 0) 
                {
                    idList.Add(_record.CodeId11);
                }
                if (_record.CodeId12 != 0) 
                {
                    idList.Add(_record.CodeId12);
                }
                if (_record.CodeId13 != 0) 
                {
                    idList.Add(_record.CodeId13);
                }
                if (_record.CodeId14 != 0) 
                {
                    idList.Add(_record.CodeId14);
                }
                if (_record.CodeId15 != 0) 
                {
                    idList.Add(_record.CodeId15);
                }
                if (_record.CodeId16 != 0) 
                {
                    idList.Add(_record.CodeId16);
                }
                if (_record.CodeId17 != 0) 
                {
                    idList.Add(_record.CodeId17);
                }
                if (_record.CodeId18 != 0) 
                {
                    idList.Add(_record.CodeId18);
                }
                if (_record.CodeId19 != 0) 
                {
                    idList.Add(_record.CodeId19);
                }
                if (_record.CodeId20 != 0) 
                {
                    idList.Add(_record.CodeId20);
                }
                return idList;
            }
        }

        /// <summary>
        /// Refreshes the patient data on the appointment.  An appointment
        /// contains patient information, including the name and phone
        /// number and so on.  Initially this data can be a bit stale, so this
        /// call is used to refresh the data so that it is accurate.
        /// </summary>
        public bool RefreshPatientData()
        {
            // A null connection is passed through to the refresh and update calls.
            return RefreshPatientData(null);
        }

        /// <summary>
        /// Refreshes the patient data on the appointment.
        /// </summary>
        public bool RefreshPatientData(Connection con)
        {
            try
            {
                bool Changed = false;
    
                Patient pat = new Patient(_record.PatientId);
    
                pat.Refresh(con);
                pat.Address.Refresh(con);
    
                // Name changes that differ only in case do not count as changes.
                if (!pat.Name_LFM.Equals(_record.PatientName,
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    _record.PatientName = pat.Name_LFM;
                    Changed = true;
                }
                // A phone change saves immediately; a name change saves below, so both changing
                // can update twice.
                if (!pat.Address.Phone.Equals(_record.Phone))
                {
                    _record.Phone = pat.Address.Phone;
                    _record.Update(con);
                }
                if (Changed)
                {
                    _record.Update(con);
                }
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// This class allows the user to list the patient's appointments. Use the
    /// Refresh method to fetch the data.
    /// </summary>
    public class PatientAppointments : IPOAssist
    {
        private List<Appointment> _appointments;
        private Patient _patient;

        /// <summary>
        /// Constructor
        /// </summary>
        public PatientAppointments(Patient patient)
        {
            _patient = patient;
        }

        /// <summary>
        /// Property Bag - The list of appointments for a given patient.
        /// </summary>
        public List<Appointment> Appointments
        {
            get
            {
                // Loaded on first read with no connection; Clear resets it so the next read
                // reloads.
                if (_appointments == null)
                {
                    _appointments = Appointment.LoadForPatient(
                        null, _patient);
                }
                return _appointments;
            }
        }

        /// <summary>
        /// Clears the data currently held in memory.  If the data is dirty,
        /// the data will not be saved.
        /// </summary>
        public void Clear(bool FireClearEvent)
        {
            // A handler may cancel the clear through the changing event; without the event flag
            // the list is cleared with no notice.
            if (FireClearEvent)
            {
                POAssistCancelEventArgs args = new POAssistCancelEventArgs();
                OnInfoChanging(args);
                if (args.Cancel)
                    return;
            }

            _appointments = null;

            if (FireClearEvent)
            {
                OnInfoChanged(new POAEventArgs(
                    EInfoChangedReason.ObjectCleared));
            }
        }

        /// <summary>
        /// Refreshes the data from the database.  If the data is dirty, it will not be
        /// saved before the data is refreshed.
        /// </summary>
        public void Refresh()
        {
            Refresh(null);
        }
        /// <summary>
        /// Refreshes the data from the database.  If the data is dirty, it will not be
        /// saved before the data is refreshed.
        /// </summary>
        public void Refresh(Connection con)
        {
            // Reloads unconditionally and raises the refreshed event, with no changing event and
            // no chance to cancel.
            _appointments = 
                Appointment.LoadForPatient(con, _patient);
            OnInfoChanged(new POAEventArgs(
                EInfoChangedReason.ObjectRefreshed));
        }

        /// <summary>
        /// Refreshes the patient data on all appointments.  An appointment
        /// contains patient information, including the name and phone
        /// number and so on.  Initially this data can be a bit stale, so this
        /// call is used to refresh the data so that it is accurate.
        /// </summary>
        public void RefreshPatientData()
        {
            RefreshPatientData(null);
        }
        /// <summary>
        /// Refreshes the patient data on all appointments.
        /// </summary>
        public void RefreshPatientData(Connection con)
        {
            // Reading Appointments may load the list first; each appointment's result is ignored,
            // so one failure does not stop the others.
            foreach (Appointment Appt in Appointments)
            {
                Appt.RefreshPatientData(con);
            }
        }

        #region IPOAssistInfoChanged Members

        public event InfoChanged InfoChangedEvent;

        public void OnInfoChanged(POAEventArgs e)
        {
            if (InfoChangedEvent != null)
            {
                InfoChangedEvent(this, e);
            }
        }

        #endregion

        #region IPOAssistInfoChanging Members

        public event CancelablePOAssistEventHandler InfoChangingEvent;

        public void OnInfoChanging(POAssistCancelEventArgs e)
        {
            // Handler exceptions are written to the console and swallowed, so Cancel keeps
            // whatever the handler set before failing.
            try
            {
                if (InfoChangingEvent != null)
                {
                    InfoChangingEvent(this, e);
                }
            }
            catch (Exception eatIt)
            {
                System.Console.WriteLine("Exception in Changing Referral Item: " +
                    eatIt.ToString());
            }
        }

        #endregion
    }
}
