/*
 * Represents a referral made by a patient. The referral record's AddressId column holds the
 * referring patient's id, so the patient is loaded lazily from it. The address and address id are
 * then taken from that patient's own record instead of the referral's.
 */
using System;

using Rallato.Persist;

namespace Rallato.POAssist
{
	public class ReferredByPatientEntity : ReferredByEntity
	{
		private Patient _patient = null;

		#region		Constructors
		public ReferredByPatientEntity() : base() {}
		public ReferredByPatientEntity(int referralId) : base(referralId){}
		public ReferredByPatientEntity(int referralId, System.DateTime dtReferral) : base(referralId, dtReferral) {}
		public ReferredByPatientEntity(Rallato.PORep.Referral.ReferralRecord rec) : base(rec) {}
		public ReferredByPatientEntity(Rallato.PORep.Referral.ReferralRecord rec, System.DateTime dtReferral) : base (rec, dtReferral) {}
		#endregion	
	
		public int PatientId
		{
			get { return base.AddressId; }
		}


		public Patient Patient
		{
			get{ 
				if ( _patient == null ) _patient = new Patient(PatientId);
				return _patient;
			}

		}

		#region	Overidden Properties
		internal override int AddressId
		{
			get
			{
				return Patient.Address.AddressId;
			}
		}


		public override Address Address
		{
			get
			{
				return Patient.Address;
			}
		}
		#endregion
	}
}
