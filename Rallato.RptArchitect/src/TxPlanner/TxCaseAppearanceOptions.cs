/*
 * Dialog that edits the printed case appearance. A caller sets the six properties, shows the form
 * modally and reads the properties back. Each property goes straight to its control, so the
 * controls are the only store.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Shared.Settings.Chart;

namespace Rallato.RptArchitect.TxPlanner
{
	/// <summary>
	/// Appearance of the printed treatment case: the tooth pictures, the top and bottom margins
	/// (inches), the banners and coloured headers. Values change only when the user presses OK.
	/// </summary>
	public class TxCaseAppearanceOptions : Form
	{
		private readonly ComboBox comboTeethStyle = new ComboBox();
		private readonly NumericUpDown numericTopMargin = new NumericUpDown();
		private readonly NumericUpDown numericBottomMargin = new NumericUpDown();
		private readonly CheckBox checkTopBanner = new CheckBox();
		private readonly CheckBox checkBottomBanner = new CheckBox();
		private readonly CheckBox checkColorHeaders = new CheckBox();

		public TxCaseAppearanceOptions()
		{
			Text = "Appearance Options";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 230);

			comboTeethStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			// The items are the enum names as strings, so TeethStyle parses the selected text back
			// into the enum and its setter matches items by ToString.
			comboTeethStyle.Items.AddRange(Array.ConvertAll(Enum.GetNames(typeof(EToothSets)), n => (object)n));
			// Both margins use steps of 0.25 between the default minimum of 0 and 5, shown with
			// two decimals. Setting TopMargin or BottomMargin outside 0 to 5 throws
			// ArgumentOutOfRangeException.
			foreach (NumericUpDown n in new[] { numericTopMargin, numericBottomMargin })
			{
				n.DecimalPlaces = 2;
				n.Increment = 0.25m;
				n.Maximum = 5;
			}
			checkTopBanner.Text = "Top banner";
			checkBottomBanner.Text = "Bottom banner";
			checkColorHeaders.Text = "Colored headers";

			AddRow("Teeth style:", comboTeethStyle, 12);
			AddRow("Top margin:", numericTopMargin, 42);
			AddRow("Bottom margin:", numericBottomMargin, 72);
			AddRow("", checkTopBanner, 102);
			AddRow("", checkBottomBanner, 128);
			AddRow("", checkColorHeaders, 154);

			Button ok = new Button();
			ok.Text = "OK";
			// With DialogResult set, a click closes the modal form with OK without needing a click
			// handler.
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(130, 195, 75, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(212, 195, 75, 23);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// The label sits 3 pixels lower than its control to line up the text; for example, top 42
		/// puts the label at y 45. An empty label adds none, leaving the check boxes in the control
		/// column at x 120.
		/// </summary>
		private void AddRow(string label, Control control, int top)
		{
			if (label.Length > 0)
			{
				Label l = new Label();
				l.Text = label;
				l.SetBounds(12, top + 3, 100, 20);
				Controls.Add(l);
			}
			control.SetBounds(120, top, 165, 21);
			Controls.Add(control);
		}

		public EToothSets TeethStyle
		{
			// With nothing selected, the getter returns the enum's default value instead of
			// parsing.
			get { return comboTeethStyle.SelectedIndex < 0 ? default(EToothSets) : (EToothSets)Enum.Parse(typeof(EToothSets), (string)comboTeethStyle.SelectedItem); }
			set { comboTeethStyle.SelectedItem = value.ToString(); }
		}

		public double TopMargin
		{
			get { return (double)numericTopMargin.Value; }
			set { numericTopMargin.Value = (decimal)value; }
		}

		public double BottomMargin
		{
			get { return (double)numericBottomMargin.Value; }
			set { numericBottomMargin.Value = (decimal)value; }
		}

		public bool UseTopBanner
		{
			get { return checkTopBanner.Checked; }
			set { checkTopBanner.Checked = value; }
		}

		public bool UseBottomBanner
		{
			get { return checkBottomBanner.Checked; }
			set { checkBottomBanner.Checked = value; }
		}

		public bool UseColorHeaders
		{
			get { return checkColorHeaders.Checked; }
			set { checkColorHeaders.Checked = value; }
		}
	}
}
