using System;
using System.Windows.Forms;
using System.Drawing;
using Rallato.Controls.Properties;

namespace Rallato.Controls
{
    /// <summary>
    /// A control for usage as a range textbox, i.e. textbox allowing
    /// entering a range, defaulted to be ALL
    /// </summary>
    public class AllRangeTextBox : TextBox
    {
        // A flag indicating whether the text box is to restore to having the "ALL_String" 
        private bool m_restoreToAll;

        public readonly string ALL_STRING = "<ALL>";

        /// <summary>
        /// Constructor
        /// </summary>
        public AllRangeTextBox() : base()
        {           
            this.TextChanged += new EventHandler(AllRangeTextBox_TextChanged);
            ALL_STRING = Resources.AllRangeString;
            this.Text = ALL_STRING;
        }

        /// <summary>
        /// Check whether to show as the default text string when all codes are selected
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AllRangeTextBox_TextChanged(object sender, EventArgs e)
        {
            if (AllSelected || m_restoreToAll)
            {
                // We should disable the event while we are taking the actions upon this event
                this.TextChanged -= new EventHandler(AllRangeTextBox_TextChanged);

                this.Text = ALL_STRING;
                this.ForeColor = Color.Navy;

                // Enable the event
                this.TextChanged += new EventHandler(AllRangeTextBox_TextChanged);
            }
            else
            {
                this.ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Check whether the "ALL" string is being deleted
        /// </summary>
        /// <param name="e"></param>Event arg when preview keydown
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Check the delete and back keys - The behaviour when pressing these
            // keys is the same for the purpose of restoring the textbox contents
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                if (AllSelected)
                {
                    m_restoreToAll = true;
                }
                else
                {
                    m_restoreToAll = false;
                }
            }
            else
            {
                m_restoreToAll = false;
            }
        }

        /// <summary>
        /// Overrides the onKeyPress event to clear the textbox when the "ALL" string is being edited
        /// (Behaviour For Range TextBoxes)
        /// </summary>
        /// <param name="e"></param>The event keypress arg
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (AllSelected && (char.IsLetterOrDigit(e.KeyChar)))
            {
                // We should disable the event while we are taking the actions upon this event
                this.TextChanged -= new EventHandler(AllRangeTextBox_TextChanged);

                this.Text = string.Empty;

                // Enable the event
                this.TextChanged += new EventHandler(AllRangeTextBox_TextChanged);
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Gets a value indicating whether the range is set to ALL.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the range is set to the "<ALL>" string; otherwise, <c>false</c>.
        /// </value>
        public bool AllSelected
        {
            get
            {
                if (string.IsNullOrEmpty(Text.Trim()) || Text.Trim() == ALL_STRING)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Allows the user to restore the control to the ALL String control at any time
        /// </summary>
        /// <param name="bRestoreToAll">The b restore to all.</param>
        public void RestoreToAll(bool bRestoreToAll)
        {
            if (bRestoreToAll)
            {
                m_restoreToAll = true;
            }
            else
            {
                m_restoreToAll = false;
            }
        }

    }
}
