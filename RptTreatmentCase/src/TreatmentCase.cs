using System.Windows.Forms;
using Rallato.ReportBase;
using Rallato.Common.Reports.TxPlanner;
using Rallato.Shared.Nondb;
using Rallato.Common.ReportViewControl;
using Rallato.Common.Interfaces.Settings;


namespace RptTreatmentCase
{
	/// <summary>
	/// e.g. Progress case - no dialog = true, no RunDialog is called
	/// </summary>
	public class TreatmentCase : IBaseReport
	{
		#region Variables

		private object									m_exeData;
		private IRptTreatmentCase						m_treatmentCaseData;
		private DataCollector						m_txCaseDataCollector;
		private DataFormatter						m_dataFormatter;
		private TreatmentCaseDlg					m_treatmentCaseDlg;
		private string								m_xmlString;
		#endregion
		
		#region Constructors and Destructors

		public TreatmentCase()
		{
			m_exeData = null;
		}

		#endregion

		#region Implementation of IBaseReport

		/// <summary>
		/// Verify the validity of the data sent by Pelnero.exe
		/// </summary>
		/// <param name="exeData"></param>
		/// <returns></returns>
		public bool VerifyExeData(object exeData)
		{
			// Stays false unless the data's type implements an interface named IRptTreatmentCase.
			// Callers treat false as invalid data.
			bool success = false;				
		
			try
			{
				m_exeData = exeData;

				System.Type temp = exeData.GetType();
				// The interface is looked up by its simple name only, so any interface called
				// IRptTreatmentCase matches whatever its namespace.
				System.Type iBaseReportType = temp.GetInterface("IRptTreatmentCase");
				if (iBaseReportType == null)
				{
					string errMsg = "Invalid Data for treatment case report";
					System.Console.WriteLine (errMsg);
				}
				else
					success = true;

				m_treatmentCaseData = (IRptTreatmentCase)m_exeData;
			}
			
			catch(System.Exception ex)
			{
				System.Console.WriteLine(ex.Message);
			}
			
			return success;
		}
		/// <summary>
		/// Get data to be gathered by the RunDialog, so that this assembly has no reference to Pelnero.exe
		/// </summary>
		/// <returns></returns>
		public object GetDataForTheDialog()
		{
			return m_exeData;			
		}
		/// <summary>
		/// Show all the options to the user
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public DialogResult RunDialog(object data)
		{
			// The data passed in must implement IForTxCaseDlg, or the cast throws before the
			// dialog is created.
			m_treatmentCaseDlg = new TreatmentCaseDlg((IForTxCaseDlg)data);
			return m_treatmentCaseDlg.ShowDialog();
		}
		/// <summary>
		/// Get data to be gathered.
		/// </summary>
		/// <returns></returns>
		public object GetDataForGathering()
		{
			// Uses the dialog created in RunDialog. When RunDialog was not called, the dialog
			// reference here is null.
			TxCaseDataForGathering m_data = new TxCaseDataForGathering(m_treatmentCaseData, m_treatmentCaseDlg);
			return m_data;
		}
		/// <summary>
		/// Gather needed data here
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public EReportStatus GatherReportData(object data)
		{
			// Stays Unknown if any step throws. The exception is only written to the console.
			EReportStatus rStatus = EReportStatus.Unknown;
			
			try
			{
				TxCaseDataForGathering m_data = (TxCaseDataForGathering)data;
				m_txCaseDataCollector = new DataCollector();
				IRptTreatmentCase iTPIrptTreatmentCaseData = m_data.iRptTreatmentCase;
				// Hands the user's dialog choices to the collector in one call, together with the
				// patient, case record, snapshots and education topics.
				m_txCaseDataCollector.FillDataMembers(m_data.iTxCaseDialog, iTPIrptTreatmentCaseData.CurrentPatient,
						iTPIrptTreatmentCaseData.CurrentCaseRecord, iTPIrptTreatmentCaseData.SnapshotArray, 
						iTPIrptTreatmentCaseData.PatEdTopicArray);
				
				rStatus = EReportStatus.DataGathered;
			}
			catch(System.Exception ex)
			{
				System.Console.WriteLine(ex.Message);
			}			
			return rStatus;
		}
		/// <summary>
		/// Get the gathered data needed for formatting
		/// </summary>
		/// <returns></returns>
		public object GetDataForFormatting()
		{
			return m_txCaseDataCollector;
		}
		/// <summary>
		/// Format all gathered data here
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public EReportStatus FormatData(object data)
		{
			EReportStatus rStatus = EReportStatus.Unknown;
			
			try
			{
				// Receives the collector returned by GetDataForFormatting.
				m_dataFormatter = new DataFormatter(data);
				m_dataFormatter.FormatData();
				
				rStatus = EReportStatus.DataFormatted;
			}

			catch(System.Exception ex)
			{
				System.Console.WriteLine(ex.Message);
			}			
			
			return rStatus;
		}
		/// <summary>
		/// Get the formatted data that acts as the destination object
		/// </summary>
		/// <returns></returns>
		public object GetFormattedData()
		{
			return m_dataFormatter;
		}
		/// <summary>
		/// Get the destination object - the object thgat holds needed data to Print / or send to a Control
		/// </summary>
		/// <returns></returns>
		public object GetDataDestinationObject()
		{
			return m_xmlString;
		}
		/// <summary>
		/// Setup the Destination Object from the formatted data
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public EReportStatus SetupDataDestinationObject(object data)
		{
			EReportStatus rStatus = EReportStatus.FinishedDestinationObjectSetup;

			DataFormatter m_data = (DataFormatter)data;
			// The destination object is the XML string built by the formatter.
			// SendReportToDestination casts it back to a string.
			m_xmlString = m_data.GetXMLString();
			
			return rStatus;
		}

		#region Send Data To Destination Object
		/// <summary>
		/// Send the entire formatted report to the destination - usually a PRINT / Preview Operation
		/// </summary>
		/// <param name="data"></param>
		/// <param name="destinationObject"></param>
		/// <returns></returns>
		public EReportStatus SendReportToDestination(object data, object destinationObject)
		{
			EReportStatus rStatus = EReportStatus.Unknown;
			
			try
			{
				bool printSuccessful = false;

				#region Print Status Check
				string xmlFormattedData = (string)destinationObject;
				DataFormatter m_formattedData = (DataFormatter)data;

				// The Flash print template is loaded from the Print folder under this path, so the
				// returned path must end with a directory separator.
				string exeDir = RegFuncs.GetPelneroExePath();
                //Set Up the Flash Document
				string fPath = exeDir + "Print\\TxCasePrint.swf";
                ReportBase.FlashReportViewControl m_txCaseFlashControl = new ReportBase.FlashReportViewControl(fPath, 0);

				if(m_formattedData.PreviewReport == true)
				{					
					// Print with Preview
					RallatoPrint.PrintPreviewDlg m_previewForm = new RallatoPrint.PrintPreviewDlg();

					// The document is registered with the preview form first. Report data is then
					// added and processed before the dialog is shown.
					m_previewForm.AddDocument(m_txCaseFlashControl);
					
					// Add the information and process the report
					m_txCaseFlashControl.AddReportData(xmlFormattedData);
					m_txCaseFlashControl.ProcessReport();
				
					// Show the dialog
					m_previewForm.ShowDialog();

					// Read before Dispose. The result decides between ReportOK and ReportAborted.
					printSuccessful = m_previewForm.CurrentDocumentPrinted();
					m_previewForm.Dispose();
				}
				else
				{
					// Print Without Preview
					RallatoPrint.PrintWithoutPreview m_withOutPreviewForm = new RallatoPrint.PrintWithoutPreview(m_txCaseFlashControl, xmlFormattedData);	
					m_withOutPreviewForm.ShowDialog();
					printSuccessful = m_withOutPreviewForm.CurrentDocumentPrinted();
					m_withOutPreviewForm.Dispose();
				}

				// Wrap it Up
				m_txCaseFlashControl.Dispose();

				// Done
				if(printSuccessful == true)
					rStatus = EReportStatus.AllProcessDoneReportOK;
				else
					rStatus = EReportStatus.AllProcessDoneReportAborted;
				#endregion			
			}

			catch(System.Exception ex)
			{
				System.Console.WriteLine(ex.Message);
				MessageBox.Show(ex.Message, "Error");
			}
			finally
			{
				// Runs whether printing succeeded, was aborted or threw. It releases all held
				// data, so the next run must start again from VerifyExeData.
				m_exeData = null;
				m_treatmentCaseData = null;
				
				m_txCaseDataCollector.ClearMemory();
				m_txCaseDataCollector = null;
				m_dataFormatter.ClearMemory();
				m_dataFormatter = null;
				m_treatmentCaseDlg = null;
			}

			return rStatus;
		}
		#endregion Send Data To Destination Object
		#endregion
	}
}
