using System.ComponentModel;

namespace Rallato.Controls.TxPresenter.ViewModels
{
	/// <summary>
	/// The case-note template being edited in TxCaseNoteTemplateSetupWindow: its text, whether a
	/// template is chosen, and saving or discarding the changes when the window closes.
	/// </summary>
	public interface ICaseNoteTemplateViewModel : INotifyPropertyChanged
	{
		bool IsValid { get; }
		string TemplateText { get; set; }
		void Ready();
		bool SaveOrDiscardChanges();
	}
}
