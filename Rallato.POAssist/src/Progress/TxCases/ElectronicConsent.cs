using System;
using Rallato.Persist.Core;
using Rallato.Persist.Common;
using Rallato.Common.Progress;
using Rallato.PORep.Consents;
using Rallato.PORep.Signature;

namespace Rallato.POAssist.Progress.TxCases
{
	/// <summary>
	/// An electronic consent is an electronic doument that contains a date stamped signature for either the
	/// practice or patient, or, when both forms of a signature are present, both patient, practice and date time information.
	/// </summary>
	public abstract class ElectronicConsent : IDBAware
	{
		public bool ShowPracticeSignature { get; set; } = true;
		/// <summary>
		/// Practice consent information for this consent
		/// </summary>
		private ConsentFormRecord _consentFormRecord;
		
		/// <summary>
		/// Database record for the consent
		/// </summary>
		private SignedConsentRecord _signedConsentRecord;
		
		/// <summary>
		/// Database record for Patient signature
		/// </summary>
		private SignatureRecord _patientSignature;
		
		/// <summary>
		/// Database record for Practice signature
		/// </summary>
		private SignatureRecord _practiceSignature;
		
		/// <summary>
		/// A RTF document representing this consent
		/// </summary>
		private string _rtfString = string.Empty;
		
		/// <summary>
		/// The form record is loaded from the consent's form id when this is built, so scr must not
		/// be null.
		/// </summary>
		protected ElectronicConsent(SignedConsentRecord scr)
		{
			_signedConsentRecord = scr;
			_consentFormRecord = new ConsentFormRecord(scr.ConsentFormId);
		}
		
		public bool IsValid
		{
			get
			{
				// A consent with no type, or one not yet saved, is never valid. Update validation
				// relies on this.
				if(_signedConsentRecord.eConsentType == EConsentType.None || IsNew)
				{
					return false;
				}
				return true;
			}
		}
		
		public string FormName
		{
			get
			{
				return _consentFormRecord.Name;
			}
			
			set
			{
				_consentFormRecord.Name = value;
			}
		}
		
		public string FormText
		{
			get
			{
				return _consentFormRecord.Text;
			}
		}

		public bool ExcludeProcedureCodeText
		{
			get { return _consentFormRecord.ExcludeProcCode; }
		}
		
		public string RtfString
		{
			get
			{
				return _rtfString;
			}
			
			set
			{
				_rtfString = value;
			}
		}
		
		public virtual EConsentType ConsentType
		{
			get
			{
				return _signedConsentRecord.eConsentType;
			}
		}
		
		public SignatureRecord PatientSignature
		{
			get
			{
				// The signature record is loaded lazily by id and cached. It stays null while the
				// id is 0.
				if(_patientSignature == null && _signedConsentRecord.PatientSignatureId != 0)
				{
					_patientSignature = new SignatureRecord(_signedConsentRecord.PatientSignatureId);
				}
				
				return _patientSignature;
			}
			
			set
			{
				// A patient signature can be set only once, and never to null. A second set throws
				// even if it is the same object.
				if(_signedConsentRecord.PatientSignatureId != 0 || value == null)
				{
					throw new NotSupportedException("A signature cannot be changed once applied");
				}
				_patientSignature = value;
				
				// An unsaved signature has id 0, so the id is copied later, by
				// AddSignatureRecords, once it has been inserted.
				if(_patientSignature.SignatureId != 0)
				{
					_signedConsentRecord.PatientSignatureId = _patientSignature.SignatureId;
				}
			}
		}
		
		public SignatureRecord PraticeSignature
		{
			get
			{
				if(_practiceSignature == null && _signedConsentRecord.PraticeSignatureId != 0)
				{
					_practiceSignature = new SignatureRecord(_signedConsentRecord.PraticeSignatureId);
				}
				
				return _practiceSignature;
			}
			
			set
			{
				// Setting the same practice signature again is ignored. Any other change after one
				// is applied throws.
				if(value != _practiceSignature)
				{
					if(_signedConsentRecord.PraticeSignatureId != 0 || value == null)
					{
						throw new NotSupportedException("A signature cannot be changed once applied");
					}
					_practiceSignature = value;
					
					if(_practiceSignature.SignatureId != 0)
					{
						_signedConsentRecord.PraticeSignatureId = _practiceSignature.SignatureId;
					}
				}
			}
		}
		
		public string Note
		{
			get
			{
				return _signedConsentRecord.Note;
			}

			set
			{
				_signedConsentRecord.Note = value;
			}
		}
		
		public string CaseInfoNote
		{
			get
			{
				return _signedConsentRecord.AdditionalInfo;
			}
			set
			{
				_signedConsentRecord.AdditionalInfo = value;
			}
		}
		
		public string AdditionalNote
		{
			get
			{
				return _signedConsentRecord.AdditionalNotes;
			}
		}
		
		/// <summary>
		/// Exports the component pieces of the consent to text
		/// </summary>
		public string ExportToText()
		{
			// For example, a form named "Crown" with notes "A" and "B" gives
			// "Crown\r\nA\nB\r\n\r\n", followed by one status line for each party.
			string text = string.Format(
			    "{0}\r\n{1}\r\n\r\n", 
			    FormName, CompositeNote);
			
			if(PatientSigned)
			{
				text += "Patient Signed on " + PatientSignature.SignedDate.ToShortDateString() + ".\r\n";
			}
			else
			{
				text += "Patient has not signed document.\r\n";
			}
			
			if(PracticeSigned)
			{
				text += "Practice Signed on " + PraticeSignature.SignedDate.ToShortDateString() + ".\r\n";
			}
			else
			{
				text += "Practice has not signed document.\r\n";
			}
			
			return text;
		}
		
		/// <summary>
		/// Gets the composite note: the case info note followed by the additional notes
		/// </summary>
		public string CompositeNote
		{
			get
			{
				// A newline always separates the two parts, even when either part is empty or
				// null.
				return CaseInfoNote +"\n" + AdditionalNote;
			}
		}
		
		public bool HasBothSignatures
		{
			get
			{
				return _signedConsentRecord.HasBothSignatures();
			}
		}
		
		public bool PatientSigned
		{
			get
			{
				// Counts as signed once a signature object is attached, even before it has been
				// saved and given an id.
				if(_signedConsentRecord.PatientSignatureId != 0 || _patientSignature != null)
				{
					return true;
				}
				
				return false;
			}
		}
		
		public bool PracticeSigned
		{
			get
			{
				if(_signedConsentRecord.PraticeSignatureId != 0 || _practiceSignature != null)
				{
					return true;
				}
				return false;
			}
		}
		
		public bool IsSigned
		{
			get
			{
				return PatientSigned || PracticeSigned;
			}
		}
		
		public string PatientSignerRelationship
		{
			get
			{
				return _signedConsentRecord.PatSignerRelationship;
			}
			
			set
			{
				_signedConsentRecord.PatSignerRelationship = value;
			}
		}
		
		internal int SignedConsentId
		{
			get
			{
				return _signedConsentRecord.SignedConsentId;
			}
		}
		
		public bool IsNew
		{
			get
			{
				// New means the consent record has not been inserted yet, so its id is still 0.
				if(_consentFormRecord != null && _signedConsentRecord.SignedConsentId == 0 )
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Forces a new database connection, and adds the record using the standard DBAware Add method
		/// </summary>
		public DBOpResult DbAdd()
		{
			DBOpResult result = new DBOpResult();
						
			// Uses its own connection so the signatures and the consent commit or roll back
			// together.
			using(Connection con = Manager.GetNewConnection())
			{
				con.Open(true);
				result = DbAdd(con);
				if(!result.OperationSuccessful)
				{
					con.Rollback();
				}
				else
				{
					con.Commit();
				}
				con.Close();
			}
			return result;
		}

		/// <summary>
		/// Adds the signed consent if it passes the Validation operation, using the provided Persist Connection
		/// </summary>
		public DBOpResult DbAdd(Connection con)
		{
			DBOpResult result = Validate(EValidationOperation.AddRecord);
			if(result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
			{
				result = AddSignatureRecords(con);
				if(result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
				{
					// If the consent insert fails, any signatures inserted just before are
					// deleted, so none are left without a consent.
					if(!_signedConsentRecord.Insert(con))
					{
						result.Result = EDBResult.GenericOperationFailure;
					    if(_patientSignature != null)
					    {
						    _patientSignature.Delete(con);
						    _signedConsentRecord.PatientSignatureId = 0;
					    }
					    if(_practiceSignature != null)
					    {
						    _practiceSignature.Delete(con);
						    _signedConsentRecord.PraticeSignatureId = 0;
					    }
					}
				}
			}
			return result;
		}
		
		private DBOpResult AddSignatureRecords(Connection con)
		{
			DBOpResult result = new DBOpResult(EDBResult.Success);
			// Only signatures that are attached but not yet linked by id are inserted. Ones
			// already saved are skipped.
			if(_patientSignature != null && _signedConsentRecord.PatientSignatureId == 0)
			{
				if(_patientSignature.Insert(con))
				{
					_signedConsentRecord.PatientSignatureId = PatientSignature.SignatureId;
				}
				else
				{
					result.Result = EDBResult.GenericOperationFailure;
				}
			}
			if(_practiceSignature != null && _signedConsentRecord.PraticeSignatureId == 0)
			{
				if(_practiceSignature.Insert(con))
				{
					_signedConsentRecord.PraticeSignatureId = _practiceSignature.SignatureId;
				}
				else
				{
					// If the practice signature fails to insert, the patient signature inserted
					// just before is removed so the pair stays consistent.
					if(_patientSignature != null)
					{
						_patientSignature.Delete(con);
						_signedConsentRecord.PatientSignatureId = 0;
					}
					result.Result = EDBResult.GenericOperationFailure;
				}
			}
			return result;
		}
		
		public DBOpResult DbUpdate()
		{
			return DbUpdate(null);
		}

		/// <summary>
		/// Updates the signed consent if the validation operation passes using the provided Persist Connection object
		/// </summary>
		public DBOpResult DbUpdate(Connection con)
		{
			DBOpResult result = Validate(EValidationOperation.UpdateRecord);
			if(result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
			{
				result = AddSignatureRecords(con);
				if(result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
				{
					if(!_signedConsentRecord.Update(con))
					{
						result.Result = EDBResult.GenericOperationFailure;
					}
				}
			}
			return result;
		}
		
		public DBOpResult DbDelete()
		{
			return DbDelete(null);
		}

		/// <summary>
		/// Deletes the signed consent and the practice signature if the operatation passes validation,
		/// using the provided Persist Connection object.
		/// </summary>
		public DBOpResult DbDelete(Connection con)
		{
			DBOpResult result = Validate(EValidationOperation.DeleteRecord);
			if(result.Result == EDBResult.Success || result.Result == EDBResult.SuccessWithInfo)
			{
				// Only the practice signature is removed here. Deletion is refused once the
				// patient has signed, so no patient signature record is ever orphaned.
				// The practice signature is removed only after the consent record delete succeeds.
				if(_signedConsentRecord.Delete(con))
				{
					if(PracticeSigned)
					{
						PraticeSignature.Delete(con);
					}
					result.Result = EDBResult.Success;
				}
				else
				{
					result.Result = EDBResult.GenericOperationFailure;
				}
			}
			return result;
		} 
		
		public DBOpResult Validate(EValidationOperation eOperation)
        {
			DBOpResult result = new DBOpResult(EDBResult.Success);
			switch(eOperation)
			{
				case EValidationOperation.AddRecord:
					if(!IsNew)
					{
						result.Result = EDBResult.NotInValidStateForAddition;
					}
					break;
				// Archive and reload always fail validation for consents.
				case EValidationOperation.ArchiveRecord:
					result.Result = EDBResult.ValidationFailed;
					break;
				case EValidationOperation.DeleteRecord:
					if(IsNew || PatientSigned )
					{
						result.Result = EDBResult.NotInValidStateForDeletion;
					}
					break;
				case EValidationOperation.ReloadRecord:
					result.Result = EDBResult.ValidationFailed;
					result.AdditionalInfoText = "reload is not implemented";
					break;
				case EValidationOperation.UpdateRecord:
					if(IsValid)
					{
						result.Result = EDBResult.Success;
					}
					else
					{
						result.Result = EDBResult.ValidationFailed;
					}
					break;
			}
			return result;
		} 
		
		public DBOpResult Reload()
        {
			return Reload(null);
		}
		
		public DBOpResult Reload(Connection con)
		{
			return Validate(EValidationOperation.ReloadRecord);
		}
	}
}
