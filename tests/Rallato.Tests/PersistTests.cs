/*
 * Exercises the persistence layer against a seeded database through xUnit facts. The facts cover
 * loading records by key and by named or ad hoc filters, round trips of insert, update and delete,
 * stored procedures and raw SQL over a Connection, the IConnection-based API, and the XML-backed
 * TestConnection. Facts that write through a record's own Save clean up with Delete. Facts that
 * open a Connection end with Rollback. Expected values such as patient 1 being John Smith come
 * from the seed data.
 */
using System;
using System.Linq;
using Rallato.Persist;
using Rallato.Persist.Common;
using Rallato.Persist.Core;
using Rallato.PORep;
using Rallato.PORep.CNSupport;
using Rallato.PORep.FamilyFile;
using Rallato.PORep.Practice;
using Rallato.PORep.Progress;
using Rallato.PORep.Questionaire;
using DefRecord = Rallato.PORep.Misc.DefRecord.DefRecord;
using EDefType = Rallato.PORep.Misc.DefRecord.EDefType;
using Rallato.PORep.Misc.SelectPatient;
using Xunit;

namespace Rallato.Tests
{
	/// <summary>
	/// Persistence against the seeded database (tools/start-db.sh): the records of Rallato.PORep through
	/// the mapper of Rallato.Persist, over the DSN DX120 that Manager names.
	/// </summary>
	public class PersistTests
	{
		[Fact]
		public void LoadsARecordByKey()
		{
			var patient = new SmallPatientRecord();
			Assert.True(patient.Load(1));
			Assert.Equal("Smith", patient.LastName);
			Assert.Equal("John", patient.FirstName);
			// Load reports a missing key by returning false rather than throwing; 9999 is expected
			// to be absent from the seed.
			Assert.False(new SmallPatientRecord().Load(9999));
		}

		[Fact]
		public void LoadsACollectionByANamedFilter()
		{
			var adjustments = DefRecord.LoadByType(EDefType.Adjustment).Cast<DefRecord>().ToList();
			// Sorting by DefId ties the expected order to the seeded ids rather than to whatever
			// order the query returns.
			Assert.Equal(new[] { "+Finance charge", "-Professional courtesy", "-Insurance write-off" },
				adjustments.OrderBy(d => d.DefId).Select(d => d.Description));
		}

		[Fact]
		public void LoadsACollectionByAnAdHocFilter()
		{
			// Trim removes any padding the id column carries before the ids are sorted and
			// compared.
			var providers = ProviderRecord.LoadByProviderIDRange("D", "H").Cast<ProviderRecord>().Select(p => p.ProviderId.Trim()).OrderBy(id => id);
			Assert.Equal(new[] { "DR1", "HY1" }, providers);
		}

		[Fact]
		public void InsertsUpdatesAndDeletesARecord()
		{
			var address = new AddressRecord { Street = "7 Birch Road", City = "Springfield" };
			Assert.True(address.Save());
			// The first Save inserts the row and fills in the generated AddressId, so a positive
			// id shows the insert took place.
			Assert.True(address.AddressId > 0);

			address.Street = "9 Birch Road";
			Assert.True(address.Update());
			// The id constructor loads a fresh copy, so this checks the stored row and not the
			// object still in memory.
			Assert.Equal("9 Birch Road", new AddressRecord(address.AddressId).Street);

			Assert.True(address.Delete());
			Assert.False(new AddressRecord().Load(address.AddressId));
		}

		[Fact]
		public void CallsAStoredProcedureAndReadsItsResult()
		{
			using (Connection con = Manager.GetNewConnection())
			{
				con.Open(true);
				// The procedure takes the procedure as an XML document plus a note and a flag, and
				// returns the new procedure id as a scalar; the fact only checks that this id is
				// above 7.
				var procId = (int)con.ExecuteSQLScalarQuery("call admin.p_sp_addpatientprocedure(?,?,?)",
					new SPParamTuple("@ProcXML", "<Procedure><PatId>2</PatId><ADACode>D2140</ADACode><Tooth>3</Tooth><Surface>MO</Surface><proceduretype>105</proceduretype><ProvId>DR1</ProvId><Amount>140.00</Amount></Procedure>"),
					new SPParamTuple("@Note", "Mesial decay"),
					new SPParamTuple("@InternationalTooth", 0));
				Assert.True(procId > 7);

				var row = (System.Collections.Generic.List<object>)con.ExecuteSQLQuerySelect(
					"SELECT p.proccodeid, p.surface, n.text FROM procedure_dat p JOIN notesprocprog_dat n ON n.noteid = p.procedureid WHERE p.procedureid = ?",
					new SPParamTuple("procId", procId)).Single();
				// The note is joined on noteid equal to procedureid; the row should carry code id
				// 4 for the D2140 sent in the XML.
				Assert.Equal(new object[] { 4, "MO", "Mesial decay" }, row.ToArray());

				con.ExecuteStoredProc("admin.p_sp_deletepatientprocedure", new[] { new SPParamTuple("procedureId", procId), new SPParamTuple("executingUser", "ADM") });
				// Assert.Equal compares the boxed result with a boxed int here, so the count has
				// to come back as an int for the check to pass.
				Assert.Equal(0, con.ExecuteSQLScalarQuery("SELECT COUNT(*) FROM procedure_dat WHERE procedureid = ?", new SPParamTuple("procId", procId)));
				// Rollback leaves the database without the inserted and deleted rows.
				con.Rollback();
			}
		}

		[Fact]
		public void ReadsAPatientByIdThroughTheNewerApi()
		{
			using (IConnection con = Manager.GetNewConnection())
			{
				var patient = new SmallPatientRecord();
				Assert.True(patient.Load<SmallPatientRecord>(2, con));
				Assert.Equal("Mary", patient.FirstName);

				var smiths = EntityCollection<SelectPatientRecord>.LoadByFilter(con, "SearchPatientsLastName", "Smith");
				// Assert.Subset takes the superset first, so John, Mary and Tommy must all be
				// among the Smiths found, and other Smiths may appear too.
				Assert.Subset(smiths.Select(p => p.FirstName).ToHashSet(), new System.Collections.Generic.HashSet<string> { "John", "Mary", "Tommy" });

				// Raw SQL in the c-tree dialect against the admin views.
				Assert.Equal(3, con.ExecuteSQLScalarQuery("SELECT TOP 1 patid FROM admin.patient WHERE lastname = ? AND guarid = 1 ORDER BY patid DESC", new SPParamTuple("@lastName", "Smith")));
			}
		}

		[Fact]
		public void SavesAStoredCategoryUnderItsOwnId()
		{
			var category = new CNCategoryRecord { Description = "Hygiene" };
			Assert.True(category.Save());
			// The second Save must update this id rather than insert a new row, which is why the
			// id is kept and compared.
			short id = category.Id;

			category.Description = "Hygiene recall";
			Assert.True(category.Save());
			Assert.Equal(id, category.Id);
			Assert.Equal("Hygiene recall", new CNCategoryRecord(id).Description);
			// The predicate form of Assert.Single fails if the first Save had left a second
			// Hygiene row behind.
			Assert.Single(CNCategoryRecord.LoadAll().Cast<CNCategoryRecord>(), c => c.Description.StartsWith("Hygiene"));
			Assert.True(category.Delete());
		}

		[Fact]
		public void KeepsAPerioNoteTypedAfterTheOldOneWasBlanked()
		{
			// A random day within about 5000 days of 1980 makes reruns unlikely to collide on the
			// patient and date that identify the exam.
			DateTime date = new DateTime(1980, 1, 1).AddDays(new Random().Next(5000));
			var exam = new PerioRecord { PatientId = 2, Date = date, ProviderId = "DR1", Notes = new byte[14], ExamData = new byte[0] };
			exam.MiscNote = "Bleeding on probing";
			Assert.True(exam.Save());

			// Blanking the note first checks that a note typed after an empty one is still stored.
			exam.MiscNote = "";
			Assert.True(exam.Update());
			exam.MiscNote = "Recheck in three months";
			Assert.True(exam.Update());
			Assert.Equal("Recheck in three months", new PerioRecord(2, date).MiscNote);
			Assert.True(exam.Delete());
		}

		[Fact]
		public void RefusesToDeleteARecordWithoutKeyColumns()
		{
			using (Connection con = Manager.GetNewConnection())
			{
				con.Open(true);
				// Two rows share insid 9001, so the record returned by the lookup is not
				// identified by its columns alone.
				con.ExecuteSQLNonQuery("INSERT INTO gues_da2_dat (insid, adacode, amount, percent) VALUES (?, ?, ?, ?)",
					new SPParamTuple("@InsId", 9001), new SPParamTuple("@ADACode", "D1110"), new SPParamTuple("@Amount", 60), new SPParamTuple("@Percent", 80));
				con.ExecuteSQLNonQuery("INSERT INTO gues_da2_dat (insid, adacode, amount, percent) VALUES (?, ?, ?, ?)",
					new SPParamTuple("@InsId", 9001), new SPParamTuple("@ADACode", "D2140"), new SPParamTuple("@Amount", 90), new SPParamTuple("@Percent", 80));
				var estimate = (Rallato.PORep.Misc.Guestimate.Gues_da2Record)Rallato.PORep.Misc.Guestimate.Gues_da2Record.SelectByInsId(con, 9001)[0];

				// Delete returns false, and the count below confirms that both rows remain.
				Assert.False(estimate.Delete(con));
				Assert.Equal(2, Convert.ToInt32(con.ExecuteSQLScalarQuery("SELECT COUNT(*) FROM gues_da2_dat WHERE insid = ?", new SPParamTuple("@InsId", 9001))));
				con.Rollback();
			}
		}

		[Fact]
		public void LoadsAProviderResponseSetByProvider()
		{
			// A provider respondent dated today is used so that the date and respondent-type
			// queries below can tell it apart.
			var set = new QResponseSetRecord { RespondentType = QResponseSetRecord.PQ_ResondentType.Provider, RespondentProviderId = "HY1", ResponseDate = DateTime.Today };
			Assert.True(set.Save());

			Assert.Contains(QResponseSetRecord.LoadByProvider(null, "HY1").Cast<QResponseSetRecord>(), r => r.ResponseSetUniqueID == set.ResponseSetUniqueID);
			// With a cutoff of yesterday, today's set counts as recent.
			Assert.Contains(QResponseSetRecord.LoadByProviderAndRecentResponseDate(null, "HY1", DateTime.Today.AddDays(-1)).Cast<QResponseSetRecord>(), r => r.ResponseSetUniqueID == set.ResponseSetUniqueID);
			// The patient-only query must leave out this provider set.
			Assert.DoesNotContain(QResponseSetRecord.LoadMostRecentForPatients(null, DateTime.Today.AddDays(-1)).Cast<QResponseSetRecord>(), r => r.ResponseSetUniqueID == set.ResponseSetUniqueID);
			Assert.True(set.Delete());
		}

		/// <summary>
		/// The test connection reads a task template from its XML file, setting the columns its
		/// base record declares.
		/// </summary>
		[Fact]
		public void TestConnectionSetsColumnsDeclaredOnABaseRecord()
		{
			// A unique temp folder with a trailing separator lets the file path be built by plain
			// concatenation.
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N")) + System.IO.Path.DirectorySeparatorChar;
			System.IO.Directory.CreateDirectory(folder);
			try
			{
				// The file is named after the full type name followed by .XML.
				System.IO.File.WriteAllText(folder + typeof(Rallato.PORep.RecurringTask.TaskTemplateRecord) + ".XML",
					"<Templates><Template><Title>Recall</Title><ComponentType>3</ComponentType></Template></Templates>");
				TestConnection con = new Manager().CreateTestConnection();
				con.XMLDirectory = folder;
				// GetEntities reads the file from XMLDirectory and fills one record per Template
				// element.
				var template = (Rallato.PORep.RecurringTask.TaskTemplateRecord)con.GetEntities(typeof(Rallato.PORep.RecurringTask.TaskTemplateRecord))[0];
				Assert.Equal("Recall", template.Title);
				// ComponentType is read from the XML text as the number 3.
				Assert.Equal(3, template.ComponentType);
			}
			finally
			{
				// The recursive delete in finally removes the folder even when an assertion fails.
				System.IO.Directory.Delete(folder, true);
			}
		}
	}
}
