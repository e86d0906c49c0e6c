/*
 * A modal settings dialog built entirely in code. The constructor lays out the controls, and
 * LoadValues then copies the current preferences into them. While the dialog is open, edits live
 * only in the controls; color edits are kept in the list rows. ApplyChanges reads every control
 * back and writes all of them to the preferences, changed or not. OK calls ApplyChanges and then
 * closes the dialog. Cancel closes it without calling ApplyChanges, so the edits made in the
 * controls are simply dropped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Perio.Common;

namespace Rallato.Perio.Internals
{
	/// <summary>
	/// Display settings: the colors of data entry (de_), the graphic chart (gc_) and the exam
	/// comparison (ec_), the tooth style, the background and legend options and the red-flag
	/// limits. Changes go to the visual preferences between BeginUpdate and EndUpdate; OK commits
	/// them, Cancel leaves what was committed before.
	/// </summary>
	public class VisualPreferencesView : Form
	{
		private readonly IVisualPreferencesProvider _provider;
		private readonly IEntrySettingsData _entrySettings;
		/// <summary>
		/// Taken from the provider once, at construction; every later read and write goes to this
		/// same object.
		/// </summary>
		private readonly IVisualPreferences _prefs;

		/// <summary>
		/// Each row's Tag holds its ColorPreference, and sub-item 1's BackColor holds the pending
		/// color that ApplyChanges writes back.
		/// </summary>
		private readonly ListView _colorList = new ListView();
		private readonly ComboBox _toothStyle = new ComboBox();
		private readonly CheckBox _gradient = new CheckBox();
		private readonly CheckBox _gingivaLines = new CheckBox();
		private readonly CheckBox _legend = new CheckBox();
		private readonly CheckBox _sameDirection = new CheckBox();
		private readonly CheckBox _pdLimitOn = new CheckBox();
		private readonly NumericUpDown _pdLimit = new NumericUpDown();
		private readonly CheckBox _calLimitOn = new CheckBox();
		private readonly NumericUpDown _calLimit = new NumericUpDown();
		private readonly CheckBox _entireInRed = new CheckBox();
		private readonly Button _okButton = new Button();
		private readonly Button _cancelButton = new Button();

		public VisualPreferencesView(IVisualPreferencesProvider data, IEntrySettingsData esData)
		{
			_provider = data;
			_entrySettings = esData;
			_prefs = data.VisualPreferences;

			Text = "Display Settings";
			StartPosition = FormStartPosition.CenterParent;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			// Must be set before the buttons are placed, because their positions are measured from
			// this size.
			ClientSize = new Size(560, 440);

			_colorList.View = View.Details;
			_colorList.FullRowSelect = true;
			_colorList.Columns.Add("Color", 220);
			_colorList.Columns.Add("Value", 100);
			_colorList.Bounds = new Rectangle(12, 12, 330, 380);
			_colorList.DoubleClick += ColorList_DoubleClick;

			// The second column starts right of the color list, which spans x 12 to 342.
			int x = 356, y = 12;
			Label styleLabel = new Label { Text = "Tooth style", Location = new Point(x, y), AutoSize = true };
			_toothStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			_toothStyle.Bounds = new Rectangle(x, y + 18, 190, 21);
			foreach (EToothSets set in new[] { EToothSets.Shaded, EToothSets.LightShaded, EToothSets.ShadedGrey, EToothSets.Outline, EToothSets.ColoredOutline })
			{
				_toothStyle.Items.Add(set);
			}
			// Leaves room for the label and the combo box, which sit 18 and 21 pixels tall.
			y += 50;
			y = PlaceCheck(_gradient, "Gradient background", x, y);
			y = PlaceCheck(_gingivaLines, "Show gingiva lines", x, y);
			y = PlaceCheck(_legend, "Show left/right legend", x, y);
			y = PlaceCheck(_sameDirection, "Teeth point the same way", x, y);
			y = PlaceCheck(_pdLimitOn, "Red flag pocket depth at", x, y);
			// Each numeric box takes the row under its check box; the extra 28 pixels move past
			// it.
			_pdLimit.Bounds = new Rectangle(x + 20, y, 60, 20);
			y += 28;
			y = PlaceCheck(_calLimitOn, "Red flag attachment level at", x, y);
			_calLimit.Bounds = new Rectangle(x + 20, y, 60, 20);
			y += 28;
			y = PlaceCheck(_entireInRed, "Whole measurement in red", x, y);

			_okButton.Text = "OK";
			_okButton.Location = new Point(ClientSize.Width - 180, ClientSize.Height - 36);
			_okButton.Click += OkButton_Click;
			_cancelButton.Text = "Cancel";
			// Clicking it closes the modal dialog without calling ApplyChanges.
			_cancelButton.DialogResult = DialogResult.Cancel;
			_cancelButton.Location = new Point(ClientSize.Width - 90, ClientSize.Height - 36);
			// Enter triggers the OK click. The OK button has no DialogResult of its own, so the
			// dialog closes only through OkButton_Click.
			AcceptButton = _okButton;
			CancelButton = _cancelButton;

			// The check boxes are already added by PlaceCheck.
			Controls.AddRange(new Control[] { _colorList, styleLabel, _toothStyle, _pdLimit, _calLimit, _okButton, _cancelButton });
			// Runs last, after the combo box holds its items, so the stored style can be selected.
			LoadValues();
		}

		private int PlaceCheck(CheckBox box, string text, int x, int y)
		{
			box.Text = text;
			box.AutoSize = true;
			box.Location = new Point(x, y);
			Controls.Add(box);
			// Returns the y of the next row, 26 pixels below.
			return y + 26;
		}

		public IEntrySettingsData EntrySettings
		{
			get { return _entrySettings; }
		}

		private void LoadValues()
		{
			_colorList.Items.Clear();
			foreach (string name in Enum.GetNames(typeof(ColorPreference)))
			{
				// Only the de_, gc_ and ec_ names: the others are other names of the same colors.
				if (!(name.StartsWith("de_") || name.StartsWith("gc_") || name.StartsWith("ec_")))
				{
					continue;
				}
				ColorPreference which = (ColorPreference)Enum.Parse(typeof(ColorPreference), name);
				Color color = _prefs.GetColor(which);
				ListViewItem item = new ListViewItem(name);
				item.SubItems.Add(ColorTranslator.ToHtml(color));
				// Without this, the row's own style would paint over the sub-item's BackColor and
				// the swatch would not show.
				item.UseItemStyleForSubItems = false;
				item.SubItems[1].BackColor = color;
				item.Tag = which;
				_colorList.Items.Add(item);
			}
			_toothStyle.SelectedItem = _prefs.ToothStyle;
			_gradient.Checked = _prefs.GradientOnBackground;
			_gingivaLines.Checked = _prefs.ShowGingivaLines;
			_legend.Checked = _prefs.ShowLeftRightLegend;
			_sameDirection.Checked = _prefs.TeethPointSameDirection;
			_pdLimitOn.Checked = _prefs.HasProbingDepthRedFlagLimit;
			// NumericUpDown.Value throws when given a value outside Minimum to Maximum, which
			// default to 0 and 100 here. The stored limit is clamped into that range first: a
			// stored 120 shows as 100, and pressing OK then saves 100.
			_pdLimit.Value = Math.Max(_pdLimit.Minimum, Math.Min(_pdLimit.Maximum, _prefs.ProbingDepthRedFlagLimit));
			_calLimitOn.Checked = _prefs.HasClinicalAttachmentLevelRedFlagLimit;
			_calLimit.Value = Math.Max(_calLimit.Minimum, Math.Min(_calLimit.Maximum, _prefs.ClinicalAttachmentLevelRedFlagLimit));
			_entireInRed.Checked = _prefs.ShowEntireMeasurementInRedFlagColor;
		}

		private void ColorList_DoubleClick(object sender, EventArgs e)
		{
			// A double-click with no row selected does nothing.
			if (_colorList.SelectedItems.Count == 0)
			{
				return;
			}
			ListViewItem item = _colorList.SelectedItems[0];
			using (ColorDialog dialog = new ColorDialog())
			{
				// The color dialog starts from the pending color in the row, not from the
				// preferences.
				dialog.Color = item.SubItems[1].BackColor;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// Only the row changes here; the preferences are written later, by
					// ApplyChanges.
					item.SubItems[1].BackColor = dialog.Color;
					item.SubItems[1].Text = ColorTranslator.ToHtml(dialog.Color);
				}
			}
		}

		/// <summary>
		/// Writes every setting to the visual preferences and commits them.
		/// </summary>
		public void ApplyChanges()
		{
			_prefs.BeginUpdate();
			foreach (ListViewItem item in _colorList.Items)
			{
				_prefs.SetColor((ColorPreference)item.Tag, item.SubItems[1].BackColor);
			}
			// When the stored style is not one of the five offered, nothing is selected, and the
			// style is then left as it was.
			if (_toothStyle.SelectedItem != null)
			{
				_prefs.ToothStyle = (EToothSets)_toothStyle.SelectedItem;
			}
			_prefs.GradientOnBackground = _gradient.Checked;
			_prefs.ShowGingivaLines = _gingivaLines.Checked;
			_prefs.ShowLeftRightLegend = _legend.Checked;
			_prefs.TeethPointSameDirection = _sameDirection.Checked;
			_prefs.HasProbingDepthRedFlagLimit = _pdLimitOn.Checked;
			// The cast keeps only the whole number; the boxes default to 0 decimal places.
			_prefs.ProbingDepthRedFlagLimit = (int)_pdLimit.Value;
			_prefs.HasClinicalAttachmentLevelRedFlagLimit = _calLimitOn.Checked;
			_prefs.ClinicalAttachmentLevelRedFlagLimit = (int)_calLimit.Value;
			_prefs.ShowEntireMeasurementInRedFlagColor = _entireInRed.Checked;
			_prefs.EndUpdate();
			_prefs.Commit();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			// The preferences are written before DialogResult is set. If ApplyChanges throws, the
			// dialog stays open.
			ApplyChanges();
			DialogResult = DialogResult.OK;
		}
	}
}
