/*
 * Wraps a ClinicalNoteRecord so a patient's progress list can add, update, delete and reload a
 * clinical note through one interface. Each Db* method runs Validate first. It then calls the
 * record's own Insert, Update or Delete with the given connection, which may be null. On success
 * it keeps the patient's Progress.Items in step by adding the item, removing it, or raising an
 * info-changed event. Updates stop early when the record is not dirty or, unless forced, when the
 * stored row is stale. _forcedUpdate is set only around the DbUpdate call made inside
 * DbForcedUpdate.
 */
using System;
using System.Collections.Generic;
using Rallato.PORep.Progress;
using Rallato.Persist.Core;
using Rallato.Persist.Common;


namespace Rallato.POAssist.Progress.Items
{
	public class ClinicalNoteContainer : IProgressItemContainer, IPatientRelatedDBAware
	{
		/// <summary>
		/// Upper bound on Note length, checked by Validate on add and update; text of exactly 32000
		/// characters still passes.
		/// </summary>
		public const int MAX_NOTE_LENGTH = 32000;

		private ClinicalNoteRecord _clinical;

		/// <summary>
		/// True only while DbForcedUpdate runs its DbUpdate call, so that call skips the staleness
		/// check.
		/// </summary>
		private bool _forcedUpdate;

		public ClinicalNoteContainer(ClinicalNoteRecord record)
		{
			_clinical = record;
		}

		[Obsolete("extended for DTO serialization/de-serialization, should not be used directly")]
		public ClinicalNoteContainer()
		{
			_clinical = new ClinicalNoteRecord();
		}

		internal ClinicalNoteRecord ClinicalNoteRecord
		{
			get { return _clinical; }
		}

        public bool IsDirty
        {
            get { return _clinical.Dirty; }
            set { _clinical.Dirty = value; }
        }

        public int Key
		{
			get { return _clinical.Key; }
			// A key can be assigned only while the current key is 0; any later assignment throws,
			// even one with the same value.
			set
			{
				if (_clinical.Key == 0)
				{
					_clinical.Key = value;
				}
				else
				{
					throw new NotSupportedException("You can't change the key of an existing clinical note record");
				}
			}
		}

		public int PatientId
		{
			get { return _clinical.PatientId; }
			set { _clinical.PatientId = value; }
		}

        public DateTime ModifiedDate
        {
            get { return _clinical.ModifiedDate; }
        }

        public int SignatureId
        {
            get { return _clinical.SignatureId; }
            set 
            {
                // Only a real change stamps LockedDate with the server time from a new connection;
                // setting the same signature again leaves LockedDate as it was.
                if (_clinical.SignatureId != value)
                {
                    _clinical.SignatureId = value;
                    Manager man = new Manager();
                    _clinical.LockedDate = man.CreateConnection().GetServerTime();
                }
            }
        }

        public bool NoteIsLocked
        {
            get { return _clinical.NoteIsLocked; }
        }

        public bool NoteIsStale()
        {
            return NoteIsStale((IConnection)null);
        }

        public bool NoteIsStale(IConnection conn)
        {
            // With no connection given, a new one from Manager is used for the check.
            IConnection conToUse = (conn == null) ? Manager.GetNewConnection() : conn;
            // The connection refreshes the record's staleness flag, which is read on the next
            // line.
            conToUse.UpdateStalenessFlag(_clinical);
            return _clinical.DataIsStale;
        }

		public string ConvertToXML()
		{
			ClinicalNoteDTO clinicalNoteDTO = new ClinicalNoteDTO(this);
			return clinicalNoteDTO.ToXML();
		}

		public DBOpResult DbForcedUpdate(Patient patient)
		{
			return DbForcedUpdate((Connection)null, patient);
		}

		public DBOpResult DbForcedUpdate(Connection con, Patient patient)
		{
			_forcedUpdate = true;
			DBOpResult dbOpResult = DbUpdate(con, patient);
			_forcedUpdate = false;
			return dbOpResult;
		}

		public DBOpResult DbAdd(Patient patient)
		{
			return DbAdd((Connection)null, patient);
		}

		public DBOpResult DbAdd(Connection con, Patient patient)
		{
			DBOpResult dbOpResult = Validate(EValidationOperation.AddRecord, patient);
			if (dbOpResult.Result == EDBResult.Success)
			{
				// CreateDate takes the database server's time, from the given connection or from a
				// newly created one.
				if (con != null)
				{
					_clinical.CreateDate = con.GetServerTime();
				}
				else
				{
                    Manager man = new Manager();
					_clinical.CreateDate = man.CreateConnection().GetServerTime();
				}
				if ((_clinical).Insert(con))
				{
					// Re-reads the row by the key set during insert so _clinical holds the stored
					// values; that copy is kept only if its Key is nonzero, otherwise the inserted
					// object stays.
					ClinicalNoteRecord clinicalNoteRecord = new ClinicalNoteRecord(_clinical.Key);
					if (clinicalNoteRecord.Key != 0)
					{
						_clinical = clinicalNoteRecord;
					}
					dbOpResult.Result = EDBResult.Success;
					patient.Progress.Items.Add(this);
				}
				else
				{
					dbOpResult.Result = EDBResult.GenericOperationFailure;
				}
			}
			return dbOpResult;
		}

		public DBOpResult DbUpdate(Patient patient)
		{
			return DbUpdate((Connection)null, patient);
		}

		public DBOpResult DbUpdate(Connection con, Patient patient)
		{
			// A record that is not dirty returns SuccessWithInfo with NotDirty, with no validation
			// and no database write.
			if (!_clinical.Dirty)
			{
				return new DBOpResult(EDBResult.SuccessWithInfo) { AdditionalInformation = EDBAdditionalInformation.NotDirty };
			}
			DBOpResult dbOpResult = Validate(EValidationOperation.UpdateRecord, patient);
			if (dbOpResult.Result == EDBResult.Success)
			{
				// Unless forced, a stale row stops the write, so edits made elsewhere are not
				// overwritten; the caller gets ValidationFailedWithInfo with
				// RecordModifiedFromEditedCopy.
				if (!_forcedUpdate && NoteIsStale(con))
				{
					dbOpResult.Result = EDBResult.ValidationFailedWithInfo;
					dbOpResult.AdditionalInformation = EDBAdditionalInformation.RecordModifiedFromEditedCopy;
					dbOpResult.AdditionalInfoText = "Record changed on another workstation.";
					return dbOpResult;
				}
				if (_clinical.Update(con))
				{
					dbOpResult.Result = EDBResult.Success;
					// Tells listeners of the patient's progress list that this item changed.
					POAEventArgs pOAEventArg = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified)
					{
						ModifiedObjects = new object[] { this }
					};
					POAEventArgs pOAEventArg1 = pOAEventArg;
					patient.Progress.Items.OnInfoChanged(pOAEventArg1);
				}
				else
				{
					dbOpResult.Result = EDBResult.GenericOperationFailure;
				}
			}
			return dbOpResult;
		}

		public DBOpResult DbDelete(Patient patient)
		{
			return DbDelete((Connection)null, patient);
		}

		public DBOpResult DbDelete(Connection con, Patient patient)
		{
			DBOpResult dbOpResult = Validate(EValidationOperation.DeleteRecord, patient);
			if (dbOpResult.Result == EDBResult.Success)
			{
				if (_clinical.Delete(con))
				{
					dbOpResult.Result = EDBResult.Success;
					patient.Progress.Items.Remove(this);
				}
				else
				{
					dbOpResult.Result = EDBResult.GenericOperationFailure;
				}
			}
			return dbOpResult;
		}

        public DBOpResult Validate(EValidationOperation eOperation, Patient patient)
        {
            DBOpResult result = new DBOpResult(EDBResult.Success);

            // A null or invalid patient fails every operation, Reload included.
            if (patient == null || !patient.IsValid)
            {
                result.Result = EDBResult.GenericOperationFailure;
                return result;
            }
            switch (eOperation)
            {
                case EValidationOperation.AddRecord:
                case EValidationOperation.UpdateRecord:
                    {
                        // Both checks run; if both fail, the entry-date message replaces the
                        // length message because it is set second.
                        if (_clinical.Text.Length > MAX_NOTE_LENGTH)
                        {
                            result.Result = EDBResult.ValidationFailed;
                            result.AdditionalInfoText = "Note Execeedes Allowable Length";
                        }
                        if (_clinical.EntryDate == DateTime.MinValue)
                        {
                            result.Result = EDBResult.ValidationFailed;
                            result.AdditionalInfoText = "You must have set the entry date to update a record.";
                        }
                        break;
                    }
                case EValidationOperation.DeleteRecord:
                    {
                        if (NoteIsLocked)
                        {
                            result.Result = EDBResult.NotInValidStateForDeletion;
                            return result;
                        }
                        // Re-reads the stored row by key, so a signature already saved to the
                        // database blocks deletion even when the in-memory copy has no signature.
                        if (new ClinicalNoteRecord(_clinical.Key).SignatureId != 0)
                        {
                            result.Result = EDBResult.NotInValidStateForDeletion;
                            return result;
                        }
                    }
                    break;
            }
            return result;
        }

        public DBOpResult Reload(Patient patient)
        {
            return this.Reload(null, patient);
        }

        public DBOpResult Reload(Connection con, Patient patient)
        {
            // ReloadRecord has no case in the switch, so only the patient check applies here.
            var result = this.Validate(EValidationOperation.ReloadRecord, patient);
            if (result.Result != EDBResult.Success)
            {
                return result;
            }

            try
            {
                var cnRec = new ClinicalNoteRecord();
                // On success the freshly loaded record replaces _clinical and an info-changed
                // event is raised; if the load finds nothing, the item is dropped from the
                // patient's list.
                if (cnRec.Load<ClinicalNoteRecord>(_clinical.Key, con))
                {
                    _clinical = cnRec;
                    var eventArgs = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                        EPOAEventSpecifics.ExistingItemModified);
                    eventArgs.ModifiedObjects = new object[] { this };
                    patient.Progress.Items.OnInfoChanged(eventArgs);
                }
                else
                {
                    patient.Progress.Items.Remove(this);
                    result.Result = EDBResult.GenericOperationFailure;
                    Console.WriteLine("Unable to reload clinical note #" + _clinical.Key.ToString());
                    return result;
                }
            }
            catch (Exception e)
            {
                // A thrown exception leaves the item in the list and returns its message as
                // AdditionalInfoText.
                result.Result = EDBResult.GenericOperationFailure;
                result.AdditionalInfoText = e.Message;
                Console.WriteLine("Error Refreshing object : " + e.Message);
            }

            return result;
        }

        public long UniqueIdentifier
		{
			// The item type code sits in the upper 32 bits and the key in the lower bits, so Key
			// 42 gives (code << 32) + 42.
			get { return ((long)POACodes.ProgressItemType.ClinicalNote << 32) + _clinical.Key; }
		}

		public string Note
		{
			get { return _clinical.Text; }
			set 
			{
				// Assigning an equal string leaves the record untouched.
				if (_clinical.Text != value)
				{
					_clinical.Text = value;
				}
			}
		}

		public string ProviderId
		{
			get { return _clinical.ProviderId; }
			set 
			{
				// Only non-null values longer than three characters are stored; anything else,
				// such as "AB", is ignored silently and the previous value stays.
				if (value != null && value.Length > 3)
				{
					_clinical.ProviderId = value;
				}
			}
		}

		public DateTime CreateDate
        {
            get { return _clinical.CreateDate; }
        }

		public DateTime Date
		{
			get { return _clinical.EntryDate;}
			set { _clinical.EntryDate = value;}
		}

	}
}
