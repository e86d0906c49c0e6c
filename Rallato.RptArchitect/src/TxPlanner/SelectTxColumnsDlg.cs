/*
 * A dialog for choosing which treatment-plan columns are shown and in what order. Both
 * constructors go through ConstructorCode, which builds the designer controls, sets which buttons
 * the customizer control shows, and loads it with a fixed default column list from QueryMetaData.
 * The MetaData setter swaps in a deep copy of a caller's list. On OK, each element's position and
 * checked state are copied back from the control's rows, and the result is exposed through
 * MetaData.
 */
namespace Rallato.RptArchitect.TxPlanner
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;
	using Rallato.PORep;

	/// <summary>
	/// Summary description for SelectTxColumns.
	/// </summary>
	public class SelectTxColumnsDlg : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton buttonOK;
		private Infragistics.Win.Misc.UltraButton buttonCancel;
		private Rallato.Controls.DUG.MetadataCustomerizerControl selectColumns;

		/// <summary>
		/// Holds the result read through MetaData. It is set to its own default list at
		/// construction, to a deep clone in the setter, and to the control's list on OK.
		/// </summary>
		private DUGMetaData m_columnMetaData;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectTxColumnsDlg()
		{
			this.ConstructorCode(true, true);
		}

		public SelectTxColumnsDlg(System.Boolean ButtonsUpDown, System.Boolean ButtonsHideShow )
		{
			this.ConstructorCode(ButtonsUpDown, ButtonsHideShow);
		}

		private void ConstructorCode(System.Boolean ButtonsUpDown, System.Boolean ButtonsHideShow)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// set up buttons for TX cases
			this.selectColumns.SetVisibleButtons(ButtonsUpDown, ButtonsHideShow);
			// QueryMetaData is called twice, so the control and the field start with separate list
			// objects.
			this.selectColumns.MetaData = (DUGMetaData) QueryMetaData(EMetaDataType.Alloy);

			this.m_columnMetaData = (DUGMetaData) QueryMetaData(EMetaDataType.Alloy);	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOK = new Infragistics.Win.Misc.UltraButton();
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			this.selectColumns = new Rallato.Controls.DUG.MetadataCustomerizerControl();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(52, 224);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(140, 224);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// selectColumns
			// 
			this.selectColumns.Location = new System.Drawing.Point(8, 8);
			this.selectColumns.MetaData = null;
			this.selectColumns.Name = "selectColumns";
			this.selectColumns.Size = new System.Drawing.Size(248, 208);
			this.selectColumns.TabIndex = 9;
			// 
			// SelectTxColumnsDlg
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(266, 256);
			this.ControlBox = false;
			this.Controls.Add(this.selectColumns);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTxColumnsDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Columns";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Each element is matched to the row whose text equals its ColumnAlias. The row index
			// becomes OriginX, and the state is VisibleFixed if checked or Invisible if not;
			// elements with no matching row keep their old values.
			foreach(DUGMetaDataElement ele in this.selectColumns.MetaData)
			{
				for (int i = 0; i < this.selectColumns.Count(); i++)
				{
					if (ele.ColumnAlias == this.selectColumns.ItemText(i))
					{
						ele.OriginX = i;
						if (this.selectColumns.ItemChecked(i)) 
						{
							ele.ColumnState = EDefaultColumnState.VisibleFixed;
						}
						else
						{
							ele.ColumnState = EDefaultColumnState.Invisible;
						}
					}
				}
			}

			// After OK, the field refers to the control's own list, not to a copy.
			this.m_columnMetaData = this.selectColumns.MetaData;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		
		public DUGMetaData MetaData
		{
			get
			{
				return this.m_columnMetaData;
			}
			set
			{
				// Null is ignored, and the current list stays in place.
				if (value != null)
				{
					this.m_columnMetaData = value.DeepClone();
					this.selectColumns.Refresh(this.m_columnMetaData);
				}
			}
		}

		/// <summary>
		/// Only the Alloy type builds a list; any other type returns null.
		/// </summary>
		public object QueryMetaData(EMetaDataType type)
		{
			object metaData = null;

			if (type == EMetaDataType.Alloy)  
			{
				DUGMetaData meta = new DUGMetaData();
				// initialize
				const EDefaultColumnState vFixed = EDefaultColumnState.VisibleFixed;  // note all are visible
				// oX gives the eleven columns consecutive OriginX values from 0 to 10; the last
				// entry uses oX without incrementing it.
				int oX = 0;   const int cSize = 90;
				meta.Add(new DUGMetaDataElement("Date", "Date", vFixed, oX++, cSize));
				meta.Add(new DUGMetaDataElement("Visit", "Visit", vFixed, oX++, cSize));
				meta.Add(new DUGMetaDataElement("ToothString", "Tooth", vFixed, oX++, cSize));
				meta.Add(new DUGMetaDataElement("Surface", "Surface", vFixed, oX++, 12));
				meta.Add(new DUGMetaDataElement("ProcCode", "Procedure Code", vFixed, oX++, 12));
				meta.Add(new DUGMetaDataElement("ProviderId", "Provider", vFixed, oX++, cSize));
				meta.Add(new DUGMetaDataElement("Description", "Description", vFixed, oX++, 80));
				meta.Add(new DUGMetaDataElement("Fee", "Fee", vFixed, oX++, 40));
				meta.Add(new DUGMetaDataElement("PatPortion", "Patient Portion", vFixed, oX++, 80));
				meta.Add(new DUGMetaDataElement("PrimInsPortion", "Prim Ins Portion", vFixed, oX++, 90));
				meta.Add(new DUGMetaDataElement("SecInsPortion", "Sec Ins Portion", vFixed, oX, 80));
				
				metaData = meta;
			}

			return metaData;
		}
	}
}
