/*
 * A user control that lets a prompt editor choose an optional default date from an Infragistics
 * date editor, or tick a box to default to today. The two editors do not affect each other and are
 * reached only through DefaultDate and TodayIsChecked.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls
{
    internal class DefaultDateControl : UserControl
    {
        private Label label1;
        private UltraCheckEditor ultraCheckEditor1;
        private UltraDateTimeEditor ultraCalendarCombo1;

        internal DefaultDateControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value passes straight through the date editor's Value as an object with no
        /// conversion or check, so callers must cast it themselves.
        /// </summary>
        internal object DefaultDate
        {
            get { return ultraCalendarCombo1.Value; }
            set { this.ultraCalendarCombo1.Value = value; }
        }

        /// <summary>
        /// Setting or reading this touches only the check box; nothing here clears or disables the
        /// date, so the caller decides which of the two applies.
        /// </summary>
        internal bool TodayIsChecked
        {
            get { return this.ultraCheckEditor1.Checked; }
            set { this.ultraCheckEditor1.Checked = value; }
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
            this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCalendarCombo1 = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCalendarCombo1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Select a default date (optional):";
            // 
            // ultraCheckEditor1
            // 
            this.ultraCheckEditor1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraCheckEditor1.Location = new System.Drawing.Point(136, 24);
            this.ultraCheckEditor1.Name = "ultraCheckEditor1";
            this.ultraCheckEditor1.TabIndex = 2;
            this.ultraCheckEditor1.Text = "&Default to \"Today\"";
            this.ultraCheckEditor1.UseMnemonics = true;
            // 
            // ultraCalendarCombo1
            // 
            this.ultraCalendarCombo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ultraCalendarCombo1.BackColor = System.Drawing.SystemColors.Window;
            this.ultraCalendarCombo1.Location = new System.Drawing.Point(168, 0);
            this.ultraCalendarCombo1.Name = "ultraCalendarCombo1";
            this.ultraCalendarCombo1.Size = new System.Drawing.Size(88, 21);
            this.ultraCalendarCombo1.TabIndex = 1;
            // 
            // DefaultDateControl
            // 
            this.Controls.Add(this.ultraCalendarCombo1);
            this.Controls.Add(this.ultraCheckEditor1);
            this.Controls.Add(this.label1);
            this.Name = "DefaultDateControl";
            this.Size = new System.Drawing.Size(256, 48);
            ((System.ComponentModel.ISupportInitialize)(this.ultraCalendarCombo1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
