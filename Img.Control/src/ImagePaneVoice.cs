using BRIVINO.Interfaces.Voice;

namespace Img.Control
{
	/// <summary>
	/// Joins an ImagePane to the voice provider that was initialized for it, so voice commands can
	/// be sent to the pane.
	/// </summary>
	public class ImagePaneVoice
	{
		private IVoiceProvider m_voiceProvider;
		private ImagePane m_imagePane;

		public void InjectVoiceSend(IVoiceProvider voiceProvider)
		{
			m_voiceProvider = voiceProvider;
		}

		public void InjectImagePaneForm(ImagePane imagePane)
		{
			m_imagePane = imagePane;
		}
	}
}
