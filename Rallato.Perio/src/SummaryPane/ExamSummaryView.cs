using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Perio.Common;

namespace Rallato.Perio.Summary
{
	/// <summary>
	/// The exam summary pane: counts of teeth and sites (bleeding, suppurating, furcating,
	/// mobile; shallow 1-3, medium 4-5 and deep 6+ pockets and attachment levels) and the average
	/// and deepest pocket of each sextant. The averages count blank sites as zero when missing
	/// measurements are included. It redraws whenever the summary data reports a change.
	/// </summary>
	public class ExamSummaryView : UserControl
	{
		public CheckBox checkBox1;
		private ListView _countsList;
		private ListView _sextantList;
		private IPerioExamSummary _summary;

		public ExamSummaryView()
		{
			checkBox1 = new CheckBox();
			checkBox1.Text = "Include missing measurements in averages";
			checkBox1.AutoSize = true;
			checkBox1.Dock = DockStyle.Top;
			checkBox1.CheckedChanged += delegate { RefreshSummary(); };

			_countsList = NewList(new[] { "", "Teeth", "Sites" });
			_sextantList = NewList(new[] { "Sextant", "Average", "Deepest" });
			_sextantList.Dock = DockStyle.Bottom;
			_sextantList.Height = 150;

			Controls.Add(_countsList);
			Controls.Add(_sextantList);
			Controls.Add(checkBox1);
		}

		private static ListView NewList(string[] columns)
		{
			ListView list = new ListView();
			list.View = View.Details;
			list.FullRowSelect = true;
			list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			list.Dock = DockStyle.Fill;
			foreach (string column in columns)
			{
				list.Columns.Add(column, column.Length == 0 ? 170 : 70);
			}
			return list;
		}

		public void InjectSummaryDataSource(IPerioExamSummary summary)
		{
			if (_summary != null)
			{
				_summary.dataChanged -= RefreshSummary;
			}
			_summary = summary;
			if (_summary != null)
			{
				_summary.dataChanged += RefreshSummary;
			}
			RefreshSummary();
		}

		/// <summary>
		/// Old exams are shown as they are, so the option is off while one is open.
		/// </summary>
		public void EnableLocalControls(bool history)
		{
			checkBox1.Enabled = !history;
		}

		public void SetIncludeMeasurements(bool include)
		{
			checkBox1.Checked = include;
		}

		public bool GetIncludeMeasurements()
		{
			return checkBox1.Checked;
		}

		/// <summary>
		/// Flips the option (as the voice command does) and returns the new state.
		/// </summary>
		public bool IncludeMissingMeasurements()
		{
			checkBox1.Checked = !checkBox1.Checked;
			return checkBox1.Checked;
		}

		public void RefreshSummary()
		{
			_countsList.Items.Clear();
			_sextantList.Items.Clear();
			if (_summary == null)
			{
				return;
			}

			AddCount("Total", _summary.TotalTeeth, _summary.TotalSites);
			AddCount("Bleeding", _summary.BleedingTeeth, _summary.BleedingSites);
			AddCount("Suppurating", _summary.SuppuratingTeeth, _summary.SuppuratingSites);
			AddCount("Furcations", _summary.FurcatingTeeth, _summary.FurcatingSites);
			AddCount("Mobile", _summary.MobileTeeth, null);
			AddCount("Pocket depth 1-3 mm", _summary.ShallowPocketsTeeth, _summary.ShallowPocketsSites);
			AddCount("Pocket depth 4-5 mm", _summary.MediumPocketsTeeth, _summary.MediumPocketsSites);
			AddCount("Pocket depth 6+ mm", _summary.DeepPocketsTeeth, _summary.DeepPocketsSites);
			AddCount("Attachment level 1-3 mm", _summary.ShallowClinicalAttachmentLevelTeeth, _summary.ShallowClinicalAttachmentLevelSites);
			AddCount("Attachment level 4-5 mm", _summary.MediumClinicalAttachmentLevelTeeth, _summary.MediumClinicalAttachmentLevelSites);
			AddCount("Attachment level 6+ mm", _summary.DeepClinicalAttachmentLevelTeeth, _summary.DeepClinicalAttachmentLevelSites);

			for (int sextant = 1; sextant <= 6; sextant++)
			{
				ListViewItem item = new ListViewItem(sextant.ToString());
				item.SubItems.Add(_summary.AverageValue(sextant, checkBox1.Checked).ToString());
				item.SubItems.Add(_summary.LowValue(sextant).ToString());
				_sextantList.Items.Add(item);
			}
		}

		private void AddCount(string label, int teeth, int? sites)
		{
			ListViewItem item = new ListViewItem(label);
			item.SubItems.Add(teeth.ToString());
			item.SubItems.Add(sites.HasValue ? sites.Value.ToString() : string.Empty);
			_countsList.Items.Add(item);
		}
	}
}
