/*
 * Holds the electronic consents that belong to one owner, loaded when the list is built. Only a
 * TxCase owner is accepted: every signed consent record for that case is wrapped as an
 * ElectronicTxConsent. Any other owner throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Rallato.Common.Progress;
using Rallato.PORep.Consents;

namespace Rallato.POAssist.Progress.TxCases
{
	public class ElectronicConsentList : List<ElectronicConsent>
	{
		private EConsentType _econsentType;
		private object _owner;
		
		public ElectronicConsentList(object owner)
		{
			_owner = owner;
			if(owner is TxCase)
			{
				_econsentType = EConsentType.TxCaseConsent;
				foreach(SignedConsentRecord record in SignedConsentRecord.LoadAllByOwner(EConsentType.TxCaseConsent, (owner as TxCase).CaseId))
				{
					Add(new ElectronicTxConsent(owner as TxCase, record));
				}
			}
			else
			{
				throw new NotSupportedException("Electronic consent list couldn't be created because invalid owner object was passed in :" + typeof(Object).ToString());
			}
		}
		
		public EConsentType EConsentType
		{
			get
			{
				return _econsentType;
			}
		}
		
		public object Owner
		{
			get
			{
				return _owner;
			}
		}
		
		/// <summary>
		/// Linear search that returns the first match or null. Unsaved consents have id 0, so
		/// FindById(0) returns the first of them.
		/// </summary>
		public ElectronicConsent FindById(int consentId)
		{
			foreach(ElectronicConsent econsent in this)
			{
				if(econsent.SignedConsentId == consentId)
				{
					return econsent;
				}
			}
			return null;
		}
	}
}
