using System;

namespace Rallato.Common.Progress
{
	/// <summary>
	/// Which users a user list shows (Users.LoadByFilter). The single bits select provider types
	/// and options; the combined members are the lists callers ask for by name.
	/// </summary>
	[Flags]
	public enum EUserFilter
	{
		None = 0,
		PrimOnly = 0x1,
		ShowPrimaryProviders = PrimOnly,
		SecOnly = 0x2,
		ShowSecondaryProviders = SecOnly,
		StaffOnly = 0x4,
		ShowStaff = StaffOnly,
		/// <summary>Inactive users are kept in the list (Users.LoadByFilter).</summary>
		ExclInact = 0x8,
		IncludeAll = ExclInact,
		ShowInactiveProviders = ExclInact,
		ExtStaffOnly = 0x10,
		ShowExternalUsers = ExtStaffOnly,
		/// <summary>Only users with a phone number of at least 10 characters.</summary>
		RequirePhone = 0x20,
		IncludeExternalStaff = RequirePhone,
		FakeAllGuy = 0x40,

		Provider = PrimOnly | SecOnly,
		Providers = Provider,
		GetAllProviderUsers = Provider,
		Status_AciveProvider = Provider,
		AllProvidersWithOutputFlagEnabled = Provider | FakeAllGuy,
		AllActv = PrimOnly | SecOnly | StaffOnly,
		Active = AllActv,
		DfltFilter = AllActv,
		AllActiveExcludes_CASUAL_SPECIAL_RX_And_External = AllActv,
		ProvidersWithTimecardOrLab = AllActv,
		AllNonPatient = AllActv | ExtStaffOnly
	}
}
