namespace Rallato.Controls
{
	/// <summary>
	/// This contains static functions to do verifications for the SelectDateAll control.
	/// </summary>
	public class VerifyDates
	{
		public VerifyDates()
		{
		}

		/// <summary>
		/// verifies if the two dates are valid or not.
		/// </summary>
		/// <param name="dateFrom">SelectDateAll - from date.</param>
		/// <param name="dateTo">SelectDateAll - to date.</param>
		public static bool IsRangeValid(Rallato.Controls.SelectDateAll dateFrom, Rallato.Controls.SelectDateAll dateTo)
		{
			//turning off the message boxes.
			return VerifyDates.IsRangeValid(dateFrom,dateTo,false);
		}
		/// <summary>
		/// verifies if the two dates are valid or not.
		/// </summary>
		/// <param name="dateFrom">SelectDateAll - from date.</param>
		/// <param name="dateTo">SelectDateAll - to date.</param>
		/// <param name="handleErrorMessage">if the method should show the 
		/// corresponding error messages or not ? </param>
		public static bool IsRangeValid(Rallato.Controls.SelectDateAll dateFrom, Rallato.Controls.SelectDateAll dateTo, bool handleErrorMessage)
		{
			// If either side is All Dates the range always passes, since that side is open-ended.
			bool rt = false;
			if(dateFrom.AllDates == true || dateTo.AllDates == true) // if one/both the controls are # all #
			{
				rt = true;
			}
			else if(dateFrom.Date <= dateTo.Date)
			{
				rt = true;
			}
			else
			{
				// showing the error message
				if(handleErrorMessage == true)
				{
					// The message box and focus happen only when asked; the silent overload is for
					// checks that must not interrupt the user.
					string message = Rallato.Controls.Properties.Resources.InvalidDateRange;
					string title = Rallato.Controls.Properties.Resources.ErrorMessageBoxTitle;
					System.Windows.Forms.MessageBox.Show(
						message,
						title,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Information);
					dateFrom.Focus();
				}
				rt = false;
			}
			return rt;
		}
	}
}
