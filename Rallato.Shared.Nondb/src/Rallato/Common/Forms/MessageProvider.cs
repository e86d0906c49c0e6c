using System.Windows.Forms;

namespace Rallato.Common.Forms
{
	/// <summary>A message to show the user: text, title, buttons and icon.</summary>
	public class MessageDetails
	{
		public string Text { get; set; }
		public string Title { get; set; }
		public MessageBoxButtons Buttons { get; set; }
		public MessageBoxIcon Icon { get; set; }
	}

	/// <summary>Shows messages to the user and returns the button chosen.</summary>
	public class MessageProvider
	{
		public DialogResult Show(MessageDetails details)
		{
			return MessageBox.Show(details.Text, details.Title, details.Buttons, details.Icon);
		}
	}
}
