using System.Linq;
using Rallato.Common.Patient;
using Rallato.PORep.FamilyFile;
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
			var family = PatientRecord.LoadFamily(1).Cast<PatientRecord>().ToDictionary(p => p.FirstName, p => p.PrimInsRelation);
			Assert.Equal(ERelationToPatient.Self, family["John"]);
			Assert.Equal(ERelationToPatient.Spouse, family["Mary"]);
			Assert.Equal(ERelationToPatient.Child, family["Tommy"]);
		}
	}
}
