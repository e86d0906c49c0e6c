/*
 * Dialog that lets the user choose which visit-list columns are shown and in what order. On
 * construction it builds a fixed eleven-column default layout with QueryMetaData, giving one
 * instance to the embedded MetadataCustomerizerControl and another to m_columnMetaData. A caller
 * may swap in a different layout through MetaData before showing the dialog. OK writes each list
 * row's position and check state back into the control's metadata and makes that the result, while
 * Cancel leaves m_columnMetaData as it was.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Controls.DUG;
using Rallato.PORep;

namespace RptTreatmentCase
{
	public class SelectColumnsDlg : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton buttonCancel;
		private Infragistics.Win.Misc.UltraButton buttonOK;

		private MetadataCustomerizerControl SelectColumns;

		/// <summary>
		/// Layout returned by MetaData; after OK it refers to the control's own metadata object
		/// rather than the one built at construction.
		/// </summary>
		private DUGMetaData m_columnMetaData;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectColumnsDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			ConstructorCode(true, true);
		}

		public SelectColumnsDlg(bool ButtonsUpDown, bool ButtonsHideShow)
		{
			//
			// Required for Windows Form Designer support
			//
			ConstructorCode(ButtonsUpDown, ButtonsHideShow);
		}

		/// <summary>
		/// InitializeComponent must run first because it creates SelectColumns. Each QueryMetaData
		/// call builds a new DUGMetaData, so the control and m_columnMetaData start with equal but
		/// separate layouts.
		/// </summary>
		private void ConstructorCode(bool ButtonsUpDown, bool ButtonsHideShow)
		{
			InitializeComponent();

			//load up the control to use
			SelectColumns.SetVisibleButtons(ButtonsUpDown, ButtonsHideShow);

			SelectColumns.MetaData = (DUGMetaData)QueryMetaData(EMetaDataType.eVisitList);

			m_columnMetaData = (DUGMetaData)QueryMetaData(EMetaDataType.eVisitList);
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			this.buttonOK = new Infragistics.Win.Misc.UltraButton();
			this.SelectColumns = new Rallato.Controls.DUG.MetadataCustomerizerControl();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(144, 224);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(56, 224);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// SelectColumns
			// 
			this.SelectColumns.Location = new System.Drawing.Point(8, 8);
			this.SelectColumns.MetaData = null;
			this.SelectColumns.Name = "SelectColumns";
			this.SelectColumns.Size = new System.Drawing.Size(248, 208);
			this.SelectColumns.TabIndex = 11;
			// 
			// SelectColumnsDlg
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(266, 256);
			this.ControlBox = false;
			this.Controls.Add(this.SelectColumns);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectColumnsDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Columns";
			this.ResumeLayout(false);
		}
		#endregion

		#region MetaData Property
		/// <summary>
		/// Getter/Setter for the Metadata Property
		/// </summary>
		public DUGMetaData MetaData
		{
			get 
			{
				return (m_columnMetaData);
			}
			set 
			{
				// A null value is ignored and the current layout stays in place; otherwise the
				// DeepClone result is stored and the control is refreshed with it.
				if (value != null)
				{
					m_columnMetaData = value.DeepClone();
					SelectColumns.Refresh(m_columnMetaData);
				}
			}
		}
		#endregion

		#region QueryMetaData
		/// <summary>
		/// Call back function Adapter uses to query the customizer for data
		/// </summary>
		public object QueryMetaData(EMetaDataType type)
		{
			// Any type other than eVisitList yields null. Each element gives field name, caption,
			// default state, position and width, with positions running 0 to 10 in the order added
			// and every column visible.
			object meta = null;

			if (type == EMetaDataType.eVisitList)
			{
				DUGMetaData metaData = new DUGMetaData ();

				metaData.Add (new DUGMetaDataElement ("Date",				"Date",				EDefaultColumnState.eVisible, 0,  90));
				metaData.Add (new DUGMetaDataElement ("Visit",				"Visit",			EDefaultColumnState.eVisible, 1,  90));
				metaData.Add (new DUGMetaDataElement ("ToothString",		"Tooth",			EDefaultColumnState.eVisible, 2,  90));
				metaData.Add (new DUGMetaDataElement ("Surface"	,			"Surface",			EDefaultColumnState.eVisible, 3,  12));
				metaData.Add (new DUGMetaDataElement ("ProcCode",			"Procedure Code",	EDefaultColumnState.eVisible, 4,  12));
				metaData.Add (new DUGMetaDataElement ("ProviderId",			"Provider",			EDefaultColumnState.eVisible, 5,  90));
				metaData.Add (new DUGMetaDataElement ("Description",		"Description",		EDefaultColumnState.eVisible, 6,  80));
				metaData.Add (new DUGMetaDataElement ("Fee",				"Fee",				EDefaultColumnState.eVisible, 7,  40));
				metaData.Add (new DUGMetaDataElement ("PatPortion",			"Patient Portion",	EDefaultColumnState.eVisible, 8,  80));
				metaData.Add (new DUGMetaDataElement ("PrimInsPortion",		"Prim Ins Portion",	EDefaultColumnState.eVisible, 9,  90));
				metaData.Add (new DUGMetaDataElement ("SecInsPortion",		"Sec Ins Portion",	EDefaultColumnState.eVisible, 10,  80));
				meta = metaData;

			}
			return  meta;
		}
		#endregion

		#region ButtonEventHandlers
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Matches each column to a list row by comparing ColumnAlias with the row text, and
			// the row index becomes the column position. For example, if "Fee" sits in the third
			// row unchecked, OriginX becomes 2 and its state eNotVisible. Columns with no matching
			// row keep their old position and state.
			foreach(DUGMetaDataElement element in SelectColumns.MetaData)
			{
				for (int count=0;count<SelectColumns.Count();count++)
				{
					if (element.ColumnAlias == SelectColumns.ItemText(count))
					{
						element.OriginX = count;
						// Set the column state to be visible or not
						if (SelectColumns.ItemChecked(count) == true)
						{
							element.ColumnState = EDefaultColumnState.eVisible;
						}
						else
						{
							element.ColumnState = EDefaultColumnState.eNotVisible;
						}
					}
				}
			}

			m_columnMetaData = SelectColumns.MetaData;
			DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Only the dialog result is set; m_columnMetaData is untouched, so MetaData still returns
		/// the layout held before the dialog was shown.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion

	}
}
