/*
 * Represents a referred-by referral of the ReferredBy_Other kind. It uses new to republish the
 * base class's internal specialty and non-person members as public, and it hides the virtual
 * Address with a get-only member. These members are hidden, not overridden, so code holding a
 * base-typed reference still reaches the base versions.
 */
using Rallato.PORep.Referral;

namespace Rallato.POAssist
{
	public class ReferredByOtherEntity : ReferredByEntity
	{
		
		public ReferredByOtherEntity() : base() {}
		public ReferredByOtherEntity(int referralId) : base(referralId){}
		public ReferredByOtherEntity(int referralId, System.DateTime dtReferral) : base(referralId, dtReferral) {}
		public ReferredByOtherEntity(Rallato.PORep.Referral.ReferralRecord rec) : base(rec) {}
		public ReferredByOtherEntity(Rallato.PORep.Referral.ReferralRecord rec, System.DateTime dtReferral) : base (rec, dtReferral) {}

		#region		PROPERTIES
			public new Address Address		// Treating the Addresss Field as Private and hiding it.
			{
				get{return base.Address;}
			}

			public new Rallato.PORep.Referral.ReferralSpecialtyRecord ReferralSpecialtyRecord
			{
				get{ return base.ReferralSpecialtyRecord;}
				set{
					base.ReferralSpecialtyRecord = value;
				}
			}

			public new string Specialty
			{
				get{return base.Specialty;}
				set{base.Specialty = value;}
			}

			public new bool ReferredByNonPerson
			{
				get{ return base.ReferredByNonPerson;}
				set{base.ReferredByNonPerson = value;}
			}
		#endregion

	}
}
