/*
 * Builds and prints a one-page consent report that pairs a consent form's name and text with a
 * patient signature and a practitioner signature. PrintReport creates the report, fills one row of
 * the dataset's ReportData table, and sends it through a print preview dialog. While that print
 * runs, the dialog can call back to rebuild the report for another printer from the same filled
 * dataset. GetSignatureBytes turns ink strokes, stored PNG bytes or a missing signature into image
 * bytes for the row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Ink;
using Rallato.Common;
using Rallato.PORep;
using Rallato.PORep.Consents;
using Rallato.PORep.Signature;
using Rallato.PORep.Accessories;
using Rallato.crPrint;

namespace Rallato.RptArchitect.SignedConsent
{
	public class SignedConsentReport
	{
		#region member variables
		
		SignatureRecord m_patSign;
		SignatureRecord m_pracSign;
		SignedConsentDataset m_signedConsentDataset;
		DataTable m_reportDataTable;
		ConsentReport m_report;
		PrintPreviewDlg m_printDlg;

		#endregion membervariables

		#region properties
		/// <summary>
		/// Each read calls FillDataset, so every access appends one more row to ReportData.
		/// </summary>
		public SignedConsentDataset ConsentDataset
		{
			get
			{
				FillDataset();
				return m_signedConsentDataset;
			}
		}

		#endregion properties
		#region Constructors

		ConsentFormRecord m_consentForm;
		string m_additionalInfo;
		public SignedConsentReport(SignatureRecord patSign, SignatureRecord pracSign, ConsentFormRecord consentForm, string additionalInfo)
		{
			m_patSign = patSign;
			m_pracSign = pracSign;
			m_consentForm = consentForm;
			m_signedConsentDataset = new SignedConsentDataset();
			m_reportDataTable = null;
			m_report = null;

			m_additionalInfo = additionalInfo;
		}

		#endregion Constructors
		#region static functions
		/// <summary>
		/// Convenience entry point that builds a throwaway instance and runs the instance
		/// PrintReport on it.
		/// </summary>
		public static EPrintStatus PrintReport(SignatureRecord patSign, SignatureRecord pracSign, ConsentFormRecord consentForm, string additionalInfo)
		{
			SignedConsentReport rpt = new SignedConsentReport(patSign, pracSign, consentForm, additionalInfo);
			return rpt.PrintReport();
		}

		#endregion
		
		#region member functions
		public EPrintStatus PrintReport()
		{
			// FillDataset needs all three records; if any is null a warning is shown and
			// PrinterNotAvailable is returned without creating a report.
			if(m_patSign == null || m_pracSign == null || m_consentForm == null)
			{
				MessageBox.Show("Unable to Print Report", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return EPrintStatus.PrinterNotAvailable;
			}
			try
			{
				m_report = new ConsentReport ();
				FillDataset();
				
				// Change fonts in this report
				CRFontChanger.Launch( m_report );

				m_printDlg = new PrintPreviewDlg (m_signedConsentDataset, m_report);
				// The handler is attached only for the duration of PrintToPrinter, so rebuild
				// requests arrive while m_printDlg and m_report refer to this print job.
				m_printDlg.OnRebuildReport += new Rallato.crPrint.RebuildReport(printDlg_OnRebuildReport);
				m_printDlg.PrintToPrinter(0, 0, 0);
				m_printDlg.OnRebuildReport -= new Rallato.crPrint.RebuildReport(printDlg_OnRebuildReport);

				m_report.Dispose ();
			}
			catch(Exception e)
			{
				string errorString = e.ToString();
				string caption = "Error";
				MessageBox.Show(errorString, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				if(m_report != null)
				{
					m_report.Close();
					m_report = null;
				}
			}

			return EPrintStatus.Success;
		}

		#endregion member functions

		#region helper functions
		
		private void FillDataset()
		{
			if(m_signedConsentDataset == null)
				m_signedConsentDataset = new SignedConsentDataset();

			m_reportDataTable = m_signedConsentDataset.Tables["ReportData"];
			
			// each row is a record in the report
			DataRow reportRow = m_reportDataTable.NewRow();

			//set report title
			reportRow["ReportTitle"] = m_consentForm.Name;
            
			//set procedure text
			string procText = m_consentForm.Text;
			// Additional info goes on its own line after the form text, and only when it is
			// non-empty.
			if(m_additionalInfo != null && m_additionalInfo.Length > 0)
			{
				procText += '\n';
				procText += m_additionalInfo;
			}
			reportRow["ProcedureText"] = procText;

			//set patient signature
			reportRow["PatientName"] = m_patSign.SignerName;
			m_patBitmapData = GetSignatureBytes(m_patSign);
			reportRow["PatSignature"] = m_patBitmapData;
			// The show flag follows the data type alone: any type other than NoBitmapData shows
			// the signature, even when GetSignatureBytes produced a blank white image.
			if(m_patSign.DataType != ESignatureDataType.NoBitmapData)
				reportRow["ShowPatSig"] = true;
			else
				reportRow["ShowPatSig"] = false;

			reportRow["PatDate"] = m_patSign.SignedDate.ToLongDateString();

			//set practitioner signature
			reportRow["ProvName"] = m_pracSign.SignerName;
			m_provBitmapData = GetSignatureBytes(m_pracSign);
			reportRow["ProvSignature"] = m_provBitmapData;
			if(m_pracSign.DataType != ESignatureDataType.NoBitmapData)
				reportRow["ShowProvSig"] = true;
			else
				reportRow["ShowProvSig"] = false;

			reportRow["provDate"] = m_pracSign.SignedDate.ToLongDateString();

			// When neither record holds signature data the row is marked blank and the patient
			// date switches from the long date string to numeric month/day/year form.
			if(m_pracSign.Data == null && m_patSign.Data == null)
			{
				reportRow["PatDate"] = m_patSign.SignedDate.ToString("MM/dd/yyyy");
				reportRow["BlankSignature"] = true;
			}
			else
				reportRow["BlankSignature"] = false;

			m_reportDataTable.Rows.Add(reportRow);
		}

		/// <summary>
		/// Called by the preview dialog with the chosen printer; it replaces the current report
		/// with a fresh one aimed at that printer, reapplies the font change, binds it to the
		/// already filled dataset and hands it back to the dialog.
		/// </summary>
		private void printDlg_OnRebuildReport(string printerName)
		{
			if(m_printDlg != null && m_signedConsentDataset != null)
			{
				if(m_report != null)
					m_report.Close();
				m_report = new ConsentReport ();
				m_report.PrintOptions.PrinterName = printerName;

				// Change fonts in this report
				CRFontChanger.Launch( m_report );

				m_report.SetDataSource(m_signedConsentDataset);
				m_printDlg.InternalReport = m_report;
			}
		}

		byte[] m_patBitmapData;
		byte[] m_provBitmapData;
		/// <summary>
		/// Retrieves the image bytes for the signature in the SignatureRecord.
		/// A blank white image is used when the record holds no data.
		/// </summary>
		/// <param name="sigRec"></param>
		/// <returns>The image bytes, or null if the data type is not supported</returns>
		private byte[] GetSignatureBytes(SignatureRecord sigRec)
		{
			byte[]bitmapData = null;
			// A missing signature becomes a 265 by 90 white bitmap so the report still has an
			// image to show.
			if (sigRec.Data == null)
			{
				//create blank signature
				Image signature = new Bitmap (265,90);
				bitmapData  = new byte[signature.Width * signature.Height];
				Graphics g = Graphics.FromImage(signature);

				// Place white background
				g.FillRectangle(new SolidBrush (Color.White),0,0,
					signature.Width,signature.Height);

				g.Dispose();
				System.Drawing.ImageConverter imgConv = new ImageConverter();
				// The earlier array only supplies the byte[] target type; ImageConverter returns a
				// new array holding the encoded bitmap.
				bitmapData = (byte[])imgConv.ConvertTo(signature, bitmapData.GetType());
			}
			else
			{
				switch (sigRec.DataType)
				{
					case ESignatureDataType.InkData:
					{
						//convert to an image
						Microsoft.Ink.Ink ink = new Microsoft.Ink.Ink();
						ink.Load(sigRec.Data);
						//size the image to be the same as the signature image in the database
						Image img = new Bitmap (sigRec.Width, sigRec.Height);
						Graphics g = Graphics.FromImage(img);

						// Place white background
						g.FillRectangle(new SolidBrush (Color.White),0,0,
							sigRec.Width,sigRec.Height);

						g.Dispose();

						//create an image containing the ink
						RallatoInk rallatoInk = new RallatoInk(ink, img);
						bitmapData = rallatoInk.GetOverlayImageBytes(false);
						break;
					}
					case ESignatureDataType.PNGImageData:
					  // PNG data is already image bytes and is passed through unchanged; any other
					  // data type leaves the result null.
					  bitmapData = sigRec.Data;
					  break;
				}
			}
			return bitmapData;
		}
		#endregion
	}
}
