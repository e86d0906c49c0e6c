/*
 * Holds the choices made while starting a new exam for a patient: the chosen date, whether one was
 * chosen, the dental provider and that provider's existing exam dates. Date checks go to the
 * patient's own exam list. SelectAndLoadProvider reads the id already in DentalProviderId, so that
 * property has to be set before it is called.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Rallato.Perio.Business ;
using Rallato.Perio.Common ;

namespace Rallato.Perio.Facades
{
	public class NewExamData : INewExamData
	{
		public NewExamData(IDataBase database, IPatient patient)
		{
			_database = database;
			_patient = patient;
		}

		#region INewExamData Members

		public bool DoesDateExist(DateTime dateOfProposedNewExam)
		{
			return _patient.Exams.HasExamOn(dateOfProposedNewExam);
		}

		public System.Collections.ArrayList ExistingExamDates
		{
			get
			{
				return existingExamDates;
			}

			// Appends to the list rather than replacing it, so assigning twice keeps the dates
			// from both assignments, duplicates included.
			set
			{
				foreach(DateTime date in value) 
				{
					existingExamDates.Add(date);
				}
			}
		}

		public Perio.Common.ProviderID DentalProviderId
		{
			get
			{
				return _provider;
			}
			set
			{
				_provider = value;
			}
		}

		public DateTime SelectedDate
		{
			get
			{
				return selectedDate;
			}
			set
			{
				selectedDate = value;
			}
		}

		public bool DateWasSelected
		{
			get
			{
				return dateWasSelected;
			}
			set
			{
				dateWasSelected = value;
			}
		}

		/// <summary>
		/// Loads the provider for the current id into a new object, passes that object to the
		/// database selection, and then keeps whatever provider id the object holds afterwards.
		/// </summary>
		public void SelectAndLoadProvider()
		{
			IDentalProvider p = new DentalProvider();
			_database.LoadDentalProvider(DentalProviderId.Id, p);
			_database.SelectAndLoadProvider(p);
			_provider = p.ProviderId;
		}

		public bool IsSelectedExamCurrentExamAndNotSaved(DateTime selectedDate)
		{
			bool currentExamNotSaved = false;
			// DateTime.Equals compares the full value including time of day, so a date that
			// differs only in time does not count as the current exam.
			if (selectedDate.Equals(_patient.CurrentExam.DateOfExam) && !_patient.CurrentExam.HasExamBeenSaved) 
			{
				currentExamNotSaved = true;
			}
			return currentExamNotSaved;
		}

        #endregion

        private bool dateWasSelected = false;
		private DateTime selectedDate;
		private Perio.Common.ProviderID _provider = null;
		private IDataBase _database;
		private IPatient _patient;

		ArrayList existingExamDates = new ArrayList(); //existingExamDates holds the exam dates for the current provider.
	}
}
