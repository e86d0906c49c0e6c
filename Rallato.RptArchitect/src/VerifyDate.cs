using System;
using System.Windows.Forms;

namespace Rallato.RptArchitect
{
	/// <summary>
	/// Summary description for VerifyDateTime.
	/// </summary>
	public class VerifyDateTime
	{
		
		private VerifyDateTime()
		{
			
		}

		/// <summary>
		/// Compares calendar dates only, field by field; time of day is ignored, so equal days
		/// count as a valid range.
		/// </summary>
		public static
			bool
			IsDateRangeValid(DateTime dateFrom, DateTime dateTo)
		{
			bool ValidRange = false;

			if ( dateFrom.Year < dateTo.Year)
			{
				ValidRange = true;
			}
			else if (dateFrom.Year == dateTo.Year)
			{
				if (dateFrom.Month < dateTo.Month)
				{
					ValidRange = true;
				}else if ( dateFrom.Month == dateTo.Month)
				{
					if (dateFrom.Day <= dateTo.Day)
					{
						ValidRange = true;
					}
				}
			}

			return ValidRange;
		}

		/// <summary>
		/// True when year, month and day all match, whatever the times.
		/// </summary>
		public static bool IsSameDate(DateTime date1, DateTime date2)
		{
			bool IsSameDate = false;

			if ( date1.Year == date2.Year)
			{
				if (date1.Month == date2.Month)
				{
					if (date1.Day == date2.Day)
					{
						IsSameDate = true;
					}
				}
			}

			return IsSameDate;
		}

	}

	//*****************************************************************************
	//* Class to verify  dates
	//*****************************************************************************
	public class VerifyRallatoDate
	{
		private string m_editDateFrom;		
		private string m_editDateTo;
		private DateTime m_DateFrom;
		private DateTime m_DateTo;

		public VerifyRallatoDate(string dateFrom, string dateTo)
		{
			m_editDateFrom = dateFrom;
			m_editDateTo = dateTo;

		}
		public string strDateFrom
		{
			get
			{
				return m_editDateFrom;
			}
		}
		public string strDateTo
		{
			get
			{
				return m_editDateTo;
			}
		}
		public DateTime DateFrom
		{
			get
			{
				return m_DateFrom;
			}
		}
		public DateTime DateTo
		{
			get
			{
				return m_DateTo;
			}
		}
		/// <summary>
		/// Normalizes both typed dates in place. The To date is only touched once the From date
		/// passes, so a failed From leaves To unchanged.
		/// </summary>
		public
			bool
			VerifySlashes()
		{
			bool AreDatesOK = false;
			string newString;

			if ( AddMissingSlashes(m_editDateFrom, out newString) )
			{
				m_editDateFrom = newString;
				if (AddMissingSlashes(m_editDateTo, out newString))
				{
					m_editDateTo = newString;
					AreDatesOK = true;
				}
			}

			return AreDatesOK;
		}
		//*************************************************************************
		//* Function that takes a string and verifies whether the string should
		//* be appended with slashes. It returns true if the string is the correct
		//* length. 
		//*************************************************************************
		public
			bool
			AddMissingSlashes(string sDate, out string OutDate)
		{
			bool PreCheckOkay = false;


			//if there are no slashes, check length:
			int SlashPos = sDate.IndexOf('/');

			if ( SlashPos < 0)
			{
				// Six or eight digits with no slashes get slashes after the month and day. The
				// later insert goes first so the earlier position is not shifted: "01022024"
				// becomes "01/02/2024".
				if (sDate.Length == 6 ||
					sDate.Length == 8)
				{
					sDate = sDate.Insert(4,"/");
					sDate = sDate.Insert(2, "/");

					PreCheckOkay = true;
					
				}
			}

			//Check if the length fits a date:
			if (sDate.Length > 5 && sDate.Length < 11)
			{
				PreCheckOkay = true;
			}
		
			//Check if it's the All string:
			if ( sDate == StringManager.GetString("AllString") )
			{
				PreCheckOkay = true;
			}

			OutDate = sDate;
			return PreCheckOkay;
		}
		//*************************************************************************
		//* This function checks to ensure that the dates are valid,
		//* sets focus to the offending control if not and returns false.
		//*************************************************************************		
		public
			bool
			AreDatesValid(System.Windows.Forms.Control FromControl,
						  System.Windows.Forms.Control ToControl,
						  bool AllowAllString)
		{
			// FromOk records which field failed so focus goes to that control.
			bool AreDatesAreOk = false;
			bool FromOk = false;
			
			try
			{			
			
				// VerifySlashes rewrites the stored strings, so the checks below see the
				// normalized text.
				if ( VerifySlashes() )
				{
					if ( IsValidDate(m_editDateFrom, AllowAllString) )
					{
						FromOk = true;
						if ( IsValidDate(m_editDateTo, AllowAllString) )
						{
							AreDatesAreOk = true;
						}
					}
				}
				

			}
			catch (System.Exception)
			{
			}

			// Range is checked only after both dates parse as valid, so at most one message box is
			// shown.
			if ( !AreDatesAreOk)
			{
				System.Windows.Forms.MessageBox.Show(StringManager.GetString("InvalidDate"),
													StringManager.GetString("PelneroDentalSystems"),
													MessageBoxButtons.OK,
													MessageBoxIcon.Asterisk);
				if (!FromOk)
					FromControl.Focus();
				else
					ToControl.Focus();
				
				
			}
			else // check range if dates are valid
			{
				AreDatesAreOk = IsDateRangeValid(FromControl, AllowAllString);
			}

			return AreDatesAreOk;
		}

		//*************************************************************************
		//* This function checks to ensure that the dates are in valid order,
		//* sets focus to the offending control if not and returns false.
		//*************************************************************************
		public bool IsDateRangeValid(System.Windows.Forms.Control FromControl, bool AllowAllString)
		{
			// Parse failures are caught and reported as an invalid range with focus on the From
			// control.
			bool RangeOk = false;

			try
			{
				// The All string maps From to a very early date and To to a very late one, so All
				// on either side always satisfies the range.
				if (AllowAllString && ( m_editDateFrom == StringManager.GetString("AllString")))
				{
					// set the From date to early for when All is used 
					m_DateFrom = new DateTime(1770,1,1);
				}
				else
				{
					// DateTime.Parse uses the current culture, so the slash format is read in that
					// culture's order.
					m_DateFrom = DateTime.Parse(m_editDateFrom);
				}

				if (AllowAllString && ( m_editDateTo == StringManager.GetString("AllString")))
				{ 
					// set the To date to very late for when All is used 
					m_DateTo = new DateTime(2170,1,1);
				}
				else
				{
					m_DateTo = DateTime.Parse(m_editDateTo);
				}

				// Equal dates are an accepted range.
				if (m_DateFrom <= m_DateTo)
				{
					RangeOk = true;
				}

			}
			catch (System.Exception)
			{
			}

			if ( !RangeOk)
			{
				System.Windows.Forms.MessageBox.Show(StringManager.GetString("InvalidDateRange"),
													StringManager.GetString("PelneroDentalSystems"),
													MessageBoxButtons.OK,
													MessageBoxIcon.Asterisk);
					FromControl.Focus();
			}
			return RangeOk;
		}
		//*************************************************************************
		//* Function that makes sure the dates are numeric and greater than zero.
		//* Takes a string with one slash, such as "12/3456", and checks to see
		//* if each part of the string is numeric.
		//*************************************************************************
		public bool IsValidDate(string editDate, bool AllowAllString)
		{
			bool IsDateOk = false;

			if (AllowAllString && ( editDate == StringManager.GetString("AllString")))
			{
				// return true for the All string if it's allowed
				return true;
			}
			int dday = GetDay(editDate);
			int dmonth = GetMonth(editDate);
			int dyear = GetYear(editDate);

			// Year 0 passes here since only a negative year marks a missing part.
			if (dday > 0 && dmonth > 0 && dmonth <= 12 && dyear > -1)
			{
				// February up to the 28th is always valid; the 29th is settled by the leap year
				// test below.
				if (dmonth == 2 && dday <= 28)
				{
					IsDateOk = true;
				}
				else if ((dmonth == 1 || dmonth == 3 || dmonth == 5 || dmonth == 7 || dmonth == 8 ||
							dmonth == 10 || dmonth==12) && (dday <= 31))
				{
					IsDateOk = true;
				}
				else if ((dmonth == 4 || dmonth == 6 || dmonth == 9 || dmonth == 11) && (dday <= 30))
				{
					IsDateOk = true;
				}
				else if (dmonth == 2 && dday == 29)
				{
					IsDateOk = IsLeapYear(dyear, dmonth, dday);
				}
			}
			
			return IsDateOk;
		}

		/// <summary>
		/// Uses the current day, month, and year to determine if
		/// it's a leap year
		/// </summary>
		/// <returns></returns>
		public bool IsLeapYear(int year, int month, int day)
		{
			//ok, if it's not 29 Feb, it's not a leap year
			if (day != 29 || month != 2)
				return false;

			// Gregorian rule: 2000 is a leap year, 1900 is not, 2024 is.
			if (year % 4 == 0)
			{
				// every 100 years, existing leap years are not used
				// exception to that rule: every 400 years, so year % 400 is 0
				if (year % 400 == 0 || year % 100 != 0)
					// not on a century year
					return true;
				else
					// is on a century year (ie, 1700)
					return false;
			}

			// not a leap year
			return false;
		}
		
		/// <summary>
		/// Extract the day from the pelnero date (MM/DD/YYYY)
		/// </summary>
		/// <returns>The day if valid, 0 otherwise</returns>
		public int GetDay(string editDate)
		{
			int dday = 0;

			try
			{
				
				string strDay;
				int nFirstSlash = editDate.IndexOf('/');
				int nSecondSlash = editDate.IndexOf('/', nFirstSlash + 1);

				// The month must be one or two characters before the first slash.
				if (nFirstSlash == 1 || nFirstSlash == 2)
				{
					// Rejects an empty day, as in "1//2020", and a missing second slash, where
					// nSecondSlash is -1.
					if (nFirstSlash + 1 <= nSecondSlash - 1)
					{
						strDay = editDate.Substring(nFirstSlash + 1, nSecondSlash - nFirstSlash - 1);
						if (IsStringNumeric(strDay))
						{
							dday = Int32.Parse(strDay);
						}
					}
				}
			}
			catch (System.Exception)
			{
			}

			return dday;
		}

		/// <summary>
		/// Extract the month from the pelnero date (MM/DD/YYYY)
		/// </summary>
		/// <returns>The month if valid, 0 otherwise</returns>
		public int GetMonth(string editDate)
		{
			int dmonth = 0;
			try
			{
				string strMonth;
				int nFirstSlash = editDate.IndexOf('/');

				if (nFirstSlash == 1 || nFirstSlash == 2)
				{
					strMonth = editDate.Substring(0, nFirstSlash);
					if (IsStringNumeric(strMonth))
					{
						dmonth = Int32.Parse(strMonth);
					}
				}
			}
			catch (System.Exception)
			{
			}

			return dmonth;
		}

		/// <summary>
		/// Extract the year from the pelnero date (MM/DD/YYYY)
		/// </summary>
		/// <returns>The year if valid, -1 otherwise</returns>
		public int GetYear(string editDate)
		{
			int dyear = -1;
			try
			{
				string strYear;
				int nFirstSlash = editDate.IndexOf('/');
				int nSecondSlash = editDate.IndexOf('/', nFirstSlash + 1);

				// Looking for a case like 1/1/2001
				if (nSecondSlash >= 3 && nSecondSlash < editDate.Length)
				{
					strYear = editDate.Substring(nSecondSlash + 1, editDate.Length - nSecondSlash - 1);
					if (IsStringNumeric(strYear))
					{
						dyear = Int32.Parse(strYear);
					}
				}
			}
			catch (System.Exception)
			{
			}

			return dyear;
		}

		//*************************************************************************
		//* Function that checks to see if the characters in a string are numeric.
		//*************************************************************************
		public bool IsStringNumeric(string myString)
		{
			bool IsNum = false;

			if (myString != null)
			{
				int x;
				bool HasError = false;

				for (x=0; x < myString.Length; x++)
				{
					if (myString[x] >= '0' && myString[x] <= '9')
					{
						//do nothing
					}
					else
					{
						HasError = true;
					}
				}

				if (!HasError)
				{
					IsNum = true;
				}
			}

			return IsNum;
		}

	}
}
