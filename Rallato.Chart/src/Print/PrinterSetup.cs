using System;
using System.Drawing;
using System.Windows.Forms;
using Rallato.Shared.Nondb;
using Infragistics.Win.Misc;


namespace Rallato.Chart.Print
{
	/// <summary>
	/// Printer Setup dialog.
	/// </summary>
	public class PrinterSetup : System.Windows.Forms.Form
	{
	    #region | Class data |

		private UltraButton buttonOK;
		private UltraButton buttonCancel;
		private ListBox listBoxPrinters;
		private UltraButton buttonProperties;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Chart printer name from the "CHART"/"Printer" setting, cut at its first comma. An empty
		/// name means the system default printer. A comma at position 0 leaves the value whole.
		/// </summary>
		private string m_chartPrinterName;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion
	    #region | Constructor |

		/// <summary>
		/// Initialize and raise an instance of the PrinterSetup class.
		/// </summary>
		public PrinterSetup()
		{
			// Setup the UI for the control.
			InitializeComponent();

			// Initialize the printer selection index.
			int selectPrinterNum = 0;

			// Get the string of the default printer (if any).
			m_chartPrinterName = RegFuncs.GetAppSettingsString("CHART", "Printer", "");

			// See if a second portion was stuffed into the printer name string.
			int commaPos = m_chartPrinterName.IndexOf(',');

			// If found...
			if (commaPos > 0)
			{
				// Extract just the printer name.
				m_chartPrinterName= m_chartPrinterName.Substring(0, commaPos);
			}

			// Try to load the printer selection listing.
			try
			{
				// Iterate the wired printers storing each one in the collector.
				string printerName;
				// List index 0 is the "<Default Printer>" entry added at design time, so installed
				// printer cnt sits at index cnt + 1. When no name matches, selectPrinterNum stays
				// 0 and the default entry is selected.
				for (int cnt = 0; cnt < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; cnt++) 
				{
					printerName = System.Drawing.Printing.PrinterSettings.InstalledPrinters[cnt];
					listBoxPrinters.Items.Add(printerName);

					// Remember the list position of the printer registered as the chart printer.
					if( printerName == m_chartPrinterName)
						selectPrinterNum = cnt + 1;
				}
			}
			catch (Exception exc) 
			{
				// Display the error message.
				string err = exc.ToString();
				// Printers added before the failure stay listed, and the selection below still
				// runs against whatever the list holds.
				MessageBox.Show(err, "error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// If the current printer is in the list of wired printers...
			if (selectPrinterNum < listBoxPrinters.Items.Count)
			{
				// Select it.
				listBoxPrinters.SetSelected(selectPrinterNum, true);
				// Scroll the selected printers into view.
				listBoxPrinters.SelectedItem = listBoxPrinters.Items[selectPrinterNum];				
			}
		}

		#endregion
	    #region | Overrides |

	    /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#endregion
	    #region | Windows Form Designer generated code |

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOK = new Infragistics.Win.Misc.UltraButton();
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			this.listBoxPrinters = new System.Windows.Forms.ListBox();
			this.buttonProperties = new Infragistics.Win.Misc.UltraButton();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(280, 104);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(280, 136);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// listBoxPrinters
			// 
			this.listBoxPrinters.Items.AddRange(new object[] {
																 "<Default Printer>"});
			this.listBoxPrinters.Location = new System.Drawing.Point(8, 24);
			this.listBoxPrinters.Name = "listBoxPrinters";
			this.listBoxPrinters.Size = new System.Drawing.Size(264, 134);
			this.listBoxPrinters.TabIndex = 1;
			this.listBoxPrinters.DoubleClick += new System.EventHandler(this.listBoxPrinters_DoubleClick);
			// 
			// buttonProperties
			// 
			this.buttonProperties.Enabled = false;
			this.buttonProperties.Location = new System.Drawing.Point(280, 32);
			this.buttonProperties.Name = "buttonProperties";
			this.buttonProperties.TabIndex = 2;
			this.buttonProperties.Text = "P&roperties";
			this.buttonProperties.Visible = false;
			this.buttonProperties.Click += new System.EventHandler(this.buttonProperties_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Printer:";
			// 
			// PrinterSetup
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(362, 167);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonProperties);
			this.Controls.Add(this.listBoxPrinters);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrinterSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Printer Setup";
			this.ResumeLayout(false);

		}
		#endregion

	    #region | Event handlers |

		/// <summary>
		/// Respond to a click of the OK button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
	    private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// If a printer has been selected...
			if (listBoxPrinters.SelectedIndex > 0)
			{
				// Update the chart printer name.
				m_chartPrinterName = listBoxPrinters.SelectedItem.ToString();
			}
			else
			{
				// Otherwise, clear the printer name so the default printer is used.
				m_chartPrinterName = "";
			}

			// Store the printer name selection in the registry.
			RegFuncs.WriteAppSettings("CHART", "Printer", m_chartPrinterName);

			// Mark that we accepted this dialog session.
			DialogResult = DialogResult.OK;

			// Index 0 (the default entry) and -1 (nothing selected) both stored an empty name
			// above, so the default printer is used next time.
			Close();
		}

		/// <summary>
		/// Respond to a click of the Cancel button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Mark that we cancelled this session.
			DialogResult = DialogResult.Cancel;

			// Cancel writes nothing, so the stored chart printer stays as it was.
			Close();
		}

		/// <summary>
		/// Respond to a click of the Printer properties button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonProperties_Click(object sender, System.EventArgs e)
		{
			// Instance out a blank printer settings instance and store it in the
			// local printer settings catchall.
			System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();

			// Stick my settings into the printer dialog.
			PrintDialog pd = new PrintDialog();
			// A new PrinterSettings starts out on the system default printer, not on the entry
			// picked in the list.
			pd.PrinterSettings = settings;

			// Show the printer UI for the selected printer.
			pd.ShowDialog();
		}

		/// <summary>
		/// Handle the case of a double-click on listed printers.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listBoxPrinters_DoubleClick(object sender, System.EventArgs e)
		{
			// We just pose this off as a click of the OK button	
			buttonOK_Click(sender, e);
		}

		#endregion
	}
}
