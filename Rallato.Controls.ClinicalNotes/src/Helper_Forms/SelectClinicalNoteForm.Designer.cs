namespace Rallato.Controls.ClinicalNotes.Helper_Forms
{
    partial class SelectClinicalNoteForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.clinicalTree = new ClinicalTree();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.richTextEditor = new Rallato.Controls.Core.Text.RichTextEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // clinicalTree
            // 
            this.clinicalTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clinicalTree.Location = new System.Drawing.Point(0, 0);
            this.clinicalTree.Name = "clinicalTree";
            this.clinicalTree.PatientProgressItems = null;
            this.clinicalTree.SelectedNote = null;
            this.clinicalTree.Size = new System.Drawing.Size(266, 421);
            this.clinicalTree.TabIndex = 1;
            this.clinicalTree.AfterNoteSelectionChangedEvent += new AfterNoteSelectionChangedHandler(this.ClinicalTree_AfterNoteSelectionChangedEvent);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.clinicalTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.richTextEditor);
            this.splitContainer1.Size = new System.Drawing.Size(800, 421);
            this.splitContainer1.SplitterDistance = 266;
            this.splitContainer1.TabIndex = 2;
            // 
            // richTextEditor
            // 
            this.richTextEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextEditor.LabelText = "&Note :";
            this.richTextEditor.Location = new System.Drawing.Point(0, 0);
            this.richTextEditor.Name = "richTextEditor";
            this.richTextEditor.ReadOnly = true;
            this.richTextEditor.ShowCopyBtn = true;
            this.richTextEditor.ShowCutBtn = true;
            this.richTextEditor.ShowDateTimeButton = true;
            this.richTextEditor.ShowPasteBtn = true;
            this.richTextEditor.ShowSpellCheckButton = true;
            this.richTextEditor.Size = new System.Drawing.Size(530, 421);
            this.richTextEditor.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 421);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(800, 29);
            this.panel1.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonOK.Location = new System.Drawing.Point(647, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonCancel.Location = new System.Drawing.Point(722, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // SelectClinicalNoteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectClinicalNoteForm";
            this.ShowIcon = false;
            this.Text = "Attach Clinical Note";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private ClinicalTree clinicalTree;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Rallato.Controls.Core.Text.RichTextEditor richTextEditor;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
