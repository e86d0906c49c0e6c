using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Rallato.POAssist.Documents;
using Rallato.POAssist;
using Rallato.POAssist.Finance;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.Items;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Persist.Core;
using Rallato.PORep.Progress;
using Rallato.PORep.Signature;
using Rallato.PORep.TreatmentPlan;
using Rallato.Common.Progress;
using Rallato.Common.Finance;
using FeatuerFlipperHelper;
using Rallato.Guestimate;
using Rallato.POAssist.TaxDiscount;
using Rallato.PORep;
using Rallato.PORep.Misc;
using Rallato.PORep.Misc.Guestimate;
using InsCarrierRecord = Rallato.PORep.Misc.Guestimate.InsCarrierRecord;
using Rallato.Shared.DswInfrastructure;
using System.Windows.Forms;
using Rallato.Common;
using Rallato.ESignControl;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// The business layer (Rallato.POAssist, the shared code in Rallato/, Rallato.Guestimate) against the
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
			// The snapshot lives in the practice's common data folder (CommonPath), which an
			// installation has.
			Directory.CreateDirectory(GlobalData.CommonFolder);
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

		/// <summary>
		/// John Smith (patient 1) loads by id with his family of three, guarantor John, his
		/// providers DR1 and HY1 and his seeded medical alert.
		/// </summary>
		[Fact]
		public void PatientLoadsWithFamilyProvidersAndAlerts()
		{
			var patient = new Patient(1);
			Assert.True(patient.IsValid);
			Assert.Equal("Smith", patient.LastName);
			Assert.Equal(new[] { "John", "Mary", "Tommy" }, patient.FamilyMembers.Select(p => p.FirstName).OrderBy(n => n == "John" ? 0 : n == "Mary" ? 1 : 2).ToArray());
			Assert.Equal(1, patient.Guarantor.PatientId);
			Assert.Equal("Carter", patient.PrimaryProvider.LastName);
			Assert.Equal("HY1", patient.SecondaryProvider.ProviderId.Trim());
			Assert.Equal(new[] { "Penicillin allergy" }, patient.MedicalAlertStrings);
			Assert.False(new Patient(9999).IsValid);
		}

		/// <summary>
		/// A composite on tooth 3 is added through admin.p_sp_addpatientprocedure, its fee changed
		/// and surface (O to MO, with its surface flags) through p_sp_editpatientprocedure, and both
		/// show in Mary's progress items; deleting it through p_sp_deletepatientprocedure takes it out
		/// of the database.
		/// </summary>
		[Fact]
		public void PatientProcedureIsAddedEditedAndDeletedThroughTheStoredProcedures()
		{
			var patient = new Patient(2);
			DBOpResult added = ProcedureContainer.AddUsingXML(null, patient,
				"<Procedure><PatId>2</PatId><ADACode>D2391</ADACode><Tooth>3</Tooth><Surface>O</Surface><proceduretype>105</proceduretype><ProvId>DR1</ProvId><Amount>150.00</Amount></Procedure>");
			Assert.Equal(EDBResult.SuccessWithInfo, added.Result);
			int id = added.ReturnId;
			try
			{
				ProcedureContainer Find(Patient p) => p.Progress.Items.LoadByFilter(EProgressFilterMask.TreatmentPlan)
					.OfType<ProcedureContainer>().SingleOrDefault(c => c.ProcedureId == id);

				var reloaded = new Patient(2);
				ProcedureContainer loaded = Find(reloaded);
				Assert.NotNull(loaded);
				Assert.Equal(150.00m, loaded.Amount);
				Assert.Equal("D2391", loaded.AdaCode.Trim());

				DBOpResult edited = ProcedureContainer.UpdateUsingXML(null, patient,
					"<Procedure><ProcId>" + id + "</ProcId><PatId>2</PatId><Amount>175.50</Amount><Surface>MO</Surface></Procedure>", "Patient asked for a shade match.");
				Assert.NotEqual(EDBResult.GenericOperationFailure, edited.Result);
				reloaded = new Patient(2);
				loaded = Find(reloaded);
				Assert.Equal(175.50m, loaded.Amount);
				ProcedureRecord stored = new ProcedureRecord(null, id);
				Assert.True(stored.Mesial == 1 && stored.Occlusal && !stored.Distal, stored.Surface);

				// With the Totals feature (on in the seeded settings) the delete goes through
				// p_sp_deletepatientprocedure.
				Assert.True(FeatureFlipperHelper.IsFeatureEnabled("Totals"));
				Assert.Equal(EDBResult.Success, loaded.DbDelete(reloaded).Result);
				Assert.Equal(0, new ProcedureRecord(null, id).ProcedureId);
				id = 0;
			}
			finally
			{
				if (id != 0)
					new ProcedureRecord(null, id).Delete(null);
			}
		}

		/// <summary>
		/// A surface is written as the chart's surface dialog writes it for the tooth: incisal and
		/// facial on an incisor (upper 8, lower 24), occlusal and buccal on the other teeth (upper 3,
		/// lower 30), whichever letters it is given.
		/// </summary>
		[Fact]
		public void SurfaceLettersFollowWhetherTheToothIsAnIncisor()
		{
			var patient = new Patient(4);
			string[] written = new short[] { 8, 24, 3, 30 }.Select(tooth =>
			{
				ProcedureContainer filling = ProcedureContainer.SetupCreateContainer(patient, 5, EChartStatus.TreatmentPlanA, (ERallatoToothNumber)tooth, (ERallatoToothNumber)tooth);
				filling.SetSurfaces(tooth < 17 ? "MOB" : "MIF");
				return filling.Surface;
			}).ToArray();
			Assert.Equal(new[] { "MIF", "MIF", "MOB", "MOB" }, written);
		}

		/// <summary>
		/// A new case for Maria takes a planned root canal, is rejected (the procedure becomes
		/// rejected treatment), and is deleted with its planned procedure.
		/// </summary>
		[Fact]
		public void TreatmentCaseTakesProceduresChangesStatusAndIsDeleted()
		{
			var patient = new Patient(4);
			DBOpResult added = ProcedureContainer.AddUsingXML(null, patient,
				"<Procedure><PatId>4</PatId><ADACode>D3330</ADACode><Tooth>3</Tooth><proceduretype>105</proceduretype><ProvId>DR1</ProvId><Amount>980.00</Amount></Procedure>");
			int procId = added.ReturnId;
			Assert.NotEqual(0, procId);
			TxCase txCase = patient.Progress.TreatmentCases.CreateNewCase("Endodontics", DateTime.Today.AddMonths(3), null, null);
			try
			{
				Assert.NotNull(txCase);
				Assert.NotEqual(0, txCase.CaseId);
				var rootCanal = patient.Progress.Items.LoadByFilter(EProgressFilterMask.TreatmentPlan)
					.OfType<ProcedureContainer>().Single(c => c.ProcedureId == procId);
				Assert.NotEqual(EDBResult.GenericOperationFailure, txCase.ReassignProceduresToCase(new IProgressItemContainer[] { rootCanal }).Result);
				Assert.Equal(txCase.CaseId, new ProcedureRecord(null, procId).TxCaseId);

				Assert.NotEqual(EDBResult.GenericOperationFailure, txCase.ChangeCaseStatus(ECaseStatus.Rejected, "Patient declined", DateTime.Today).Result);
				Assert.Equal(ECaseStatus.Rejected, new TxCaseRecord(txCase.CaseId).Status);
				Assert.Equal(EChartStatus.TxRejected, new ProcedureRecord(null, procId).ChartStatus);

				Assert.NotEqual(EDBResult.GenericOperationFailure, txCase.DbDelete().Result);
				Assert.Equal(0, new TxCaseRecord(txCase.CaseId).TxCaseId);
				Assert.Equal(0, new ProcedureRecord(null, procId).ProcedureId);
				txCase = null;
				procId = 0;
			}
			finally
			{
				if (procId != 0)
					new ProcedureRecord(null, procId).Delete(null);
				if (txCase != null)
					new TxCaseRecord(txCase.CaseId).Delete(null);
			}
		}

		/// <summary>
		/// A clinical note is written for Tommy, today's note takes appended text, and once signed
		/// it is locked and cannot be deleted.
		/// </summary>
		[Fact]
		public void ClinicalNoteIsCreatedAppendedAndSigned()
		{
			var patient = new Patient(3);
			var note = new ClinicalNoteContainer(new ClinicalNoteRecord());
			note.PatientId = 3;
			note.ProviderId = "DR1 ";  // provider ids are four characters, padded
			note.Date = DateTime.Today;
			note.Note = "Sealants placed on 3 and 14.";
			Assert.Equal(EDBResult.Success, note.DbAdd(patient).Result);
			var signature = new SignatureRecord { SignerName = "Anne Carter", SignedDate = DateTime.Now, Width = 2, Height = 1, Data = new byte[] { 0, 255 } };
			try
			{
				using (var con = Manager.GetNewConnection())
					Assert.NotEqual(EDBResult.GenericOperationFailure, patient.Progress.Items.AppendToTodaysClinicalNote(con, "DR1 ", "Post-op instructions given.").Result);
				var stored = new ClinicalNoteRecord(note.Key);
				Assert.Contains("Sealants placed on 3 and 14.", stored.Text);
				Assert.Contains("Post-op instructions given.", stored.Text);

				// The append went through the progress items' copy, so this one reloads before signing.
				note.Reload(patient);
				Assert.True(signature.Insert());
				note.SignatureId = signature.SignatureId;
				Assert.Equal(EDBResult.Success, note.DbUpdate(patient).Result);
				Assert.True(note.NoteIsLocked);
				Assert.Equal(EDBResult.NotInValidStateForDeletion, note.DbDelete(patient).Result);
			}
			finally
			{
				new ClinicalNoteRecord(note.Key).Delete(null);
				if (signature.SignatureId != 0)
					signature.Delete(null);
			}
		}

		/// <summary>
		/// The cache holds the seeded practice, its providers and its procedure codes.
		/// </summary>
		[Fact]
		public void SysCacheHoldsPracticeUsersAndProcedureCodes()
		{
			RallatoSysCache.Refresh();
			Assert.False(string.IsNullOrEmpty(RallatoSysCache.Practice.Title));
			Assert.Equal("Carter", RallatoSysCache.Users.FindById("DR1").LastName);
			Assert.Contains(RallatoSysCache.Users.Staff, p => p.ProviderId.Trim() == "ADM");
			Assert.Equal("Crown - porcelain/ceramic", RallatoSysCache.ProcedureCodes.LookUpByADACode("D2740").Description);
			Assert.Equal(8, RallatoSysCache.ProcedureCodes.All.Count);
		}

		/// <summary>
		/// Payment agreements: 1,200.00 over 12 payments without a finance charge is 100.00 a
		/// payment and 100.00 a payment clears it in 12; an 18% charge is 18.00 a month on it.
		/// </summary>
		[Fact]
		public void PaymentAgreementCalculations()
		{
			int count = 12;
			DateTime first = new DateTime(2027, 1, 15);
			Assert.Equal(100.00m, PaymentAgreementHelper.CalcPmtAmount(1200m, first, EPaymentAgreementInterval.Monthly, 0m, ref count));
			Assert.Equal(12, PaymentAgreementHelper.CalcPmtCount(1200m, first, EPaymentAgreementInterval.Monthly, 0m, 100m));
			Assert.Equal(18.00m, PaymentAgreementHelper.CalcInterest(1200m, 0.18m));
			count = 3;
			Assert.Equal(33.34m, PaymentAgreementHelper.CalcPmtAmount(100m, first, EPaymentAgreementInterval.Monthly, 0m, ref count));
		}

		/// <summary>
		/// Document Center: a one-page image document filed for John is written into its
		/// password-protected zip and read back, page and picture, by a fresh DocumentManager.
		/// Needs the practice's Document Center password ([DocCenter] Password in PELNERO.INI).
		/// </summary>
		[Fact]
		public void DocumentCenterSavesAPageIntoItsZipAndLoadsItBack()
		{
			var patient = new Patient(1);
			string png = Path.Combine(Path.GetTempPath(), "business-dc-page.png");
			using (var bmp = new Bitmap(7, 5))
			{
				bmp.SetPixel(3, 2, Color.Red);
				bmp.Save(png, ImageFormat.Png);
			}
			var manager = new DocumentManager();
			DCDocumentAttachment attachment;
			Assert.Equal(EDBResult.Success, manager.CreateNewImageDocument(new List<string> { png }, patient.AttachmentKey,
				manager.FirstSelectableCategory, out attachment, "Bitewing (business test)").Result);
			DCDocument stored = null;
			try
			{
				stored = new DocumentManager().LoadDocumentsForEntity(patient.AttachmentKey).Single(d => d.Description == "Bitewing (business test)");
				Assert.True(File.Exists(stored.ZFileName));
				Assert.True(stored.LoadDocumentPages());
				Assert.Equal(1, stored.DocumentPages.Count);
				byte[] pageBytes = File.ReadAllBytes((string)stored.DocumentPages[0].PageData);
				Assert.Equal(File.ReadAllBytes(png), pageBytes);
				using (var page = new Bitmap(new MemoryStream(pageBytes)))
				{
					Assert.Equal(new Size(7, 5), page.Size);
					Assert.Equal(Color.Red.ToArgb(), page.GetPixel(3, 2).ToArgb());
				}
			}
			finally
			{
				if (stored != null)
				{
					foreach (var a in stored.GetAttachments())
						a.DbDelete();
					stored.DbDelete();
				}
				File.Delete(png);
			}
		}

		/// <summary>
		/// E-signature: a stroke signed on screen on ESignControl (no signature pad set up) is
		/// stored as pen-stroke data in a signature record and, loaded from the database into a
		/// new control, gives back the same stroke.
		/// </summary>
		[Fact]
		public void ESignatureSignedOnScreenIsSavedAndLoadedBack()
		{
			var mouse = typeof(Control).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			var signature = new SignatureRecord { SignerName = "Anne Carter", SignedDate = DateTime.Now, DataType = ESignatureDataType.PenStroke };
			using (var form = new Form())
			using (var pad = new Rallato.ESignControl.ESignControl())
			{
				form.Controls.Add(pad);
				form.Show();
				Control area = pad.Controls.Find("SignaturePictureBox", true).Single();
				foreach (var step in new[] { Tuple.Create("OnMouseDown", 10, 12), Tuple.Create("OnMouseMove", 30, 20), Tuple.Create("OnMouseUp", 55, 18) })
					mouse.Single(m => m.Name == step.Item1).Invoke(area, new object[] { new MouseEventArgs(MouseButtons.Left, 1, step.Item2, step.Item3, 0) });
				Assert.True(pad.HasSignature);
				var ink = Assert.IsType<InkData>(pad.SignatureData);
				signature.Data = ink.Data;
				signature.Width = ink.Size.Width;
				signature.Height = ink.Size.Height;
			}
			Assert.True(signature.Insert());
			try
			{
				var stored = new SignatureRecord(signature.SignatureId);
				using (var shown = new Rallato.ESignControl.ESignControl())
				{
					shown.SignatureData = new InkData(new Size(stored.Width, stored.Height), stored.Data);
					Assert.Equal(signature.Data, ((InkData)shown.SignatureData).Data);
				}
			}
			finally
			{
				signature.Delete(null);
			}
		}

		/// <summary>
		/// A patient without a last name is refused for saving; a single payment of 1,218.00 on
		/// 1,200.00 at 18% (its month's interest of 18.00 included) is a valid agreement.
		/// </summary>
		[Fact]
		public void ValidationRefusesANamelessPatientAndTakesASinglePaymentWithItsInterest()
		{
			var nameless = new Patient { LastName = "", FirstName = "Ann", PrimaryProviderId = "DR1" };
			Assert.Equal(EDBResult.ValidationFailed, nameless.Validate(EValidationOperation.AddRecord).Result);

			var agreement = new PaymentAgreement(new Patient(4), new Rallato.PORep.Finance.PmtAgreeRecord());
			agreement.PADate = DateTime.Today;
			agreement.FirstPmtDate = DateTime.Today.AddMonths(1);
			agreement.PABalance = 1200m;
			agreement.FinanceCharge = 0.18m;
			agreement.PmtCount = 1;
			agreement.PmtAmount = 1218m;
			agreement.MinBalanceToCharge = 1m;
			Assert.Equal(EDBResult.Success, agreement.Validate(EValidationOperation.AddRecord).Result);
		}

		/// <summary>
		/// Reading the perio exams of a patient not yet saved gives none; a tooth whose dentition
		/// is changed today reads back changed as of today.
		/// </summary>
		[Fact]
		public void ProgressOfANewPatientAndADentitionChangedToday()
		{
			Assert.Empty(new Patient().Progress.Items.PerioExams);

			var kept = DentitionRecord.LoadAllForPatient(2).Select(r => r.PrimPermKey).ToList();
			Dentition dentition = new Patient(2).Progress.Dentition;
			var before = dentition.GetDentitionState((short)20, DateTime.Today);
			Assert.True(dentition.SetDentition((short)20, EDentitionChangeRequest.Toggle));
			try
			{
				Assert.NotEqual(before, dentition.GetDentitionState((short)20, DateTime.Today));
			}
			finally
			{
				dentition.SetDentition((short)20, EDentitionChangeRequest.Toggle);
				foreach (DentitionRecord added in DentitionRecord.LoadAllForPatient(2).Where(r => !kept.Contains(r.PrimPermKey)))
					added.Delete(null);
			}
		}

		/// <summary>
		/// The recommended case of an alternate set is refused for deletion and stays stored.
		/// </summary>
		[Fact]
		public void TheRecommendedCaseOfAnAlternateSetIsNotDeleted()
		{
			var patient = new Patient(4);
			TxCase crown = patient.Progress.TreatmentCases.CreateNewCase("Crown", DateTime.Today.AddMonths(3), null, null);
			TxCase bridge = null;
			try
			{
				bridge = crown.CreateNewAlternateCase("Bridge", DateTime.Today.AddMonths(3), null, null);
				Assert.NotNull(bridge);
				Assert.Equal(EDBResult.ValidationFailed, crown.DbDelete().Result);
				Assert.Equal(crown.CaseId, new TxCaseRecord(crown.CaseId).TxCaseId);
			}
			finally
			{
				if (crown.AlternateCaseSet != null)
					crown.AlternateCaseSet.DbDelete();
				new TxCaseRecord(crown.CaseId).Delete(null);
				if (bridge != null)
					new TxCaseRecord(bridge.CaseId).Delete(null);
			}
		}

		/// <summary>
		/// A provider range from "D" and a patient range from "M" up to the all placeholder have no upper bound.
		/// </summary>
		[Fact]
		public void NameRangesUpToTheAllPlaceholderAreOpen()
		{
			var ids = RallatoSysCache.Users.GetUsersByNameRange("D", Users.ALL_PLACE_HOLDER).Select(p => p.ProviderId.Trim()).ToList();
			Assert.Contains("DR1", ids);
			Assert.Contains("HY1", ids);
			Assert.DoesNotContain("ADM", ids);

			var lastNames = Patient.LoadPatientsByRange("M", Patient.ALL_PLACE_HOLDER).Select(p => p.LastName).ToList();
			Assert.Contains("Smith", lastNames);
			Assert.DoesNotContain("Lopez", lastNames);
		}

		/// <summary>
		/// All carriers of one type, asked for by the all placeholder or by null bounds, leave out
		/// the carriers of the other type.
		/// </summary>
		[Fact]
		public void AllCarriersOfOneTypeLeaveOutTheOtherType()
		{
			var medical = new Rallato.PORep.InsCarrierRecord { CompanyName = "Medical Mutual", InsuranceFlag = Rallato.Common.Insurance.EInsCarrierFlag.Medical };
			Assert.True(medical.Insert());
			try
			{
				var dental = Rallato.POAssist.Insurance.InsuranceCarrier.LoadInsuranceCarriersByRange(Rallato.POAssist.Insurance.InsuranceCarrier.ALL_PLACE_HOLDER, Rallato.POAssist.Insurance.InsuranceCarrier.ALL_PLACE_HOLDER, true);
				Assert.Equal(new[] { "Delta Dental PPO" }, dental.Select(c => c.CompanyName.Trim()));
				var medicals = Rallato.POAssist.Insurance.InsuranceCarrier.LoadInsuranceCarriersByRange(null, null, false);
				Assert.Equal(new[] { "Medical Mutual" }, medicals.Select(c => c.CompanyName.Trim()));
			}
			finally
			{
				medical.Delete();
			}
		}

		/// <summary>
		/// A staff member whose phone is too short is listed until a phone is required, whether the
		/// users filter asks for it or the mask's RequirePhone bit does.
		/// </summary>
		[Fact]
		public void UsersWithoutAPhoneLeaveTheListWhenAPhoneIsRequired()
		{
			var rec = new Rallato.PORep.Practice.ProviderRecord { Type = Rallato.PORep.Practice.EResourceType.Staff, ProviderId = "TMP", Last = "Temp", Phone = "555" };
			Assert.True(rec.Insert(null));
			try
			{
				RallatoSysCache.Users.Refresh();
				var filter = new UsersFilter(EUserFilter.AllActv);
				Assert.Contains(filter.FilteredData, p => p.ProviderId.Trim() == "TMP");
				filter.ExcludeUsersWithoutPhone = true;
				Assert.DoesNotContain(filter.FilteredData, p => p.ProviderId.Trim() == "TMP");
				Assert.DoesNotContain(RallatoSysCache.Users.LoadByFilter(EUserFilter.AllActv | EUserFilter.RequirePhone), p => p.ProviderId.Trim() == "TMP");
			}
			finally
			{
				rec.Delete(null);
				RallatoSysCache.Users.Refresh();
			}
		}

		/// <summary>
		/// A stored task whose template is no longer known still loads with the broker, titled as
		/// missing its template.
		/// </summary>
		[Fact]
		public void TaskWithAnUnknownTemplateLoadsWithTheBroker()
		{
			var queue = new Rallato.PORep.RecurringTask.RecurringTaskQueueRecord { Description = "Nightly" };
			Assert.True(queue.Insert(null));
			var task = new Rallato.PORep.RecurringTask.RecurringTaskRecord { QueueId = queue.QueueId, Description = "Old task", TemplateGUID = "0B9D4E9A-6E53-4C4B-9F0B-3C1D2E5A7F10" };
			try
			{
				Assert.True(task.Insert(null));
				var broker = new Rallato.POAssist.RecurringTasks.RTaskBroker();
				Assert.Equal("Missing Template Information", broker.FindQueueById(queue.QueueId).Tasks.Single().Title);
			}
			finally
			{
				task.Delete(null);
				queue.Delete(null);
			}
		}
	}

	/// <summary>The Chart's provider combo (beside the Chart's own tests: it needs their chart and tools).</summary>
	public partial class ChartTests
	{
		[Fact]
		public void TheProviderComboOffersTheHygienistAndAPostWithItStoresHim()
		{
			WithChart(2, chart =>
			{
				ToolStripComboBox providers = Ui.Descendants(chart).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripComboBox>())
					.First(c => ((Infragistics.Win.UltraWinToolbars.ToolBase)c.Tag).Key == "ProviderComboToolbarItem");
				providers.SelectedIndex = providers.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("HY1");
				SelectTooth(chart, 19);
				PickCodes(chart, "D7140");
				Click(chart, "TreatmentPlanStateButton");
				ProcedureContainer posted = new Patient(2).Progress.Items.LoadByFilter(EProgressFilterMask.TreatmentPlan).OfType<ProcedureContainer>().OrderBy(p => p.ProcedureId).Last();
				Assert.Equal("HY1", posted.ProviderId.Trim());
			});
		}
	}
}
