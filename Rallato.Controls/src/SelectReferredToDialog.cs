/*
 * Shows referred-to referral records in a single-select grid and, on OK, returns the chosen
 * record's ID and a formatted display name through two properties. The grid is rebound to freshly
 * loaded records whenever visibility changes. OK with no row selected keeps the dialog open.
 * Cancel closes it through its DialogResult and leaves both properties as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Rallato.Common;
using Rallato.Common.Referral;
using Rallato.Persist;
using Rallato.PORep.TreatmentPlan;

namespace Rallato.Controls
{
	public class SelectReferredToDialog : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton OKBtn;
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		private RallatoUltraGrid.RallatoUltraGrid dugRefferedTo;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectReferredToDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

	    /// <summary>
	    /// Set only by a successful OK and stays null until then.
	    /// </summary>
	    public string ReferredToNameString { get; set; }

	    /// <summary>
	    /// Holds the chosen record's ReferralId and stays 0 until OK succeeds with a selection.
	    /// </summary>
	    public int ReferredToID { get; set; }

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
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.OKBtn = new Infragistics.Win.Misc.UltraButton();
            this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.dugRefferedTo = new Rallato.Controls.RallatoUltraGrid.RallatoUltraGrid();
            this.SuspendLayout();
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(174, 150);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "OK";
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(254, 150);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "Cancel";
            // 
            // dugRefferedTo
            // 
            this.dugRefferedTo.AllowDelete = false;
            this.dugRefferedTo.AllowNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.dugRefferedTo.AllowUpdate = false;
            this.dugRefferedTo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dugRefferedTo.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.dugRefferedTo.ColumnMetaData = null;
            this.dugRefferedTo.DataSource = null;
            this.dugRefferedTo.Location = new System.Drawing.Point(8, 8);
            this.dugRefferedTo.Name = "dugRefferedTo";
            this.dugRefferedTo.NonEditable = true;
            this.dugRefferedTo.SelectType = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.dugRefferedTo.ShowRowSelector = false;
            this.dugRefferedTo.Size = new System.Drawing.Size(320, 128);
            this.dugRefferedTo.TabIndex = 2;
            // 
            // SelectReferredToDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(336, 182);
            this.ControlBox = false;
            this.Controls.Add(this.dugRefferedTo);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectReferredToDialog";
            this.Text = "Select Referred To";
            this.VisibleChanged += new System.EventHandler(this.SelectReferredToDialog_VisibleChanged);
            this.ResumeLayout(false);

		}
		#endregion

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			// Requires a selected row in the grid.
			TxReferralRecord itemSelected = (TxReferralRecord)dugRefferedTo.SelectedItem;
			if (itemSelected == null)
			{
				// Resetting to None cancels the OK result the button would otherwise close the
				// dialog with.
				this.DialogResult = DialogResult.None;
				return;
			}
			// For example, "Smith, John Q". A SpecialtyId of 3 gives "Smith, John Q (3)", while 0
			// adds nothing.
			ReferredToNameString = itemSelected.LastName + ", " + itemSelected.FirstName + " " + itemSelected.MI;
			this.ReferredToID = itemSelected.ReferralId;
			if (itemSelected.SpecialtyId != 0)
			{
				ReferredToNameString = ReferredToNameString + " (" + itemSelected.SpecialtyId.ToString() + ")";
			}
			// The properties are set before closing, so the caller reads them once ShowDialog
			// returns OK.
			this.Close();
		}

		private void SelectReferredToDialog_VisibleChanged(object sender, System.EventArgs e)
		{
			EntityCollection<TxReferralRecord> referrals = null;

			// VisibleChanged fires on both show and hide, so the list is reloaded each time.
			referrals = TxReferralRecord.LoadReferredTo((int)EReferralType.REFERRED_TO);

			dugRefferedTo.UltraGrid.DataSource = referrals;
		}
	}
}
