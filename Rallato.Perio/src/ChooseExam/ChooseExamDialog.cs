/*
 * Builds and wires the exam chooser. The constructor creates a view and a navigator for the given
 * kind, links them both ways, adds an optional voice layer, and hands the view its data and sort
 * settings. ShowDialog runs the form modally and, on OK, copies the chosen exam dates back into
 * the data object. The static helpers supply the button and title text that the view applies to
 * itself.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Rallato.Common;
using Rallato.Perio;
using Rallato.Perio.Common;
using Rallato.PerioResources;

using Rallato.POAssist;

namespace Rallato.Perio.ChooseExam
{
	public class ChooseExamDialog 
	{
		protected IChooseExamData _data;
		protected ChooseExamView _view;
		protected ChooseExamNavigator _navigator;
		ChooseExamDialogKind _dlgKind;

		public ChooseExamDialog( IChooseExamData data, BRIVINO.Interfaces.Voice.IVoiceProvider voiceProvider, ICompareExamsSortOrderData sortData, ChooseExamDialogKind dlgKind)
		{
			Data = data;
			_dlgKind = dlgKind;
			_view = new ChooseExamView(dlgKind);

			_navigator = new ChooseExamNavigator();
			_navigator.InjectView( _view );

			// Voice is optional: without a provider the navigator holds no voice object, so
			// BringToTop must not be called.
			if( voiceProvider != null )
			{
				ChooseExamVoice voice = new ChooseExamVoice(dlgKind);
				voice.InjectVoiceSend( voiceProvider );
				voice.InjectNavigator( _navigator );
				_navigator.InjectVoice( voice );
			}

			_view.InjectNavigator( _navigator );
			_view.InjectDataSource( Data );
			_view.InjectSortOrderData( sortData );

		}
		public ChooseExamView View
		{
			get{ return _view; }
			set{ _view = value; }
		}
		public ChooseExamNavigator Navigator
		{
			get{ return _navigator; }
			set{ _navigator = value; }
		}
		public IChooseExamData Data
		{
			get{ return _data; }
			set{ _data = value; }
		}
		public DialogResult ShowDialog()
		{
			DialogResult ret = View.ShowDialog();
			if( DialogResult.OK == ret )
			{
				ArrayList arr = new ArrayList();
				// Multi-select kinds read every checked item, while single-select kinds take only
				// the highlighted one.
				if( View.SupportsMutliSelect )
				{
					foreach( IPerioExam ex in (View.ExamsListBox as CheckedListBox).CheckedItems )
					{
						arr.Add( ex.DateOfExam );
					}
				}
				else
				{
					arr.Add( (View.ExamsListBox.SelectedItem as IPerioExam).DateOfExam );
				}
				// When the stored order is OldestFirst, the dates collected in list order are
				// reversed before being handed back.
				if( View.ReverseSortOrder )
				{
					arr.Reverse();
				}
				Data.SelectedExamDates = arr;
			}
			else
				Data.SelectedExamDates.Clear();
			return ret;
		}
		public static string OKButtonName( ChooseExamDialogKind dlgKind )
		{
			switch( dlgKind )
			{
				case ChooseExamDialogKind.Open : 
					return "&Open";
				case ChooseExamDialogKind.Delete :
					return "&Delete";
				case ChooseExamDialogKind.SelectCompareExams :
				case ChooseExamDialogKind.SelectPerioExams :
					return "&OK";
				default : 
					throw new Exception( "Invalid ChooseExamDialogKind given to OKButtonName()" );
			}

		}
		public static string TitleBarText( ChooseExamDialogKind dlgKind )
		{
			switch( dlgKind )
			{
				case ChooseExamDialogKind.Open : 
					return "Open Exam";
				case ChooseExamDialogKind.Delete :
					return "Delete Exam";
				case ChooseExamDialogKind.SelectCompareExams : 
					return "Select Exams";
				case ChooseExamDialogKind.SelectPerioExams :
					return "Select Perio Exams";
				default : 
					throw new Exception( "Invalid ChooseExamDialogKind given to TitleBarText()" );
			}		
		}
	}
}
