/*
 * A small modal form with one check box per chart procedure column, where the public show fields
 * carry the choices in and out. OnLoad copies the fields into the boxes, so callers set the fields
 * before showing the form. OK copies the boxes back into the fields, and Cancel leaves the fields
 * as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.RptArchitect.Chart
{
	/// <summary>
	/// Chooses the procedure columns the chart report prints. The choices change only when the
	/// user presses OK; every column is printed until the user takes it out.
	/// </summary>
	public class SelectColumnsDlg : Form
	{
		public bool showTooth = true;
		public bool showSurface = true;
		public bool showProcCode = true;
		public bool showProvider = true;
		public bool showDescription = true;
		public bool showAmount = true;
		public bool showPatPortion = true;
		public bool showPrimaryIns = true;
		public bool showSecondaryIns = true;

		private readonly CheckBox[] m_boxes;

		public SelectColumnsDlg()
		{
			Text = "Select Columns";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			string[] names = { "Tooth", "Surface", "Procedure Code", "Provider", "Description", "Amount",
				"Patient Portion", "Primary Insurance", "Secondary Insurance" };
			// The box order follows the names array and must match the order of the fields in
			// OnLoad and the indices in TakeChoices.
			m_boxes = new CheckBox[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				m_boxes[i] = new CheckBox();
				m_boxes[i].Name = "checkBox" + names[i].Replace(" ", "");
				m_boxes[i].Text = names[i];
				// Rows are 24 pixels apart: the ninth box sits at 202, the buttons at 234, and the
				// client height comes to 267.
				m_boxes[i].SetBounds(12, 10 + i * 24, 180, 20);
				Controls.Add(m_boxes[i]);
			}
			Button ok = new Button();
			ok.Name = "buttonOK";
			ok.Text = "OK";
			ok.SetBounds(30, 10 + names.Length * 24 + 8, 75, 23);
			// The choices are taken before DialogResult is set, because setting it closes the
			// modal form.
			ok.Click += delegate { TakeChoices(); DialogResult = DialogResult.OK; };
			Button cancel = new Button();
			cancel.Name = "buttonCancel";
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(112, ok.Top, 75, 23);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			// Enter presses OK and Esc presses Cancel.
			CancelButton = cancel;
			ClientSize = new Size(200, cancel.Bottom + 10);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			bool[] values = { showTooth, showSurface, showProcCode, showProvider, showDescription, showAmount,
				showPatPortion, showPrimaryIns, showSecondaryIns };
			for (int i = 0; i < values.Length; i++)
				m_boxes[i].Checked = values[i];
		}

		private void TakeChoices()
		{
			showTooth = m_boxes[0].Checked;
			showSurface = m_boxes[1].Checked;
			showProcCode = m_boxes[2].Checked;
			showProvider = m_boxes[3].Checked;
			showDescription = m_boxes[4].Checked;
			showAmount = m_boxes[5].Checked;
			showPatPortion = m_boxes[6].Checked;
			showPrimaryIns = m_boxes[7].Checked;
			showSecondaryIns = m_boxes[8].Checked;
		}
	}
}
