/*
 * Holds one signed consent's text and title, plus the patient's and provider's names, signature
 * image paths and dates. Strings start empty and both dates start at today.
 */
using System;

namespace RptTreatmentCase
{
	/// <summary>
	/// Stores the Signed consent items
	/// </summary>
	public class SignedConsent
	{
		public string consentText;
		public string patientName;
		public string patSignaturePath;
		public System.DateTime patDate;
		public string provName;
		public string provSignaturePath;
		public System.DateTime provDate;
		public string reportTitle;

		public SignedConsent()
		{
			consentText = "";
			patientName = "";
			patSignaturePath = "";
			patDate = System.DateTime.Today;
			provName = "";
			provSignaturePath = "";
			provDate = System.DateTime.Today;
			reportTitle = "";
		}
	}
}
