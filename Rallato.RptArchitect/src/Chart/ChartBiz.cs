/*
 * Runs the patient chart report. It checks the user's right to run it, loads any ink notation
 * strokes, and shows the print options dialog. Once confirmed, it copies the dialog's view choices
 * into a filter over the patient's progress items. It then passes the patient, filter, dialog and
 * ink to the progress notes report or the chart report. Any exception is shown in a message box.
 */
using System;
using System.Windows.Forms;
using Microsoft.Ink;
using Rallato.POAssist;

using Rallato.POAssist.Progress;
using Rallato.Shared;
using Rallato.Shared.Legacy;

namespace Rallato.RptArchitect.Chart
{
	/// <summary>
	/// Summary description for ChartBiz.
	/// </summary>
	public class ChartBiz
	{
		private PrintPatientChart m_patientChartDlg;
		private Ink m_notationsInk;
		private ProgressFilter m_pFilter;
		


		public ChartBiz()
		{
			m_patientChartDlg = null;
			m_pFilter = null;
			m_notationsInk = null;
		}

		public void RunReport( Patient pat, byte[] notationsStrokes)
		{
			if (!Password.CheckRights(Password.EPermission.RunChartingReport))
			{
				// Without the charting-report permission the method returns silently, with no
				// dialog and no report.
				return;
			}

			try
			{
				
				m_patientChartDlg = new PrintPatientChart();
				// This reset keeps ink from an earlier call from reaching this report when no
				// strokes are given.
				m_notationsInk = null;
				if (notationsStrokes != null)
				{
					m_notationsInk = new Ink();
					m_notationsInk.Load (notationsStrokes);
				}
				

				// Cancelling the dialog ends the call without building a filter or a report.
				if (m_patientChartDlg.ShowDialog() == DialogResult.OK)
				{
					m_pFilter = new ProgressFilter(pat.Progress.Items);
					m_pFilter.ViewClinicalNotes		 = m_patientChartDlg.ViewClinicalNotes;
					m_pFilter.ViewCompletedWork		 = m_patientChartDlg.ViewCompletedWork;
					m_pFilter.ViewConditions		 = m_patientChartDlg.ViewConditions;
					m_pFilter.ViewExams			     = m_patientChartDlg.ViewExams;
					m_pFilter.ViewExistingWork		 = m_patientChartDlg.ViewExistingWork;
					m_pFilter.ViewTreatementPlan	 = m_patientChartDlg.ViewTreatmentPlan;

					// Both report runners receive the same filter, dialog and ink.
					if (m_patientChartDlg.ProgressNotesReportSelected)
					{
						ProgNotesBiz progBiz = new ProgNotesBiz();
						progBiz.RunReport(pat, m_pFilter,m_patientChartDlg,m_notationsInk);
					}
					else
					{
					    ChartReportBiz ChartBiz = new ChartReportBiz();
						ChartBiz.RunReport(pat, m_pFilter,m_patientChartDlg,m_notationsInk);
				    }
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
		}
	}
}
