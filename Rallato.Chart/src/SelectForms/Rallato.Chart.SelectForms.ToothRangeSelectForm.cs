/*
 * Shows a small modal dialog where the user types one tooth or a tooth range for the procedure
 * code shown in its title. It returns the chosen teeth, together with whether the user pressed OK,
 * Use For All or Cancel. Select builds and configures the form, runs it with ShowDialog, and in
 * range mode trims the teeth to the first and last. The Closing handler checks the entry before
 * the dialog may close. The button click handlers set m_UseForAll, which Select reads after the
 * dialog returns.
 */
namespace Rallato.Chart.SelectForms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using Rallato.Controls.ToothSelectTextBox;
    using Rallato.PORep;


    /// <summary> 
    /// Dialog for entering a tooth or tooth range for a procedure.
    /// </summary>
    internal class ToothRangeSelectForm : Rallato.Chart.SelectForms.BaseSelectForm
    {
        private Rallato.Controls.ToothSelectTextBox.ToothSelectTextBox FromRangeSelectorBox;
        private Infragistics.Win.Misc.UltraButton Accept;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraButton CancelBtn;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Points back at the form itself. Select sets it before ShowDialog because the Closing
        /// handler reads the text box through it.
        /// </summary>
        private Rallato.Chart.SelectForms.ToothRangeSelectForm toothSelectForm;
        private System.ComponentModel.Container components = null;
        private Infragistics.Win.Misc.UltraButton UseForAllButton;
        /// <summary>
        /// Set by the button clicks before the dialog closes, then read by Select. Both buttons
        /// carry DialogResult.OK, so ShowDialog's result alone cannot tell them apart.
        /// </summary>
        private bool m_UseForAll = false;

        public enum ReturnValue
        {
            Cancel = 0,
            OK = 1,
            UseForAll = 2,
        }

        private ToothRangeSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// useRange chooses split from/to entry or a single box. If reading the teeth throws, the
        /// empty catch falls through to the Cancel path, so toothNums is assigned on every path.
        /// </summary>
        static internal ReturnValue Select(bool useRange, string adaCode, out ERallatoToothNumber[] toothNums)
        {
            ToothRangeSelectForm dialog = new Rallato.Chart.SelectForms.ToothRangeSelectForm();            
            Point point = Cursor.Position;

            dialog.RepositionForm( point );

            // show them the procedure we are working on
            dialog.Text += "   [" + adaCode + "]";
            
            // Single-box mode uses one entry field, and the label moves right to fit its shorter
            // text.
            if(!useRange)
            {
                dialog.label1.Text = "Enter Tooth Range:";
                dialog.label1.Location = new System.Drawing.Point(50,16);
                dialog.FromRangeSelectorBox.SplitTextBox = false;
            }

            //	get the business rule and set the toothnationality controll for us or international numbering
            if(Rallato.POAssist.RallatoSysCache.Practice.BusinessRegion == Rallato.Common.EBusinessRuleRegion.US)
            {
                dialog.FromRangeSelectorBox.ToothNationality = "us";
            }
            else 
            {
                dialog.FromRangeSelectorBox.ToothNationality = "international";    						
            }

            dialog.toothSelectForm = dialog;
            
            if(dialog.ShowDialog() != DialogResult.Cancel)
            {
                try
                {
                    ERallatoToothNumber[] teeth = dialog.FromRangeSelectorBox.GetTeeth;
                    if(useRange == true )
                    {
                        // Range mode keeps only the ends: five teeth read as a, b, c, d, e become
                        // {a, e}. One or zero teeth are returned as read.
                        if(teeth.Length > 1)
                        {
                            ERallatoToothNumber[] rangeTeeth = new ERallatoToothNumber[2];
                            rangeTeeth[0] = teeth[0];
                            rangeTeeth[1] = teeth[teeth.Length-1];

                            toothNums = rangeTeeth;
                        }
                        else
                        {
                            toothNums = teeth;    
                        }
                    }
                    else 
                    {
                        toothNums = teeth;
                    }
                    if(dialog.m_UseForAll)
                    {
                        return ReturnValue.UseForAll;
                    }
                    else 
                    {
                        return ReturnValue.OK;
                    }
                }
                catch { }
            }

            // Reached on Cancel or when reading the teeth threw. The caller gets an empty array,
            // not null.
            toothNums = new ERallatoToothNumber[0];
            return ReturnValue.Cancel;            
        }

        #region Disposing
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Accept = new Infragistics.Win.Misc.UltraButton();
            this.FromRangeSelectorBox = new Rallato.Controls.ToothSelectTextBox.ToothSelectTextBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.label1 = new System.Windows.Forms.Label();
            this.UseForAllButton = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // Accept
            // 
            this.Accept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Accept.Location = new System.Drawing.Point(16, 80);
            this.Accept.Name = "Accept";
            this.Accept.TabIndex = 1;
            this.Accept.Text = "OK";
            this.Accept.Click += new System.EventHandler(this.Accept_Click);
            // 
            // FromRangeSelectorBox
            // 
            this.FromRangeSelectorBox.LivePatientMouth = null;
            this.FromRangeSelectorBox.Location = new System.Drawing.Point(64, 40);
            this.FromRangeSelectorBox.Name = "FromRangeSelectorBox";
            this.FromRangeSelectorBox.Size = new System.Drawing.Size(56, 24);
            this.FromRangeSelectorBox.SplitTextBox = true;
            this.FromRangeSelectorBox.TabIndex = 0;
            this.FromRangeSelectorBox.ToothNationality = "US";
            this.FromRangeSelectorBox.ToothSelectionTextboxSplitLeftText = "";
            this.FromRangeSelectorBox.ToothSelectionTextboxSplitRightText = "";
            this.FromRangeSelectorBox.ToothSelectionTextboxText = "";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(0, 0);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.TabIndex = 1;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(104, 80);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "Cancel";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(41, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 16);
            this.label1.TabIndex = 19;
            this.label1.Text = "Enter a Tooth Range:";
            // 
            // UseForAllButton
            // 
            this.UseForAllButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.UseForAllButton.Location = new System.Drawing.Point(16, 104);
            this.UseForAllButton.Name = "UseForAllButton";
            this.UseForAllButton.Size = new System.Drawing.Size(163, 23);
            this.UseForAllButton.TabIndex = 1;
            this.UseForAllButton.Text = "Us&e For All";
            this.UseForAllButton.Click += new System.EventHandler(this.UseForAllButton_Click);
            // 
            // ToothRangeSelectForm
            // 
            this.AcceptButton = this.Accept;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(194, 136);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.Accept);
            this.Controls.Add(this.FromRangeSelectorBox);
            this.Controls.Add(this.UseForAllButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToothRangeSelectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Enter Tooth Range";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ToothRangeSelectForm_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        private void Accept_Click(object sender, System.EventArgs e)
        {
            // Cleared here so that OK, or Enter through AcceptButton, yields OK even after an
            // earlier Use For All click that failed the Closing check.
            m_UseForAll = false;
        }

        private void UseForAllButton_Click(object sender, System.EventArgs e)
        {
            m_UseForAll = true;            
        }

        private void ToothRangeSelectForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancel closes without any check. Any other result is checked, and setting e.Cancel
            // keeps the dialog open so the user can correct the entry.
            if(this.DialogResult != DialogResult.Cancel)
            {
                try
                {
                    ERallatoToothNumber[] teeth = toothSelectForm.FromRangeSelectorBox.GetTeeth;
                    if(toothSelectForm.FromRangeSelectorBox.SplitTextBox == true )
                    {
						
                        // Split mode needs at least two teeth, one for each end. With fewer, a
                        // hint is shown whose sample numbering depends on the ToothNationality
                        // string.
                        if(teeth.Length < 2)
                        {
							if(toothSelectForm.FromRangeSelectorBox.ToothNationality.Equals("INTERNATIONAL"))
							  MessageBox.Show("Please enter a tooth range.\n  11-18, 21-28, 31-38, 41-48", "Practice Manager", MessageBoxButtons.OK);                                
							else
							  MessageBox.Show("Please enter a tooth range.\n    1-16, 17-32, A-J, K-T", "Practice Manager", MessageBoxButtons.OK );                                
                            e.Cancel = true;
                        }
                    }
                    else 
                    {
                        // Single-box mode accepts any non-empty entry, even a single tooth.
                        if(teeth.Length <= 0)
                        {
							if(toothSelectForm.FromRangeSelectorBox.ToothNationality.Equals("INTERNATIONAL"))
							  MessageBox.Show("Please enter a tooth range.\n  11-18, 21-28, 31-38, 41-48", "Practice Manager", MessageBoxButtons.OK);                                
							else
							  MessageBox.Show("Please enter a tooth or tooth range.\n    1, 3-16, 17-32, A, C-J, K-T", "Practice Manager", MessageBoxButtons.OK);                                
                            e.Cancel = true;
                        }
                    }
                }
                catch(Exception exc)
                {
					// A failure while reading the teeth is only written to the console. e.Cancel
					// stays false, so the dialog closes and Select handles the result.
					System.Console.WriteLine( exc.Message );
                }
            }
        }

    }
}
