/*
 * Loads and saves PORep records against the seeded database, checking that enum and decimal
 * columns read back as written; rows a test inserts are deleted in finally.
 */
using System.Linq;
using Rallato.Common.Patient;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Finance;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// Records of Rallato.PORep whose columns hold the Rallato.Common enums, against the seeded database.
	/// </summary>
	public class RecordsTests
	{
		[Fact]
		public void LoadsAFamilyWithTheInsuredsRelationToEachPatient()
		{
			// ToDictionary keys on first name, so it would throw if family 1 had two members with
			// the same first name.
			var family = PatientRecord.LoadFamily(1).Cast<PatientRecord>().ToDictionary(p => p.FirstName, p => p.PrimInsRelation);
			Assert.Equal(ERelationToPatient.Self, family["John"]);
			Assert.Equal(ERelationToPatient.Spouse, family["Mary"]);
			Assert.Equal(ERelationToPatient.Child, family["Tommy"]);
		}

		[Fact]
		public void TotalsKeepTheCentsOfTheYearToDateSpecialAdjustments()
		{
			var totals = new TotalsRecord { Type = 7, Month = 3, Year = 1999, ProviderId = "DR1", SpecAdjChargesYTD = 12.34m, SpecAdjPmtsYTD = 5.5m };
			Assert.True(totals.Insert());
			try
			{
				// The record is reloaded by the same type, month, year and provider it was
				// inserted with.
				var loaded = new TotalsRecord(7, 3, 1999, "DR1");
				Assert.Equal(12.34m, loaded.SpecAdjChargesYTD);
				Assert.Equal(5.5m, loaded.SpecAdjPmtsYTD);
			}
			finally
			{
				// The inserted totals row is removed even when an assert fails.
				totals.Delete();
			}
		}
	}
}
