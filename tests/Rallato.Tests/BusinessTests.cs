using System;
using System.IO;
using Rallato.Guestimate;
using Rallato.POAssist.TaxDiscount;
using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.PORep.Misc.Guestimate;
using InsCarrierRecord = Rallato.PORep.Misc.Guestimate.InsCarrierRecord;
using Rallato.Shared.DswInfrastructure;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// The business layer (015 Rallato.POAssist, 014 Rallato.Shared, 016 Rallato.Guestimate) against the
	/// seeded database that tools/start-db.sh loads.
	/// </summary>
	public class BusinessTests
	{
		/// <summary>
		/// Conversion notes without a trial flag put the snapshot into trial mode (the flag note is
		/// written); the SQLite snapshot takes no statement unless SQLiteHelper.TrialMode is set.
		/// </summary>
		[Fact]
		public void TrialModeSnapshotFollowsItsTrialCheck()
		{
			var notes = new[] { new FullNotesRecord { Notetype = 68, Noteid = 1, Notetext = "Customer 42" },
				new FullNotesRecord { Notetype = 68, Noteid = 2, Notetext = "BusinessTestsConversion" },
				new FullNotesRecord { Notetype = 68, Noteid = 5, Notetext = "https://endpoint.invalid" } };
			foreach (var note in notes)
				Assert.True(note.Insert());
			try
			{
				Assert.True(GlobalData.LoadConversionSettings());
				Assert.Equal("Trial Mode", GlobalData.TrialFlag.Notetext);
				Assert.True(new FullNotesRecord().Load<FullNotesRecord>(68, 4));

				SQLiteHelper.TrialMode = false;
				SQLiteHelper.ExecuteQuery("CREATE TABLE BusinessTrial (x INTEGER)", null, null);
				Assert.False(SQLiteHelper.IfTableExists("BusinessTrial"));

				SQLiteHelper.TrialMode = true;
				SQLiteHelper.ExecuteQuery("CREATE TABLE BusinessTrial (x INTEGER)", null, null);
				Assert.True(SQLiteHelper.IfTableExists("BusinessTrial"));
			}
			finally
			{
				foreach (var note in notes)
					note.Delete(null);
				var flag = new FullNotesRecord();
				if (flag.Load<FullNotesRecord>(68, 4))
					flag.Delete(null);
				SQLiteHelper.TrialMode = false;
				SQLiteHelper.CloseQLiteFile();
				if (File.Exists(SQLiteHelper.DatabaseName))
					File.Delete(SQLiteHelper.DatabaseName);
			}
		}

		/// <summary>
		/// Maria Lopez (patient 4) gets a plan paying 50% of D0000-D9999 after a 50.00 standard
		/// deductible: her treatment-plan root canal (procedure 7, 980.00) is estimated at
		/// (980 - 50) x 50% = 465.00, the group of it at 465.00 insurance and 515.00 patient portion,
		/// and a 300.00 yearly maximum caps the estimate.
		/// </summary>
		[Fact]
		public void InsuranceEstimateFollowsDeductibleCoverageAndMaximum()
		{
			var plan = new InsCarrierRecord { InsId = 900, InsTableId = 900, RenewMonth = 1, MaxCovPerson = 1000, MaxCovFamily = 3000, StdDedPerson = 50, StdDedFamily = 150 };
			var coverage = new InsTab2Record { InsTabId = 900, BegProc = "D0000", EndProc = "D9999", PercentPay = 50 };
			var insured = new InsuredRecord { InsuredId = 900, InsPlanId = 900, InsPartyId = 4 };
			var patient = new PatRecord(4);
			Assert.True(plan.Insert() && coverage.Insert() && insured.Insert());
			try
			{
				patient.PrInsuredId = 900;
				Assert.True(patient.Update());

				var estimator = new InsuranceEstimator(4);
				Assert.True(estimator.HasPrimaryInsurance());
				Assert.Equal(465.00m, estimator.GetPrimaryInsEstimate(7));
				Assert.Equal(50.00m, estimator.GetPrimaryDeductible(7));

				var group = new ProcGroupEstimator(estimator);
				group.AddProcId(7);
				Assert.Equal(980.00m, group.TotalProcedureAmount());
				Assert.Equal(465.00m, group.TotalPrimInsAmount());
				Assert.Equal(515.00m, group.PatientPortion());

				plan.MaxCovPerson = 300;
				Assert.True(plan.Update());
				Assert.Equal(300.00m, new InsuranceEstimator(4, true).GetPrimaryInsEstimate(7));
			}
			finally
			{
				patient.PrInsuredId = 0;
				patient.Update();
				insured.Delete();
				coverage.Delete();
				plan.Delete();
			}
		}

		/// <summary>
		/// Tax/discount definitions over the seeded adjustment types and procedure codes: a "+"
		/// adjustment is a charge, a "-" one a credit, and a procedure-based one a charge described
		/// by its ADA code.
		/// </summary>
		[Fact]
		public void TaxDiscountDefinitionsTakeTheirKindFromTheDefinition()
		{
			var financeCharge = new TaxDiscountDefinition(new DefAdjustmentRecord(1));
			Assert.True(financeCharge.IsChargeType);
			Assert.Equal("+Finance charge", financeCharge.CodeDescription);

			var courtesy = new TaxDiscountDefinition(new DefAdjustmentRecord(2));
			Assert.False(courtesy.IsChargeType);
			Assert.Equal(2, courtesy.ProcedureAdjustmentId);

			var crown = new TaxDiscountDefinition(new ProcedureCodeRecord(6));
			Assert.True(crown.IsChargeType);
			Assert.Equal("D2740", crown.CodeDescription.Trim());
		}
	}
}
