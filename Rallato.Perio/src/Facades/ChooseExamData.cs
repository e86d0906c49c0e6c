/*
 * Holds the dates picked in a patient's exam-choosing dialog and lists that patient's exams for
 * the dialog. Date, DateWasSelected and SelectedExamDates all read one list of picked dates, and
 * the first entry is the current date. GetSortedExams filters the exams by dialog kind and then
 * orders them by exam date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Rallato.Perio.Common;
using Rallato.Perio.Trails;



namespace	Rallato.Perio.Facades
{
	public class ChooseExamData : IChooseExamData
	{
        private bool _dateSelected;
        private IPatient _patient;
		private ArrayList _selectedExamDates = new ArrayList();

        public ChooseExamData(IPatient patient)
        {
            _patient = patient;
        }

		public DateTime Date
		{
			// With no dates picked this returns new DateTime(), which is DateTime.MinValue,
			// instead of failing.
			get { return _selectedExamDates.Count > 0 ? (DateTime)_selectedExamDates[0] : new DateTime(); }
			set
			{
				// Setting overwrites only the first picked date, or appends to an empty list, so
				// any later entries are kept.
				if (_selectedExamDates.Count > 0)
					_selectedExamDates[0] = value;
				else
					_selectedExamDates.Add(value);
			}
		}

		public bool DateWasSelected
		{
            get { return _selectedExamDates.Count > 0; }
            set { _dateSelected = value; }
		}

        public IExams Exams()
        {
            return CurrentPatient.Exams;
        }

        public ArrayList SelectedExamDates
        {
            get { return _selectedExamDates; }
            set { _selectedExamDates = value; }
        }

	    private IPatient CurrentPatient
	    {
           get { return _patient; }
	    }

	    public List<IPerioExam> GetSortedExams(ChooseExamDialogKind dialogKind)
		{
			List<IPerioExam> examList = new List<IPerioExam>();
			foreach (IPerioExam exam in CurrentPatient.Exams)
			{
				// Only the Open dialog lists unsaved exams; every other kind lists saved exams
				// only.
				if (dialogKind != ChooseExamDialogKind.Open)
				{
					if(exam.HasExamBeenSaved)
						examList.Add(exam);
				}
				else
				{
					examList.Add(exam);
				}
			}
			SortExamsBasedOnDialogType(examList,dialogKind);
			return examList;
		}

		private void SortExamsBasedOnDialogType( List<IPerioExam> exams, ChooseExamDialogKind dialogKind)
		{
			// Baseline sorts oldest first and every other kind sorts newest first; if exam A is
			// older than B, Baseline gives [A, B] and the others give [B, A].
			if (dialogKind == ChooseExamDialogKind.Baseline)
				exams.Sort(Comparer<IPerioExam>.Create((x,y)=>x.DateOfExam.CompareTo(y.DateOfExam)));
			else
				exams.Sort(Comparer<IPerioExam>.Create((x,y)=>y.DateOfExam.CompareTo(x.DateOfExam)));
		}
    }
}
