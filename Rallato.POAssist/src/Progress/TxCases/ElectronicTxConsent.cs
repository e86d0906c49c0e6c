using System;
using Rallato.Common.Progress;
using Rallato.PORep.Consents;

namespace Rallato.POAssist.Progress.TxCases
{
	/// <summary>
	/// A Consent contains a consent form template, and electronic signature as well as other information
	/// about a specific consent.
	/// A Consent Form is an electronic document with a signed date stamp for both Patient and Practice
	/// </summary>
	public class ElectronicTxConsent : ElectronicConsent
	{
		private TxCase _txCase;
		
		internal ElectronicTxConsent(TxCase txCase, SignedConsentRecord scr) : base(scr)
		{
			 _txCase = txCase;
		}
		
		/// <summary>
		/// The type is always stored as TxCaseConsent, whatever etype is passed.
		/// </summary>
		public static ElectronicTxConsent CreateNewConsent(EConsentType etype, TxCase txcase, int FormId)
		{
			SignedConsentRecord scr = new SignedConsentRecord();
			scr.ConsentFormId = FormId;
			scr.OwnerObjectId = txcase.CaseId;
			scr.eConsentType = EConsentType.TxCaseConsent;
			ElectronicTxConsent econ = new ElectronicTxConsent(txcase, scr);
			// When the form excludes procedure code text, the case info note is not filled in and
			// stays at the record's default.
			if(!econ.ExcludeProcedureCodeText)
			{
				econ.CaseInfoNote = txcase.GenerateCaseInfoString();
			}
			return econ;
		}
		
		internal void RemoveConsentFromCaseList()
		{
			_txCase.RemoveConsentFromCaseList(this);
		}
		
		public TxCase TxCase
		{
			get { return _txCase; }
		}
	}
}
