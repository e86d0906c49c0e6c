/*
 * Relays navigation commands (moving, paging, jumping to an end, toggling, confirming and
 * cancelling) to the injected view interface. It also turns the view's form activation changes
 * into Activated and Deactivated events. The view, and the voice object when one is used, must be
 * injected before any command is sent.
 */
using System;

using Rallato.Common;
using Rallato.Common.Interfaces;

using Rallato.Perio;
using Rallato.Perio.Common;
using Rallato.PerioResources;

using Rallato.POAssist;
using System.Windows.Forms;

namespace Rallato.Perio.ChooseExam
{
	public class ChooseExamNavigator : IChooseExamNavigator
	{
        public ChooseExamNavigator()
        {
        }

        public void Activate()
        {
            // Called from the view's Activated form event; with no handler attached it does
            // nothing.
            if (null != Activated)
                Activated();
        }
        public event SomethingChanged Activated;

        public void Deactivate()
        {
            if (null != Deactivated)
                Deactivated();
        }
        public event SomethingChanged Deactivated;

		public void BringToTop()
		{
			// Goes through the voice object, so it needs a voice provider to have been given to
			// the dialog.
			_voice.ActivateWin( _view.getViewHandle() );
		}		
		public void Cancel()
		{
			_view.InvokeCancel();
		}
		public bool OK()
		{
			return _view.InvokeOk();
		}
		public bool Move( int cnt )
		{
			// Returns true only when the highlighted row actually moved, false when it was already
			// at the clamped end.
			return _view.InvokeMoveRelative( cnt );
		}
		public void Page( int cnt )
		{
			_view.InvokePageRelative( cnt );
		}
		public void Top()
		{
			_view.SelectFirstItem();
		}
		public void Bottom()
		{
			_view.SelectLastItem();
		}
		public bool Select()
		{
			return _view.SelectCurItem();
		}

		#region IChooseExamNavigator Members
		public void InjectView( IChooseExamViewNavigation view )
		{
			_view = view;
		}
		public void InjectVoice( ChooseExamVoice voice )
		{
			_voice = voice;
		}
		IChooseExamViewNavigation _view;
		ChooseExamVoice _voice;
		#endregion
		#region ISelectThings Members

		public int NumberOfElements
		{
			get { return 0; }
		}
		public void SelectDate( DateTime date )
		{
			_view.SelectDate( date );
		}
		public void Select( int index )
		{
			_view.SelectItem(index);
		}
		public event SomethingHappened SomethingWasSelected;
		public int SelectedIndex
		{
			get { return 0; }
		}
		#endregion
	}
}
