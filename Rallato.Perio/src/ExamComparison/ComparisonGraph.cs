using System;
using System.Drawing;
using System.Windows.Forms;

using Rallato.Common.Mouth;
using Rallato.Perio.Common;
using Rallato.Perio.Engine2D;
using Rallato.POAssist.Progress.Mouth;

namespace Rallato.Perio.ExamComparison
{
	/// <summary>
	/// The graphic part of the exam comparison window: the 2D teeth with the compared exams drawn
	/// over them. It takes its data and colors from the comparison view it sits in.
	/// </summary>
	public class ComparisonGraph : UserControl, IComparisonGraph
	{
		public Rallato2DPerioTeethControlForExamComparison m_teeth2dControlForExamComparison;
		private IExamComparisonView _examComparisonView;
		private IExamComparisonData _graphData;

		public ComparisonGraph()
		{
			m_teeth2dControlForExamComparison = new Rallato2DPerioTeethControlForExamComparison(false, this);
			m_teeth2dControlForExamComparison.Dock = DockStyle.Fill;
			Controls.Add(m_teeth2dControlForExamComparison);
		}

		public IExamComparisonView ExamComparisonView
		{
			get { return _examComparisonView; }
			set { _examComparisonView = value; }
		}

		public IExamComparisonData GraphData
		{
			get { return _graphData; }
			set { _graphData = value; }
		}

		/// <summary>
		/// Takes the view and, from it, the comparison data.
		/// </summary>
		public void InjectParentView(ExamComparisonView view)
		{
			ExamComparisonView = view;
			GraphData = view.ExamComparisonData;
		}

		public void InjectData(IExamComparisonData examComparisonData)
		{
			GraphData = examComparisonData;
			RefreshPerio();
		}

		public void RefreshPerio()
		{
			m_teeth2dControlForExamComparison.Invalidate();
		}

		public void ViewChanged()
		{
			Invalidate(true);
		}

		/// <summary>
		/// Shows the chart conditions (missing teeth, restorations) of the compared exam of that
		/// date; a date with no exam leaves the teeth as they are.
		/// </summary>
		public void SetMouthFilter(DateTime date)
		{
			ExamComparisonView view = _examComparisonView as ExamComparisonView;
			if (view == null || view.ExamComparisonData == null)
			{
				return;
			}
			IPatient patient = ((Rallato.Perio.Facades.ExamComparisonData)view.ExamComparisonData).Patient;
			foreach (IPerioExam exam in patient.Exams)
			{
				if (exam.DateOfExam.Date == date.Date)
				{
					IChartMouthFilter mouth = exam.MouthState as IChartMouthFilter;
					if (mouth != null)
					{
						m_teeth2dControlForExamComparison.Mouth = mouth;
					}
					return;
				}
			}
		}

		public Bitmap CloneCurrentView(bool excludeBackground, int newWidth, int newHeight)
		{
			return m_teeth2dControlForExamComparison.CloneCurrentView(excludeBackground, newWidth, newHeight);
		}
	}
}
