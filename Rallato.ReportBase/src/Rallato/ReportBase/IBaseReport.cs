/*
 * Declares a report's steps as methods that take and return untyped objects. The steps return
 * EReportStatus, except RunDialog, which returns a Windows Forms DialogResult.
 */
using System.Windows.Forms;

namespace Rallato.ReportBase
{
	public interface IBaseReport
	{		
				//------------------ Interface Functions ---------
		bool VerifyExeData(object exeData);
		
		object GetDataForTheDialog();
		DialogResult RunDialog(object data);
		
		object GetDataForGathering();
		EReportStatus GatherReportData(object data);

		object GetDataForFormatting();
		EReportStatus FormatData(object data);
		object GetFormattedData();

		EReportStatus SetupDataDestinationObject(object data);
		object GetDataDestinationObject();

		/// <summary>
		/// The only step that takes two arguments: the data and a separately supplied destination
		/// object.
		/// </summary>
		EReportStatus SendReportToDestination(object data, object destinationObject);
			
	}
}
