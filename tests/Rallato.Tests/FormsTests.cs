/*
 * Opens the patient, provider, More Information and procedure-code dialogs through their own
 * methods, then reads back what each selects. Modal dialogs are handled by WhenShown callbacks
 * registered before the opening call. Those callbacks copy what they see into locals, which are
 * asserted after the dialog closes. Some tests change shared state: the patient picker's per-user
 * history, the logon-user app setting, and a temporary procedure-code row. The setting and the row
 * are restored or removed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Rallato.POAssist;
using Rallato.Shared.Forms;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	/// <summary>
	/// The shared dialogs of Rallato.Shared.Forms (patient and provider selection, More Information),
	/// driven through their own methods on the seeded database under Xvfb.
	/// </summary>
	[Collection("Controls")]
	public class FormsTests
	{

		/// <summary>The picker of this user, shown (not modal) as its callers show it.</summary>
		private static SelectPatientForm Picker()
		{
			// "FORMSTEST" names the user whose previously selected patients the picker keeps, so
			// picks made in one test feed the history read later.
			SelectPatientForm form = new SelectPatientForm("FORMSTEST", SelectPatientForm.SelectPatientFormFlavor.Normal);
			form.Show();
			return form;
		}

		private static int Pick(SelectPatientForm form, SelectPatientForm.SearchByEnum searchBy, string text)
		{
			// The search mode is set first, so the typed text is matched in that mode.
			form.SearchByOptionSet(searchBy);
			form.SendVoiceKey(text);
			// ActivateTopListControl returns the number of matches; zero fails with the mode and
			// text in the message.
			Assert.True(form.ActivateTopListControl() > 0, searchBy + " " + text + " found nobody");
			// The OK handler is called directly, with no sender, to commit the top match as the
			// selected patient.
			form.okButton_Click(null, EventArgs.Empty);
			return form.SelectedPatientId;
		}

		[Fact]
		public void SelectPatientFindsTheSeededPatientByEachSearchModeAndInThePreviousList()
		{
			using (SelectPatientForm form = Picker())
				Assert.Equal(1, Pick(form, SelectPatientForm.SearchByEnum.ChartNumber, "SMI001"));
			using (SelectPatientForm form = Picker())
			{
				// The last-name search takes "Smith, Mary", so the part after the comma narrows
				// the result to the first name.
				Patient byName = new Patient(Pick(form, SelectPatientForm.SearchByEnum.LastName, "Smith, Mary"));
				Assert.Equal("Smith", byName.LastName);
				Assert.Equal("Mary", byName.FirstName);
			}
			using (SelectPatientForm form = Picker())
				Assert.Equal("Tommy", new Patient(Pick(form, SelectPatientForm.SearchByEnum.FirstName, "Tommy")).FirstName);
			using (SelectPatientForm form = Picker())
				Assert.Equal("Jack", new Patient(Pick(form, SelectPatientForm.SearchByEnum.PreferredName, "Jack")).PreferredName);

			// The patient chosen last heads the previously selected list of the same user.
			using (SelectPatientForm form = Picker())
				Assert.Equal(3, Pick(form, SelectPatientForm.SearchByEnum.ChartNumber, "SMI003"));
			using (SelectPatientForm form = Picker())
			{
				// This history holds the patients chosen by the earlier picks in this test. Its
				// top entry must be patient 3, the last one picked.
				Assert.True(form.ActivatePreviouslySelectedPatients() >= 3);
				form.okButton_Click(null, EventArgs.Empty);
				Assert.Equal(3, form.SelectedPatientId);
			}
		}

		[Fact]
		public void SelectPatientByFirstNameFindsThePatientFromThePartTyped()
		{
			// Tommy's is the one first name at or after "Tom", so the list after it is all one name
			using (SelectPatientForm form = Picker())
				Assert.Equal(3, Pick(form, SelectPatientForm.SearchByEnum.FirstName, "Tom"));

			// the first names before it are listed in ascending order too
			using (SelectPatientForm form = Picker())
			{
				form.SearchByOptionSet(SelectPatientForm.SearchByEnum.FirstName);
				form.SendVoiceKey("Tom");
				// Reads the private _patientList list view and takes each row's FirstName from the
				// record stored in its Tag.
				List<string> names = Field<ListView>(form, "_patientList").Items.Cast<ListViewItem>()
					.Select(i => ((Rallato.PORep.Misc.SelectPatient.SelectPatientRecord)i.Tag).FirstName).ToList();
				string[] seeded = { "John", "Maria", "Mary" };
				// Only the three seeded names are kept, and Distinct keeps their first-seen order,
				// so the assertion checks their order in the list: John, Maria, Mary.
				Assert.Equal(seeded, names.Where(seeded.Contains).Distinct());
			}
		}

		[Fact]
		public void SelectProviderReturnsTheProviderChosenInTheList()
		{
			Provider provider = null;
			WhenShown<SelectProviderForm>(form =>
			{
				// The provider is taken from the cached user list by id, so "HY1" must exist in
				// the seeded users.
				form.SelectedProvider = RallatoSysCache.Users.FindById("HY1");
				form.DialogResult = DialogResult.OK;
			});
			// Launch writes the chosen provider back through the ref argument and reports the
			// result as a value of the enum.
			Assert.Equal(SelectProviderForm.EProvSelectResult.ValidProviderSelected, SelectProviderForm.Launch(ref provider));
			Assert.Equal("HY1", provider.ProviderId);
		}

		[Fact]
		public void MoreInformationShowsThePatientAndSelectsTheFamilyMemberChosenThere()
		{
			// These are filled inside the callback and asserted only after Launch returns.
			string chart = null, familyColumns = null, appointmentColumns = null;
			int familyRows = 0;
			WhenShown<MoreInformationForm>(form =>
			{
				chart = Descendants(form).First(c => c.Name == "ChartValue").Text;
				var grids = Descendants(form).OfType<Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid>().ToList();
				var family = grids.First(g => g.Name == "rallatoFamilyGrid1");
				// the columns each grid shows (its text's first line), as the metadata names and orders them
				Func<string, string> shown = name => grids.First(g => g.Name == name).GetTabDelimitedTextVersion().Split('\n')[0].Trim().Replace('\t', ',');
				familyColumns = shown("rallatoFamilyGrid1");
				appointmentColumns = shown("rallatoApptContCareGrid");
				familyRows = family.UltraGrid.Rows.Count;
				for (int row = 0; row < familyRows; row++)
				{
					// Rows are selected one after another until patient 2 is found; if none is,
					// the last row stays selected.
					family.SelectItem(row);
					if (((Patient)family.SelectedItem).PatientId == 2)
						break;
				}
				// Pressing Select closes the dialog, and Launch returns the id of the family
				// member then selected.
				Descendants(form).OfType<UltraButton>().First(b => b.Name == "SelectButton1").PerformClick();
			});
			int chosen = LaunchMoreInformation(true, false);
			Assert.Equal("SMI001", chart);
			Assert.Equal("Status,Name,Age", familyColumns);
			Assert.Equal("Appointments,Provider,Reason", appointmentColumns);
			Assert.True(familyRows >= 3);
			Assert.Equal(2, chosen);
		}

		[Fact]
		public void MoreInformationLaunchedWithoutSelectAndJournalEntryKeepsThemOffWhenAFamilyMemberIsChosen()
		{
			// Both start as true, so the false assertions also prove that the callback ran.
			bool select = true, journal = true;
			WhenShown<MoreInformationForm>(form =>
			{
				Descendants(form).OfType<Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid>().First(g => g.Name == "rallatoFamilyGrid1").SelectItem(1);
				select = Descendants(form).OfType<UltraButton>().First(b => b.Name == "SelectButton1").Enabled;
				journal = Descendants(form).OfType<UltraButton>().First(b => b.Name == "AddJrnlEntryBtn").Enabled;
				form.Close();
			});
			// The dialog is closed without a selection, so Launch returns -1.
			Assert.Equal(-1, LaunchMoreInformation(false, false));
			Assert.False(select);
			Assert.False(journal);
		}

		/// <summary>More Information on patient 1 as the programs open it; the dialog is behind the right of the logged-on user.</summary>
		private static int LaunchMoreInformation(bool showSelectButton, bool showAddJournalEntryButton)
		{
			// Saves the current logon-user setting so the finally block can write it back after
			// the dialog opens as "ADM".
			string before = RegFuncs.GetAppSettingsString("General", OpenDummySession.LOGON_USER_KEY, "");
			RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, "ADM");
			try
			{
				// The dummy session is opened after "ADM" is written and is disposed before the
				// setting is restored.
				using (new OpenDummySession())
					return MoreInformationForm.Launch(null, 1, showSelectButton, showAddJournalEntryButton);
			}
			finally
			{
				// Runs even when Launch throws. An absent setting is written back as the empty
				// default, not removed.
				RegFuncs.WriteAppSettings("General", OpenDummySession.LOGON_USER_KEY, before);
			}
		}

		[Fact]
		public void MoreInformationDialsThroughTheLegacyProgramWhichAnswersAsClosedWithoutDialling()
		{
			// Dial shows the patient's phone alert, then dials: dialogs of the legacy program
			// (Rallato32), which must answer (a missing one is taken as "not done" without a word);
			// the journal entry follows only a placed call.
			foreach (string entryPoint in new[] { "RALLATO_PopupPatientAlert", "RALLATO_AutoDial" })
				System.Runtime.InteropServices.Marshal.Prelink(typeof(LegacyFuncs).GetMethod(entryPoint, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic));
			bool journal = false, stillOpen = false;
			// Flags any journal-entry dialog; none must appear, because no call was placed.
			WhenShown<AddJournalEntryDlg>(dlg => { journal = true; dlg.Close(); });
			WhenShown<MoreInformationForm>(form =>
			{
				Descendants(form).First(c => c.Name == "DialingNumEditBox").Text = "217-555-0123";
				Descendants(form).OfType<UltraButton>().First(b => b.Name == "DialBtn").PerformClick();
				// The form is read before it is closed, to show that it stayed open after Dial.
				stillOpen = form.Visible;
				form.Close();
			});
			LaunchMoreInformation(false, true);
			Assert.True(stillOpen);
			Assert.False(journal);
		}

		[Fact]
		public void SelectProcedureCodeHidesReplacedCodesUnlessAskedAndReturnsTheChosenOne()
		{
			// A temporary code whose ReplacementCode is "D0120" marks it as replaced; the finally
			// block deletes it again.
			var retired = new Rallato.PORep.ProcedureCodeRecord { ADACode = "D0998", Description = "Retired by the forms test", Category = 1, ReplacementCode = "D0120" };
			Assert.True(retired.Save());
			try
			{
				List<string> shown = null;
				WhenShown<Rallato.Shared.Forms.SelectProcedureCode.SelectProcedureCodeView>(view =>
				{
					shown = view.Codes.Select(c => c.ADACode).ToList();
					view.Close();
				});
				// Closing the view without OK makes Show return null.
				Assert.Null(SelectProcedureCodeDialog.Show(null));
				Assert.Contains("D0120", shown);
				Assert.DoesNotContain("D0998", shown);

				WhenShown<Rallato.Shared.Forms.SelectProcedureCode.SelectProcedureCodeView>(view =>
				{
					// The second argument to Show asks for replaced codes too, so "D0998" is
					// listed and can be selected and confirmed with the OK command.
					Descendants(view).OfType<Rallato.Controls.Dave.DaveControl>().First().Items.Cast<ListViewItem>().First(i => i.Text == "D0998").Selected = true;
					view.OkCommand.Execute(null);
				});
				Assert.Equal(retired.CodeId, SelectProcedureCodeDialog.Show(null, true).CodeId);
			}
			finally
			{
				retired.Delete();
			}
		}
	}
}
