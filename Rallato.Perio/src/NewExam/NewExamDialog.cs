/*
 * Wires the new-exam form to a navigator and, when a voice provider is given, to a voice handler.
 * It then shows the form modally and writes the outcome into the shared exam data. The constructor
 * needs a provider id on the data. It injects the data and the navigator into the view, and the
 * view into the navigator. The voice object is linked to the navigator in both directions.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using Rallato.Perio.Common;
using BRIVINO.Interfaces.Voice;

#endregion // Using Directives

namespace Rallato.Perio.NewExam
{
	public class NewExamDialog
	{
		private INewExamData _data;
		private NewExamView _view;
		private NewExamNavigator _navigator;

		#region Constructor(s)
		public NewExamDialog(INewExamData data, IVoiceProvider _voiceProvider)
		{
			_data = data;
            if (_data.DentalProviderId is null)
            {
                throw new Exception("Must init empty provider before calling NewExamDialog.");
            }
			_view = new NewExamView();
			_view.InjectNewExamData(_data);

			_navigator = new NewExamNavigator();
			_view.InjectNavigator(_navigator);

			_navigator.InjectView(_view);

			if (_voiceProvider != null)
			{
				NewExamVoice nev = new NewExamVoice();
				nev.InjectVoiceSend(_voiceProvider);
				nev.InjectNavigator(_navigator);
				_navigator.InjectVoice(nev);
			}
		}
		#endregion // Constructor(s)

		#region Public Properties
		public NewExamView View
		{
			get { return _view; }
		}
		public NewExamNavigator Navigator
		{
			get { return _navigator; }
		}
		#endregion // Public Properties

		#region Public Methods
		public void ShowDialog()
		{
			// note that here viewdialog is called, and the _view draws.
			switch (_view.ShowDialog())
			{
				// OK or Yes stores the calendar's date and marks it chosen. Every other listed
				// result, such as Cancel from the Cancel button, clears the flag and stores
				// DateTime.MinValue.
				case DialogResult.OK:
				case DialogResult.Yes:
					_data.DateWasSelected = true;
					_data.SelectedDate = _view.GetSelectedDate();
					break;
				case DialogResult.None:
				case DialogResult.Cancel:
				case DialogResult.Abort:
				case DialogResult.Retry:
				case DialogResult.Ignore:
				case DialogResult.No:
					_data.DateWasSelected = false;
					_data.SelectedDate = DateTime.MinValue;
					break;
				default:
					break;
			}
		}

		public void Close() { View.Close(); }
		#endregion // Public Methods
	}
}
