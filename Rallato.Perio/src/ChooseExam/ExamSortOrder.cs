using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Perio.ChooseExam
{
	/// <summary>
	/// The order of the exams chosen for a comparison (newest or oldest first) and whether to keep
	/// it as the default.
	/// </summary>
	public class ExamSortOrder : UserControl
	{
		public RadioButton NewestRadioButton;
		public RadioButton OldestRadioButton;
		public CheckBox SaveCheckBox;

		public ExamSortOrder()
		{
			GroupBox box = new GroupBox();
			box.Text = "Compare exams";
			box.Dock = DockStyle.Fill;

			NewestRadioButton = new RadioButton();
			NewestRadioButton.Text = "&Newest first";
			NewestRadioButton.AutoSize = true;
			NewestRadioButton.Location = new Point(10, 20);
			NewestRadioButton.Checked = true;

			OldestRadioButton = new RadioButton();
			OldestRadioButton.Text = "O&ldest first";
			OldestRadioButton.AutoSize = true;
			OldestRadioButton.Location = new Point(10, 45);

			SaveCheckBox = new CheckBox();
			SaveCheckBox.Text = "&Save as default";
			SaveCheckBox.AutoSize = true;
			SaveCheckBox.Location = new Point(10, 75);

			box.Controls.AddRange(new Control[] { NewestRadioButton, OldestRadioButton, SaveCheckBox });
			Controls.Add(box);
		}
	}
}
