/*
 * A small user control that shows a single centred Infragistics check editor labelled for allowing
 * multiple selections and exposes its state through the Checked property.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using HAlign = Infragistics.Win.HAlign;

namespace Rallato.Controls.ClinicalNotes.Helper_Forms.EditPromptControls
{
    internal class AllowMultipleSelectionControl : UserControl
    {
        internal AllowMultipleSelectionControl(bool defaultCheckState)
        {
            InitializeComponent();
            this.ultraCheckEditor1.Checked = false;
        }

        /// <summary>
        /// Checked reads and writes the check editor directly, so the control keeps no state of its
        /// own and the caller sees the editor's current value at any moment.
        /// </summary>
        internal bool Checked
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
            // Only the designer container is released here, and only when it exists; child
            // controls in Controls are disposed by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private UltraCheckEditor ultraCheckEditor1;
        private readonly System.ComponentModel.Container components;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SuspendLayout();
            // 
            // ultraCheckEditor1
            // 
            this.ultraCheckEditor1.Anchor = ((System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Top));
            appearance1.TextHAlign = Infragistics.Win.HAlign.Center;
            this.ultraCheckEditor1.Appearance = appearance1;
            this.ultraCheckEditor1.Location = new System.Drawing.Point(12, 0);
            this.ultraCheckEditor1.Name = "ultraCheckEditor1";
            this.ultraCheckEditor1.Size = new System.Drawing.Size(144, 20);
            this.ultraCheckEditor1.TabIndex = 0;
            this.ultraCheckEditor1.Text = "&Allow multiple selections";
            this.ultraCheckEditor1.UseMnemonics = true;
            // 
            // AllowMultipleSelectionControl
            // 
            this.Controls.Add(this.ultraCheckEditor1);
            this.Name = "AllowMultipleSelectionControl";
            this.Size = new System.Drawing.Size(168, 24);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
