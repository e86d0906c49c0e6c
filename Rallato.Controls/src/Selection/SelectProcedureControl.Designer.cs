namespace Rallato.Controls.Selection
{
    partial class SelectProcedureControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCode = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.dropMenuSelectionTreeControl = new DropMenuSelectionTreeControl();
            this.SuspendLayout();
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.Location = new System.Drawing.Point(3, 6);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(35, 13);
            this.labelCode.TabIndex = 0;
            this.labelCode.Text = "&Code:";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(160, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(188, 20);
            this.textBox1.TabIndex = 2;
            // 
            // dropMenuSelectionTreeControl
            // 
            this.dropMenuSelectionTreeControl.DoesValidation = true;
            this.dropMenuSelectionTreeControl.DropMinimumSize = new System.Drawing.Size(400, 241);
            this.dropMenuSelectionTreeControl.Location = new System.Drawing.Point(44, 3);
            this.dropMenuSelectionTreeControl.Name = "dropMenuSelectionTreeControl";
            this.dropMenuSelectionTreeControl.SelectedValue = null;
            this.dropMenuSelectionTreeControl.Size = new System.Drawing.Size(110, 21);
            this.dropMenuSelectionTreeControl.TabIndex = 1;
            this.dropMenuSelectionTreeControl.SelectedValueChanged += new System.EventHandler(this.dropMenuSelectionTreeControl1_SelectedValueChanged);
            // 
            // SelectProcedureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dropMenuSelectionTreeControl);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelCode);
            this.Name = "SelectProcedureControl";
            this.Size = new System.Drawing.Size(351, 28);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.TextBox textBox1;
        private DropMenuSelectionTreeControl dropMenuSelectionTreeControl;
    }
}
