/*
 * Holds database table names as internal string constants, so code in this assembly can name a
 * table without repeating its literal. The values keep the exact spelling and case in which they
 * are written, which is mixed across entries. Blank lines only group related tables; they have no
 * meaning to the code.
 */
namespace Rallato.PORep
{
	/// <summary>
	/// Contains only constants, and nothing shown creates an instance; each name is fixed at
	/// compile time.
	/// </summary>
	internal sealed class TableNames
	{
		public const string ADDRESS							= "ADDRESS_DAT";
		public const string NOTE							= "NOTES_DAT";
		public const string PATIENT							= "PAT_DAT";
		public const string RXDEF							= "RxDEF_DAT";
		public const string RXPAT							= "RXPAT_DAT";

		public const string RSCPROVIDER						= "RSCPROV_DAT";
		public const string RSCPRACTICE						= "RSCPRAC_DAT";

		public const string TIMECLOCKSETUP					= "TCSETUP_DAT";
		public const string TIMECLOCKATTACH					= "TCATTACH_DAT";

		public const string WEBPATIENT						= "WEBPAT_DAT";
		public const string WEBRESOURCE						= "WEBRSC_DAT";
		public const string WEBUPDATE						= "WEBUPD_DAT";
		public const string WEBPAYMENT						= "WEBPAY_DAT";
		public const string WEBREQUEST						= "WEBREQ_DAT";

		public const string EMPLOYER						= "EMP_DAT";
		public const string INSURANCE						= "INS_DAT";
		public const string INSURED							= "INSURED_DAT";

		public const string ALERT							= "PAT_ALERTS_DAT";
		public const string PROCCODE						= "PROC_CO2_DAT";
		public const string DEFPROCCAT						= "DEFPROCCODECAT_DAT";

		public const string RECPEND							= "RECPEND_DAT";
		public const string REFERRAL						= "REFERRAL_DAT";

		public const string QFORM							= "PQ_FORM_DAT";
		public const string QQUESTION						= "PQ_QUESTION_DAT";
		public const string QRESPONSE						= "PQ_RESPONSE_DAT";
		public const string QRESPONSESET					= "PQ_RESPONSESET_DAT";
		public const string DCATTACHMENT					= "DCAttach_dat";
	}
}
