namespace Rallato.Shared.Forms.ReportForms.DaySheet
{
	partial class _selectPaymentAdjustmentTypesForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._includeCheckDetailCheckBox = new System.Windows.Forms.CheckBox();
			this._adjTypesGroupBox = new System.Windows.Forms.GroupBox();
			this._adjustmentTypesList = new Rallato.Controls.Core.List.AllListControl();
			this._paymentTypesList = new Rallato.Controls.Core.List.AllListControl();
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this._payTypesGroupBox = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this._adjTypesGroupBox.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this._payTypesGroupBox.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// _includeCheckDetailCheckBox
			// 
			this._includeCheckDetailCheckBox.AutoSize = true;
			this._includeCheckDetailCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._includeCheckDetailCheckBox.Location = new System.Drawing.Point(11, 6);
			this._includeCheckDetailCheckBox.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
			this._includeCheckDetailCheckBox.Name = "_includeCheckDetailCheckBox";
			this._includeCheckDetailCheckBox.Size = new System.Drawing.Size(355, 23);
			this._includeCheckDetailCheckBox.TabIndex = 0;
			this._includeCheckDetailCheckBox.Text = "Include &Check Detail";
			this._includeCheckDetailCheckBox.UseVisualStyleBackColor = true;
			// 
			// _adjTypesGroupBox
			// 
			this._adjTypesGroupBox.Controls.Add(this._adjustmentTypesList);
			this._adjTypesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._adjTypesGroupBox.Location = new System.Drawing.Point(270, 11);
			this._adjTypesGroupBox.Name = "_adjTypesGroupBox";
			this._adjTypesGroupBox.Padding = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this._adjTypesGroupBox.Size = new System.Drawing.Size(257, 360);
			this._adjTypesGroupBox.TabIndex = 1;
			this._adjTypesGroupBox.TabStop = false;
			this._adjTypesGroupBox.Text = "Select A&djustment Types";
			// 
			// _adjustmentTypesList
			// 
			this._adjustmentTypesList.AccessibleName = "";
			this._adjustmentTypesList.AllChecked = true;
			this._adjustmentTypesList.AllowGroups = true;
			this._adjustmentTypesList.CellEditActivation = Rallato.Controls.Dave.ObjectListView.CellEditActivateMode.None;
			this._adjustmentTypesList.CueText = "Search";
			this._adjustmentTypesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._adjustmentTypesList.Location = new System.Drawing.Point(3, 16);
			this._adjustmentTypesList.Name = "_adjustmentTypesList";
			this._adjustmentTypesList.ShowHeaders = System.Windows.Forms.ColumnHeaderStyle.Clickable;
			this._adjustmentTypesList.Size = new System.Drawing.Size(251, 338);
			this._adjustmentTypesList.SmallImageList = null;
			this._adjustmentTypesList.TabIndex = 0;
			this._adjustmentTypesList.UseDefautTabOrder = true;
			// 
			// _paymentTypesList
			// 
			this._paymentTypesList.AccessibleName = "";
			this._paymentTypesList.AllChecked = true;
			this._paymentTypesList.AllowGroups = true;
			this._paymentTypesList.CellEditActivation = Rallato.Controls.Dave.ObjectListView.CellEditActivateMode.None;
			this._paymentTypesList.CueText = "Search";
			this._paymentTypesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this._paymentTypesList.Location = new System.Drawing.Point(3, 16);
			this._paymentTypesList.Name = "_paymentTypesList";
			this._paymentTypesList.ShowHeaders = System.Windows.Forms.ColumnHeaderStyle.Clickable;
			this._paymentTypesList.Size = new System.Drawing.Size(251, 338);
			this._paymentTypesList.SmallImageList = null;
			this._paymentTypesList.TabIndex = 0;
			this._paymentTypesList.UseDefautTabOrder = true;
			// 
			// _okButton
			// 
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._okButton.Location = new System.Drawing.Point(372, 6);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 1;
			this._okButton.Text = "OK";
			this._okButton.UseVisualStyleBackColor = true;
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.Location = new System.Drawing.Point(453, 6);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.TabIndex = 2;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Controls.Add(this._adjTypesGroupBox, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this._payTypesGroupBox, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(4, 8, 4, 32);
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(534, 406);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// _payTypesGroupBox
			// 
			this._payTypesGroupBox.Controls.Add(this._paymentTypesList);
			this._payTypesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this._payTypesGroupBox.Location = new System.Drawing.Point(7, 11);
			this._payTypesGroupBox.Name = "_payTypesGroupBox";
			this._payTypesGroupBox.Padding = new System.Windows.Forms.Padding(3, 3, 3, 6);
			this._payTypesGroupBox.Size = new System.Drawing.Size(257, 360);
			this._payTypesGroupBox.TabIndex = 0;
			this._payTypesGroupBox.TabStop = false;
			this._payTypesGroupBox.Text = "Select &Payment Types";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this._includeCheckDetailCheckBox, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this._cancelButton, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this._okButton, 1, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 371);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(3);
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(534, 35);
			this.tableLayoutPanel2.TabIndex = 1;
			// 
			// _selectPaymentAdjustmentTypesForm
			// 
			this.AcceptButton = this._okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(534, 406);
			this.Controls.Add(this.tableLayoutPanel2);
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(550, 445);
			this.Name = "_selectPaymentAdjustmentTypesForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this._adjTypesGroupBox.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this._payTypesGroupBox.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckBox _includeCheckDetailCheckBox;
		private System.Windows.Forms.GroupBox _adjTypesGroupBox;
		private Rallato.Controls.Core.List.AllListControl _adjustmentTypesList;
		private Rallato.Controls.Core.List.AllListControl _paymentTypesList;
		private System.Windows.Forms.Button _okButton;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.GroupBox _payTypesGroupBox;
	}
}
