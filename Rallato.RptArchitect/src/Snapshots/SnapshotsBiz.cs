/*
 * Prints a snapshot report. RunReport creates a SnapshotRpt and fills a SnapshotsDataset with
 * patient, report, case and snapshot rows, then hands both to a print-preview dialog.
 * Customization.Apply is given this object, and the ICustomizable members read and write
 * TxCasePrintOptions under "Current", which supply the show/hide flags copied into the report row.
 * The dataset, tables and status live in fields that each run replaces. An exception shows a
 * message box and leaves the status DIDNOTPRINT.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

using CrystalDecisions.CrystalReports.Engine;

using Rallato.Customizer;
using Rallato.PORep;
using Rallato.POAssist;
using Rallato.POAssist.Progress;
using Rallato.POAssist.Progress.TxCases;

using Rallato.Controls;
using Rallato.Shared;
using Rallato.Common;
using Rallato.Shared.Nondb;
using Rallato.Shared.Legacy;

using Rallato.RptArchitect.TxPlanner;


namespace Rallato.RptArchitect.Snapshots
{
	public class SnapshotsBiz : ICustomizable
	{
		public SnapshotsBiz()
		{
			m_printDlg = null;
			m_snapshotDataset = null;
			m_report = null;
			m_printStatus = EPrintStatus.DIDNOTPRINT;
			m_snapshotList = null;
		}
		
		public EPrintStatus RunReport(Patient patient,TxCase currentCaseRecord, ArrayList snapshotList)
		{
			// The status is reset first, so an exception at any step returns DIDNOTPRINT.
			m_printStatus = EPrintStatus.DIDNOTPRINT;
			
			try
			{
				m_report = new SnapshotRpt();
				m_snapshotList = snapshotList;
				
				FillSnapshotDataset(patient,currentCaseRecord);
				CRFontChanger.Launch(m_report);
				m_printDlg = new Rallato.crPrint.PrintPreviewDlg(m_snapshotDataset, m_report); 
				m_printDlg.ShowDialog();
				// Reached once ShowDialog returns, however the preview was closed.
				m_printStatus = EPrintStatus.COMPLETEDPRINT;
			}
			catch(System.Exception e)
			{
				string sMsg = e.ToString();
				string sCaption = "error";
				MessageBox.Show(sMsg, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			
			return m_printStatus;
		}
		
		/// <summary>
		/// The dataset must exist first because each Fill method reads its table from it.
		/// Customization runs before FillReportData so the show flags are set before they are
		/// copied.
		/// </summary>
		void FillSnapshotDataset(Patient patient,TxCase currentCaseRecord)
		{
			m_snapshotDataset = new SnapshotsDataset();
			Customization.Apply("", this);
			Rallato.PORep.Misc.SelectPatient.SelectPatientRecord selPat = new Rallato.PORep.Misc.SelectPatient.SelectPatientRecord(currentCaseRecord.PatientId);
			if (selPat != null )
			{
				AddPatientToDataSet(selPat);
			}
						
			FillReportData(patient);
			FillCaseData(currentCaseRecord);
			FillSnapshotsData();
		}
		
		/// <summary>
		/// Each address part falls back to the practice's value when the provider's value is an
		/// empty string.
		/// </summary>
		void FillReportData(Patient patient)
		{
			m_reportDataTable = m_snapshotDataset.Tables["ReportData"];
			DataRow drow;
			drow = m_reportDataTable.NewRow();
			drow["Date"]			= Utilities.GetDateString(System.DateTime.Today);
			drow["Provider"]		= patient.PrimaryProvider.Name_FML;
			drow["Phone"]			= patient.PrimaryProvider.Phone;
			
			string Address = patient.PrimaryProvider.Street;
			if (Address.Length < 1)
			{
				Address = RallatoSysCache.Practice.Street;
			}
			drow["Address1"] = Address;
			
			Address = patient.PrimaryProvider.Street2;
			if (Address.Length < 1)
			{
				Address = RallatoSysCache.Practice.Street2;
			}
			drow["Address2"] = Address;
			
			string City = patient.PrimaryProvider.City;
			if (City.Length < 1)
			{
				City = RallatoSysCache.Practice.City;
			}
			
			string State = patient.PrimaryProvider.State;
			if (State.Length < 1)
			{
				State = RallatoSysCache.Practice.State;
			}
			
			string Zip = patient.PrimaryProvider.Zip;
			if (Zip.Length < 1)
			{
				Zip = RallatoSysCache.Practice.ZipCode;
			}
			
			// A comma is used only with a city and at least one of state or zip. For example,
			// "Springfield","IL","" gives "Springfield, IL ", while "","IL","62701" gives " IL
			// 62701".
			if (City.Length < 1 || (State.Length < 1 && Zip.Length < 1))
			{
				//if either city is not specified, display at most 1 space between city,state & zip
				drow["CityStateZip"] = string.Format("{0} {1} {2}",	 City, State, Zip);
			}
			else
			{
				drow["CityStateZip"] = string.Format("{0}, {1} {2}", City, State, Zip);
			}
			
			// These flags stay false unless ApplyResourceSetting found saved options.
			drow["ShowSSNum"] = m_ShowSSN;
			drow["ShowChartNum"] = m_ShowChartNum;
			drow["ShowBirthday"] = m_ShowBirthday;
			
			// The country follows the practice's business region, not the provider's address.
			string country = "USA";
			if ( RallatoSysCache.Practice.BusinessRegion == EBusinessRuleRegion.Canada)
			{
				country = "Canada";
			}
			drow["Country"] = country;
			
			m_reportDataTable.Rows.Add(drow);
		}
		
		void AddPatientToDataSet(Rallato.PORep.Misc.SelectPatient.SelectPatientRecord patRecord)
		{
			patientDataTable = m_snapshotDataset.Tables["PatientData"];
			DataRow drow;
			drow = patientDataTable.NewRow();
			drow["PatName"]		= Rallato.PORep.Misc.SelectPatient.SelectPatientRecord.Name_FML(patRecord);
			drow["ChartNum"]	= patRecord.ChartNumber;
			drow["SSNum"]		= patRecord.SSN;
			drow["Birthday"]	= Utilities.GetDateString(patRecord.BirthDate);
			
			patientDataTable.Rows.Add(drow);
		}
		
		void FillCaseData(TxCase caseRecord)
		{
			m_CaseDataTable = m_snapshotDataset.Tables["CaseData"];
			DataRow drow;
			drow = m_CaseDataTable.NewRow();
			drow["CaseName"]	= caseRecord.Description;
			// None prints a single space instead of the enum name.
			if ( caseRecord.Priority == ECasePriority.None)
			{
				drow["Priority"]	= " ";
			}
			else
			{
				drow["Priority"]	= caseRecord.Priority.ToString();
			}
			
			m_CaseDataTable.Rows.Add(drow);
		}
		
		/// <summary>
		/// Each row holds up to two bitmaps, and i advances twice per pass. With three bitmaps, row
		/// one gets images 0 and 1, and row two gets image 2 with Image2 and Text2 left unset. A
		/// null list adds no rows.
		/// </summary>
		void FillSnapshotsData()
		{
			System.Drawing.ImageConverter converter = new ImageConverter();
			
			m_snapshotsDataTable = m_snapshotDataset.Tables["Snapshots"];
			DataRow drow = null;
			
			if ( m_snapshotList == null)
				return;
				
			for(int i=0; i < m_snapshotList.Count; i++)
			{
				drow = m_snapshotsDataTable.NewRow();
				
				// Only the type of this buffer is used. ConvertTo returns a new byte array, which
				// replaces it.
				m_bitmapData = new byte[((Bitmap)m_snapshotList[i]).Width*((Bitmap)m_snapshotList[i]).Height];
				m_bitmapData = (byte[])converter.ConvertTo((Bitmap)m_snapshotList[i],m_bitmapData.GetType());
				
				drow["Image1"] =  m_bitmapData;
				i++;
				if ( i < m_snapshotList.Count)
				{
					m_bitmapData = new byte[((Bitmap)m_snapshotList[i]).Width*((Bitmap)m_snapshotList[i]).Height];
					m_bitmapData = (byte[])converter.ConvertTo((Bitmap)m_snapshotList[i],m_bitmapData.GetType());
					
					drow["Image2"] =  m_bitmapData;
					drow["Text2"] = "test2";
				}
				drow["Text1"] = "test";
				m_snapshotsDataTable.Rows.Add(drow);
			}
		}
		
		#region ICustomizable
		public bool SkipSave(CustomizationInfo CustInfo)
		{
			return false;
		}

		/// <summary>
		/// The hide options are stored inverted as show flags. If "Current" is missing, the flags
		/// keep their values and the stored options become null.
		/// </summary>
		public void ApplyResourceSetting(CustomizationInfo CustInfo, object savedSettings)
		{
			CustomizerCollection col = (CustomizerCollection)savedSettings;

			m_previousSettingsClass = (TxCasePrintOptions)col.GetItem("Current");
			if (m_previousSettingsClass != null)
			{
				TxCasePrintOptions settings = m_previousSettingsClass;
				m_ShowSSN = !settings.HideSSN;
				m_ShowChartNum = !settings.HideChartNum;
				m_ShowBirthday = !settings.HideBirthday;
			}
		}

		/// <summary>
		/// Saves the same options under "Current", the key ApplyResourceSetting reads. When the
		/// stored options are null, an empty collection is returned.
		/// </summary>
		public object GetSaveSetting(CustomizationInfo CustInfo)
		{
			CustomizerCollection colection = new CustomizerCollection();

			if (m_previousSettingsClass != null)
			{
				colection.AddItem("Current", m_previousSettingsClass);
			}

			return colection;
		}

		public string LookupKey
		{
			get
			{
				return "TxCasePrintOptions";
			}
		}
		#endregion

		ArrayList	m_snapshotList;
		EPrintStatus m_printStatus;
		
		Rallato.crPrint.PrintPreviewDlg m_printDlg;
		SnapshotsDataset m_snapshotDataset;
		
		private DataTable m_snapshotsDataTable;
		private DataTable patientDataTable;
		private DataTable m_reportDataTable;
		private DataTable m_CaseDataTable;
		
		private SnapshotRpt m_report;
		
		private byte[] m_bitmapData;
		
		private bool m_ShowSSN;
		private bool m_ShowChartNum;
		private bool m_ShowBirthday;
		
		/// <summary>
		/// Starts as a fresh instance, so a save before any ApplyResourceSetting still has an entry
		/// to write.
		/// </summary>
		private TxCasePrintOptions m_previousSettingsClass = new TxCasePrintOptions();

	}
}
