using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;
using Rallato.PORep.Notation;

namespace Rallato.Controls.Notation
{
	/// <summary>
	/// The patient's chart notations: ink drawn over the chart control (the bound control), kept
	/// per patient in ChartNotationRecord. In edit mode the mouse draws on the chart and a small
	/// tool window offers the pen and clearing; otherwise the ink is only shown. Strokes are kept
	/// in the fixed notation space (244 x 368) the chart reports scale from, so they stay in
	/// place whatever the size of the chart.
	/// </summary>
	public class Notation : Form
	{
		private const float INK_WIDTH = 244f;
		private const float INK_HEIGHT = 368f;

		private readonly Control m_boundControl;
		private readonly int m_patientId;
		private readonly InkOverlay m_overlay;
		private readonly CheckBox m_penButton;
		private bool m_fromNotation;
		private bool m_unloaded;

		/// <param name="owner">The form the chart is in.</param>
		/// <param name="boundControl">The chart the ink is drawn over.</param>
		/// <param name="opacity">Opacity of the tool window, so the chart shows through it.</param>
		/// <param name="patientId">Whose notations are loaded.</param>
		/// <param name="edit">True to draw, false to show only.</param>
		public Notation(Form owner, Control boundControl, float opacity, int patientId, bool edit)
			: this(owner, boundControl, opacity, patientId, edit, true)
		{
		}

		/// <param name="fromNotation">As SetFromNotation: true when closing the tool window takes the ink away too.</param>
		public Notation(Form owner, Control boundControl, float opacity, int patientId, bool edit, bool fromNotation)
		{
			// A view filled by a docked child (a picture in its panel) gets its mouse and paint
			// through that child, so the ink goes there.
			for (Control child = boundControl; child != null; )
			{
				boundControl = child;
				child = null;
				foreach (Control c in boundControl.Controls)
					if (c.Dock == DockStyle.Fill && c.Visible)
						child = c;
			}
			m_boundControl = boundControl;
			m_patientId = patientId;
			m_fromNotation = fromNotation;

			Owner = owner;
			Text = "Chart Notations";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Opacity = opacity;
			ClientSize = new Size(180, 34);
			if (owner != null)
				Location = new Point(owner.Right - Width - 20, owner.Top + 80);

			m_penButton = new CheckBox { Appearance = Appearance.Button, Text = "Pen", Checked = edit, Location = new Point(4, 4), Size = new Size(50, 26) };
			m_penButton.CheckedChanged += (s, e) => m_overlay.Enabled = m_penButton.Checked;
			Button clearButton = new Button { Text = "Clear", Location = new Point(60, 4), Size = new Size(55, 26) };
			clearButton.Click += (s, e) => m_overlay.Ink.DeleteStrokes();
			Button closeButton = new Button { Text = "Close", Location = new Point(121, 4), Size = new Size(55, 26) };
			closeButton.Click += (s, e) => Close();
			Controls.AddRange(new Control[] { m_penButton, clearButton, closeButton });

			m_overlay = new InkOverlay(boundControl, true);
			ChartNotationRecord record = new ChartNotationRecord(patientId);
			if (record.NotationStrokes != null && record.NotationStrokes.Length > 0)
			{
				Ink ink = new Ink();
				ink.Load(record.NotationStrokes);
				m_overlay.Ink = ink;
			}
			ScaleToBoundControl();
			boundControl.Resize += BoundControl_Resize;
			m_overlay.Enabled = edit;
			boundControl.Invalidate();
		}

		/// <summary>The control the ink is collected and drawn on.</summary>
		public Control NotationInputControl
		{
			get { return m_boundControl; }
		}

		/// <summary>
		/// False when the notations were opened from the chart: closing the tool window then only
		/// stops drawing and leaves the ink shown on the chart.
		/// </summary>
		public void SetFromNotation(bool fromNotation)
		{
			m_fromNotation = fromNotation;
		}

		public void SetFocusToBoundControl()
		{
			m_boundControl.Focus();
		}

		/// <summary>The strokes as saved ink.</summary>
		public byte[] GetStrokes()
		{
			return m_overlay.Ink.Save(PersistenceFormat.InkSerializedFormat, CompressionMode.Default);
		}

		/// <summary>Stores the strokes as the patient's notations.</summary>
		public void SaveStrokes(int patientId)
		{
			ChartNotationRecord record = new ChartNotationRecord();
			record.PatientId = patientId;
			record.NotationStrokes = GetStrokes();
			record.Save();
		}

		/// <summary>Takes the ink off the chart.</summary>
		public void UnloadStrokes()
		{
			if (m_unloaded)
				return;
			m_unloaded = true;
			m_overlay.Enabled = false;
			m_overlay.Dispose();
			m_boundControl.Resize -= BoundControl_Resize;
			m_boundControl.Invalidate();
		}

		/// <summary>Closes the tool window, saving the strokes first when asked.</summary>
		public void CloseToolbar(bool save)
		{
			if (save)
				SaveStrokes(m_patientId);
			m_fromNotation = false;
			Close();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Closing the window of notations opened on their own takes the ink away too.
			if (m_fromNotation)
				UnloadStrokes();
			else if (!m_unloaded)
				m_overlay.Enabled = false;
			base.OnFormClosed(e);
		}

		private void BoundControl_Resize(object sender, EventArgs e)
		{
			ScaleToBoundControl();
			m_boundControl.Invalidate();
		}

		private void ScaleToBoundControl()
		{
			Size size = m_boundControl.ClientSize;
			if (size.Width <= 0 || size.Height <= 0)
				return;
			using (System.Drawing.Drawing2D.Matrix identity = new System.Drawing.Drawing2D.Matrix())
				m_overlay.Renderer.SetViewTransform(identity);
			m_overlay.Renderer.Scale(size.Width / INK_WIDTH, size.Height / INK_HEIGHT);
		}
	}
}
