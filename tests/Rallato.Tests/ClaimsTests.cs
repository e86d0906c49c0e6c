using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AttachmentAPI;
using Rallato.AttachmentAPI.Business;
using Rallato.Common.Broker;
using Rallato.Common.Claims;
using Rallato.Common.Helpers;
using Rallato.Common.PartnerComponents;
using Rallato.Controls.ClinicalNotes.AttachmentsAPI;
using Rallato.Controls.ClinicalNotes.Helper_Forms;
using Rallato.Perio.AttachmentProvider;
using Rallato.Perio.Business;
using Rallato.Perio.Common;
using Rallato.Perio.Database;
using Rallato.POAssist;
using Rallato.POAssist.DTOObjects;
using Rallato.PORep.Claims;
using Rallato.PORep.Finance;
using Rallato.PORep.Progress;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>
	/// Claims (Rallato.POAssist's Claim) and the attachment providers a claim loads (perio, clinical notes).
	/// </summary>
	public class ClaimsTests
	{
		/// <summary>
		/// The insurance payments of a claim are summed for an EOB batch: only those of the batch
		/// date, check number and bank.
		/// </summary>
		[Fact]
		public void ClaimSumsPaymentsOfOneBatch()
		{
			var record = new ClaimRecord { PatientId = 1, InsID = 1 };
			Assert.True(record.Save());
			DateTime day = new DateTime(2001, 1, 1).AddDays(new Random().Next(5000));
			foreach (var p in new[] { Tuple.Create(day, "CHK7", "B1", 40m), Tuple.Create(day, "CHK7", "B1", 60m),
				Tuple.Create(day, "CHK8", "B1", 5m), Tuple.Create(day, "CHK7", "B2", 6m), Tuple.Create(day.AddDays(1), "CHK7", "B1", 7m) })
				Assert.True(new InsPaymentRecord { PatId = 1, ClaimId = record.ClaimId, Date = p.Item1.AddHours(10), CheckNumber = p.Item2, BankNum = p.Item3, Amount = p.Item4 }.Save());

			int count;
			Assert.Equal(100m, new Claim(record.ClaimId).GetPaymentSumForBatchFilter(day, "CHK7", "B1", out count));
			Assert.Equal(2, count);
		}

		/// <summary>
		/// A claim saved on the caller's transaction is written on it: rolled back, the claim keeps
		/// its stored status note.
		/// </summary>
		[Fact]
		public void ClaimUpdateRunsOnTheCallersTransaction()
		{
			var record = new ClaimRecord { PatientId = 1, InsID = 1, StatusNote = "Sent" };
			Assert.True(record.Save());
			var claim = new Claim(record.ClaimId);
			claim.Note = "Resent";
			using (Rallato.Persist.Core.Connection con = Rallato.Persist.Core.Manager.GetNewConnection())
			{
				con.Open(true);
				Assert.Equal(EDBResult.Success, claim.DbUpdate(con).Result);
				con.Rollback();
			}
			Assert.Equal("Sent", new ClaimRecord(record.ClaimId, null).StatusNote);
		}

		/// <summary>
		/// An EOB batch, claim, procedure or claim adjustment reloads from its row; once the row is
		/// gone the reload fails.
		/// </summary>
		[Fact]
		public void EOBRecordsReloadFailsWhenTheirRowsAreGone()
		{
			var record = new Rallato.PORep.EOB.EOBClaimAdjRecord { ClaimAdjReason = "CO45", ClaimAdjAmount = 12.5m };
			var adjustment = new Rallato.POAssist.EOB.EOBClaimAdj(record);
			Assert.Equal(EDBResult.Success, adjustment.DbAdd().Result);
			Assert.Equal(EDBResult.Success, adjustment.Reload().Result);
			Assert.Equal(12.5m, adjustment.ClaimAdjAmount);
			Assert.True(record.Delete());
			Assert.Equal(EDBResult.GenericOperationFailure, adjustment.Reload().Result);

			var batchRecord = new Rallato.PORep.EOB.EOBClaimBatchRecord { PayorName = "Delta", ReceiveDate = DateTime.Today };
			var batch = new Rallato.POAssist.EOB.EOBClaimBatch(batchRecord);
			Assert.Equal(EDBResult.Success, batch.DbAdd().Result);
			var claimRecord = new Rallato.PORep.EOB.EOBClaimRecord { EOBID = batch.EOBID, PatLastName = "Smith", ClaimDateOfServ = DateTime.Today };
			var claim = new Rallato.POAssist.EOB.EOBClaim(claimRecord);
			Assert.Equal(EDBResult.Success, claim.DbAdd().Result);
			var procRecord = new Rallato.PORep.EOB.EOBClaimProcRecord { EOBClaimID = claim.EOBClaimID };
			var proc = new Rallato.POAssist.EOB.EOBClaimProc(procRecord);
			Assert.Equal(EDBResult.Success, proc.DbAdd().Result);
			Assert.Equal(EDBResult.Success, batch.Reload().Result);
			Assert.Equal(EDBResult.Success, claim.Reload().Result);
			Assert.Equal(EDBResult.Success, proc.Reload().Result);
			Assert.True(procRecord.Delete());
			Assert.True(claimRecord.Delete());
			Assert.True(batchRecord.Delete());
			Assert.Equal(EDBResult.GenericOperationFailure, batch.Reload().Result);
			Assert.Equal(EDBResult.GenericOperationFailure, claim.Reload().Result);
			Assert.Equal(EDBResult.GenericOperationFailure, proc.Reload().Result);
		}

		/// <summary>
		/// The patient a claim host hands to the providers keeps a name with accented letters.
		/// </summary>
		[Fact]
		public void PatientDataForTheAttachmentHostKeepsAccentedNames()
		{
			var patient = new Patient { FirstName = "Ren\u00e9e", LastName = "Mu\u00f1oz" };
			var back = XMLisfier.FromXML<PatientDTO>(new PatientDTO(patient).ToXML());
			Assert.Equal("Ren\u00e9e Mu\u00f1oz", back.FirstName + " " + back.LastName);
		}

		/// <summary>The claim side of the attachment API, as a host would answer the provider.</summary>
		private class ClaimBroker : IStandardBroker
		{
			public AttachmentTargetDataDTO Target;
			public int PatientId;
			public readonly List<string[]> Added = new List<string[]>();

			private class Result : IBrokerRequestResult
			{
				public bool Success { get; set; }
				public List<BrokerResult> Results { get; } = new List<BrokerResult>();
			}

			public IBrokerRequestResult MakeRequest(IBasicPartnerId requester, string key, string method, object data)
			{
				var result = new Result { Success = true };
				if (key == "TargetData")
					result.Results.Add(new BrokerResult { Data = Target.ToXML() });
				else if (key == "Patient")
					result.Results.Add(new BrokerResult { Data = new PatientDTO(new Patient(PatientId)).ToXML() });
				else if (key == "Attachment" && method == "Add")
					Added.Add((string[])data);
				return result;
			}
		}

		/// <summary>
		/// A claim names its patient by GUID; the clinical-note provider shows its picker, the user picks
		/// a note (OK enables) and presses OK, and the claim receives that note.
		/// </summary>
		[Fact]
		public void ClinicalNoteProviderAttachesTheNotePickedInItsForm()
		{
			var note = new ClinicalNoteRecord { PatientId = 1, ProviderId = "DR1", EntryDate = DateTime.Now, CreateDate = DateTime.Now, Text = "Pocketing 5 mm on 30." };
			Assert.True(note.Save());
			try
			{
				var target = new AttachmentTargetDataDTO();
				target.EntityIndentifiers.Add(new AttachmentEntityIdentifier { EntityType = "PATIENT", EntityId = new Patient(1).PatientIdentifier });
				var broker = new ClaimBroker { Target = target, PatientId = 1 };
				var provider = new ClinicalNoteAttachmentProvider();
				provider.SetBroker(broker);
				WhenShown<SelectClinicalNoteForm>(f =>
				{
					var tree = Descendants(f).OfType<Infragistics.Win.UltraWinTree.UltraTree>().Single();
					tree.Nodes.SelectMany(d => d.Nodes).Single(n => n.Key == note.Key.ToString()).Selected = true;
					var ok = (Button)Descendants(f).Single(c => c.Name == "buttonOK");
					Assert.True(ok.Enabled);
					ok.PerformClick();
				});

				provider.LaunchSelectForm(ESupportedAttachmentFormat.Image);

				var added = XMLisfier.FromXML<EAttachmentData>(broker.Added.Single().Single());
				Assert.Equal(note.Key.ToString(), added.AttachmentKey);
				Assert.Equal(provider.GUID, added.AttachmentSource);
				Assert.NotNull(provider.GetData(added.AttachmentKey) as System.Drawing.Image);
			}
			finally
			{
				note.Delete(null);
			}
		}

		/// <summary>
		/// A claim that asks for a laboratory slip gets the patient's recent perio exam attached
		/// automatically (exam chart and exam information).
		/// </summary>
		[Fact]
		public void PerioProviderAutoAttachesRecentExam()
		{
			var db = new DatabaseFacade();
			var patient = new PerioPatient();
			IExams exams = new Exams();
			exams.InjectDatabase(db);
			patient.InjectExams(exams);
			db.SelectInitialPatient(4, patient);
			patient.Exams.SelectExam(DateTime.Today, patient.DefaultDentalProviderID);
			patient.Exams.CurrentExam[30].Mobility = 1;
			Assert.True(db.WriteExamToDatabase(patient.Exams.CurrentExam));
			try
			{
				var target = new AttachmentTargetDataDTO();
				target.EntityIndentifiers.Add(new AttachmentEntityIdentifier { EntityType = "PATIENT", EntityId = "4" });
				target.EntityIndentifiers.Add(new AttachmentEntityIdentifier { EntityType = "REQUIREMENT", EntityId = "D4341",
					EnityInfo = EnumHelper.StringValue(EAttachmentRequirement.LaboratorySlip) });
				var broker = new ClaimBroker { Target = target, PatientId = 4 };
				var provider = new PerioAttachmentProvider();
				provider.SetBroker(broker);

				provider.ProcessAutoAttachmentRequest();

				var added = broker.Added.Single().Select(x => XMLisfier.FromXML<EAttachmentData>(x)).ToList();
				Assert.Equal(2, added.Count);
				Assert.All(added, a => Assert.Equal(DateTime.Today, a.AttachmentAcquireDate));
				Assert.All(added, a => Assert.Equal(provider.GUID, a.AttachmentSource));
				Assert.Equal("Perio Exam Information", added[1].Description);
			}
			finally
			{
				patient.Exams.DeleteExam(DateTime.Today);
			}
		}
	}
}
