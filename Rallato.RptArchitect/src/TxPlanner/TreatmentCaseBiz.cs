/*
 * Runs the treatment case report for a patient and, when the run ends in psPrinted, may move the
 * case to Proposed. RunReport checks the patient, stores the inputs, wraps them in a TxCaseReport
 * and hands that to RunCaseReport. RunCaseReport drives an RptTreatmentCase.TreatmentCase through
 * verify, dialog, gather, format, destination setup and send, and stops with psCancelled at the
 * first step that does not report the status the next step needs. The result is kept in
 * m_printStatus and returned. CreatePrintedStatus then applies the status change only if a
 * settings flag and the user's write permission allow it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Rallato.POAssist;
using Rallato.POAssist.Finance;
using Rallato.POAssist.Progress.TxCases;
using ReportBase = Rallato.ReportBase;
using RptTreatmentCase;
using Rallato.crPrint;
using Rallato.PORep;
using Rallato.PORep.TreatmentPlan;
using Rallato.Persist;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Common;


namespace Rallato.RptArchitect.TxPlanner
{
  public class TreatmentCaseBiz
  {
    private Patient                 m_pat;
    private TreatmentCase           m_treatmentCaseDlg    = null;
    private TreatmentCaseDataset    m_treatmentCaseDataset;
    private DataTable               m_procedureDataTable;
    private DataTable               m_patientDataTable = null;
    private DataTable               m_reportDataTable = null;
    private DataTable               m_BenefitRowsDataTable;
    private DataTable               m_reportOptionsTable;
    private DataTable               m_CaseDataTable;
    private DataTable               m_TotalsDataTable;
    private DataTable               m_TotalRowsDataTable = null;
    private DataTable               m_PrimInsBenDataTable = null;
    private DataTable               m_SecInsBenDataTable = null;
    private DataTable               m_patEdDataTable = null;
    private DataTable               m_snapshotsDataTable = null;
    private DataTable               m_signedConsentDataTable = null;
    private DataTable               m_marginDataTable;

    /// <summary>
    /// Created anew by each RunCaseReport call, so one report object never carries state from an
    /// earlier run.
    /// </summary>
    private RptTreatmentCase.TreatmentCase m_report;
    private PrintPreviewDlg         m_printDlg = null;
    private PatientBalanceForward   m_patientBalanceForward = null;
    private EntityCollection        m_agingRecCollection = null;
    private EntityCollection        m_patEdTopics = null;

    private Bitmap                  m_chartBitmap = null;
    private Bitmap                  m_patientEducationBitmap = null;
    private Byte[]                  m_bitmapData;

    private TxCase                  m_currentCaseRecord = null;
    private TxFinanceDescriptionRecord	m_financeRecord = null;
    /// <summary>
    /// Result of the latest run; RunReport resets it to psCancelled on entry, so an early return or
    /// an exception leaves the run cancelled.
    /// </summary>
    private EPrintStatus            m_printStatus = EPrintStatus.psCancelled;
    /// <summary>
    /// Set once by the constructor; RunReport shows the snapshot checkbox only when this is
    /// TXPlanRecall.
    /// </summary>
    private EPelneroModule          m_parentModule;
    private ArrayList               m_snapshotList;
    private ArrayList               m_patEdTopicArray;
    private bool                    m_useGrayScale;
    private bool                    m_showSnapshotCheckbox;
    private decimal                 m_totalCaseAmount;
    private ArrayList               m_patEdAddedTopics;

    public TreatmentCaseBiz(EPelneroModule parentModule)
    {
      m_parentModule  = parentModule;
      m_patEdAddedTopics = new ArrayList();
      m_patEdTopicArray = null;
      m_snapshotList = null;

      m_useGrayScale = true;
      m_showSnapshotCheckbox = false;
      m_totalCaseAmount = 0;
    }

    /// <summary>
    /// Runs the report with no snapshots and no patient education topics, passing null for both
    /// lists.
    /// </summary>
    public EPrintStatus RunReport(Patient patient, TxCase currentCaseRecord)
    {
       return RunReport(patient, currentCaseRecord, null, null);
    }

    public EPrintStatus RunReport(Patient patient, TxCase currentCaseRecord, ArrayList snapshotList, ArrayList patEdTopicArray)
    {
      m_printStatus = EPrintStatus.psCancelled;

      try
      {
        // A missing patient or a PatientId of 0 ends the run before any field is stored, so
        // CreatePrintedStatus is not reached.
        if (patient == null || patient.PatientId == 0)
        {
          return EPrintStatus.psCancelled;
        }
        
        m_pat = patient;
        m_patEdTopicArray = patEdTopicArray;
        m_snapshotList = snapshotList;
        m_currentCaseRecord = currentCaseRecord;

        m_showSnapshotCheckbox = false;
        if (m_parentModule == EPelneroModule.TXPlanRecall)
          m_showSnapshotCheckbox = true;


        TxCaseReport report = new TxCaseReport(patEdTopicArray, patient, snapshotList, currentCaseRecord, m_showSnapshotCheckbox);

        m_printStatus = RunCaseReport(report);
      }
      catch(Exception escError)
      {
        // Exceptions raised while building the report input are shown with the full exception text
        // as the message body and "error" as the caption; RunCaseReport handles its own
        // exceptions, so those do not reach here.
        string title = escError.ToString();
        string errormsg = "error";
        System.Windows.Forms.MessageBox.Show(title, errormsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }

      if (m_printStatus == EPrintStatus.psPrinted)
      {
        // you cannot get here unless you are not viewing or reprinting an old case
        CreatePrintedStatus(currentCaseRecord);
      }

      return m_printStatus;


    }

    /// <summary>
    /// Moves the case to Proposed with a fixed note and the current time, but only when the
    /// TxPlanner/Printed setting reads "1" (default "0"), the case is not already Proposed, and the
    /// user holds TxPlanner write permission; otherwise it returns without any change or message.
    /// </summary>
    private static void CreatePrintedStatus(TxCase txcase)
    {
      if (RegFuncs.GetInfString("TxPlanner", "Printed", "0") == "1" && txcase.Status != ECaseStatus.Proposed)
      {
        if (Password.CheckRights(Password.EPermission.TxPlannerWritePermission) == false)
        {
          return;
        }

        txcase.ChangeCaseStatus(ECaseStatus.Proposed, "Case Proposal printed.", DateTime.Now);

      }
    
    }

    // this method will accept the treatment plan information
    // and then run the report. This method will also
    // return to the calling method whether or not the
    // report was acknowledged as truly printed
    public EPrintStatus RunCaseReport(object exeData)
    {
        // Stays psCancelled unless the send step finishes with a recognised status, so every early
        // return and the catch block report a cancelled run.
        EPrintStatus returnVal = EPrintStatus.psCancelled;
        ReportBase.EReportStatus reportStatus = ReportBase.EReportStatus.rscNotDefined;

        try
        {
          m_report = new RptTreatmentCase.TreatmentCase();

          if (m_report != null)
          {
            DialogResult dlgResult;
            //1.  Verify the exe data passed in.
            m_report.VerifyExeData(exeData);
            
            //2.  Run the Dialog and refresh the Exe Data.
            dlgResult = m_report.RunDialog(m_report.GetDataForTheDialog());
            
            // Both Cancel and any other result besides OK end the run without gathering data.
            if (dlgResult == DialogResult.Cancel)
            {
              return returnVal;
            }
            else if (dlgResult != DialogResult.OK)
            {
              return returnVal;
            }

            // Each stage must return the exact status that sets up the next one; for example,
            // gathering must give rscFormatDataSetupComplete before formatting starts.
            reportStatus = m_report.GatherReportData(m_report.GetDataForGathering());
            if (reportStatus != ReportBase.EReportStatus.rscFormatDataSetupComplete)
            {
              return returnVal;
            }

            //4.  Format Data
            reportStatus = m_report.FormatData(m_report.GetDataForFormatting());
            if (reportStatus != ReportBase.EReportStatus.rscDataDestinationSetupComplete)
            {
              return returnVal;
            }
            
            //5.  Setup data destination object
            object dataToBePrinted = m_report.GetFormattedData();

            reportStatus = m_report.SetupDataDestinationObject(dataToBePrinted);
            if (reportStatus != ReportBase.EReportStatus.rscDataDestinationObjectSetupComplete)
            {
              return returnVal;
            }
            
            //6.  Send report to destination
            object dataDestObject = m_report.GetDataDestinationObject();
            reportStatus = m_report.SendReportToDestination(dataToBePrinted, dataDestObject);
            
            // Only rscReportDisplayedToUser yields psPrinted, which is the one result that lets
            // RunReport call CreatePrintedStatus; rscReportSentToPrinter yields psReprinted and
            // anything else yields psCancelled.
            if (reportStatus == ReportBase.EReportStatus.rscReportDisplayedToUser)
            {
              returnVal = EPrintStatus.psPrinted;
            }
            else if (reportStatus == ReportBase.EReportStatus.rscReportSentToPrinter)
            {
              returnVal = EPrintStatus.psReprinted;
            }
            else
            {
              returnVal = EPrintStatus.psCancelled;
            }
            
       
          }
        
       
          return returnVal;
        }
        catch (Exception ex)
        {
           // Shows a fixed message instead of the exception, writes only ex.Message to the
           // console, and falls through to return psCancelled.
           string title = "Unable To Run Case Report";
            string errormsg = "Error";
            System.Windows.Forms.MessageBox.Show(title, errormsg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Console.WriteLine(ex.Message);
        }

        return returnVal;
    }


    #region not used

    /// <summary>
    /// if graphics quality = True it will translate the color to gray scale
    /// otherwise color is preserved
    /// </summary>
    private void ChangeToGrayScale(ref int red, ref int green, ref int blue)
    {
      // Replaces each channel with the same weighted sum when m_useGrayScale is set, which the
      // constructor sets to true; for example 100, 200, 50 gives 30 + 60 + 15 = 105 for all three.
      if(m_useGrayScale)
      {
        int newColor = (int)(red*0.3f + green*0.3f + blue*0.3f);
          
        red = newColor;
        green = newColor;
        blue = newColor;
      }
    }


    /// <summary>
    /// Returns printerName when it exactly matches an installed printer (case-sensitive string
    /// comparison), otherwise the default printer name from a new PrintDocument's settings.
    /// </summary>
    private string ChangePrinter(string printerName)
    {
      string newPrinterName = "";

      System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
      newPrinterName = pd.PrinterSettings.PrinterName;

      // Find the Desired Printer
      for(int printer_no = 0; printer_no < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; printer_no++)
      {
        if(printerName == System.Drawing.Printing.PrinterSettings.InstalledPrinters[printer_no])
        {
          newPrinterName =  System.Drawing.Printing.PrinterSettings.InstalledPrinters[printer_no];
        }

      }
      return newPrinterName;
    }
    #endregion
  }

}
