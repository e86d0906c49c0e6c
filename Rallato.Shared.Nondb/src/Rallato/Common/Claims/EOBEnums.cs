namespace Rallato.Common.Claims
{
	/// <summary>How far an electronic EOB (explanation of benefits) is processed.</summary>
	public enum EEOBStatusType : short
	{
		Undefined = 0,
		Processed = 1
	}

	/// <summary>Whether an EOB claim's payment is posted to the ledger.</summary>
	public enum EEOBeStatusType : short
	{
		Undefined = 0,
		Posted = 1
	}

	/// <summary>The payor's processing status of an EOB claim (X12 claim status code).</summary>
	public enum EEOBProcessStatusType : short
	{
		Undefined = 0
	}

	/// <summary>The kind of claim an EOB claim answers.</summary>
	public enum EEOBClaimType : short
	{
		Undefined = 0
	}

	/// <summary>How an EOB's payment was made (X12 payment method).</summary>
	public enum EEOBPaymentMethodType : short
	{
		Undefined = 0
	}

	/// <summary>How an EOB's transaction is to be handled (X12 transaction handling code).</summary>
	public enum EEOBTransactionHandlingType : short
	{
		Undefined = 0
	}

	/// <summary>Whether an EOB adjustment is of the claim or of one of its procedures.</summary>
	public enum EEOBClaimLevelType : short
	{
		Undefined = 0
	}

	/// <summary>The group of an EOB adjustment (X12 claim adjustment group code).</summary>
	public enum EEOBClaimAdjGroupType : short
	{
		Undefined = 0
	}
}
