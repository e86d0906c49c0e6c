using Rallato.Controls.Dave;

namespace Rallato.Shared.Forms.SelectProcedureCode {
  partial class SelectProcedureCodeForm {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.OKBtn = new System.Windows.Forms.Button();
      this.CancelBtn = new System.Windows.Forms.Button();
      this.searchBar = new Rallato.Controls.Dave.SearchBar();
      this._daveControl = new Rallato.Controls.Dave.DaveControl();
      this._ProcCodeColumn = new Rallato.Controls.Dave.OLVColumn();
      this._descriptionColumn = new Rallato.Controls.Dave.OLVColumn();
      ((System.ComponentModel.ISupportInitialize)(this._daveControl)).BeginInit();
      this.SuspendLayout();
      // 
      // OKBtn
      // 
      this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.OKBtn.Location = new System.Drawing.Point(554, 438);
      this.OKBtn.Name = "OKBtn";
      this.OKBtn.Size = new System.Drawing.Size(36, 23);
      this.OKBtn.TabIndex = 2;
      this.OKBtn.Text = "OK";
      this.OKBtn.UseVisualStyleBackColor = true;
      // 
      // CancelBtn
      // 
      this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.CancelBtn.Location = new System.Drawing.Point(598, 438);
      this.CancelBtn.Name = "CancelBtn";
      this.CancelBtn.Size = new System.Drawing.Size(75, 23);
      this.CancelBtn.TabIndex = 3;
      this.CancelBtn.Text = "Cancel";
      this.CancelBtn.UseVisualStyleBackColor = true;
      // 
      // searchBar
      // 
      this.searchBar.BoundControl = this._daveControl;
      this.searchBar.Location = new System.Drawing.Point(12, 12);
      this.searchBar.Name = "searchBar";
      this.searchBar.Size = new System.Drawing.Size(140, 20);
      this.searchBar.TabIndex = 1;
      this.searchBar.CueTextChanged += new System.EventHandler(this.searchBar_CueTextChanged);
      // 
      // _daveControl
      // 
      this._daveControl.AllColumns.Add(this._ProcCodeColumn);
      this._daveControl.AllColumns.Add(this._descriptionColumn);
      this._daveControl.AlternateRowBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(248)))), ((int)(((byte)(249)))));
      this._daveControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._daveControl.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
      this._daveControl.CanUseApplicationIdle = true;
      this._daveControl.CellEditEnterChangesRows = true;
      this._daveControl.CheckBoxes = false;
      this._daveControl.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._ProcCodeColumn,
            this._descriptionColumn});
      this._daveControl.FullRowSelect = true;
      this._daveControl.GrandTotalTextDefault = null;
      this._daveControl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
      this._daveControl.HighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
      this._daveControl.HighlightForegroundColor = System.Drawing.SystemColors.HighlightText;
      this._daveControl.Location = new System.Drawing.Point(12, 41);
      this._daveControl.MultiRowSelect = false;
      this._daveControl.Name = "_daveControl";
      this._daveControl.ShowGroups = true;
      this._daveControl.Size = new System.Drawing.Size(661, 390);
      this._daveControl.SubTotalTextDefault = null;
      this._daveControl.TabIndex = 0;
      this._daveControl.UnfocusedHighlightBackgroundColor = System.Drawing.SystemColors.Highlight;
      this._daveControl.UnfocusedHighlightForegroundColor = System.Drawing.SystemColors.HighlightText;
      this._daveControl.UseAlternatingBackColors = true;
      this._daveControl.View = System.Windows.Forms.View.Details;
      this._daveControl.SelectionChanged += new System.EventHandler(this._daveControl_SelectionChanged);
      // 
      // _ProcCodeColumn
      // 
      this._ProcCodeColumn.AspectName = "ADACode";
      this._ProcCodeColumn.Groupable = false;
      this._ProcCodeColumn.IsEditable = false;
      this._ProcCodeColumn.MinimumWidth = 3;
      this._ProcCodeColumn.Text = "Proc Code";
      this._ProcCodeColumn.Width = 80;
      // 
      // _descriptionColumn
      // 
      this._descriptionColumn.AspectName = "Description";
      this._descriptionColumn.Groupable = false;
      this._descriptionColumn.IsEditable = false;
      this._descriptionColumn.MinimumWidth = 3;
      this._descriptionColumn.Text = "Description";
      this._descriptionColumn.Width = 3;
      // 
      // SelectProcedureCodeForm
      // 
      this.AcceptButton = this.OKBtn;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.CancelBtn;
      this.ClientSize = new System.Drawing.Size(685, 470);
      this.Controls.Add(this.CancelBtn);
      this.Controls.Add(this.OKBtn);
      this.Controls.Add(this.searchBar);
      this.Controls.Add(this._daveControl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectProcedureCodeForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "Procedure Codes";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SelectProcedureCodeForm_FormClosed);
      this.Load += new System.EventHandler(this.SelectProcedureCodeForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this._daveControl)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DaveControl _daveControl;
    private SearchBar searchBar;
    private System.Windows.Forms.Button OKBtn;
    private System.Windows.Forms.Button CancelBtn;
    private OLVColumn _ProcCodeColumn;
    private OLVColumn _descriptionColumn;
  }
}
