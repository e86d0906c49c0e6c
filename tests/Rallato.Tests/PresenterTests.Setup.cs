/*
 * Drives the presenter's dialogs through their controls and checks the effect on records, files
 * and the case outline. WhenShown uses a timer to poll the open forms, so an action can run inside
 * the modal loop of a dialog opened by a blocking call. It must therefore be registered before the
 * click that opens the dialog, and nested registrations handle dialogs opened from within dialogs.
 * AnswerMessageBox builds on it to press a message box button. Each test restores what it changed,
 * such as settings files, the output folder variable, temporary folders and created cases, in a
 * finally block or after the presenter closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Rallato.PORep.PatientEd;
using Rallato.POAssist.Progress.TxCases;
using Rallato.Presenter;
using Xunit;
using static Rallato.Tests.Ui;

namespace Rallato.Tests
{
	public partial class PresenterTests
	{
		/// <summary>Runs the action on the first visible form of type T once its modal loop shows it.</summary>
		private static void WhenShown<T>(Action<T> action, string typeName = null) where T : Form
		{
			// A Windows Forms timer ticks through the UI message loop, so it keeps firing while a
			// modal dialog's own loop is running.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// typeName lets callers typed on Form pick a form by its runtime class name, which
				// AnswerMessageBox relies on.
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (typeName == null || f.GetType().Name == typeName));
				// The form is not visible yet, so the check waits for the next tick.
				if (dialog == null)
					return;
				// Stopping the timer before running the action makes the action run once, even if
				// the action opens further dialogs.
				timer.Stop();
				timer.Dispose();
				try
				{
					action(dialog);
				}
				catch
				{
					// Closing the dialog lets the blocking call that showed it return, so a failed
					// assertion ends the test instead of leaving it stuck in the modal loop.
					dialog.Close();
					throw;
				}
			};
			timer.Start();
		}

		/// <summary>Answers the next message box with the button of the text.</summary>
		private static void AnswerMessageBox(string button)
		{
			WhenShown<Form>(box =>
			{
				// Ampersand mnemonic markers are stripped before comparing, and First throws if no
				// button has the text.
				Descendants(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
			}, "MessageBoxForm");
		}

		[Fact]
		public void MaintainsPatientEducationTopicsAndCategories()
		{
			// The tick count makes the category, topic and file names unique on each run.
			string stamp = DateTime.Now.Ticks.ToString();
			string category = "Category " + stamp, title = "Topic " + stamp;
			string content = Path.Combine(Path.GetTempPath(), "topic" + stamp + ".jpg");
			File.WriteAllText(content, "x");
			WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
			{
				patientedu topics = Field<patientedu>(form, "patientedu3");
				// The category dialog handler is registered inside the topic setup handler, just
				// before the button that opens it is clicked.
				WhenShown<PatEdTopicSetupForm>(setup =>
				{
					WhenShown<CategorySetupForm>(categories =>
					{
						// added under a first name, then renamed
						Field<TextBox>(categories, "StatusTextBox").Text = category + " new";
						Field<Infragistics.Win.Misc.UltraButton>(categories, "NewButton").PerformClick();
						ListBox list = Field<ListBox>(categories, "StatusListBox");
						// The new entry is found by its temporary name, selected, and then renamed
						// with Modify.
						list.SelectedIndex = list.Items.Cast<DefPatEdCatRecord>().ToList().FindIndex(c => c.Description == category + " new");
						Field<TextBox>(categories, "StatusTextBox").Text = category;
						Field<Infragistics.Win.Misc.UltraButton>(categories, "ModifyButton").PerformClick();
						Field<Infragistics.Win.Misc.UltraButton>(categories, "OKButton").PerformClick();
					});
					Field<Infragistics.Win.Misc.UltraButton>(setup, "categorySetupButton").PerformClick();
					Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(setup, "topicTitleInput").Text = title;
					ComboBox combo = Field<ComboBox>(setup, "categoryCombo");
					// The combo is searched by the category text, so it finds the name the rename
					// produced.
					combo.SelectedIndex = combo.Items.IndexOf(category);
					Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(setup, "imageFileInput").Text = content;
					setup.AddAdaCodeToListAndPrcCodeArray("D2740", true);
					Field<Infragistics.Win.Misc.UltraButton>(setup, "okButton").PerformClick();
				});
				// The click blocks until the topic setup dialog closes, and the handlers
				// registered above do the work meanwhile.
				Click(topics, "New Topic");
				DefPatEdCatRecord added = DefPatEdCatRecord.LoadAll().Cast<DefPatEdCatRecord>().Single(c => c.Description == category);
				PETopicRecord topic = PETopicRecord.LoadByCategory(added.DefId).Cast<PETopicRecord>().Single();
				Assert.Equal(title, topic.Title);
				Assert.Single(PELinkRecord.LoadAllByTopic(topic.TopicId));
				var bar = Field<Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar>(topics, "patEduExplore");
				// Groups are keyed by the category DefId and items by the TopicId, both as
				// strings.
				var item = bar.Groups[added.DefId.ToString()].Items[topic.TopicId.ToString()];
				Assert.Equal(title, item.Text);

				// The item-click handler is called directly to make this topic the current one, as
				// a click on the bar would.
				Call(topics, "patEduExplore_ItemClick", bar, new Infragistics.Win.UltraWinExplorerBar.ItemEventArgs(item));
				Click(topics, "AddToCasePresenter");
				Assert.Contains(Outline(form).PlayerItems.Cast<PlayerItem>(), i => i.TopicID == topic.TopicId);

				WhenShown<PatEdTopicSetupForm>(setup =>
				{
					Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(setup, "topicTitleInput").Text = title + " edited";
					Field<Infragistics.Win.Misc.UltraButton>(setup, "okButton").PerformClick();
				});
				Click(topics, "Edit Topic");
				Assert.Equal(title + " edited", new PETopicRecord(topic.TopicId).Title);

				// the list is rebuilt after the edit, with the first topic active
				Call(topics, "patEduExplore_ItemClick", bar, new Infragistics.Win.UltraWinExplorerBar.ItemEventArgs(bar.Groups[added.DefId.ToString()].Items[topic.TopicId.ToString()]));
				// The confirmation answer has to be registered before the delete click shows the
				// box.
				AnswerMessageBox("Yes");
				Click(topics, "Delete Topic");
				Assert.Empty(PETopicRecord.LoadByCategory(added.DefId));
				Assert.Empty(PELinkRecord.LoadAllByTopic(topic.TopicId));

				WhenShown<CategorySetupForm>(categories =>
				{
					ListBox list = Field<ListBox>(categories, "StatusListBox");
					list.SelectedIndex = list.Items.Cast<DefPatEdCatRecord>().ToList().FindIndex(c => c.DefId == added.DefId);
					AnswerMessageBox("Yes");
					Field<Infragistics.Win.Misc.UltraButton>(categories, "DeleteButton").PerformClick();
					Field<Infragistics.Win.Misc.UltraButton>(categories, "OKButton").PerformClick();
				});
				// Launch opens the category setup directly, and the handler registered above
				// deletes the category and closes it.
				CategorySetupForm.Launch();
				Assert.DoesNotContain(DefPatEdCatRecord.LoadAll().Cast<DefPatEdCatRecord>(), c => c.DefId == added.DefId);
			});
			// the content file and its copy in the data folder, which deleting a topic keeps
			File.Delete(content);
			// The copy in the data folder has to be removed separately, since deleting the topic
			// leaves it there.
			File.Delete(Rallato.Shared.Nondb.RegFuncs.GetDatabasePath() + "pated\\" + Path.GetFileName(content));
		}

		[Fact]
		public void SetsUpTheCaseOutlineAndTheWelcomePage()
		{
			string folder = Rallato.Shared.Nondb.RegFuncs.GetDatabasePath() + "pated\\";
			string outlineFile = folder + "caseOutlineSetup.xml", welcomeFile = folder + "Welcome.xml";
			// The current contents are saved, or null if the file is missing, so the finally block
			// can put back exactly what was there.
			string outlineBefore = File.Exists(outlineFile) ? File.ReadAllText(outlineFile) : null;
			string welcomeBefore = File.Exists(welcomeFile) ? File.ReadAllText(welcomeFile) : null;
			try
			{
				WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
				{
					CaseOutlineControl outline = Outline(form);
					Assert.NotNull(outline.CaseOutlineExplorerBar.Groups["Case Detail"]);
					WhenShown<CaseOutlineSetup>(setup =>
					{
						CheckedListBox sections = Field<CheckedListBox>(setup, "outlineCheckedListBox");
						sections.SetItemChecked(sections.Items.IndexOf("Case Detail"), false);
						Field<Infragistics.Win.Misc.UltraButton>(setup, "OK").PerformClick();
					});
					Click(outline, "CasePresentationOutlineSetup");
					// Unchecking the section is stored in the outline file and also removes the
					// section from the player items.
					Assert.Contains("selected=\"false\">Case Detail<", File.ReadAllText(outlineFile));
					Assert.DoesNotContain(outline.PlayerItems.Cast<PlayerItem>(), i => i.Description == "Case Detail");
					Assert.Contains(outline.PlayerItems.Cast<PlayerItem>(), i => i.Description == "Patient Chart (Charting View)");

					WhenShown<WelcomePageSetup>(setup =>
					{
						Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(setup, "welcomePageShowCheck").Checked = true;
						Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(setup, "practiceInfoTextCheck").Checked = true;
						// After this button closes the dialog, the welcome file is read back to
						// show what the setup wrote.
						Field<Infragistics.Win.Misc.UltraButton>(setup, "ultraButton1").PerformClick();
					});
					Click(outline, "WelcomePageSetup");
					System.Xml.XmlDocument welcome = new System.Xml.XmlDocument();
					welcome.Load(welcomeFile);
					Assert.Equal("true", welcome.GetElementsByTagName("enableWelcomePage")[0].InnerText);
					Assert.Equal(new Rallato.PORep.Practice.PracticeRecord().Title, welcome.GetElementsByTagName("practiceName")[0].InnerText);
				});
			}
			finally
			{
				// A file that did not exist before is deleted, and any other is rewritten with its
				// earlier contents.
				foreach (var saved in new[] { Tuple.Create(outlineFile, outlineBefore), Tuple.Create(welcomeFile, welcomeBefore) })
					if (saved.Item2 == null)
						File.Delete(saved.Item1);
					else
						File.WriteAllText(saved.Item1, saved.Item2);
			}
		}

		[Fact]
		public void BurnsTheShowToCD()
		{
			string disc = Path.Combine(Path.GetTempPath(), "presenter-cd-" + DateTime.Now.Ticks);
			// The variable sends the burn output to a temporary folder unique to this run.
			Environment.SetEnvironmentVariable("RALLATO_CD_DIR", disc);
			try
			{
				WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
				{
					// The burn shows a message box, so its OK answer is registered before the
					// click.
					AnswerMessageBox("OK");
					Click(Outline(form), "Burn CD");
					Assert.True(File.Exists(Path.Combine(disc, "show.exe")));
					Assert.True(File.Exists(Path.Combine(disc, "pated", "Crowns.jpg")));
					Assert.Contains("Crowns", File.ReadAllText(Path.Combine(disc, "show.xml")));
				});
			}
			finally
			{
				// The variable is cleared and the folder removed even when an assertion fails.
				Environment.SetEnvironmentVariable("RALLATO_CD_DIR", null);
				if (Directory.Exists(disc))
					Directory.Delete(disc, true);
			}
		}

		/// <summary>A second disc, burnt for another case of the patient, holds only that case's show.</summary>
		[Fact]
		public void BurnsTheShowOfAnotherCaseWithoutTheFirstCasesFiles()
		{
			// A second case for the same patient is created for the test and removed with DbDelete
			// in the finally block.
			TxCase other = new Rallato.POAssist.Patient(1).Progress.TreatmentCases.CreateNewCase("", DateTime.Today.AddMonths(3), null, null);
			string first = Path.Combine(Path.GetTempPath(), "presenter-cd-" + DateTime.Now.Ticks), second = first + "-other";
			try
			{
				WithPresenter(new[] { "/ID1", "/CASEID1" }, form =>
				{
					// The output folder is set just before each burn, so the two discs end up in
					// separate folders.
					Environment.SetEnvironmentVariable("RALLATO_CD_DIR", first);
					AnswerMessageBox("OK");
					Click(Outline(form), "Burn CD");
					Assert.True(File.Exists(Path.Combine(first, "pated", "Crowns.jpg")));

					ToolStripComboBox combo = Descendants(form).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripComboBox>())
						.First(c => c.Tag is Infragistics.Win.UltraWinToolbars.ToolBase tool && tool.Key == "CaseDetailsCombo");
					// The case combo is found through its toolbar tool key, and the other case is
					// chosen by the CaseId held in each item's Tag.
					combo.SelectedIndex = combo.Items.Cast<Infragistics.Win.ValueListItem>().ToList().FindIndex(i => ((TxCase)i.Tag).CaseId == other.CaseId);
					// DoEvents processes the pending selection-change messages so the outline
					// switches case before the next burn.
					Application.DoEvents();
					Environment.SetEnvironmentVariable("RALLATO_CD_DIR", second);
					AnswerMessageBox("OK");
					Click(Outline(form), "Burn CD");
					Assert.True(File.Exists(Path.Combine(second, "show.exe")));
					// The second disc has the player but not the first case's image, so each burn
					// holds only its own case's show.
					Assert.False(File.Exists(Path.Combine(second, "pated", "Crowns.jpg")));
				});
			}
			finally
			{
				Environment.SetEnvironmentVariable("RALLATO_CD_DIR", null);
				foreach (string disc in new[] { first, second })
					if (Directory.Exists(disc))
						Directory.Delete(disc, true);
				other.DbDelete();
			}
		}
	}
}
