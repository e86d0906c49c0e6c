/*
 * A user control that pairs a label with a NumbericTB box so a prompt editor can enter an optional
 * default number or amount, which is read and written as text.
 */
using System.Drawing;
using System.Windows.Forms;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls
{
    internal class DefaultNumberAmountControl : UserControl
    {
        private Label label1;
        private NumberPadControl.NumbericTB textBox1;

        internal DefaultNumberAmountControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards to the inner numeric box, so callers get the raw string, which starts empty and
        /// is capped at 100 characters by MaxLength; parsing is left to them.
        /// </summary>
        public string Text
        {
            get { return this.textBox1.Text; }
            set { this.textBox1.Text = value; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private readonly System.ComponentModel.Container components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new NumberPadControl.NumbericTB();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Enter a default number or amount(optional):";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(96, 24);
            this.textBox1.MaxLength = 100;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(128, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = string.Empty;
            this.textBox1.TextAlign = HorizontalAlignment.Right;
            // 
            // DefaultNumberAmountControl
            // 
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "DefaultNumberAmountControl";
            this.Size = new System.Drawing.Size(224, 48);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
