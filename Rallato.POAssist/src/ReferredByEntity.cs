/*
 * Marks a referral as one the patient was referred by. It adds only constructors, which pass
 * straight to ReferredEntityBase, and it is the base for the patient and other variants and the
 * default wrapper for referred-by records.
 */
using Rallato.PORep.Referral;

namespace Rallato.POAssist
{
	public class ReferredByEntity : ReferredEntityBase
	{

		//--------- C O N S T R U C T O R S----------------------------------------------
		public ReferredByEntity() {}
		public ReferredByEntity( int referralId ) : base( referralId ){}
		public ReferredByEntity( int referralId, System.DateTime dtReferral ) : base( referralId, dtReferral ) {}
		public ReferredByEntity( Rallato.PORep.Referral.ReferralRecord rec) : base( rec ) {}
		public ReferredByEntity( Rallato.PORep.Referral.ReferralRecord rec, System.DateTime dtReferral) : base( rec, dtReferral ) {}
		//------------------------------------------------------------------------------

	}
}
