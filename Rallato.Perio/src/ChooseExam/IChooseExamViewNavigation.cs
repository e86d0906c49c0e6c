/*
 * Declares the calls a choose-exam view offers: its window handle, cancel and OK, relative moves
 * and pages, and selecting items. IChooseExamNavigator receives one through InjectView.
 */
using System;
using System.Windows.Forms;


namespace Rallato.Perio.ChooseExam
{
	public interface IChooseExamViewNavigation
	{
		IntPtr getViewHandle();
		void InvokeCancel();
		bool InvokeOk();
		bool InvokeMoveRelative(int Cnt);
		void InvokePageRelative(int Cnt);
		void SelectFirstItem();
		void SelectLastItem();
		void SelectDate(DateTime date);
		void SelectItem(int index);
		bool SelectCurItem();
	}
}
